/*
 * Keeps alignment station labels consistent with the alignment they are hosted on after that
 * alignment's geometry changes. Execute looks at each modified element that is a valid alignment
 * and scans the document's spot dimensions for station labels hosted by it. Labels whose stored
 * distance now falls outside the alignment's start and end stations are deleted in one batch.
 * Every other label on that alignment is re-placed by rewriting its distance. One failure message
 * then names all of these remaining labels.
 */
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Infrastructure
{
    internal class AlignmentLabelsUpdater : IUpdater
    {
        private UpdaterId m_updaterId;

        public AlignmentLabelsUpdater(AddInId id)
        {
            // The updater id pairs the add-in id with a fixed GUID, so registration and trigger
            // setup refer to the same updater.
            m_updaterId = new UpdaterId(id, new System.Guid("5A37BCA6-58D6-44B0-BF9A-5DA8EE33A464"));
        }

        public void Execute(UpdaterData data)
        {
            Document document = data.GetDocument();

            List<ElementId> modifiedElementIds = new List<ElementId>();
            modifiedElementIds.AddRange(data.GetModifiedElementIds());

            foreach (ElementId id in modifiedElementIds)
            {
                Element elem = document.GetElement(id);
                // Modified elements that are not valid alignments, such as the labels themselves,
                // are skipped.
                if (Alignment.IsValid(elem))
                    ProcessOneChangedAlignment(elem);
            }
        }

        private void ProcessOneChangedAlignment(Element alignment)
        {
            Document document = alignment.Document;

            // Both bounds are read once per alignment and shared by every label checked in the
            // loop below.
            double minStation = alignment.get_Parameter(BuiltInParameter.ALIGNMENT_START_STATION_PARAM).AsDouble();
            double maxStation = alignment.get_Parameter(BuiltInParameter.ALIGNMENT_END_STATION_PARAM).AsDouble();

            FilteredElementCollector collector = new FilteredElementCollector(document).OfClass(typeof(SpotDimension));

            List<ElementId> toNotify = new List<ElementId>();
            List<ElementId> toDelete = new List<ElementId>();
            // Every spot dimension in the document is scanned; only station labels whose host id
            // equals this alignment's id get past the two checks.
            foreach (SpotDimension label in collector.ToElements())
            {
                if (!AlignmentStationLabel.IsValid(label))
                    continue;
                if (Utilities.GetAlignmentStationLabelHostId(label) != alignment.Id)
                    continue;

                ProcessOneLabel(label, minStation, maxStation, toDelete);
                // A label stays in the notify list unless ProcessOneLabel queued it for deletion,
                // so a label with no distance parameter is still reported.
                if (!toDelete.Contains(label.Id))
                    toNotify.Add(label.Id);
            }
            // Deletion is batched after the loop instead of happening while the collector's
            // elements are being iterated.
            if (toDelete.Count > 0)
                document.Delete(toDelete);
            if (toNotify.Count > 0)
            {
                FailureMessage mesg = new FailureMessage(BuiltInFailures.AlignmentFailures.AlignmentCheckStationLabels);
                mesg.SetFailingElements(toNotify);
                document.PostFailure(mesg);
            }
        }

        private void ProcessOneLabel(SpotDimension label, double minStation, double maxStation, List<ElementId> toDelete)
        {
            Parameter distParam = label.get_Parameter(BuiltInParameter.ALIGNMENT_LABEL_DISTANCE);
            if (null == distParam)
                return; // bad data

            double dist = distParam.AsDouble();
            // The range is inclusive: with stations 0 to 500, a label at 500 is kept and one at
            // 600 is deleted.
            if (dist < minStation || dist > maxStation)
            {
                // Out of range; must be deleted
                toDelete.Add(label.Id);
                return;
            }

            // Must stay on the alignment, but location might have changed.
            double anotherDist = (MathComparisonUtils.IsAlmostEqual(minStation, dist)) ? maxStation : minStation;
            // Both writes happen inside the Unpinner's using scope, which is disposed once they
            // finish.
            using (Unpinner forceUnpinned = new Unpinner(label))
            {
                distParam.Set(anotherDist);
                distParam.Set(dist);
            }
        }

        public string GetAdditionalInformation()
        {
            return "Update or delete alignment station labels when alignment updates.";
        }

        public ChangePriority GetChangePriority()
        {
            // This priority value sets where this updater falls in the order among other updaters.
            return ChangePriority.SitePropertyAliases;
        }

        public UpdaterId GetUpdaterId()
        {
            return m_updaterId;
        }

        public string GetUpdaterName()
        {
            return "Update or delete alignment station labels.";
        }
    }
}
