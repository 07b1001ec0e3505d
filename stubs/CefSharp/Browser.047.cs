// Stands in for more of CefSharp that the family content browser (part 047) uses: the keyboard, request
// and download handlers a host sets on the browser, the load error event with its error code, the browser
// and frame a loading state belongs to, and browser settings made with their auto-dispose flag.
using System;

namespace CefSharp
{
    public interface IKeyboardHandler
    {
    }

    public interface IRequestHandler
    {
    }

    public interface IDownloadHandler
    {
    }

    /// <summary>A download the browser reports on.</summary>
    public class DownloadItem
    {
        public bool IsComplete { get; set; }
    }

    public enum CefErrorCode
    {
        None = 0,
        Failed = -2,
        Aborted = -3,
        ConnectionRefused = -102,
        NameNotResolved = -105,
        InternetDisconnected = -106
    }

    public partial interface IBrowser
    {
        bool IsDisposed { get; }

        IFrame MainFrame { get; }
    }

    public partial interface IFrame
    {
        bool IsDisposed { get; }

        string Url { get; }
    }

    public partial class LoadingStateChangedEventArgs
    {
        /// <summary>The browser whose loading state changed; the stand-in browser has none to give.</summary>
        public IBrowser Browser { get; }
    }

    public partial class LoadErrorEventArgs
    {
        public CefErrorCode ErrorCode { get; } = CefErrorCode.Failed;
    }

    public partial class BrowserSettings
    {
        public BrowserSettings()
        {
        }

        public BrowserSettings(bool autoDispose)
        {
        }
    }
}

namespace CefSharp.Event
{
    /// <summary>Raised when the page's script has bound the objects it asked for.</summary>
    public class JavascriptBindingCompleteEventArgs : EventArgs
    {
    }
}

namespace CefSharp.Wpf
{
    public partial class ChromiumWebBrowser
    {
        public IKeyboardHandler KeyboardHandler { get; set; }

        public IRequestHandler RequestHandler { get; set; }

        public IDownloadHandler DownloadHandler { get; set; }

        public event EventHandler<LoadErrorEventArgs> LoadError;
    }
}
