/*
 * Selects the picked element together with every element associated with it, found through the
 * project's association and elements-group repositories. Associations are gathered where the
 * element, or any group containing it, appears on the local side, and where it appears on the
 * external side. Each match contributes its opposite side. Opposite sides flagged as groups are
 * expanded to their member ids, and all ids are parsed as integer element ids. The collected ids
 * become the current Revit selection, or a message is shown when none were collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LightboxCore;
using LightboxCore.Model;
using Autodesk.LightboxDB;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

#region Namespaces
using System.Windows;
using Autodesk.Revit.UI.Selection;
#endregion

namespace Autodesk.LightboxUI
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class CmdHighlightElementCounterparts : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;

            // This list is filled inside the try and used after it. If something fails part-way,
            // whatever was collected up to that point is still selected.
            IList<ElementId> highlightedElmsIds = new List<ElementId>();
            try
            {
                // No selection filter is used, so any element can be picked. Cancelling throws,
                // and the catch below absorbs it.
                Autodesk.Revit.DB.Reference pickedPhysicalRef = uiDoc.Selection.PickObject(ObjectType.Element, "Select an element of the association to show its neigbors.");
                if (null != pickedPhysicalRef)
                {
                    Element elem = uiDoc.Document.GetElement(pickedPhysicalRef);
                    if (null != pickedPhysicalRef)
                    {
                        string proj_id = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uiDoc.Document);
                        var associationRepo = LightboxCore.Engine.GetAssociationsRepository(proj_id);
                        var elemsGroupsRepo = LightboxCore.Engine.GetElementsGroupsRepository(proj_id);
                        var referencesRepo = LightboxCore.Engine.GetReferencesRepository(proj_id);
                        // All three repositories are required. If any is missing, nothing is
                        // collected and the final message is shown.
                        if (null != associationRepo && null != elemsGroupsRepo && null != referencesRepo)
                        {
                            // Once the repositories exist, the picked element is always part of
                            // the selection, so from here on the final selection is never empty.
                            highlightedElmsIds.Add(pickedPhysicalRef.ElementId);
                            string physicalId = Autodesk.LightboxDB.Utils.GetIdFor_Reference_ToLocalElement(uiDoc.Document, pickedPhysicalRef);
                            if (physicalId != null && !string.IsNullOrEmpty(physicalId))
                            {
                                int refId = ReferencesRepoHelper.GetLocalProjectReferenceId(proj_id);
                                LightboxCore.Model.Reference reference = ReferencesRepoHelper.FindReference(proj_id, refId);
                                if (null != reference)
                                {
                                    List<string> linkedAnalyticalElemsIds = new List<string>();
                                    List<string> refsToGroups = new List<string>();

                                    // There are two lookups. FindByLocalId matches the element on
                                    // the local side without a reference id. FindByExternalId
                                    // matches it on the external side under the local project's
                                    // reference.
                                    IEnumerable<Association> associations = associationRepo.FindByLocalId(physicalId);
                                    IEnumerable<Association> elementAssociations = associationRepo.FindByExternalId(refId, physicalId);

                                    // Each group containing the element is treated like the
                                    // element itself. Its associations are merged into the two
                                    // sequences with Union, which drops associations already
                                    // present.
                                    var allPhysicalGroupsForElem = elemsGroupsRepo.FindByElemIdAndRefId(physicalId, refId);
                                    if (null != allPhysicalGroupsForElem)
                                    {
                                        foreach (var physGr in allPhysicalGroupsForElem)
                                        {
                                            string physGrId = physGr.Id.ToString();
                                            var physGrAssoc = associationRepo.FindByLocalId(physGrId);
                                            if (null != physGrAssoc && physGrAssoc.Any())
                                            {
                                                if (null == associations)
                                                    associations = physGrAssoc;
                                                else
                                                    associations = associations.Union(physGrAssoc);
                                            }
                                            var extGrpAssocs = associationRepo.FindByExternalId(refId, physGrId);
                                            if (null != extGrpAssocs && extGrpAssocs.Any())
                                            {
                                                if (null == elementAssociations)
                                                    elementAssociations = extGrpAssocs;
                                                else
                                                    elementAssociations = elementAssociations.Union(extGrpAssocs);
                                            }
                                        }
                                    }
                                    // A match found by local id yields its external side, and a
                                    // match found by external id yields its local side. Sides
                                    // flagged as groups go to refsToGroups for expansion. Example:
                                    // a local-side match with group ExternalId "3" adds "3" to
                                    // refsToGroups.
                                    if (null != associations && associations.Any())
                                    {
                                        foreach (var assoc in associations)
                                        {
                                            if (assoc.IsExternalGroup)
                                                refsToGroups.Add(assoc.ExternalId);
                                            else 
                                                linkedAnalyticalElemsIds.Add(assoc.ExternalId);
                                        }
                                    }
                                    if (null != elementAssociations && elementAssociations.Any())
                                    {
                                        foreach (var assoc in elementAssociations)
                                        {
                                            if (assoc.IsLocalGroup)
                                                refsToGroups.Add(assoc.LocalId);
                                            else
                                                linkedAnalyticalElemsIds.Add(assoc.LocalId);
                                        }
                                    }
                                    foreach (string refToGr in refsToGroups)
                                    {
                                        // Group ids are stored as strings and parsed here. A
                                        // non-numeric id throws, and the catch leaves the
                                        // selection with what was collected so far.
                                        int grId = int.Parse(refToGr);
                                        var gr = elemsGroupsRepo.FindByGroupId(grId);
                                        if (null != gr)
                                        {
                                            linkedAnalyticalElemsIds.AddRange(gr.ElementIds);
                                        }
                                    }
                                    // The list is never null here. An empty list means no
                                    // association yielded a counterpart.
                                    if (linkedAnalyticalElemsIds == null || !linkedAnalyticalElemsIds.Any())
                                    {
                                        MessageBox.Show("Element has no associations!");
                                    }
                                    else
                                    {
                                        foreach (var elemId in linkedAnalyticalElemsIds)
                                        {
                                            // Repository ids are turned back into Revit element
                                            // ids by parsing them as integers. An id reached
                                            // through several associations is added once for each.
                                            highlightedElmsIds.Add(new ElementId(int.Parse(elemId)));
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("No Lightbox project reference for current Revit model. This might meen that no association has been created in the model!");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(e.Message, "Alex Sample", "2021/10/08");
            }

            // The list holds at least the picked element whenever the repositories were found. The
            // "no counterpart" message therefore appears only after an earlier exit, such as a
            // cancelled pick.
            if (highlightedElmsIds.Count > 0)
                uiDoc.Selection.SetElementIds(highlightedElmsIds);
            else
                MessageBox.Show("Could not find any counterpart.", "Lightbox");

            return Result.Succeeded;
        }
    }
}
