namespace Autodesk.LightboxUI.Filters
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI.Selection;

    class ExternalDataInstanceSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Selected if selected element is an ExternalDataInstance
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>true if it is an ExternalDataInstance; false, otherwise</returns>
        public bool AllowElement(Element elem)
        {
            // Only the type is checked: every DirectShape passes.
            if (elem is DirectShape)
                return true;

            return false;
        }
        
        /// <summary>
        /// Not allowed
        /// </summary>
        /// <param name="reference">Reference</param>
        /// <param name="position">Position</param>
        /// <returns>Allow the reference or not.</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            // Picking is limited to whole elements.
            return false;
        }
    }
}
