/*
 * Creates a new physical–analytical association from two multi-picks: physical elements first,
 * then analytical ones. Nothing happens unless both picks return elements. The picked references
 * become repository string ids in sorted sets. The local project reference is found or created,
 * and any side with more than one id is replaced by an elements group. One association then links
 * the analytical side (as local id) to the physical side (as external id). It is checked against
 * the document and then stored. Repository writes go through one unit of work inside one Revit
 * transaction, and a refusal posts a failure on all picked elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LightboxCore;
using LightboxCore.Model;
using LightboxCoreImpl.UnitOfWork;
using Autodesk.LightboxDB;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

#region Namespaces
using Autodesk.Revit.UI.Selection;
using Autodesk.LightboxUI.Filters;
#endregion

namespace Autodesk.LightboxUI
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class AddMMAssociationCmd : IExternalCommand
    {
        /// <summary>
        /// Returns Succeeded on every path, including a cancelled pick or a refused association.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;

            try
            {
                // Cancelling either pick throws. The outer catch absorbs that before any
                // transaction is started.
                var pickedPhysicalReferences = uiDoc.Selection.PickObjects(ObjectType.Element, new PhysicalElementSelectionFilter(false),
                                                        "Select the physical elements for the association:");
                if (pickedPhysicalReferences != null && pickedPhysicalReferences.Any())
                {
                    var pickedAnalyticalReferences = uiDoc.Selection.PickObjects(ObjectType.Element, new AnalyticalElementSelectionFilter(false),
                                                            "Select the analytical elements for the association:");
                    if (pickedAnalyticalReferences != null && pickedAnalyticalReferences.Any())
                    {
                        // The transaction opens only after both picks have returned elements, so a
                        // cancelled or empty pick leaves the document untouched.
                        using (Transaction transAddAssociation = new Transaction(uiDoc.Document, Autodesk.LightboxUI.Properties.Resources.String_AddAssociation))
                        {
                            transAddAssociation.Start();

                            bool headless = true;

                            // The project id keys the unit of work and every repository below. It
                            // is read from the document, or created there on first use.
                            String proj_id = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uiDoc.Document);
                            using (var unitOfWork = new UnitOfWork(proj_id, RevitRepoStorageHelper.Instance))
                            {
                                FailureMessage failureMessage = null;
                                try
                                {
                                    // The SortedSets drop repeated ids and keep a fixed order.
                                    // This means ElementAt(0) below is the first id in the set's
                                    // default string order, and Find receives the same set
                                    // whatever order the user picked in.
                                    SortedSet<string> analyticalElemIds = new SortedSet<string>();
                                    foreach (var pickedReference in pickedAnalyticalReferences)
                                    {
                                        analyticalElemIds.Add(Autodesk.LightboxDB.Utils.GetIdFor_Reference_ToLocalElement(uiDoc.Document, pickedReference));
                                    }
                                    SortedSet<string> physicalElemIds = new SortedSet<string>();
                                    foreach (var pickedReference in pickedPhysicalReferences)
                                    {
                                        physicalElemIds.Add(Autodesk.LightboxDB.Utils.GetIdFor_Reference_ToLocalElement(uiDoc.Document, pickedReference));
                                    }

                                    var refRepo = LightboxCore.Engine.GetReferencesRepository(proj_id);
                                    if (null != refRepo)
                                    {
                                        // The local project's reference is looked up and added if
                                        // it is missing. refId is then taken from the reference
                                        // actually found or created.
                                        int refId = ReferencesRepoHelper.GetLocalProjectReferenceId(proj_id);
                                        LightboxCore.Model.Reference reference = ReferencesRepoHelper.FindReference(proj_id, refId);
                                        if (null == reference)
                                        {
                                            reference = ReferencesRepoHelper.AddReferenceForLocalProject(proj_id);
                                        }
                                        if (null != reference)
                                        {
                                            refId = reference.Id;
                                            // If either id set is empty, the else branch posts the
                                            // CanNotCreateAssociation failure.
                                            if (analyticalElemIds != null && analyticalElemIds.Any() && physicalElemIds != null && physicalElemIds.Any())
                                            {
                                                // These are the defaults for a one-to-one
                                                // association: the first analytical id becomes the
                                                // local side and the first physical id the external
                                                // side. Example: analytical {"42"} and physical
                                                // {"12","7"} keep localId "42", while extId is
                                                // replaced by a group id below.
                                                string localId = analyticalElemIds.ElementAt(0);
                                                string extId = physicalElemIds.ElementAt(0);
                                                bool bGroupCreated = false;
                                                bool eGroupCreated = false;

                                                var elemsGroupRepo = LightboxCore.Engine.GetElementsGroupsRepository(proj_id);
                                                if (null != elemsGroupRepo)
                                                {
                                                    // When a side has more than one id, a group that
                                                    // Find returns for this reference and set is reused,
                                                    // and otherwise a new group is added. That side then
                                                    // stores the group id and sets its group flag. If
                                                    // Add returns null, the side keeps its first id and
                                                    // the flag stays false.
                                                    if (analyticalElemIds.Count > 1)
                                                    {
                                                        ElementsGroup group = elemsGroupRepo.Find(refId, analyticalElemIds);
                                                        if (null == group)
                                                        {
                                                            group = new ElementsGroup();
                                                            group.ReferenceId = refId;
                                                            group.ElementIds = new SortedSet<string>(analyticalElemIds);
                                                            group = elemsGroupRepo.Add(group);
                                                        }
                                                        if (null != group)
                                                        {
                                                            localId = group.Id.ToString();
                                                            bGroupCreated = true;
                                                        }
                                                    }
                                                    if (physicalElemIds.Count > 1)
                                                    {
                                                        ElementsGroup group = elemsGroupRepo.Find(refId, physicalElemIds);
                                                        if (null == group)
                                                        {
                                                            group = new ElementsGroup();
                                                            group.ReferenceId = refId;
                                                            group.ElementIds = new SortedSet<string>(physicalElemIds);
                                                            group = elemsGroupRepo.Add(group);
                                                        }
                                                        if (null != group)
                                                        {
                                                            extId = group.Id.ToString();
                                                            eGroupCreated = true;
                                                        }
                                                    }
                                                }

                                                var associationRepo = LightboxCore.Engine.GetAssociationsRepository(proj_id);
                                                if (null != associationRepo)
                                                {
                                                    // The two group flags record whether localId and
                                                    // extId are group ids or element ids. Readers of the
                                                    // association depend on these flags to expand
                                                    // groups.
                                                    Association association = new Association(localId, refId, extId, -1, -1);
                                                    association.IsLocalGroup = bGroupCreated;
                                                    association.IsExternalGroup = eGroupCreated;

                                                    // The document check runs before the repository
                                                    // write. A refusal and a null from AddAssociation
                                                    // both become the same failure.
                                                    if (RevitAssociationsHelper.CanAddPhysicalAnalyticalAssociation(uiDoc.Document, association))
                                                    {
                                                        Association addedAssociation = AssociationsRepoHelper.AddAssociation(proj_id, association);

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

                                    if (failureMessage != null)
                                    {
                                        // The failing elements are every element from both picks.
                                        // Union keeps each ElementId once.
                                        ICollection<ElementId> failingElemsIds = new List<ElementId>();
                                        failingElemsIds = failingElemsIds.AsEnumerable()
                                                                .Union(
                                                                    from x in pickedPhysicalReferences
                                                                    select x.ElementId)
                                            .ToList<ElementId>();
                                        failingElemsIds = failingElemsIds.AsEnumerable()
                                                                .Union(
                                                                    from x in pickedAnalyticalReferences
                                                                    select x.ElementId)
                                                                .ToList<ElementId>();

                                        failureMessage.SetFailingElements(failingElemsIds);
                                        uiDoc.Document.PostFailure(failureMessage);
                                    }
                                    // The unit of work is committed whether or not a failure was
                                    // posted, so any groups added above are kept. Revit handles
                                    // the posted failure when the transaction commits.
                                    if (headless)
                                    {
                                        unitOfWork.Commit();
                                        transAddAssociation.Commit();
                                    }
                                    else
                                    {
                                        unitOfWork.Cancel();
                                        transAddAssociation.RollBack();
                                    }
                                }
                                catch (Exception e)
                                {
                                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(e.Message, "Alex Sample", "2021/10/08");
                                    // An exception can come after Commit, so the transaction is
                                    // rolled back only while it is still started.
                                    if (TransactionStatus.Started == transAddAssociation.GetStatus())
                                    {
                                        transAddAssociation.RollBack();
                                    }
                                }

                            }

                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(exc.Message, "Alex Sample", "2021/10/08");
            }
            return Result.Succeeded;
        }
    }
}
