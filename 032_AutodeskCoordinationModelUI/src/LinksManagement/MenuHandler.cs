/*
 * Hides the page's right-click menu by emptying the menu model that CefSharp passes in before the
 * menu would be shown.
 */
using CefSharp;

namespace Autodesk.CoordinationModelUI.LinksManagement
{
    /// <summary>
    /// The model browser's context menu handler: the page shows no context menu.
    /// </summary>
    internal class MenuHandler : IContextMenuHandler
    {
        void IContextMenuHandler.OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, IMenuModel model)
        {
            // With every item removed, CefSharp has nothing to display, so no menu appears.
            model.Clear();
        }

        bool IContextMenuHandler.OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            // false leaves the command to CefSharp's default handling.
            return false;
        }

        void IContextMenuHandler.OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        bool IContextMenuHandler.RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            // false lets CefSharp run its default menu, which is empty.
            return false;
        }
    }
}
