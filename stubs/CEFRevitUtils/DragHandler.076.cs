// Stands in for CEFRevitUtils.CEFHandlers.DragHandler, the host's embedded-browser drag handler that
// refuses every drag into the page (part 076's panel).
using System.Collections.Generic;
using CefSharp;

namespace CEFRevitUtils.CEFHandlers
{
    public class DragHandler : IDragHandler
    {
        /// <summary>True: the drag is cancelled.</summary>
        public bool OnDragEnter(IWebBrowser chromiumWebBrowser, IBrowser browser, IDragData dragData, CefSharp.Enums.DragOperationsMask mask) => true;

        public void OnDraggableRegionsChanged(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IList<DraggableRegion> regions) { }
    }
}
