// Stands in for more of CefSharp and CefSharp.Wpf's ChromiumWebBrowser that the shared views panel
// (part 076) uses: the drag handler, the frame load start event, the load error's frame (the load error event and codes: Browser.047.cs), the frame's script
// call, the default encoding setting, and loading an HTML string (kept; nothing is rendered).
using System;
using System.Collections.Generic;
using CefSharp.Enums;

namespace CefSharp.Enums
{
    [Flags]
    public enum DragOperationsMask : uint
    {
        None = 0, Copy = 1, Link = 2, Generic = 4, Private = 8, Move = 16, Delete = 32, Every = uint.MaxValue
    }
}

namespace CefSharp
{
    public partial interface IFrame
    {
        bool IsMain { get; }

        void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1);
    }

    public interface IDragData
    {
    }

    public class DraggableRegion
    {
    }

    public interface IDragHandler
    {
        bool OnDragEnter(IWebBrowser chromiumWebBrowser, IBrowser browser, IDragData dragData, DragOperationsMask mask);

        void OnDraggableRegionsChanged(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IList<DraggableRegion> regions);
    }

    public partial class BrowserSettings
    {
        public string DefaultEncoding { get; set; }
    }

    public partial class FrameLoadStartEventArgs
    {
        public IFrame Frame { get; set; }
    }

    public partial class LoadErrorEventArgs
    {
        public IFrame Frame { get; set; }
    }
}

namespace CefSharp.Wpf
{
    public partial class ChromiumWebBrowser
    {
        public IDragHandler DragHandler { get; set; }

        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;

        /// <summary>The last HTML string loaded into the browser.</summary>
        internal string LoadedHtml { get; private set; }

        public void LoadHtml(string html, bool base64Encode = false)
        {
            LoadedHtml = html;
        }
    }
}
