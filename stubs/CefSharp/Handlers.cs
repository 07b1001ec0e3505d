// Stands in for CefSharp (the embedded Chromium browser library): the browser interface and the
// handler interfaces a host program sets on it, with their event arguments.
using System.Collections.Generic;

namespace CefSharp
{
    public interface IWebBrowser
    {
        void Load(string url);
    }

    public interface ILoadHandler
    {
        void OnLoadingStateChange(IWebBrowser browserControl, LoadingStateChangedEventArgs loadingStateChangedArgs);

        void OnFrameLoadStart(IWebBrowser chromiumWebBrowser, FrameLoadStartEventArgs frameLoadStartArgs);

        void OnFrameLoadEnd(IWebBrowser chromiumWebBrowser, FrameLoadEndEventArgs frameLoadEndArgs);

        void OnLoadError(IWebBrowser chromiumWebBrowser, LoadErrorEventArgs loadErrorArgs);
    }

    /// <summary>Asked before the browser shows its context menu; items left in the model are shown.</summary>
    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);

        bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags);

        void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame);

        bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback);
    }

    /// <summary>Asked before the page opens a new window (a link with a target, window.open).</summary>
    public interface ILifeSpanHandler
    {
        /// <summary>Returns true when the handler dealt with it and no popup is to be made.</summary>
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, string targetUrl, out IWebBrowser newBrowser);
    }

    public interface IMenuModel
    {
        int Count { get; }

        bool Clear();

        bool AddItem(CefMenuCommand commandId, string label);

        bool AddSeparator();
    }

    internal class MenuModel : IMenuModel
    {
        internal readonly List<string> Items = new List<string>();

        public int Count => Items.Count;

        public bool Clear()
        {
            Items.Clear();
            return true;
        }

        public bool AddItem(CefMenuCommand commandId, string label)
        {
            Items.Add(label);
            return true;
        }

        public bool AddSeparator() => true;
    }

    public class LoadingStateChangedEventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading)
        {
            IsLoading = isLoading;
        }

        public bool IsLoading { get; }
    }

    public class FrameLoadStartEventArgs
    {
        public FrameLoadStartEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }

    public class FrameLoadEndEventArgs
    {
        public FrameLoadEndEventArgs(string url, int httpStatusCode)
        {
            Url = url;
            HttpStatusCode = httpStatusCode;
        }

        public string Url { get; }

        public int HttpStatusCode { get; }
    }

    public class LoadErrorEventArgs
    {
        public LoadErrorEventArgs(string failedUrl, string errorText)
        {
            FailedUrl = failedUrl;
            ErrorText = errorText;
        }

        public string FailedUrl { get; }

        public string ErrorText { get; }
    }
}
