// Stand-in for CEFRevitUtils.CEFHandlers: the handlers the host's embedded-browser windows set on their
// browser (context menu, keyboard, requests, downloads). The stand-in browser (stubs/CefSharp) runs no page:
// the menu handler empties the menu, the request handler keeps the folders a page may load from, the
// download handler holds the download folder callback and the download-updated event for its window.
using System;
using System.Collections.Generic;
using CefSharp;

namespace CEFRevitUtils.CEFHandlers
{
    public class MenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            model.Clear();
        }

        public bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags) => false;

        public void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame)
        {
        }

        public bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback) => false;
    }

    public class KeyboardHandler : IKeyboardHandler
    {
    }

    public class RequestHandler : IRequestHandler
    {
        private readonly List<string> m_resourceFolders = new List<string>();

        /// <summary>Allows the page to load resources from under this URI.</summary>
        public void addResourceFolderUri(string uri)
        {
            m_resourceFolders.Add(uri);
        }
    }

    public class DownloadHandler : IDownloadHandler
    {
        /// <summary>Raised when a download makes progress or finishes.</summary>
        public event EventHandler<DownloadItem> OnDownloadUpdatedFired;

        /// <summary>Gives the folder downloads are saved in.</summary>
        public Func<string> GetOrCreateDownloadFolder { get; set; }
    }
}
