// Stands in for more of CefSharp (the embedded Chromium browser library) that the link topography
// dialog (part 009) uses: the browser object behind the control (closing it); the drag handler is in
// Browser.076.cs.
using System.Collections.Generic;

namespace CefSharp
{
    public partial interface IBrowser
    {
        void CloseBrowser(bool forceClose);
    }

    internal class StandInBrowser : IBrowser, IBrowserHost
    {
        internal bool IsClosed;

        public IBrowserHost GetHost() => this;

        public void CloseBrowser(bool forceClose) => IsClosed = true;

        public bool IsDisposed => IsClosed;

        public IFrame MainFrame => null;

        public void ShowDevTools() { }

        public void CloseDevTools() { }
    }
}

namespace CefSharp.Wpf
{
    public partial class ChromiumWebBrowser
    {
        internal readonly StandInBrowser Browser = new StandInBrowser();

        public IBrowser GetBrowser() => Browser;
    }
}
