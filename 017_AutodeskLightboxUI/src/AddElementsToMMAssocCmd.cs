/*
 * Lets the user extend an existing physical–analytical association. The user picks one physical
 * element that already has an association, then picks more physical and analytical elements to
 * merge into it. The element's first association is read from the project's repositories. The side
 * the element sits on decides where the enlarged physical group goes and where the enlarged
 * analytical group goes. Each enlarged side becomes an elements group, reusing a matching group
 * when one is found. A copy of the association is pointed at those groups and replaces the old
 * one. All repository writes run in one unit of work inside one Revit transaction, and a refusal
 * posts a failure on the picked elements.
 */
#region Namespaces
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Collections.Generic;
using Autodesk.LightboxDB;
using Autodesk.Revit.Attributes;
using Autodesk.LightboxUI.Filters;
using System.Linq;
using LightboxCore.Model;
using LightboxCoreImpl.UnitOfWork;
using LightboxCore;
using System.Windows;
using Autodesk.Revit.ApplicationServices;

#endregion

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so the edit below
    /// starts and ends its own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class AddElementsToMMAssocCmd : IExternalCommand
    {
        /// <summary>
        /// Every path returns Succeeded, including a cancelled pick or a refused edit. Problems
        /// show up instead as message boxes, a posted failure or the debug warning in the catch
        /// blocks.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            try
            {
                // Cancelling this pick throws instead of returning a value. The outer catch
                // absorbs that exception, so the command ends without changing anything.
                Autodesk.Revit.DB.Reference pickedRef = uiDoc.Selection.PickObject(ObjectType.Element, new PhysicalElementSelectionFilter(true), 
                                                                "Select a physical element with association to edit.");
                if (null != pickedRef)
                {
                    string errorMessage = string.Empty;

                    // The project id keys every repository lookup below. It is read from the
                    // document, or created there on first use.
                    string proj_id = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uiDoc.Document);

                    var refRepo = LightboxCore.Engine.GetReferencesRepository(proj_id);
                    if (null != refRepo)
                    {
                        // The local project's reference id scopes the association and group
                        // lookups. When FindReference returns null for it, nothing else happens:
                        // no further picks and no changes.
                        int localRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(proj_id);
                        LightboxCore.Model.Reference reference = ReferencesRepoHelper.FindReference(proj_id, localRefId);
                        if (null != reference)
                        {
                            Association currentAssociation = null;

                            // The picked element is converted to the string id that the
                            // repositories store. This id (extId) is matched against both sides of
                            // the association below.
                            string extId = Autodesk.LightboxDB.Utils.GetIdFor_Reference_ToLocalElement(uiDoc.Document, pickedRef);
                            
                            var associationRepo = LightboxCore.Engine.GetAssociationsRepository(proj_id);
                            if (null != associationRepo)
                            {
                                // Only the first association returned for the element is edited,
                                // even when the element has several.
                                IEnumerable<Association> associations = AssociationsRepoHelper.GetAssociations(proj_id, extId, localRefId);
                                if (null != associations && associations.Any())
                                {
                                    currentAssociation = associations.FirstOrDefault();
                                }
                            }
                            // Without an existing association there is nothing to extend, so the
                            // user is told and no transaction is opened.
                            if (null == currentAssociation)
                            {
                                MessageBox.Show("Selected element has no associations!");
                            }
                            else
                            {
                                // Two successive multi-picks, physical then analytical. Either
                                // pick may be finished with nothing selected. The edit goes ahead
                                // when at least one of them returned elements.
                                IList<Autodesk.Revit.DB.Reference> pickedPhysicalReferences = uiDoc.Selection.PickObjects(ObjectType.Element, new PhysicalElementSelectionFilter(true),
                                                                "Select physical elements to add to the association; Press Finish to skip.");
                                IList<Autodesk.Revit.DB.Reference> pickedAnalyticalReferences = uiDoc.Selection.PickObjects(ObjectType.Element, new AnalyticalElementSelectionFilter(true),
                                                                "Select analytical elements to add to the association; Press Finish to skip.");
                                if ((pickedPhysicalReferences != null && pickedPhysicalReferences.Any()) ||
                                    (pickedAnalyticalReferences != null && pickedAnalyticalReferences.Any()))
                                {
                                    // All repository and document edits happen inside this
                                    // transaction. Its resource-string name is the label Revit
                                    // shows for the undo step.
                                    using (Transaction transEditAssociation = new Transaction(uiDoc.Document, Autodesk.LightboxUI.Properties.Resources.String_EditAssociation))
                                    {
                                        transEditAssociation.Start();
                                        bool headless = true; 
                                        // The unit of work collects this project's repository
                                        // changes so they can be committed or cancelled together
                                        // after the failure check.
                                        using (var unitOfWork = new UnitOfWork(proj_id, RevitRepoStorageHelper.Instance))
                                        {
                                            FailureMessage failureMessage = null;

                                            try
                                            {
                                                // Picked references are converted to the same string
                                                // ids the repositories use. These lists can hold
                                                // repeats; duplicates disappear only when the ids
                                                // are merged into the SortedSets below.
                                                List<string> addedAnalyticalElemIds = new List<string>();
                                                if(null != pickedAnalyticalReferences)
                                                {
                                                    foreach (var pickedAnalyticalRef in pickedAnalyticalReferences)
                                                    {
                                                        addedAnalyticalElemIds.Add(Autodesk.LightboxDB.Utils.GetIdFor_Reference_ToLocalElement(uiDoc.Document, pickedAnalyticalRef));
                                                    }
                                                }
                                                List<string> addedPhysicalElemIds = new List<string>();
                                                if(null != pickedPhysicalReferences)
                                                {
                                                    foreach (var pickedPhysicalRef in pickedPhysicalReferences)
                                                    {
                                                        addedPhysicalElemIds.Add(Autodesk.LightboxDB.Utils.GetIdFor_Reference_ToLocalElement(uiDoc.Document, pickedPhysicalRef));
                                                    }
                                                }

                                                // The picked element must already be on one side of
                                                // the association. The external side is checked
                                                // first, and the local side only if that check
                                                // fails. If the element is on neither side, the edit
                                                // ends in the CanNotCreateAssociation failure and no
                                                // groups are built.
                                                bool extGroupExists = AssociationsRepoHelper.ElementIsExternalInAssociation(proj_id, currentAssociation, extId, localRefId);
                                                bool localGroupExists = false;
                                                if (!extGroupExists)
                                                {
                                                    localGroupExists = AssociationsRepoHelper.ElementIsLocalInAssociation(proj_id, currentAssociation, extId, localRefId);
                                                }
                                                if (!localGroupExists && !extGroupExists)
                                                {
                                                    failureMessage = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                }
                                                else
                                                {
                                                    // This is the elements group through which the
                                                    // picked element belongs to the association. When
                                                    // FindByGroupId below returns null for it, the
                                                    // physical set starts with the picked element alone.
                                                    int groupId = AssociationsRepoHelper.ElementsGroupForElementInAssociation(proj_id, currentAssociation, extId, localRefId);

                                                    var elemsGroupRepo = LightboxCore.Engine.GetElementsGroupsRepository(proj_id);
                                                    if (null != elemsGroupRepo)
                                                    {
                                                        ElementsGroup newPhysicalGroup = null;
                                                        // A physical group is built only when physical
                                                        // elements were added. Otherwise newPhysicalGroup
                                                        // stays null and that side of the association keeps
                                                        // its current id.
                                                        if (addedPhysicalElemIds.Any())
                                                        {
                                                            SortedSet<string> elemIdsInNewPhysicalGroup = null;
                                                            var foundGroup = elemsGroupRepo.FindByGroupId(groupId);
                                                            if (null != foundGroup)
                                                            {
                                                                // Example: existing group {"11","12"} plus added
                                                                // physical ids {"12","13"} gives the set
                                                                // {"11","12","13"}. The SortedSet keeps "12" only
                                                                // once.
                                                                elemIdsInNewPhysicalGroup = new SortedSet<string>(foundGroup.ElementIds);
                                                            }
                                                            else 
                                                            {
                                                                elemIdsInNewPhysicalGroup = new SortedSet<string>() { extId };
                                                            }

                                                            addedPhysicalElemIds.ForEach(physicalId => 
                                                            {
                                                                elemIdsInNewPhysicalGroup.Add(physicalId);
                                                            });
                                                            // If Find returns a group for this reference and
                                                            // this id set, that group is reused. Only when Find
                                                            // returns null is a new group added. The object
                                                            // returned by Add is kept because its Id is what the
                                                            // association will store.
                                                            newPhysicalGroup = elemsGroupRepo.Find(localRefId, elemIdsInNewPhysicalGroup);
                                                            if (null == newPhysicalGroup)
                                                            {
                                                                newPhysicalGroup = new ElementsGroup();
                                                                newPhysicalGroup.ReferenceId = localRefId;
                                                                newPhysicalGroup.ElementIds = elemIdsInNewPhysicalGroup;
                                                                newPhysicalGroup = elemsGroupRepo.Add(newPhysicalGroup);
                                                            }
                                                        }

                                                        ElementsGroup newAnalyticalGroup = null;
                                                        if (addedAnalyticalElemIds.Any())
                                                        {
                                                            // The analytical side is seeded from the
                                                            // association's opposite side. If the picked element
                                                            // is on the external side, the counterpart is
                                                            // LocalId; otherwise it is ExternalId. When the
                                                            // matching group flag is set, that id is a group id
                                                            // and is parsed as an int; otherwise it is a single
                                                            // element id.
                                                            SortedSet<string> elemIdsInNewAnalyticalGroup = null;
                                                            int foundGroupId = -1;
                                                            string foundElement = null;
                                                            if (AssociationsRepoHelper.ElementIsExternalInAssociation(proj_id, currentAssociation, extId, localRefId))
                                                            {
                                                                if (currentAssociation.IsLocalGroup)
                                                                    foundGroupId = int.Parse(currentAssociation.LocalId);
                                                                else
                                                                    foundElement = currentAssociation.LocalId;
                                                            }
                                                            else 
                                                            {
                                                                if (currentAssociation.IsExternalGroup)
                                                                    foundGroupId = int.Parse(currentAssociation.ExternalId);
                                                                else
                                                                    foundElement = currentAssociation.ExternalId;
                                                            }
                                                            // When the counterpart is a group, its members seed
                                                            // the set; otherwise the single counterpart element
                                                            // does. Example: a counterpart group holding
                                                            // {"40","41"} plus added analytical id {"42"} gives
                                                            // {"40","41","42"}.
                                                            var foundGroup = elemsGroupRepo.FindByGroupId(foundGroupId);
                                                            if (null != foundGroup)
                                                            {
                                                                elemIdsInNewAnalyticalGroup = new SortedSet<string>(foundGroup.ElementIds);
                                                            }
                                                            else if (!string.IsNullOrEmpty(foundElement))
                                                            {
                                                                elemIdsInNewAnalyticalGroup = new SortedSet<string>() { foundElement };
                                                            }
                                        
                                                            addedAnalyticalElemIds.ForEach(analyticalId => 
                                                            {
                                                                elemIdsInNewAnalyticalGroup.Add(analyticalId);
                                                            });
                                                            // Same rule as on the physical side: a group that
                                                            // Find returns for this reference and id set is
                                                            // reused, and otherwise a new group is added.
                                                            newAnalyticalGroup = elemsGroupRepo.Find(localRefId, elemIdsInNewAnalyticalGroup);
                                                            if (null == newAnalyticalGroup)
                                                            {
                                                                newAnalyticalGroup = new ElementsGroup();
                                                                newAnalyticalGroup.ReferenceId = localRefId;
                                                                newAnalyticalGroup.ElementIds = elemIdsInNewAnalyticalGroup;
                                                                newAnalyticalGroup = elemsGroupRepo.Add(newAnalyticalGroup);
                                                            }
                                                        }

                                                        // The association is replaced only if at least one
                                                        // side received a new or reused group.
                                                        if (null != newPhysicalGroup || null != newAnalyticalGroup)
                                                        {
                                                            // The edit works on a copy built from the current
                                                            // association. Only the sides with a new group are
                                                            // repointed; every other field is carried over from
                                                            // the original.
                                                            Association newAssociation = new Association(currentAssociation);
                                                            // The physical group goes on the side where the
                                                            // picked element was found, and the analytical group
                                                            // goes on the opposite side. Example: picked element
                                                            // on the external side gives ExternalId = physical
                                                            // group id and LocalId = analytical group id. If the
                                                            // element is on the local side, the two are swapped.
                                                            if (null != newPhysicalGroup)
                                                            {
                                                                if (extGroupExists)
                                                                {
                                                                    newAssociation.ExternalId = newPhysicalGroup.Id.ToString();
                                                                    newAssociation.IsExternalGroup = true;
                                                                }
                                                                else if (localGroupExists)
                                                                {
                                                                    newAssociation.LocalId = newPhysicalGroup.Id.ToString();
                                                                    newAssociation.IsLocalGroup = true;
                                                                }
                                                            }
                                                            if (null != newAnalyticalGroup)
                                                            {
                                                                if (extGroupExists)
                                                                {
                                                                    newAssociation.LocalId = newAnalyticalGroup.Id.ToString();
                                                                    newAssociation.IsLocalGroup = true;
                                                                }
                                                                else if (localGroupExists)
                                                                {
                                                                    newAssociation.ExternalId = newAnalyticalGroup.Id.ToString();
                                                                    newAssociation.IsExternalGroup = true;
                                                                }
                                                            }

                                                            // The old association is removed before the new one
                                                            // is added; a failed or refused add posts a failure
                                                            // and the repository changes are cancelled.
                                                            if (associationRepo.Remove(currentAssociation))
                                                            {
                                                                if (RevitAssociationsHelper.CanAddPhysicalAnalyticalAssociation(uiDoc.Document, newAssociation))
                                                                {
                                                                    // A null return means the repository did not store
                                                                    // the new association, which leads to the same
                                                                    // failure as a refused check.
                                                                    Association addedAssociation = AssociationsRepoHelper.AddAssociation(proj_id, newAssociation);

                                                                    if (null == addedAssociation)
                                                                    {
                                                                        failureMessage = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    failureMessage = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                failureMessage = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                            }
                                                        }
                                                    }
                                                }

                                                if (failureMessage != null)
                                                {
                                                    // The failing elements are all elements from both
                                                    // picks. Union keeps each ElementId once, so an
                                                    // element picked in both prompts is reported once.
                                                    // The first picked element is included only if it
                                                    // was picked again.
                                                    ICollection<ElementId> failingElemsIds = new List<ElementId>();
                                                    if (null != pickedPhysicalReferences)
                                                        failingElemsIds = failingElemsIds.AsEnumerable()
                                                                                .Union(
                                                                                        from x in pickedPhysicalReferences
                                                                                        select x.ElementId)
                                                                                .ToList<ElementId>();
                                                    if (null != pickedAnalyticalReferences)
                                                        failingElemsIds = failingElemsIds.AsEnumerable()
                                                                                .Union(
                                                                                        from x in pickedAnalyticalReferences
                                                                                        select x.ElementId)
                                                                                .ToList<ElementId>();

                                                    failureMessage.SetFailingElements(failingElemsIds);
                                                    // The failure is only posted here. Revit handles it
                                                    // when the transaction below commits.
                                                    uiDoc.Document.PostFailure(failureMessage);
                                                }
                                                if (headless)
                                                {
                                                    // Repository changes are kept only when no failure
                                                    // was posted; the transaction commits either way.
                                                    if (failureMessage == null)
                                                        unitOfWork.Commit();
                                                    else
                                                        unitOfWork.Cancel();
                                                    transEditAssociation.Commit();
                                                }
                                                else
                                                {
                                                    unitOfWork.Cancel();
                                                    transEditAssociation.RollBack();
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(e.Message, "Alex Sample", "2021/10/08");
                                                // An exception can come after Commit, so the
                                                // transaction is rolled back only while it is still
                                                // started. The unit of work is left to its using
                                                // block.
                                                if (TransactionStatus.Started == transEditAssociation.GetStatus())
                                                {
                                                    transEditAssociation.RollBack();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        errorMessage = "Invalid local project reference!";
                    }
                }
            }
            catch(Exception e)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(e.Message, "Alex Sample", "2021/10/08");
            }
            return Result.Succeeded;
        }
    }
}
