/*
 * Selects the element the user picks together with its "neighbors", meaning the other members of
 * any element group that contains it and takes part in an association. It looks up the host
 * model's own Lightbox reference and the groups that hold the element under that reference. For
 * each group it gathers associations where the group is the local side flagged IsLocalGroup, or
 * the external side under the same reference flagged IsExternalGroup. Members of each qualifying
 * group are added by integer id, and the collected ids replace the selection. Exceptions are
 * logged, and the command always returns Succeeded.
 */
using Autodesk.LightboxDB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using LightboxCore;
using LightboxCore.Model;
using LightboxCore.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Reference = Autodesk.Revit.DB.Reference;

namespace Autodesk.LightboxUI
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Automatic)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class CmdHighlightElementNeighbors : IExternalCommand
    {
        public Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;

            IList<ElementId> idsToHighlight = new List<ElementId>();
            try
            {
                Reference r = uidoc.Selection.PickObject(ObjectType.Element,
                    "Select an element of the association to show its neigbors.");

                if (null != r)
                {
                    Element el = uidoc.Document.GetElement(r);
                    if (null != r)
                    {
                        string strHostProjectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);

                        IAssociationsRepository aRepo = Engine.GetAssociationsRepository(strHostProjectId);
                        IElementsGroupsRepository eRepo = Engine.GetElementsGroupsRepository(strHostProjectId);
                        IReferencesRepository rRepo = Engine.GetReferencesRepository(strHostProjectId);

                        if (null != aRepo && null != eRepo && null != rRepo)
                        {
                            // add selected element first
                            idsToHighlight.Add(r.ElementId);
                            // get association info for current element
                            string elemId = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, r);
                            if (null != elemId && false == String.IsNullOrEmpty(elemId))
                            {
                                // get reference id of current project
                                int localProjRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strHostProjectId);
                                LightboxCore.Model.Reference refFromDb = ReferencesRepoHelper.FindReference(strHostProjectId, localProjRefId);
                                if (null != refFromDb)
                                {
                                    // get groups for current element
                                    IEnumerable<ElementsGroup> egasc = eRepo.FindByElemIdAndRefId(elemId, localProjRefId);
                                    if (null != egasc)
                                    {
                                        foreach (ElementsGroup eg in egasc)
                                        {
                                            // get association 
                                            IEnumerable<Association> associationsAsc = aRepo.FindByLocalId(eg.Id.ToString());
                                            // The same group id is looked up as an external id
                                            // under the host's own reference, to find associations
                                            // in which this model's group is the external side.
                                            IEnumerable<Association> associationsDesc = aRepo.FindByExternalId(localProjRefId, eg.Id.ToString());
                                            List<Association> associations = new List<Association>();
                                            if (null != associationsAsc && associationsAsc.Any())
                                            {
                                                foreach (Association asc in associationsAsc)
                                                {
                                                    if (asc.IsLocalGroup)
                                                    {
                                                        associations.Add(asc);
                                                    }
                                                }
                                            }
                                            if (null != associationsDesc && associationsDesc.Any())
                                            {
                                                foreach (Association desc in associationsDesc)
                                                {
                                                    if (desc.IsExternalGroup)
                                                    {
                                                        associations.Add(desc);
                                                    }
                                                }
                                            }
                                            // associations is never null here; the test that
                                            // matters is whether any association matched the group
                                            // flags.
                                            if (null != associations && associations.Any())
                                            {
                                                foreach (string elemIdToHl in eg.ElementIds)
                                                {
                                                    // Skips the picked element, which was already added
                                                    // first; every other member of the group is added.
                                                    if (elemIdToHl != elemId)
                                                    {
                                                        // int.Parse throws on an id that is not numeric, and
                                                        // the outer catch then ends the walk while keeping
                                                        // the ids gathered so far.
                                                        int elemIdInt = int.Parse(elemIdToHl);
                                                        if (elemIdInt > -1)
                                                            idsToHighlight.Add(new ElementId(elemIdInt));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Shown when the host model has no reference record of its
                                    // own.
                                    MessageBox.Show("No Lightbox project reference for current Revit model. This might meen that no association has been created in the model!");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(e.Message, "Alex Sample", "2021/10/08", 126, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\TestCommands\\CmdHighlightElementNeighbors.cs");
            }

            if(idsToHighlight.Count > 0)
            {
                // Uses element ids rather than references, so only elements of the host document
                // can be selected.
                uidoc.Selection.SetElementIds(idsToHighlight);
            }
            else
            {
                MessageBox.Show("Could not find any counterpart.", "Lightbox");
            }

            return Result.Succeeded;
        }
    }
}
