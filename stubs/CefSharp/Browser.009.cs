// Stands in for more of CefSharp (the embedded Chromium browser library) that the link topography
// dialog (part 009) uses: the drag handler with its drag data and draggable regions, the browser object
// behind the control (closing it), and the control's drag handler property.
using System.Collections.Generic;

namespace CefSharp.Enums
{
    [System.Flags]
    public enum DragOperationsMask : uint
    {
        None = 0,
        Copy = 1,
        Link = 2,
        Move = 16,
        Every = uint.MaxValue
    }
}

namespace CefSharp
{
    public interface IDragData
    {
    }

    public class DraggableRegion
    {
    }

    public interface IDragHandler
    {
        /// <summary>True cancels the drag.</summary>
        bool OnDragEnter(IWebBrowser chromiumWebBrowser, IBrowser browser, IDragData dragData, Enums.DragOperationsMask mask);

        void OnDraggableRegionsChanged(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IList<DraggableRegion> regions);
    }

    public partial interface IBrowser
    {
        void CloseBrowser(bool forceClose);
    }

    internal class StandInBrowser : IBrowser, IBrowserHost
    {
        internal bool IsClosed;

        public IBrowserHost GetHost() => this;

        public void CloseBrowser(bool forceClose) => IsClosed = true;

        public void ShowDevTools() { }

        public void CloseDevTools() { }
    }
}

namespace CefSharp.Wpf
{
    public partial class ChromiumWebBrowser
    {
        internal readonly StandInBrowser Browser = new StandInBrowser();

        public IDragHandler DragHandler { get; set; }

        public IBrowser GetBrowser() => Browser;
    }
}

namespace CefSharp
{
    public partial class BrowserSettings
    {
        public BrowserSettings(bool autoDispose)
        {
        }

        public BrowserSettings()
        {
        }
    }
}
