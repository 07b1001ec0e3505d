using Autodesk.Revit.DB;

namespace SiteLinker
{
    /// <summary>
    /// Class used to store static information for error handling
    /// </summary>
    class ErrorMessage
    {
        /// <summary>
        /// Remains unset until RegisterFailureIds runs.
        /// </summary>
        public static FailureDefinitionId PointsOnlyFailure;

        /// <summary>
        /// Register a new failure message to present at isolation phase
        /// </summary>
        public static void RegisterFailureIds()
        {
            // get a new guid each time a new warning is added
            PointsOnlyFailure = new FailureDefinitionId(new System.Guid("7332405D-AC0E-44DB-9ED9-9EC11C567EF7"));
            // The fixed GUID keeps the failure id the same in every session; a new warning needs
            // its own GUID.
            FailureDefinition.CreateFailureDefinition(PointsOnlyFailure, FailureSeverity.Warning, SiteLinkerResources.PoinsOnlyPostedWarning);
        }
    }
}
