namespace Autodesk.LightboxUI.Filters
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI.Selection;
    using Autodesk.CoordinationModelDB;

    /// <summary>
    /// Selection filter for selecting target element
    /// </summary>
    class TargetElementSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Select the target element in Revit.
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>true if it is an target RevitElement; false, otherwise</returns>
        public bool AllowElement(Element elem)
        {
            // A null element falls through and is accepted.
            if (null != elem)
            {
                // Any element that has an ExternalDataInstance is treated as a proxy and cannot be
                // picked as a target.
                ExternalDataInstance objEDIExisting = ExternalDataInstanceUtils.GetExternalDataInstance(elem.Document, elem.Id);
                if (null != objEDIExisting)
                {
                    // Ignore selecting any proxy element of the LIGHTBOX projectss.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Not allowed
        /// </summary>
        /// <param name="reference">Reference</param>
        /// <param name="position">Position</param>
        /// <returns>Allow the reference or not.</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }

        /// <summary>
        /// Checks if the target element is valid
        /// </summary>
        /// <param name="doc">The Document containing the selected element</param>
        /// <param name="refElement">The reference of the selected element</param>
        /// <returns>True if the target element is valid. False otherwise</returns>
        public bool ValidSelection(Document doc, Reference refElement)
        {
            // This repeats the AllowElement test for a Reference obtained outside the filter.
            // refElement must not be null.
            ExternalDataInstance objEDIExisting = ExternalDataInstanceUtils.GetExternalDataInstance(doc, refElement.ElementId);
            if (null != objEDIExisting)
            {
                // Ignore selecting any proxy element of the LIGHTBOX projectss.
                return false;
            }

            return true;
        }
    }
}
