/*
 * Sets up alignment support when the application starts. It registers the labels updater and the
 * units updater, adds a trigger for each, and adds the alignment server to the alignment service.
 * It also keeps the application so journal comments can be written until shutdown clears it.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB.Infrastructure
{
    public class AlignmentsDBApplication : IExternalDBApplication
    {
        private static ControlledApplication m_application = null;

        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {
            AlignmentLabelsUpdater labelsUpdater = new AlignmentLabelsUpdater(application.ActiveAddInId);
            UpdaterRegistry.RegisterUpdater(labelsUpdater);
            ElementCategoryFilter filter1 = new ElementCategoryFilter(BuiltInCategory.OST_Alignments);
            // The labels updater runs only for geometry changes to elements in the alignments
            // category.
            UpdaterRegistry.AddTrigger(labelsUpdater.GetUpdaterId(), filter1, Element.GetChangeTypeGeometry());

            AlignmentUnitsUpdater unitsUpdater = new AlignmentUnitsUpdater(application.ActiveAddInId);
            UpdaterRegistry.RegisterUpdater(unitsUpdater);
            ElementCategoryFilter filter2 = new ElementCategoryFilter(BuiltInCategory.INVALID);
            // This trigger fires on any change to elements that match the filter; the units
            // updater's Execute acts only when the document's units element is among the modified
            // ids.
            UpdaterRegistry.AddTrigger(unitsUpdater.GetUpdaterId(), filter2, Element.GetChangeTypeAny());

            InitializeAlignmentServer();

            m_application = application;

            return ExternalDBApplicationResult.Succeeded;
        }

        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {
            m_application = null;
            return ExternalDBApplicationResult.Succeeded;
        }

        private void InitializeAlignmentServer()
        {
            ExternalService.ExternalService alignmentService = ExternalService.ExternalServiceRegistry.GetService(ExternalService.ExternalServices.BuiltInExternalServices.AlignmentService);
            // If the service cannot be found, no server is added.
            if (null != alignmentService)
            {
                alignmentService.AddServer(new AlignmentServer());
            }
        }

        internal static void JournalComment(string message)
        {
           // Does nothing before startup or after shutdown, when the stored application is null.
           m_application?.WriteJournalComment(message, true);
        }
    }
}
