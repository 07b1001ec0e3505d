/*
 * Implements a Revit command that removes chosen elements from a many-to-many association between
 * physical and analytical elements. The user picks one physical element, and the first association
 * found for it under the local project reference is loaded. The association's stored ids are split
 * into a physical and an analytical candidate set, depending on whether the picked element sits on
 * the association's external or local side. The user may then pick elements to drop from each
 * side, but never every element of a side. Inside one Revit transaction and one unit of work,
 * reduced element groups are reused or created, and the old association is replaced by a copy
 * pointing at them.
 */
using Autodesk.LightboxDB;
using Autodesk.LightboxUI.Filters;
using Autodesk.LightboxUI.Properties;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using RepoHelpers = LightboxCore;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCoreImpl.UnitOfWork;

using Reference = Autodesk.Revit.DB.Reference;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace Autodesk.LightboxUI
{
    //--------------------------------------------------------------
    // Removes elements from a M–M association
    //--------------------------------------------------------------
    #region M-M - remove rule elements
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class RemoveElementsFromMMAssocCmd : IExternalCommand
    {
        /// <summary>
        /// Command entry point for removing elements from an association element.
        ///
        /// Expects a physical selection element.
        /// </summary>
        /// <param name="commandData">Command data for current document.</param>
        /// <param name="message">Error message displayed if command is cancelled.</param>
        /// <param name="elements">Currently selected elements.</param>
        /// <returns>The command execution result.</returns>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The active UI document provides the selection service for all three prompts and the
            // Document used for id lookups, the transaction and failures.
            UIDocument uidoc = commandData.Application.ActiveUIDocument;

            // PickObject and PickObjects throw when the user cancels; the outer catch absorbs
            // that, so cancelling at any prompt ends the command without changes.
            try
            {
                // Create a new reference by asking the user to pick an element of the source model.  
                Reference pickedRef = uidoc.Selection.PickObject(
                    ObjectType.Element,
                    new PhysicalElementSelectionFilter(true),
                    "Select a physical element with association to edit."
                );
                // The project id obtained here keys every repository and helper call below.
                if (null != pickedRef)
                {
                    string failureMessage = string.Empty;
                    string projectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);

                    // Without a references repository nothing further happens and no message is
                    // shown.
                    IReferencesRepository repoRefs = LightboxCore.Engine.GetReferencesRepository(projectId);
                    if (null != repoRefs)
                    {
                        // retrieve local reference Id
                        int referenceId = RepoHelpers.ReferencesRepoHelper.GetLocalProjectReferenceId(projectId);
                        // Only an existing local project reference is accepted; if FindReference
                        // returns null the command ends without any change or message box.
                        if (RepoHelpers.ReferencesRepoHelper.FindReference(projectId, referenceId) != null)
                        {
                            // Stays null when the associations repository is missing or the
                            // element has no associations, which leads to the no-associations
                            // message.
                            Association selectedAssoc = null;

                            // retrieve the picked element's associations
                            string typeId = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, pickedRef);

                            // Only the first association returned for the element under the local
                            // reference is edited, even when the element has several.
                            IAssociationsRepository repoAssoc = LightboxCore.Engine.GetAssociationsRepository(projectId);
                            if (null != repoAssoc)
                            {
                                IEnumerable<Association> assocs = RepoHelpers.AssociationsRepoHelper.GetAssociations(projectId, typeId, referenceId);
                                if (null != assocs && assocs.Any())
                                {
                                    selectedAssoc = assocs.FirstOrDefault();
                                }
                            }

                            // check if there is an association
                            if (null == selectedAssoc)
                            {
                                System.Windows.MessageBox.Show("Selected element has no associations!");
                            }
                            else   // ask user to remove elements from the association
                            {
                                // Collect element ids of associated physical and analytical elements
                                HashSet<ElementId> removePhysicalElemIds = new HashSet<ElementId>();
                                // Each set gathers the element ids the user may pick from on that
                                // side; being hash sets, duplicate ids collapse to one entry.
                                HashSet<ElementId> removeAnalyticalElemIds = new HashSet<ElementId>();

                                // Filled by the helper through out parameters; both sets must come
                                // back non-empty, otherwise the association is reported invalid.
                                HashSet<string> physicalElemIds = null;
                                HashSet<string> analyticalElemIds = null;

                                // get the local and external ids from an association
                                RepoHelpers.AssociationsRepoHelper.GetLocalAndExternalElementIdsFromAssociation(projectId, selectedAssoc, out physicalElemIds, out analyticalElemIds);

                                if (null != physicalElemIds && physicalElemIds.Any() &&
                                    null != analyticalElemIds && analyticalElemIds.Any())
                                {
                                    // Check if the picked element is in external or local element group in the association
                                    bool isExt = RepoHelpers.AssociationsRepoHelper.ElementIsExternalInAssociation(projectId, selectedAssoc, typeId, referenceId);
                                    // isLocal is tested only when isExt is false, so at most one
                                    // of the two flags is set; if neither is, the command ends
                                    // without a message.
                                    bool isLocal = false;
                                    if (false == isExt)
                                    {
                                        isLocal = RepoHelpers.AssociationsRepoHelper.ElementIsLocalInAssociation(projectId, selectedAssoc, typeId, referenceId);
                                    }

                                    if (isLocal || isExt)
                                    {
                                        // Retrieve ids of elements in association
                                        if (isExt)
                                        {
                                            // On the external side the returned sets are used
                                            // crosswise: ids from physicalElemIds become
                                            // analytical candidates and ids from analyticalElemIds
                                            // become physical candidates. For example, a returned
                                            // physical set of "12" and "15" yields analytical
                                            // candidates 12 and 15.
                                            foreach (string val in physicalElemIds)
                                            {
                                                // Int32.Parse throws on non-numeric text, which ends
                                                // the command through the outer catch; parsed values
                                                // below zero are skipped.
                                                int elemId = Int32.Parse(val);
                                                if (elemId > -1)
                                                    removeAnalyticalElemIds.Add(new ElementId(elemId));
                                            }
                                            foreach (string val in analyticalElemIds)
                                            {
                                                int elemId = Int32.Parse(val);
                                                if (elemId > -1)
                                                    removePhysicalElemIds.Add(new ElementId(elemId));
                                            }
                                        }
                                        else
                                        {
                                            // On the local side each returned set feeds the
                                            // candidate set of the same kind.
                                            foreach (string val in physicalElemIds)
                                            {
                                                int elemId = Int32.Parse(val);
                                                if (elemId > -1)
                                                    removePhysicalElemIds.Add(new ElementId(elemId));
                                            }
                                            foreach (string val in analyticalElemIds)
                                            {
                                                int elemId = Int32.Parse(val);
                                                if (elemId > -1)
                                                    removeAnalyticalElemIds.Add(new ElementId(elemId));
                                            }
                                        }

                                        // Null means the user was never asked for that side, which
                                        // differs from an empty list returned when Finish is
                                        // pressed with nothing picked.
                                        IList<Reference> pickedPhysicalElements = null;
                                        IList<Reference> pickedAnalyticalElements = null;

                                        // get physical elements from the user
                                        if (removePhysicalElemIds.Count() > 1)      // no need to ask the user if there is only one element in the group
                                        {
                                            // The prompt is skipped when the side has one
                                            // candidate or none, because removing a single element
                                            // would leave the side empty; the candidate ids are
                                            // passed to the selection filter.
                                            pickedPhysicalElements = uidoc.Selection.PickObjects(
                                                            ObjectType.Element,
                                                            new PhysicalElementSelectionFilter(false, removePhysicalElemIds),
                                                            "Select physical elements to remove from the association; Press Finish to skip.");
                                        }

                                        // Picking as many elements as there are candidates would
                                        // empty the physical side, so the command stops with a
                                        // message. For example, with candidates 5 and 7, picking
                                        // both gives 2 >= 2 and is refused, while picking only 5
                                        // continues.
                                        if (null != pickedPhysicalElements && pickedPhysicalElements.Count() >= removePhysicalElemIds.Count())
                                        {
                                            MessageBox.Show("The association should contain at least one physical element!");
                                        }
                                        else
                                        {
                                            // get analytical elements
                                            if (removeAnalyticalElemIds.Count() > 1)      // no need to ask the user if there is only one element in the group
                                            {
                                                // The same one-candidate rule applies to the
                                                // analytical side, using the analytical selection
                                                // filter with its candidate ids.
                                                pickedAnalyticalElements = uidoc.Selection.PickObjects(
                                                        ObjectType.Element,
                                                        new AnalyticalElementSelectionFilter(false, removeAnalyticalElemIds),
                                                        "Select analytical elements to remove from the association; Press Finish to skip.");
                                            }

                                            // Picking every analytical candidate is refused in the
                                            // same way, so each side keeps at least one element.
                                            if (null != pickedAnalyticalElements && pickedAnalyticalElements.Count() >= removeAnalyticalElemIds.Count())
                                            {
                                                MessageBox.Show("The association should contain at least one analytical element!");
                                            }
                                            else
                                            {
                                                // check to execute removal of at least one element only

                                                // Start the transaction
                                                if ((null != pickedPhysicalElements && pickedPhysicalElements.Any()) ||
                                                    (null != pickedAnalyticalElements && pickedAnalyticalElements.Any()))
                                                {
                                                    // The transaction opens only when at least one
                                                    // element was picked on either side; otherwise a
                                                    // message reports that nothing was removed.
                                                    using (Transaction t = new Transaction(uidoc.Document, Resources.String_EditAssociation))
                                                    {
                                                        t.Start();

                                                        bool commit = true;

                                                        // The unit of work holds repository changes so they
                                                        // can be committed or cancelled together with the
                                                        // Revit transaction; it is disposed when this using
                                                        // block ends.
                                                        using (UnitOfWork unitOfWork = new UnitOfWork(projectId, RevitRepoStorageHelper.Instance))
                                                        {
                                                            FailureMessage failure = null;
                                                            try
                                                            {
                                                                // get reference ids
                                                                List<string> analyticalReferenceIds = new List<string>();
                                                                // Picked references are converted to the same string
                                                                // id form that is stored in element groups, so they
                                                                // can be matched against a group's ElementIds below.
                                                                if (null != pickedAnalyticalElements)
                                                                {
                                                                    foreach (Reference elementRef in pickedAnalyticalElements)
                                                                    {
                                                                        analyticalReferenceIds.Add(Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, elementRef));
                                                                    }
                                                                }

                                                                List<string> physicalReferenceIds = new List<string>();
                                                                if (null != pickedPhysicalElements)
                                                                {
                                                                    foreach (Reference elementRef in pickedPhysicalElements)
                                                                    {
                                                                        physicalReferenceIds.Add(Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, elementRef));
                                                                    }
                                                                }

                                                                // The id of the group holding the picked element in
                                                                // this association; it is the group that the picked
                                                                // physical ids are removed from.
                                                                int groupId = RepoHelpers.AssociationsRepoHelper.ElementsGroupForElementInAssociation(projectId, selectedAssoc, typeId, referenceId);

                                                                IElementsGroupsRepository repoGroups = LightboxCore.Engine.GetElementsGroupsRepository(projectId);
                                                                if (null != repoGroups)
                                                                {
                                                                    ElementsGroup newPhysicalElemGroup = null;
                                                                    ElementsGroup newAnalyticalElemGroup = null;

                                                                    if (physicalReferenceIds.Any())
                                                                    {
                                                                        SortedSet<string> elemIdsInNewPhysicalGroup = null;

                                                                        // A copy of the group's ids is taken only when the
                                                                        // group holds more than one id; the picked ids are
                                                                        // removed from the copy, and the stored group itself
                                                                        // is not modified.
                                                                        ElementsGroup physicalGroup = repoGroups.FindByGroupId(groupId);
                                                                        if (null != physicalGroup &&
                                                                            physicalGroup.ElementIds.Count > 1)
                                                                        {
                                                                            elemIdsInNewPhysicalGroup = new SortedSet<string>(physicalGroup.ElementIds);
                                                                        }

                                                                        physicalReferenceIds.ForEach((physicalId) =>
                                                                        {
                                                                            elemIdsInNewPhysicalGroup.Remove(physicalId);
                                                                        });

                                                                        // When ids remain, a group with the same reference
                                                                        // and exactly this id set is reused; otherwise a new
                                                                        // group is added, and the instance returned by Add,
                                                                        // which carries its Id, replaces the local one. For
                                                                        // example, a group holding "3", "4" and "9" minus a
                                                                        // picked "4" leaves "3" and "9".
                                                                        if (null != elemIdsInNewPhysicalGroup && elemIdsInNewPhysicalGroup.Any())
                                                                        {
                                                                            // Did we already create this physical group for another element in the association?
                                                                            newPhysicalElemGroup = repoGroups.Find(referenceId, elemIdsInNewPhysicalGroup);
                                                                            if (null == newPhysicalElemGroup)
                                                                            {
                                                                                newPhysicalElemGroup = new ElementsGroup();
                                                                                newPhysicalElemGroup.ReferenceId = referenceId;
                                                                                newPhysicalElemGroup.ElementIds = elemIdsInNewPhysicalGroup;
                                                                                newPhysicalElemGroup = repoGroups.Add(newPhysicalElemGroup);
                                                                            }
                                                                        }
                                                                    }

                                                                    if (analyticalReferenceIds.Any())
                                                                    {
                                                                        SortedSet<string> elemIdsInNewAnalyticalGroup = null;

                                                                        // The analytical group id comes from the side
                                                                        // opposite the picked element: the local id when the
                                                                        // picked element is external, or the external id
                                                                        // when it is local, and only when that side is
                                                                        // stored as a group. Otherwise it stays -1.
                                                                        int analyticalGroupId = -1;
                                                                        if (isExt)
                                                                        {
                                                                            if (selectedAssoc.IsLocalGroup)
                                                                            {
                                                                                // Int32.Parse throws on non-numeric ids; the inner
                                                                                // catch then reports the message and rolls back the
                                                                                // transaction.
                                                                                analyticalGroupId = Int32.Parse(selectedAssoc.LocalId);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (selectedAssoc.IsExternalGroup)
                                                                            {
                                                                                analyticalGroupId = Int32.Parse(selectedAssoc.ExternalId);
                                                                            }
                                                                        }

                                                                        ElementsGroup analyticalGroup = repoGroups.FindByGroupId(analyticalGroupId);
                                                                        if (null != analyticalGroup)
                                                                        {
                                                                            elemIdsInNewAnalyticalGroup = new SortedSet<string>(analyticalGroup.ElementIds);
                                                                        }

                                                                        // Without a found analytical group the set stays
                                                                        // null, so no ids are removed and no new analytical
                                                                        // group is made.
                                                                        if (null != elemIdsInNewAnalyticalGroup)
                                                                        {
                                                                            analyticalReferenceIds.ForEach((analyticalId) =>
                                                                            {
                                                                                elemIdsInNewAnalyticalGroup.Remove(analyticalId);
                                                                            });
                                                                        }

                                                                        // An emptied set produces no group, so an analytical
                                                                        // side cannot be reduced to nothing here. As on the
                                                                        // physical side, an existing group with the same
                                                                        // reference and ids is reused before a new one is
                                                                        // added.
                                                                        if (null != elemIdsInNewAnalyticalGroup && elemIdsInNewAnalyticalGroup.Any())
                                                                        {
                                                                            // Did we already create this analytical group for another element in the association?
                                                                            newAnalyticalElemGroup = repoGroups.Find(referenceId, elemIdsInNewAnalyticalGroup);
                                                                            if (null == newAnalyticalElemGroup)
                                                                            {
                                                                                newAnalyticalElemGroup = new ElementsGroup();
                                                                                newAnalyticalElemGroup.ReferenceId = referenceId;
                                                                                newAnalyticalElemGroup.ElementIds = elemIdsInNewAnalyticalGroup;
                                                                                newAnalyticalElemGroup = repoGroups.Add(newAnalyticalElemGroup);
                                                                            }
                                                                        }


                                                                    }

                                                                    // The association is replaced only when at least one
                                                                    // new group exists; otherwise the repositories stay
                                                                    // unchanged and the unit of work commits nothing
                                                                    // new.
                                                                    if (null != newPhysicalElemGroup || null != newAnalyticalElemGroup)
                                                                    {
                                                                        // The copy starts from the old association; the new
                                                                        // physical group is written to the picked element's
                                                                        // side and the new analytical group to the opposite
                                                                        // side. For example, with the picked element
                                                                        // external and a new physical group with Id 42,
                                                                        // ExternalId becomes "42" and IsExternalGroup
                                                                        // becomes true.
                                                                        Association newAssoc = new Association(selectedAssoc);
                                                                        if (null != newPhysicalElemGroup)
                                                                        {
                                                                            if (isExt)
                                                                            {
                                                                                newAssoc.ExternalId = newPhysicalElemGroup.Id.ToString();
                                                                                newAssoc.IsExternalGroup = true;
                                                                            }
                                                                            else if (isLocal)
                                                                            {
                                                                                newAssoc.LocalId = newPhysicalElemGroup.Id.ToString();
                                                                                newAssoc.IsLocalGroup = true;
                                                                            }
                                                                        }
                                                                        if (null != newAnalyticalElemGroup)
                                                                        {
                                                                            if (isExt)
                                                                            {
                                                                                newAssoc.LocalId = newAnalyticalElemGroup.Id.ToString();
                                                                                newAssoc.IsLocalGroup = true;
                                                                            }
                                                                            else if (isLocal)
                                                                            {
                                                                                newAssoc.ExternalId = newAnalyticalElemGroup.Id.ToString();
                                                                                newAssoc.IsExternalGroup = true;
                                                                            }
                                                                        }

                                                                        // create new association & remove old one
                                                                        if (repoAssoc.Remove(selectedAssoc))
                                                                        {
                                                                            if (RevitAssociationsHelper.CanAddPhysicalAnalyticalAssociation(uidoc.Document, newAssoc))
                                                                            {
                                                                                Association newAssociation = RepoHelpers.AssociationsRepoHelper.AddAssociation(projectId, newAssoc);
                                                                                if (null == newAssociation)
                                                                                {
                                                                                    failure = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // item already in another analytical-physical association
                                                                                failure = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            failure = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                                        }
                                                                    }

                                                                }

                                                                if (null != failure)
                                                                {
                                                                    // The highlight list is the union of the picked
                                                                    // elements from both sides, with duplicate ids
                                                                    // dropped by Union.
                                                                    ICollection<ElementId> idsToHighlight = new List<ElementId>();
                                                                    if (null != pickedPhysicalElements)
                                                                    {
                                                                        idsToHighlight = idsToHighlight.Union(pickedPhysicalElements.Select(x => x.ElementId)).ToList();
                                                                    }
                                                                    if (null != pickedAnalyticalElements)
                                                                    {
                                                                        idsToHighlight = idsToHighlight.Union(pickedAnalyticalElements.Select(x => x.ElementId)).ToList();
                                                                    }
                                                                    failure.SetFailingElements(idsToHighlight);
                                                                    uidoc.Document.PostFailure(failure);
                                                                }

                                                                // Repository changes and the Revit transaction are
                                                                // committed or cancelled together, so the stored
                                                                // associations and the document stay in step.
                                                                if (commit)
                                                                {
                                                                    unitOfWork.Commit();
                                                                    t.Commit();
                                                                }
                                                                else
                                                                {
                                                                    unitOfWork.Cancel();
                                                                    t.RollBack();
                                                                }
                                                            }
                                                            catch (Exception e)
                                                            {
                                                                // The exception message is reported and the Revit
                                                                // transaction rolled back while still started;
                                                                // neither Commit nor Cancel is called on the unit of
                                                                // work here before it is disposed.
                                                                Application.PostInHouseDbgWarn(e.Message, "Jane Doe", "2021/10/08", 633, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\TestCommands\\EditMMAssociationCmds.cs");
                                                                if (TransactionStatus.Started == t.GetStatus())
                                                                {
                                                                    t.RollBack();
                                                                }
                                                            }
                                                        }
                                                    } //transaction end
                                                }
                                                else
                                                {
                                                    System.Windows.MessageBox.Show("No element was removed from the association.");
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached when either id set taken from the association is
                                    // null or empty.
                                    System.Windows.MessageBox.Show("Invalid association!");
                                }
                            }
                        }
                        else
                        {
                            failureMessage = "Invalid local project reference!";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches pick cancellation, parse errors and any other exception raised outside
                // the transaction; nothing is rethrown.
                Application.PostInHouseDbgWarn(e.Message, "Jane Doe", "2021/10/08", 665, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\TestCommands\\EditMMAssociationCmds.cs");
            }

            // Succeeded is returned on every path, including cancellation, message-box exits and
            // caught exceptions.
            return Result.Succeeded;
        }

    }
    #endregion

}
