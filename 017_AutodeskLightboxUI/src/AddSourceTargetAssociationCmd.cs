/*
 * Implements a Revit command that links a picked source element, which may sit inside a linked
 * model, to a picked target element by recording an association in the project's repositories. All
 * picking happens first, and the repository work then runs inside one Revit transaction. The first
 * rule id from the rules manager is wrapped in a rules set, which is found or created, and the
 * local project reference is found or created as well. Both picked references are then turned into
 * repository ids and handed to the associations helper. When a step cannot complete, a Revit
 * failure message highlighting both picked elements is posted, and the transaction is still
 * committed.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.LightboxUI.Properties;

using LCModel = LightboxCore.Model;
using LCEngine = LightboxCore.Engine;
using Utils = Autodesk.LightboxDB.Utils;
using LCData = LightboxCore.Repository;
using ReferencesRepoHelper = LightboxCore.ReferencesRepoHelper;
using AssociationsRepoHelper = LightboxCore.AssociationsRepoHelper;
using LightboxCoreImpl.UnitOfWork;
using Autodesk.LightboxDB;

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction around the command, so Execute must
    /// start and commit its own before writing anything or posting failures.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    [Journaling(JournalingMode.NoCommandData)]

    public class AddSourceTargetAssociationCmd : IExternalCommand
    {
        /// <summary>
        /// Command entry point for creating an association elements.
        ///
        /// Expects the source element as the first selection and the target element as second selection.
        /// </summary>
        /// <param name="commandData">Command data for current document.</param>
        /// <param name="message">Error message displayed if command is cancelled.</param>
        /// <param name="elements">Currently selected elements.</param>
        /// <returns>The command execution result.</returns>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The active UI document supplies both the selection service used for every pick and
            // the Document that the transaction, id lookups and failures act on.
            UIDocument uidoc = commandData.Application.ActiveUIDocument;

            // PickObject throws when the user cancels a prompt; that exception lands in the outer
            // catch, so cancelling at any of the prompts ends the command with no changes.
            try
            {
                // Subelement picking lets the first click land on a whole link instance, which is
                // detected just below.
                Reference sourceRef = uidoc.Selection.PickObject(
                    ObjectType.Subelement,
                    "Select the source element for the association:"
                );

                if (sourceRef != null)
                {
                    // If the first click hit a link instance, the user is asked again with
                    // LinkedElement picking, so the source reference points at an element inside
                    // the linked model rather than at the link itself.
                    Element sourceElem = uidoc.Document.GetElement(sourceRef);
                    if (sourceElem != null && sourceElem is RevitLinkInstance)
                    {
                        sourceRef = uidoc.Selection.PickObject(
                            ObjectType.LinkedElement,
                            "Select the linked element to be the source for the association:"
                        );
                    }

                    if (sourceRef != null)
                    {
                        // The target is picked as an ordinary element of the host document.
                        Reference targetRef = uidoc.Selection.PickObject(
                           ObjectType.Element,
                           "Select the target element for the association:"
                        );
                        if (targetRef != null)
                        {
                            //start the transaction
                            using (Transaction t = new Transaction(uidoc.Document, Resources.String_AddAssociation))
                            {
                                // The repository writes and the optional PostFailure below both
                                // run between Start and Commit.
                                t.Start();

                                // Stays null while each step succeeds; a branch that gives up sets
                                // it, so one failure is posted just before the commit.
                                FailureMessage failure = null;

                                try
                                {
                                    // This project id keys every repository and helper call in the
                                    // rest of the method.
                                    string projectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(uidoc.Document);

                                    //retrieve the rules for association - use only the first one
                                    Guid ruleId = Guid.Empty;


                                    // Only index 0 of the rule ids is used; when the manager is
                                    // null or holds no rules, ruleId stays empty and the no-rule
                                    // failure is posted instead.
                                    if (LCEngine.RulesManager != null && LCEngine.RulesManager.GetRulesIds().Count > 0)
                                        ruleId = LCEngine.RulesManager.GetRulesIds()[0];

                                    if (ruleId != Guid.Empty)
                                    {
                                        // Get the rule set id
                                        int ruleSetId = -1;

                                        // -1 means no rules set; a negative FindRulesSetId result
                                        // means no set holds exactly this one rule, so a new set
                                        // is added and its Id taken. If the repository is null or
                                        // the add returns null, ruleSetId stays -1 and the
                                        // association steps are skipped.
                                        var ruleSetsRepo = LCEngine.GetRulesSetRepository(projectId);
                                        if (null != ruleSetsRepo)
                                        {
                                            ruleSetId = ruleSetsRepo.FindRulesSetId(new List<Guid>() { ruleId });

                                            if (0 > ruleSetId)
                                            {
                                                LCModel.RulesSet rulesSet = ruleSetsRepo.Add(new LCModel.RulesSet() { Rules = new List<Guid>() { ruleId } });

                                                if (null != rulesSet)
                                                {
                                                    ruleSetId = rulesSet.Id;
                                                }
                                            }
                                        }

                                        if (ruleSetId > -1)
                                        {
                                            //retrieve the corresponding reference type ids for the element pair, from the repository
                                            //for the target element
                                            string targetElemType = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, targetRef);
                                            //for the source element
                                            string sourceElemType = Utils.GetIdFor_Reference_ToLocalElement(uidoc.Document, sourceRef);

                                            // The local project reference is looked up by its id
                                            // and added when missing; the reference that results
                                            // then supplies the id stored in the association.
                                            var refsRepo = LCEngine.GetReferencesRepository(projectId);
                                            if (null != refsRepo)
                                            {
                                                int targetProjectId = ReferencesRepoHelper.GetLocalProjectReferenceId(projectId);
                                                var targetReference = ReferencesRepoHelper.FindReference(projectId, targetProjectId);

                                                if (null == targetReference)
                                                {
                                                    targetReference = ReferencesRepoHelper.AddReferenceForLocalProject(projectId);
                                                }

                                                if (null != targetReference)
                                                {
                                                    targetProjectId = targetReference.Id;

                                                    //add the association only if we have retrieved the two type ids
                                                    if (null != targetElemType && null != sourceElemType)
                                                    {
                                                        // Reached only when both type ids are non-null;
                                                        // otherwise the can-not-create failure is posted.
                                                        var repoAssoc = LCEngine.GetAssociationsRepository(projectId);
                                                        if (null != repoAssoc)
                                                        {
                                                            var referenceRepo = LCEngine.GetReferencesRepository(projectId);
                                                            if (null != referenceRepo)
                                                            {
                                                                // Stays 0 when no reference record is found for the
                                                                // id; otherwise the reference's LastKnownVersion is
                                                                // stored with the association.
                                                                int targetRefVersion = 0;

                                                                var targetFullReference = referenceRepo.FindById(targetProjectId);
                                                                if (null != targetFullReference)
                                                                {
                                                                    targetRefVersion = targetFullReference.LastKnownVersion;
                                                                }

                                                                // Constructor order is target type id, target
                                                                // project reference id, source type id, rule set id
                                                                // and target reference version.
                                                                AssociationsRepoHelper.AddAssociation(projectId, new LCModel.Association(targetElemType, targetProjectId, sourceElemType, ruleSetId, targetRefVersion));

                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        failure = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                    }
                                                }
                                                else
                                                {
                                                    failure = new FailureMessage(RvtFailureMessages.CanNotCreateAssociation);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        failure = new FailureMessage(RvtFailureMessages.CanNotCreateAssociationNoRuleAvailable);
                                    }

                                    if (null != failure)
                                    {
                                        // Both picked element ids are flagged so that Revit
                                        // highlights them alongside the failure message.
                                        ICollection<ElementId> idsToHighlight = new List<ElementId>();
                                        idsToHighlight.Add(sourceRef.ElementId);
                                        idsToHighlight.Add(targetRef.ElementId);

                                        failure.SetFailingElements(idsToHighlight);
                                        uidoc.Document.PostFailure(failure);
                                    }

                                    // always commit
                                    t.Commit();
                                }
                                catch (Exception e)
                                {
                                    // The exception message is reported, and a rollback happens
                                    // only while the transaction is still started, since a
                                    // committed or rolled-back transaction cannot be rolled back
                                    // again.
                                    Application.PostInHouseDbgWarn(e.Message, "John Roe", "2021/07/26", 155, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\TestCommands\\AddSourceTargetAssociationCmd.cs");
                                    if (TransactionStatus.Started == t.GetStatus())
                                    {
                                        t.RollBack();
                                    }
                                }
                            } //transaction end
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches cancellation at a pick prompt and any other exception raised outside the
                // transaction; nothing is rethrown.
                Application.PostInHouseDbgWarn(e.Message, "John Roe", "2021/07/26", 166, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addins\\Lightbox\\Source\\LightboxUI\\TestCommands\\AddSourceTargetAssociationCmd.cs");
            }

            // Succeeded is returned on every path, including cancellation, posted failures and
            // caught exceptions, so the message parameter is never used.
            return Result.Succeeded;
        }
    }
}
