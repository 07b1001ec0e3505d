using System.Collections.Generic;

namespace Autodesk.Revit.DB.Infrastructure
{
    /// <summary>
    /// Rebuilds every alignment from its stored JSON when the document units element changes, so
    /// geometry follows the new stationing units.
    /// </summary>
    internal class AlignmentUnitsUpdater : IUpdater
    {
        private UpdaterId m_updaterId;

        public AlignmentUnitsUpdater(AddInId id)
        {
            m_updaterId = new UpdaterId(id, new System.Guid("C94154AD-4BBE-4682-A816-73CC79E2A9D0"));
        }

        public void Execute(UpdaterData data)
        {
            Document document = data.GetDocument();

            List<ElementId> modifiedElementIds = new List<ElementId>();
            modifiedElementIds.AddRange(data.GetModifiedElementIds());

            // Runs only when the units element is among the modified ids; every other change that
            // fires the catch-all trigger is ignored.
            if (modifiedElementIds.Contains(document.GetUnitsElementId()))
            {
                FilteredElementCollector alignments = Utilities.AlignmentFilter(document);
                foreach (Element alignment in alignments.ToElements())
                {
                    Alignment alignmentStoredByUs = Alignment.Get(document, new System.Guid(AlignmentSchema.GetGUID(alignment)));
                    // This continues, so the remaining alignments in the
                    // document are still processed.
                    if (alignmentStoredByUs == null)
                        continue; // the real alignment has already been cleared internally; we have nothing to do
                    // This returns, ending processing of all later alignments once one already
                    // matches.
                    if (Alignment.MatchesDocumentStationingUnits(alignment))
                        return; // it already matches (shouldn't actually happen, but take no action if this is so)

                    // Now we need to need to reload the alignment subject to the current settings
                    // All the other information is handled by the alignment itself through triggers and modelupdaters
                    AlignmentData data2 = new AlignmentData();
                    data2.JSON = AlignmentSchema.GetJSON(alignment);
                    // Displayed start and end stations are turned back into distances so the
                    // rebuilt alignment keeps the same visible extent under the new units.
                    data2.DisplayedStartDistance = Utilities.GetDistanceAtStation(alignment, alignmentStoredByUs.DisplayedStartStation);
                    data2.DisplayedEndDistance = Utilities.GetDistanceAtStation(alignment, alignmentStoredByUs.DisplayedEndStation);
                    Alignment.UpdateAlignment(document, data2);
                }
            }
        }

        public string GetAdditionalInformation()
        {
            return "Update the alignment geometric representation based on changes in units.";
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.AlignmentTags;
        }

        public UpdaterId GetUpdaterId()
        {
            return m_updaterId;
        }

        public string GetUpdaterName()
        {
            return "Update alignment depending on units.";
        }
    }
}
