/*
 * Controls the browser's context menu: the default items are always removed, and Reload plus two
 * DevTools items are added only when the ModelBrowserShowDevTools debug mode is set.
 */
using Autodesk.Revit.ApplicationServices;
using CefSharp;

namespace Autodesk.LightboxUI
{
    internal class MenuHandler : IContextMenuHandler
    {
        void IContextMenuHandler.OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, IMenuModel model)
        {
            model.Clear();
            bool show = Application.IsDebugModeSet("ModelBrowserShowDevTools");
            if (show)
            {
                AddChromeDevToolsItems(model);
            }
        }

        void AddChromeDevToolsItems(IMenuModel model)
        {
            model.AddItem(CefMenuCommand.Reload, "Reload Page");
            model.AddSeparator();
            // Custom commands are numbered from CustomFirst, so +1 and +2 identify the two
            // DevTools items in OnContextMenuCommand.
            model.AddItem(CefMenuCommand.CustomFirst + 1, "Show DevTools");
            model.AddItem(CefMenuCommand.CustomFirst + 2, "Close DevTools");
        }

        bool IContextMenuHandler.OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            if (commandId == CefMenuCommand.CustomFirst + 1)
            {
                browser.GetHost().ShowDevTools();
                return true;
            }
            else if (commandId == CefMenuCommand.CustomFirst + 2)
            {
                browser.GetHost().CloseDevTools();
                return true;
            }
            // Returning false leaves any other command, such as Reload, to the browser's default
            // handling.
            return false;
        }

        void IContextMenuHandler.OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        bool IContextMenuHandler.RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame,
            IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            // Returning false lets CefSharp show its own menu built from the model, which is empty
            // unless the debug items were added.
            return false;
        }
    }
}
