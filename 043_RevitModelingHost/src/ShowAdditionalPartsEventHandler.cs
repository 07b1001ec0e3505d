/*
 * Runs inside Revit's external-event context to reveal and select the extra elements mapped to one
 * indexed position of a pipe part. raiseNewEvent stores the part and index in a new worker and
 * queues it with the shared event manager. Execute later builds a mapping helper for the active
 * document and, if the lookup succeeds, shows and selects those ids.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitModelingHost.RevitHelpers;
using PnIDModeler.ViewModels;
namespace RevitModelingHost
{
    class ShowAdditionalPartsEventHandler : IExternalEventWorker
    {
        public PartInfoViewModel PartInfo { get; set; }

        public int Index { get; set; }

        public string GetName()
        {
            return "ShowAdditionalPartsEventHandler";
        }

        /// <summary>
        /// Execute clears this shared flag on every run, before the null check on app.
        /// </summary>
        public static bool s_showAdditional = false;

        public void Execute(Autodesk.Revit.UI.UIApplication app)
        {
            s_showAdditional = false;
            if (app == null)
                return;

            PnIdMappingHelper mappingHelper = new PnIdMappingHelper(app.ActiveUIDocument.Document, new DocumentInstancemappingData(app.ActiveUIDocument.Document));
            List<ElementId> eids = new List<ElementId>();

            // The view and selection change only when the helper reports success for this part and
            // index.
            if (mappingHelper.getPipePartAdditionalPartIds(PartInfo, Index, out eids))
            {
                app.ActiveUIDocument.ShowElements(eids);
                app.ActiveUIDocument.Selection.SetElementIds(eids);
            }
        }

        internal static void raiseNewEvent(PartInfoViewModel partRow, int index)
        {
            ShowAdditionalPartsEventHandler e = new ShowAdditionalPartsEventHandler();
            e.PartInfo = partRow;
            e.Index = index;

            PnIDExternalEventHandlerManager.Instance.RaiseEvent(e);
        }
    }
}
