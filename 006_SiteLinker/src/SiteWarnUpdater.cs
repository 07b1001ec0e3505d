/*
 * Revit updater that, when triggered by a topography link, shows the invalid-surface warnings
 * queued by SiteImportFile and then resets ErrorHandlingUtils.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;

namespace SiteLinker
{
    class SiteWarnUpdater : Autodesk.Revit.DB.IUpdater
    {
        private Autodesk.Revit.DB.UpdaterId m_updaterId;

        public SiteWarnUpdater(Autodesk.Revit.DB.AddInId id)
        {
            // The updater id combines the add-in id with a fixed GUID; SiteServerApp registers
            // triggers under this same id.
            m_updaterId = new Autodesk.Revit.DB.UpdaterId(id, new Guid("9E4E2572-DCA3-4F2E-9EA6-77C59D4EAE55"));
        }

        public void Execute(UpdaterData data)
        {
            try
            {
                //show error dialogs for invalid surfaces
                ErrorHandlingUtils.GetInstance().ShowReadLandXMLWarings();
                // UnInit runs after the warnings are shown, and any exception from either call is
                // discarded inside Execute.
                ErrorHandlingUtils.UnInit();
            }
            catch (Exception)
            {
            }
        }

        public string GetAdditionalInformation()
        {
            return "Show error dialog when there's invalid surfaces in the link.";
        }

        public ChangePriority GetChangePriority()
        {
            // run this updater after element updater
            return ChangePriority.FloorsRoofsStructuralWalls;
        }

        public UpdaterId GetUpdaterId()
        {
            return m_updaterId;
        }

        public string GetUpdaterName()
        {
            return "Show Invalid Surfaces";
        }
    }
}
