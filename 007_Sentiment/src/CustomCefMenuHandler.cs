using CefSharp;

namespace Sentiment
{
    /// <summary>
    /// Context menu handler of the survey browser: the survey window offers no browser menu
    /// (back, reload, view source), so every item is removed before the menu is shown.
    /// </summary>
    public class CustomCefMenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IMenuModel model)
        {
            model.Clear();
        }
    }
}
