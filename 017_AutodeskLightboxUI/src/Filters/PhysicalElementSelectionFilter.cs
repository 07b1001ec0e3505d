namespace Autodesk.LightboxUI.Filters
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;
    using Autodesk.Revit.UI.Selection;
    using Autodesk.CoordinationModelDB;
    using Autodesk.LightboxDB;
    using LightboxCore;

    /// <summary>
    /// Selection filter for selecting physical element
    /// </summary>
    class PhysicalElementSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Null means no restriction. An empty set passed to the constructor is stored as null, so
        /// it never blocks every element.
        /// </summary>
        private HashSet<ElementId> _expectedElements = null;
        private bool _filterAssociatedElems = true;

        /// <summary>
        /// Constructor - empty elements is allowed
        /// </summary>
        /// <param name="filterOutElementsWithAssociations">Flag indicating if this filter should filter out physical elements associated with analytical elements</param>
        /// <param name="expectedElements">The permitted elements that can be selected</param>
        public PhysicalElementSelectionFilter(bool filterOutElementsWithAssociations = true, HashSet<ElementId> expectedElements = null)
        {
            if (null != expectedElements &&
                expectedElements.Any())
            {
                _expectedElements = new HashSet<ElementId>(expectedElements);
            }
            _filterAssociatedElems = filterOutElementsWithAssociations;
        }

        /// <summary>
        /// Selected if selected element is an physical element and is not associated with an analytical one
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>true if it is an physical one and not associated with an analytical one; false, otherwise</returns>
        public bool AllowElement(Element elem)
        {
            bool bNeedSelect = false;

            if (null != _expectedElements && !_expectedElements.Contains(elem.Id))
            {
                return false;
            }

            // Unlike the analytical filter, elements without a category are not rejected here.
            if (null != elem && AnalyticalToPhysicalAssociationManager.IsPhysicalElement(elem.Document, elem.Id))
            {
                bNeedSelect = true;
                
                if (_filterAssociatedElems)
                {
                    string strProjectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(elem.Document);
                    var assocRepo = Engine.GetAssociationsRepository(strProjectId);
                    if (null != assocRepo)
                    {
                        string strLocalElemId = Utils.GetIdFor_LocalElement(elem);

                        // If an physical element has been already associated with an analytical one,
                        // then there will be no need for it to create another.
                        var lst = assocRepo.FindByLocalId(strLocalElemId);
                        // Associations found by local id block the element only when their
                        // ReferenceId is the local project's reference id. Associations made
                        // through other references leave it selectable.
                        if (null != lst && lst.Any())
                        {
                            int nLocalProjectId = LightboxCore.ReferencesRepoHelper.GetLocalProjectReferenceId(strProjectId);
                            // If the local project has no reference entry, the element stays
                            // selectable.
                            if (null != LightboxCore.ReferencesRepoHelper.FindReference(strProjectId, nLocalProjectId))
                            {
                                foreach (var association in lst)
                                {
                                    if (association.ReferenceId == nLocalProjectId)
                                    {
                                        bNeedSelect = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }   // _filterAssociatedElems
            }

            return bNeedSelect;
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
    }
}
