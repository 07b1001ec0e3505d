namespace Autodesk.LightboxUI.Filters
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;
    using Autodesk.Revit.UI.Selection;
    using Autodesk.LightboxDB;
    using LightboxCore;

    /// <summary>
    /// Selection filter for selecting analytical element
    /// </summary>
    class AnalyticalElementSelectionFilter : ISelectionFilter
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
        /// <param name="filterOutElementsWithAssociations">Flag indicating if this filter should filter out analytical elements associated with physical elements</param>
        /// <param name="expectedElements">A collection of permitted elements that can be selected</param>
        public AnalyticalElementSelectionFilter(bool filterOutElementsWithAssociations = true, HashSet<ElementId> expectedElements = null)
        {
            if (null != expectedElements &&
                expectedElements.Any())
            {
                _expectedElements = new HashSet<ElementId>(expectedElements);
            }
            _filterAssociatedElems = filterOutElementsWithAssociations;
        }

        /// <summary>
        /// Selected if selected element is an analytical element and is not associated with a physical one
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>true if it is an analytical element and isn't associated with a physical one; false, otherwise</returns>
        public bool AllowElement(Element elem)
        {
            bool bNeedSelect = false;

            // When a permitted set is given, any element outside it is rejected before the
            // repository lookups.
            if (null != _expectedElements && !_expectedElements.Contains(elem.Id))
            {
                return false;
            }

            // Elements without a category are never accepted.
            if (null != elem && null != elem.Category)
            {
                if (AnalyticalToPhysicalAssociationManager.IsAnalyticalElement(elem.Document, elem.Id))
                {
                    bNeedSelect = true;

                    if (_filterAssociatedElems)
                    {
                        string strProjectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(elem.Document);
                        string strLocalElemId = Utils.GetIdFor_LocalElement(elem);

                        // If an analytical element has been already associated with a phsyical one,
                        // then there will be no need for it to create another.
                        int nLocalProjectId = LightboxCore.ReferencesRepoHelper.GetLocalProjectReferenceId(strProjectId);
                        // If the local project has no reference entry, no association lookup is
                        // made and the analytical element stays selectable.
                        if (null != LightboxCore.ReferencesRepoHelper.FindReference(strProjectId, nLocalProjectId))
                        {
                            var assocRepo = Engine.GetAssociationsRepository(strProjectId);
                            if (null != assocRepo)
                            {
                                // Any association from the local project reference to this
                                // element's id makes the element unselectable.
                                var lst = assocRepo.FindByExternalId(nLocalProjectId, strLocalElemId);
                                if (null != lst && lst.Any())
                                {
                                    bNeedSelect = false;
                                }
                            }
                        }
                    }   // _filterAssociatedElems
                }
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
            // Picking is limited to whole elements.
            return false;
        }
    }
}
