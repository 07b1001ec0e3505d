using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace FormItConverter
{
    /// <summary>
    /// Makes the command available in every context, including with no document open.
    /// </summary>
    class FormItLinkAvailabilityCheck : IExternalCommandAvailability
    {
        /// <summary>
        /// Checks if a Revit command should appear highlighted (i.e., "available")
        /// or appear greyed out (i.e., "not available").
        /// </summary>
        public bool IsCommandAvailable(Autodesk.Revit.UI.UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
        {
            // The application state and selected categories are ignored.
            return true;
        }
    }
}
