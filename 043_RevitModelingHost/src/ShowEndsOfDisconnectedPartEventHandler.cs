/*
 * Runs inside Revit's external-event context to reveal and select the elements mapped to the parts
 * before and after one indexed position of a part. raiseNewEvent stores the part and index in a
 * new worker and queues it with the shared event manager. Execute later asks the mapping helper
 * for the neighbouring parts, gathers each one's mapped ids, then shows and selects them together.
 */
using Autodesk.Revit.DB;
using RevitModelingHost.RevitHelpers;
using PnIDModeler.ViewModels;
using System.Collections.Generic;
namespace RevitModelingHost
{
    class ShowEndsOfDisconnectedPartEventHandler : IExternalEventWorker
    {
        public PartInfoViewModel PartInfo { get; set; }

        public int Index { get; set; }

        public string GetName()
        {
            return "ShowEndsOfDisconnectedPartEventHandler";
        }

        public void Execute(Autodesk.Revit.UI.UIApplication app)
        {
            if (app == null)
                return;

            PnIdMappingHelper mappingHelper = new PnIdMappingHelper(app.ActiveUIDocument.Document, new DocumentInstancemappingData(app.ActiveUIDocument.Document));

            PartInfoViewModel pre;
            PartInfoViewModel next;
            bool docMatched;
            mappingHelper.getPreAndNextPart(PartInfo, Index, out pre, out next, out docMatched);

            List<ElementId> preIds = mappingHelper.getMappedElements(pre, 0);
            List<ElementId> nextIds = mappingHelper.getMappedElements(next, 0);
            // Ids of the next part are placed ahead of the previous part's ids in the combined
            // list.
            preIds.InsertRange(0, nextIds);

            // Nothing is shown or selected when neither neighbour has mapped elements.
            if (preIds.Count > 0)
            {
                app.ActiveUIDocument.ShowElements(preIds);
                app.ActiveUIDocument.Selection.SetElementIds(preIds);
            }
        }

        internal static void raiseNewEvent(PartInfoViewModel partRow, int index)
        {
            ShowEndsOfDisconnectedPartEventHandler e = new ShowEndsOfDisconnectedPartEventHandler();
            e.PartInfo = partRow;
            e.Index = index;

            PnIDExternalEventHandlerManager.Instance.RaiseEvent(e);
        }
    }
}
