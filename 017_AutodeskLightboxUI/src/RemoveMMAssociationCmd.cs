using System;
using System.Linq;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

using LightboxCore;

namespace Autodesk.LightboxUI
{
#if INTERNAL_CMDS
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.UsingCommandData)]
    public class RemoveMMAssociationCmd : IExternalCommand
    {
        #region IExternalCommand Members Implementation

        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            UIDocument uidoc = commandData.Application.ActiveUIDocument;

            try
            {
                Reference refSelectedElem = uidoc.Selection.PickObject(ObjectType.Element, "Select the element to remove associations for:");

                if (refSelectedElem != null)
                {
                    // remove association transaction
                    using (Transaction t = new Transaction(uidoc.Document, Properties.Resources.String_RemoveAssociations))
                    {

                        t.Start();

                        bool bShouldCommitChange = true;
                        string projectIdStr = LightboxDB.RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);
                        using (LightboxCoreImpl.UnitOfWork.UnitOfWork unit = new LightboxCoreImpl.UnitOfWork.UnitOfWork(projectIdStr, LightboxDB.RevitRepoStorageHelper.Instance))
                        {
                            FailureMessage failure = null;

                            try
                            {
                                string sRefElemLocalId = LightboxDB.Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, refSelectedElem);

                                LightboxCore.Repository.IReferencesRepository referencesRepository = LightboxCore.Engine.GetReferencesRepository(projectIdStr);

                                if (referencesRepository != null)
                                {
                                    // get access to local project reference id
                                    int projectLocalReferenceDatabaseId = ReferencesRepoHelper.GetLocalProjectReferenceId(projectIdStr);

                                    // all elements from local project should be added to the meta model's dedicated reference id
                                    LightboxCore.Model.Reference localProjectReference = ReferencesRepoHelper.FindReference(projectIdStr, projectLocalReferenceDatabaseId);
                                    if (null == localProjectReference)
                                    {
                                        localProjectReference = ReferencesRepoHelper.AddReferenceForLocalProject(projectIdStr);
                                    }

                                    if (null != localProjectReference)
                                    {
                                        projectLocalReferenceDatabaseId = localProjectReference.Id;

                                        if(!string.IsNullOrEmpty(sRefElemLocalId))
                                        {
                                            LightboxCore.Repository.IAssociationsRepository associationsRepo = LightboxCore.Engine.GetAssociationsRepository(projectIdStr);
                                            LightboxCore.Repository.IElementsGroupsRepository elementsGroupsRepo = LightboxCore.Engine.GetElementsGroupsRepository(projectIdStr);

                                            if (associationsRepo != null)
                                            {
                                                System.Collections.Generic.IEnumerable<LightboxCore.Model.Association> associations2Delete;
                                                System.Collections.Generic.IEnumerable<LightboxCore.Model.Association> reverseAssociations2Delete;

                                                associations2Delete = associationsRepo.FindByLocalId(sRefElemLocalId);
                                                reverseAssociations2Delete = associationsRepo.FindByExternalId(projectLocalReferenceDatabaseId, sRefElemLocalId);

                                                if (null != elementsGroupsRepo)
                                                {
                                                    System.Collections.Generic.IEnumerable<LightboxCore.Model.ElementsGroup> elementsGroups = elementsGroupsRepo.FindByElemIdAndRefId(sRefElemLocalId, projectLocalReferenceDatabaseId);

                                                    // search for entity which store associated properties groups
                                                    if (null != elementsGroups && elementsGroups.Any())
                                                    {
                                                        foreach (LightboxCore.Model.ElementsGroup group in elementsGroups)
                                                        {
                                                            string strGroupLocalId = group.Id.ToString();

                                                            var additionalAssoc = associationsRepo.FindByLocalId(strGroupLocalId);
                                                            if (associations2Delete == null)
                                                            {
                                                                associations2Delete = additionalAssoc;
                                                            }
                                                            else if(additionalAssoc != null)
                                                            {
                                                                associations2Delete = associations2Delete.Union(additionalAssoc);
                                                            }

                                                            additionalAssoc = associationsRepo.FindByExternalId(projectLocalReferenceDatabaseId, strGroupLocalId);
                                                            if (reverseAssociations2Delete == null)
                                                            {
                                                                reverseAssociations2Delete = additionalAssoc;
                                                            }
                                                            else if (additionalAssoc != null)
                                                            {
                                                                reverseAssociations2Delete = reverseAssociations2Delete.Union(additionalAssoc);
                                                            }
                                                        }
                                                    }
                                                }

                                                //remove associations and elementgroups
                                                if (associations2Delete != null && associations2Delete.Any())
                                                {
                                                    associationsRepo.RemoveRange(associations2Delete);
                                                }

                                                //remove reverse associations and elementgroups
                                                if (reverseAssociations2Delete != null && reverseAssociations2Delete.Any())
                                                {
                                                    associationsRepo.RemoveRange(reverseAssociations2Delete);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Revit.ApplicationServices.Application.PostInHouseDbgWarn("Invalid selection for Lightbox project", "Alex Sample", "2021/10/25");
                                        }
                                    }
                                    else
                                    {
                                        System.Windows.MessageBox.Show("No Lightbox project reference for current Revit model. This might meen that no association has been created in the model!");
                                    }
                                }
                                

                                if (null != failure)
                                {
                                    System.Collections.Generic.ICollection<ElementId> failids = new System.Collections.Generic.List<ElementId>();
                                    failids.Add(refSelectedElem.ElementId);
                                    failure.SetFailingElements(failids);
                                    uidoc.Document.PostFailure(failure);
                                }

                                // commit changes only if everything is success
                                if (bShouldCommitChange)
                                {
                                    unit.Commit();
                                    t.Commit();
                                }
                                // one or more command has failed, rollback changes
                                else
                                {
                                    unit.Cancel();
                                    t.RollBack();
                                }
                            }
                            catch (Exception ex)
                            {
                                Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message, "Alex Sample", "2021/10/08");
                                if (TransactionStatus.Started == t.GetStatus())
                                {
                                    t.RollBack();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message, "Alex Sample", "2021/10/08");
            }

            return Result.Succeeded;
        }

        #endregion
    }
#endif // INTERNAL_CMDS
}
