using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;

// Internal
using Autodesk.SteelConnectionsDB.Audit;
using Autodesk.SteelConnectionsDB.Transactions;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Tasks;
using Autodesk.SteelConnectionsDB.Warnings;

namespace Autodesk.SteelConnectionsDB
{
    // Class relates undo/redo in Revit to the "steel connections" side and registers changes to be undo-ed / re-done 
    // on the "connections in dwg/dgn" plugin side
    //
    // Revit handles undo/redo on the Revit side itself
    //
    internal class UndoInfo
    {
        internal delegate void OnAttachmentModified(SteelAttDocument sad);
        internal static event OnAttachmentModified AttachmentsModified;

        private Dictionary<Guid, UndoItemInfo> _undoItemsInfo = new Dictionary<Guid, UndoItemInfo>();
        private Dictionary<Guid, UndoItemInfoTemp> _undoItemsInfoTemp = new Dictionary<Guid, UndoItemInfoTemp>();
        private Queue<Guid> _pendingUndoItems = new Queue<Guid>();
        private HashSet<ElementId> _rvtIdsToRefresh = new HashSet<ElementId>();

        internal UndoInfo(SteelAttDocument att)
        {
            SteelAttachedDoc = att;
        }

        internal SteelAttDocument SteelAttachedDoc { get; set; }

        internal List<IASTask> GetPendingTasks()
        {
            List<IASTask> lTasks = new List<IASTask>();

            // This follows the queue order. An id whose item was already removed by
            // ClearUndoItemInfo is skipped.
            foreach (var guid in _pendingUndoItems)
            {
                UndoItemInfo uii = null;
                if (_undoItemsInfo.TryGetValue(guid, out uii))
                {
                    // Note :  in theory, the task should not be null, if the undo item is still in the dictionary

                    lTasks.Add(uii.Task);
                }

            }

            return lTasks;

        }

        internal Guid GetUndoItemIdForSteelElementsSyncChanges()
        {
            Guid guidRet = Guid.Empty;

            if (SteelAttachedDoc != null)
            {
                guidRet = Guid.NewGuid();

                // The first transaction that creates the attachment marks its undo item with
                // Attach, so that undoing it unlinks the drawing. The flag is cleared so that only
                // one item gets Attach.
                if (SteelAttachedDoc.NewlyCreated) // We need undo/redo whoever knows about that attached file (even during the very fist transaction creating it)
                {
                    SteelAttachedDoc.NewlyCreated = false;

                    RegisterExtDocAttached(guidRet);
                }
                else
                {
                    _undoItemsInfo[guidRet] = new UndoItemInfo();
                }
            }

            return guidRet;
        }


        internal Guid GetUndoItemIdForWarnings(bool bCommitting)
        {
            Guid guidRet = Guid.Empty;

            if (SteelAttachedDoc != null)
            {
                RvtExtLink rcl = SteelAttachedDoc.RevitLink;

                if (rcl != null)
                {
                    WarningsChanges wc = SteelDwgServices.Instance.Changes.GetWarningsChanges(SteelAttachedDoc.ExtModelId);

                    if (wc != null)
                    {
                        // An undo item is created only when there are warnings added or removed;
                        // otherwise Guid.Empty is returned. HasChanges=false means this item never
                        // triggers a drawing undo or redo.
                        if (((wc.NewWarnings != null) && wc.NewWarnings.Any()) ||
                            ((wc.DelWarnings != null) && wc.DelWarnings.Any()))
                        {
                            guidRet = Guid.NewGuid();

                            UndoItemInfo uiiro = new UndoItemInfo();
                            uiiro.HasChanges = false;
                            uiiro.WarningsChanges = wc;

                            _undoItemsInfo[guidRet] = uiiro;

                            if (wc.NewWarnings != null && wc.NewWarnings.Any())
                            {
                                uiiro.RvtIdsChanged.UnionWith(wc.NewWarnings.Keys);
                            }

                            if (wc.DelWarnings != null && wc.DelWarnings.Any())
                            {
                                uiiro.RvtIdsChanged.UnionWith(wc.DelWarnings.Keys);
                            }

                            // The collected warnings are cleared once they are stored in the item,
                            // so that the next transaction does not record them again.
                            SteelDwgServices.Instance.Changes.ClearWarnings(SteelAttachedDoc.RvtDoc);
                        }
                    }
                }
            }
            return guidRet;
        }


        // Note : as the name suggests the "regular" apply of AS changes to Revit is done asynchronously
        //        But when the warning from task (duplicate anti warnings) are handled, that happens synchronously
        //        When committing and not done asynchronously, does update the Revit Ids list to refresh used for rendering
        //        It is shared for Rvt warnings and AS changes
        internal Guid ProcessSteelElementsAsyncChangesOnEndOfTransaction(bool bCommitting, TransactionStatus transStatus)
        {
            Guid guidRet = Guid.Empty;
            _undoItemsInfoTemp.Clear();

            if (SteelAttachedDoc != null)
            {
                if (SteelAttachedDoc.RvtDoc != null)
                {
                    ChangesFromRvt changes = SteelAttachedDoc.RevitChanges;

                    // Timers to have numbers of what's going on with changes collection
                    //
                    if (SteelDwgSettingsManager.Instance.EnableAudit)
                    {
                        // Log only for we have most time consuming operations
                        //

                        // This number contains all needed elements for change register
                        // including all "new" elements so not only "sync" one
                        long lTimeTotal = Timers.Instance.GetTime("RegisterChange-beams");
                        ApplicationUtilities.WriteJournalComment($"Cyborg: Beams update register time: {lTimeTotal} milliseconds", true);

                        long lTimeParam = Timers.Instance.GetTime("RegisterChange-params");
                        ApplicationUtilities.WriteJournalComment($"Cyborg: Parameters change register time: {lTimeParam} milliseconds", true);

                        long lTimeTransform = Timers.Instance.GetTime("RegisterChange-Transform");
                        ApplicationUtilities.WriteJournalComment($"Cyborg: Tranforms register time: {lTimeTransform} milliseconds", true);

                        Timers.Instance.ResetTime("RegisterChange-beams");
                        Timers.Instance.ResetTime("RegisterChange-params");
                        Timers.Instance.ResetTime("RegisterChange-Transform");
                    }

                    HashSet<ElementId> stSyncUpdatedElements = new HashSet<ElementId>();

                    if (bCommitting)
                    {
                        HashSet<ElementId> ids2highlight = new HashSet<ElementId>();

                        // Tasks left pending by earlier transactions go to the worker first, in
                        // their original order, so each one runs before the task of this
                        // transaction.
                        if (transStatus == TransactionStatus.Proceed && _pendingUndoItems.Count > 0)
                        {
                            // When the transaction proceeds, the tasks left pending by the previous
                            // transactions need to be enqueued first

                            foreach (var itemId in _pendingUndoItems)
                            {
                                IASTask oTask = GetRegisteredTask(itemId);
                                EnqueueTask(oTask, ids2highlight);
                            }
                            _pendingUndoItems.Clear();
                        }

                        IASTask asTask = changes.GetTask();
                        if (asTask != null)
                        {
                            RegisterTask(asTask.Id, asTask);

                            // A Pending status only queues the id. A later Proceed transaction
                            // enqueues it, or ClearPendingTasksQueue drops it. guidRet stays
                            // empty, so no undo item is returned for it now.
                            if (transStatus == TransactionStatus.Pending)
                            {
                                _pendingUndoItems.Enqueue(asTask.Id);
                            }
                            else if (transStatus == TransactionStatus.Proceed)
                            {
                                EnqueueTask(asTask, ids2highlight);
                                guidRet = asTask.Id;
                            }
                            else
                            {
                                SCAssert.Assert(false, "Unhandled transaction status when creating undo item for steel elements changes !");
                            }
                        }

                        if (ids2highlight.Any())
                        {
                            stSyncUpdatedElements = ids2highlight;
                        }
                    }
                    else
                    {
                        // On rollback the cache tricks applied while recording are reverted, so
                        // that element graphics match the rolled-back model.
                        changes.RevertCacheTricks();
                    }

                    // Changes are cleared on both commit and rollback, so nothing recorded leaks
                    // into the next transaction.
                    changes.ClearChanges();


                    // It is a whole lot safer to wait that the attached document has been completely synchronized before requesting anything to happen
                    // Since worker thread automatically pickup the tasks, should nothing happen on Revit side at least it will be update

                    // Refresh just element ids that need highlight
                    if (stSyncUpdatedElements.Any())
                    {
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(
                            SteelAttachedDoc.RvtDoc, stSyncUpdatedElements, new HashSet<ElementId>());
                    }
                }
                else
                {
                    SCAssert.Assert(false, "Transaction being committed without AS doc properly attached");
                }

                // For the "exclusive on workshared model" feature -> handle explicitly non-existent undo item if no changes..
                // -> this must come last since newly attached might have already marked other undel item(s) from the same transaction...
                // -> if it needs to have further changes, needs to be refactored...
                if (SteelAttachedDoc.NewlyCreated)
                {
                    SteelAttachedDoc.NewlyCreated = false;

                    bool bUndoItemHasChanges = true;
                    if (guidRet == Guid.Empty)
                    {
                        bUndoItemHasChanges = false;
                        guidRet = Guid.NewGuid();
                    }

                    UndoItemInfo uiiro = RegisterExtDocAttached(guidRet);
                    uiiro.HasChanges = bUndoItemHasChanges;
                }
            }
            return guidRet;
        }


        internal int HandleModelChanges(Guid uid, ref string strRegenInfo, RevitUpdater rvtUpd, bool bAskRevit2UpdateGraphics)
        {
            int iHandled = 0;

            // Depending on the type of document (workshared/ not workshared/cloud), if changes have been undone, should be able to add new changes, on the same or a newer document version...
            // Hence the undo/redo saving of what should be done when undoing and/or redoing, instead of simply "reverting" with the inverse changes...

            UndoItemInfo uiiro = null;
            // Warning changes are read before UpdateRevit and IntegrateAndResetChanges run, while
            // they still reflect this transaction.
            if (_undoItemsInfo.TryGetValue(uid, out uiiro))
            {
                uiiro.WarningsChanges = SteelDwgServices.Instance.Changes.GetWarningsChanges(SteelAttachedDoc.ExtModelId);
            }

            // Timer to evaluate how long it cost calling UpdateRevit
            System.Diagnostics.Stopwatch watch = null;
            if (SteelDwgSettingsManager.Instance.EnableAudit)
            {
                // This number is the time until we got here, so we can compare with how much time it costs updating models
                long lTime = Timers.Instance.GetTime("CalcGraphics");
                ApplicationUtilities.WriteJournalComment($"Cyborg: Graphics calculation (lost, before): {lTime} milliseconds", true);

                Timers.Instance.ResetTime("CalcGraphics");

                watch = System.Diagnostics.Stopwatch.StartNew();
            }

            //  This is the time used for "changes" calculation
            if (rvtUpd != null)
            {
                rvtUpd.CollectChangedElements();
                iHandled = rvtUpd.UpdateRevit(ref strRegenInfo, bAskRevit2UpdateGraphics);
            }

            if (SteelDwgSettingsManager.Instance.EnableAudit)
            {
                watch.Stop();

                long lTime = Timers.Instance.GetTime("CalcGraphics");
                ApplicationUtilities.WriteJournalComment($"Cyborg: Graphics calculation for \"handle model changes\" (AS/modeler): {lTime} milliseconds", true);

                Timers.Instance.ResetTime("CalcGraphics");

                ApplicationUtilities.WriteJournalComment($"Cyborg: Total graphics regen (including Revit): {watch.ElapsedMilliseconds} milliseconds", true);
            }

            // Remember the changes in order to undo and / or redo well in advance
            //
            if (uiiro != null)
            {
                ChangesFromExt cfr = SteelDwgServices.Instance.Changes;

                if (cfr.AnyChanges(SteelAttachedDoc.ExtModelId))
                {
                    SteelModelChanges smc = cfr.GetChanges(SteelAttachedDoc.ExtModelId);
                    if (smc != null)
                    {
                        //
                        // Not sure about the inverse changes ever having made their way to have and or redo / undo, so for now, we're limiting our "feature/safety net" to .rvt saving... And to workshared/cloud document versions
                        // Not so sure and not convinced either for the inverse changes should we test for IsModified instead of (IsWorkshared | IsModelInCloud)
                        if (SteelAttachedDoc.RvtDoc != null)
                        {
                            // Forward and inverse increments are stored only for workshared or
                            // cloud documents. The inverse is computed against the current
                            // ModelChanges before this increment is merged in by
                            // IntegrateAndResetChanges.
                            if (SteelAttachedDoc.RvtDoc.IsWorkshared || SteelAttachedDoc.RvtDoc.IsModelInCloud)
                            {
                                // Only take care of "changes!" / no real need for inverse transforms for new or deleted elements, since during undo / rdo of the Revit Object, the corresponding changes are merged and performed...
                                // Ok so it might be a little overkill, but for more safety, it can reinsert the "delete" changes should a new element has been added for an element already existing before (double add...), and reinsert "deleted" changes for what was deleted on last change increment
                                //
                                uiiro.SmciChanges = new SteelModelChangesIncrement(smc);
                                uiiro.SmciChangesInverse = SteelModelChangesIncrement.CalculateInverseChanges(SteelAttachedDoc.ModelChanges, uiiro.SmciChanges);
                            }
                        }

                        // Store Ids that have been marked as changed for refresh on undo/redo
                        uiiro.IdsChanged = smc.GetChangedIds();
                    }
                }
            }

            // Reset the changes accumulated for this transaction, since we've handled them
            SteelDwgServices.Instance.Changes.IntegrateAndResetChanges(SteelAttachedDoc);

            return iHandled;
        }


        internal void HandleModelChangesForUndoRedo(Document doc, Guid uid, bool bRedo)
        {
            if (_undoItemsInfo.ContainsKey(uid) == true)
            {
                UndoItemInfo uiiro = _undoItemsInfo[uid];


                // Reset the changes accumulated (there during undo) for this transaction, since we've handled them
                //
                SteelDwgServices.Instance.Changes.ClearChanges(SteelAttachedDoc.ExtModelId);


                // For documents that are not workshared and not in the cloud, nothing is merged
                // into ModelChanges. Only the cleared changes matter for them.
                if (doc.IsWorkshared || doc.IsModelInCloud)
                {
                    if (bRedo == true)
                    {
                        //
                        if (uiiro.SmciChanges != null)
                        {
                            if (SteelAttachedDoc.ModelChanges == null)
                            {
                                SteelAttachedDoc.ModelChanges = new SteelModelChangesIncrement();
                            }

                            SteelAttachedDoc.ModelChanges.AddChanges(uiiro.SmciChanges);
                            return;
                        }

                    }
                    else
                    {
                        //
                        if (uiiro.SmciChangesInverse != null)
                        {
                            if (SteelAttachedDoc.ModelChanges == null)
                            {
                                SteelAttachedDoc.ModelChanges = new SteelModelChangesIncrement();
                            }

                            SteelAttachedDoc.ModelChanges.AddInverseChanges(uiiro.SmciChangesInverse);
                            return;
                        }
                    }
                }
            }
            else
            {
                SCAssert.Assert(false, "Cannot find UndoItem");
            }
        }


        // Support for "delayed" asynchronous communication to "steel connections (.dwg/.dgn)" side
        //
        internal UndoItemInfo RegisterTask (Guid uid, IASTask task)
        {
            // If the id is already known, for example from the attach registration, the task is
            // attached to the existing item so that its Attach flag is kept.
            UndoItemInfo uiiro = null;

            if (_undoItemsInfo.TryGetValue(uid, out uiiro))
            {
                _undoItemsInfo[uid].Task = task;
            }
            else
            {
                uiiro = new UndoItemInfo();
                uiiro.Task = task;

                _undoItemsInfo[uid] = uiiro;
            }

            return uiiro;
        }

        internal IASTask GetRegisteredTask(Guid uid)
        {
            IASTask task = null;

            UndoItemInfo uiiro = null;
            if (_undoItemsInfo.TryGetValue(uid, out uiiro))
            {
                task = uiiro.Task;
            }

            return task;
        }


        // This is for remembering that the "result" dwg document / layout has been added after
        // "steel connections (.dwg/.dgn)" file creation for holding all "steel connections" elements had been created in a previous transaction
        //
        internal UndoItemInfo RegisterExtDocAttached (Guid uid)
        {
            // This reuses an existing item for the same id, so an item can hold a task, changes
            // and Attach at once.
            UndoItemInfo uiiro = null;

            if (_undoItemsInfo.TryGetValue(uid, out uiiro))
            {
                uiiro.Attach = true;
            }
            else
            {
                uiiro = new UndoItemInfo();
                uiiro.Attach = true;

                _undoItemsInfo[uid] = uiiro;
            }

            return uiiro;
        }


        // WARNING : when doing undo and / or redo or addins project, add the ids of changed elements in the ids changed list for refresh
        // newly created element ids as well as ids that have changed should be excluded using the inverse of the other two lists
        //
        // HandleModelChanges(guid, false, ...)
        // -> jointtexts should be excluded from IdsChanged, they shoulnd't be handled by undo/redo, doesn't know much that shouldn't exist anymore...
        //    WarningChanges for jointtexts are stored to have "duplicate jointtexts" anti warnings to be posted
        //
        // bRedo = false only when undoing attachment of dwg / dgn
        //
        internal void PerformUndoRedoStepOnDwg(Document document, Guid uid, bool bRedo = false)
        {
            // Perform on Revit side, what was done with the "undo / redo" of the underlying APIs of Revit...
            //
            UndoItemInfo uiiro = null;

            _undoItemsInfo.TryGetValue(uid, out uiiro);

            // This id may belong to a temporary change request registered through
            // RegisterTempUndoInfo. Those can only be undone, and the entry is removed after the
            // undo, so a second undo of the same id does nothing.
            if (uiiro == null)
            {
                UndoItemInfoTemp uiiroTemp = null;
                _undoItemsInfoTemp.TryGetValue(uid, out uiiroTemp);

                if (uiiroTemp != null)
                {
                    SCAssert.Assert(!bRedo, "Redo-ing change request is not implemented as we did not think it was possible to ask for that");

                    if (!bRedo)
                    {
                        UndoChangeRequest(document, uiiroTemp);

                        _undoItemsInfoTemp.Remove(uid);
                    }
                }

                return;
            }

            // The attachment is relinked before any task or drawing handling, because the steps
            // below read SteelAttachedDoc's database and tasks.
            if (bRedo && uiiro.Attach)
            {
                // Restore dwg attachment (just like SteelEditor works)
                SteelAttDocument sadFound = SteelModelManager.Instance.GetAttachments(document);
                SCAssert.Assert(sadFound == null, "Why do we still have an external dwg attached if the attachement was undone?");
                SteelModelManager.Instance.RelinkExtModel(SteelAttachedDoc);
            }

            if (SteelAttachedDoc != null)
            {
                HashSet<ElementId> uisForceRefresh = null;

                bool bUndoed = true;

                IASTask task = GetRegisteredTask(uid);
                if (task != null)
                {
                    // A task that has not run yet has produced no drawing changes, so there is
                    // nothing to undo on the drawing database. bUndoed stays false and the Enabler
                    // undo/redo further down is skipped; the task is only cancelled or
                    // re-enqueued.
                    if (!task.Executed)
                    {
                        bUndoed = false;

                        ChangesFromRvt cfr = null;
                        if (task is ChangesFromRvt)
                            cfr = task as ChangesFromRvt;

                        if (bRedo == false)
                        {
                            if (!ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsDisableWorkerProcess"))
                            {
                                // Cancel task pending
                                //
                                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().CancelTask(SteelAttachedDoc.RvtDoc, task.Id);


                                if (cfr != null)
                                {
                                    cfr.RevertCacheTricks();

                                    // Prepare for the Revit side refresh of the elements which have still been modified somehow
                                    ISet<ElementId> calculatingBeforeTask = SteelAttachedDoc.GetAllCalculatingIds();
                                    HashSet<ElementId> calculatingToEnsureAfterTask = cfr.GetCalculatingRvtIds();

                                    if (calculatingToEnsureAfterTask != null && calculatingToEnsureAfterTask.Any())
                                    {
                                        // Start with refresh of the ones already not changed anymore before the task is executed
                                        //
                                        HashSet<ElementId> onesWithoutChangedBeforeTask = new HashSet<ElementId>(calculatingToEnsureAfterTask);
                                        // Example: the task marks {A, B, C} as calculating and {B}
                                        // was already calculating before it. Then {A, C} are
                                        // refreshed now and {B} is left out of the later refresh.
                                        onesWithoutChangedBeforeTask.ExceptWith(calculatingBeforeTask);
                                        _rvtIdsToRefresh.UnionWith(onesWithoutChangedBeforeTask);

                                        // Only keep the ones which changed after the "completion"...
                                        //
                                        uisForceRefresh = new HashSet<ElementId>(calculatingToEnsureAfterTask);
                                        uisForceRefresh.ExceptWith(onesWithoutChangedBeforeTask);
                                    }
                                }
                            }

                            // Remove task
                            //
                            SteelAttachedDoc.Tasks.RemoveTask(task);

                            // Handle "switch to open" issue with changes being eaten by the added / removed "Revit Object"s 
                            //  -> same for "rotate" of joint offsets / chamfers / setback of "open" linetypes...
                            //  -> anyway, to be ready for some more "intelligence" in the processing of changes 'twixt the steel connections and advance steel (part of steel connections)"
                            //
                            var idsAffected = task.GetAffectedByUITrickElementIds();
                            uiiro.IdsChanged.UnionWith(idsAffected);
                            foreach (Guid id in idsAffected)
                            {
                                IDictionary<Guid, SubelementsInfo.SubelementInfo> subelementsIds = SteelAttachedDoc.SubelementsInfo.GetSubelementsIds(document, id);
                                uiiro.IdsChanged.UnionWith(subelementsIds.Keys);
                            }
                        }
                        // redo
                        else
                        {
                            // Before re-enqueuing, we need to calculate what actual needs refresh on "undo" so we're not turning the whole model off and on, when
                            // only couple of elements have changed.

                            ISet<ElementId> calculatingBeforeTask = SteelAttachedDoc.GetAllCalculatingIds();

                            // Regular SteelAttDocument stuff
                            SteelAttachedDoc.Tasks.Enqueue(task);

                            if (!ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsDisableWorkerProcess"))
                            {
                                // Revit Side re-enqueuing
                                if (cfr != null)
                                {
                                    cfr.ReApplyCacheTricks();

                                    HashSet<ElementId> calculatingToEnsureAfterTask = cfr.GetCalculatingRvtIds();

                                    if (calculatingToEnsureAfterTask != null && calculatingToEnsureAfterTask.Any())
                                    {
                                        HashSet<ElementId> newOnesOnly = new HashSet<ElementId> (calculatingToEnsureAfterTask);
                                        newOnesOnly.ExceptWith(calculatingBeforeTask);

                                        _rvtIdsToRefresh.UnionWith(newOnesOnly);

                                        // Only keep the ones which changed after the "completion"...
                                        //
                                        uisForceRefresh = new HashSet<ElementId>(calculatingToEnsureAfterTask);
                                        // After this, uisForceRefresh holds the ids that were
                                        // already calculating before the redo.
                                        // UpdateRvtElementsAndCache drops their main elements from
                                        // the sub-element cache clear.
                                        uisForceRefresh.ExceptWith(newOnesOnly);
                                    }
                                }

                                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().EnqueueTask(SteelAttachedDoc.RvtDoc, task.Id, task.Description, task.AdditionalInfo);
                            }
                        }
                    }
                    else
                    {
                        // The task ran but its results never reached Revit. Its warnings and
                        // changed ids are taken from the task itself, and the flag is set so the
                        // same changes are not applied a second time.
                        if (!task.ChangesAppliedToRevit) // Usually this is the branch missing in case of control we see Advance Steel changes in Revit...
                        {
                            // "warnings" serialization is not the best idea
                            uiiro.WarningsChanges = RvtExtWarnings.GetWarningChangesFromTask(task);

                            if (task.ExecChanges != null)
                            {
                                uiiro.IdsChanged = task.ExecChanges.GetChangedIds();
                            }

                            // Remove "executed" task
                            SteelAttachedDoc.Tasks.RemoveTask(task);

                            // Just saying "don't redo this change (which seems to have been added for nothing...)
                            task.ChangesAppliedToRevit = true;
                        }
                    }
                }

                // Don't perform CADLink / CADAccess side undo-redo if a task is ignored
                // Otherwise, steel connections and advance steel would mismatch, producing "missed" inserts in some cases
                // Perform on dwg side, what was done with the "undo / redo" of the underlying CADLink data (using CADLink APIs)
                //
                // Not so sure about the inverse changes ever having made their way to have and or redo / undo, so for now, we're limiting our "feature/safety net" to .rvt saving... And to workshared/cloud document versions
                if (bUndoed)
                {
                    Autodesk.AdvanceSteel.CADLink.Database.Database cadDatabase = SteelAttachedDoc.Db.CADDatabase;

                    // Steel Connections side
                    //
                    if (uiiro.HasChanges)
                    {
                        // Undo / redo any CADLink changes, which have been obtained by CADAccess Enabler side
                        if (SteelDwgServices.Instance.Enabler != null)
                        {
                            // Each undo item steps back or forward exactly one drawing
                            // transaction. This holds only while drawing transactions and items
                            // with HasChanges stay one to one.
                            if (!bRedo)
                            {
                                bool bUndoResult = SteelDwgServices.Instance.Enabler.Undo(cadDatabase, 1);
                                SCAssert.Assert(bUndoResult, "Undo failed");
                            }
                            else
                            {
                                bool bRedoResult = SteelDwgServices.Instance.Enabler.Redo(cadDatabase, 1);
                                SCAssert.Assert(bRedoResult, "Undo failed");
                            }

                            // This must run after the Enabler step. Its ClearChanges drops the
                            // change notifications raised by the Undo/Redo call itself, and only
                            // then are the stored increments merged into ModelChanges.
                            HandleModelChangesForUndoRedo(document, uid, bRedo);

                            UndoRedoEnded();
                        }
                        else
                        {
                            SCAssert.Assert(false, "Cannot undo / redo. AS RealDWG enabler is missing.");
                        }
                    }

                    // CADLink does re-attach / re-create the external document / layout at "undo" of addition, so no need to do it here !
                    if (!bRedo)
                    {
                        if (uiiro.Attach)
                        {
                            // Remove just reference (dwg / dgn itself should be removed by CADLink side...)
                            SteelModelManager.Instance.UnlinkExtModel(SteelAttachedDoc, true);
                        }
                    }
                }


                // Refresh UI, after restoring the door (document) properly
                //
                if (AttachmentsModified != null)
                {
                    AttachmentsModified(SteelAttachedDoc);
                }


                // Process warnings if any
                //
                if (uiiro.WarningsChanges != null)
                {
                    Dictionary<ElementId, HashSet<FailureDefinitionId>> del = uiiro.WarningsChanges.DelWarnings;
                    Dictionary<ElementId, HashSet<FailureDefinitionId>> add = uiiro.WarningsChanges.NewWarnings;

                    // SUPPORT Flush better using flush transaction...
                    // It looks like we need to have a rttans if the ADDIN itself is not supposed to start a transaction on its own
                    //
                    bool bPosted = false;
                    // On redo the recorded warning changes are replayed forward: deleted warnings
                    // are removed and new ones posted. On undo the roles are swapped, so new
                    // warnings are removed and deleted ones posted again.
                    if (bRedo == true)
                    {
                        if (del != null && del.Any())
                        {
                            foreach (KeyValuePair<ElementId, HashSet<FailureDefinitionId>> kvp in del)
                            {
                                foreach (FailureDefinitionId fd in kvp.Value)
                                {
                                    bPosted = true;
                                    SteelElementProperties.RemoveWarning(document, kvp.Key, fd);
                                }
                            }
                        }

                        if (add != null && add.Any())
                        {
                            foreach (KeyValuePair<ElementId, HashSet<FailureDefinitionId>> kvp in add)
                            {
                                foreach (FailureDefinitionId fd in kvp.Value)
                                {
                                    bPosted = true;
                                    SteelElementProperties.PostWarning(document, kvp.Key, fd);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (add != null && add.Any())
                        {
                            foreach (KeyValuePair<ElementId, HashSet<FailureDefinitionId>> kvp in add)
                            {
                                foreach (FailureDefinitionId fd in kvp.Value)
                                {
                                    bPosted = true;
                                    SteelElementProperties.RemoveWarning(document, kvp.Key, fd);
                                }
                            }
                        }

                        if (del != null && del.Any())
                        {
                            foreach (KeyValuePair<ElementId, HashSet<FailureDefinitionId>> kvp in del)
                            {
                                foreach (FailureDefinitionId fd in kvp.Value)
                                {
                                    bPosted = true;
                                    SteelElementProperties.PostWarning(document, kvp.Key, fd);
                                }
                            }
                        }
                    }


                    // Seems to be needed
                    //
                    if (bPosted)
                    {
                        SteelElementProperties.FlushWarnings(document, true);
                    }
                }


                // Regular case also includes case where the undo, fails silently, but then, the elements should not
                // have changed anymore, so the new Ids to be handle are empty...
                //
                UpdateRvtElementsAndCache(document, uiiro.IdsChanged, uiiro.RvtIdsChanged, uisForceRefresh);
            }
        }

        private void UndoRedoEnded ()
        {
            SteelAttachedDoc.ASDoc.UndoRedoEnded();
            SteelDwgServices.Instance.Changes.ClearChanges(SteelAttachedDoc.ExtModelId);
        }

        private void UpdateRvtElementsAndCache(Document document, HashSet<Guid> asIdsChanged, HashSet<ElementId> rvtIdsChanged, HashSet<ElementId> rvtIdsHandledAlready)
        {
            if (rvtIdsChanged != null)
            {
                _rvtIdsToRefresh.UnionWith(rvtIdsChanged);
            }

            // asIdsChanged is dereferenced without a null check. Callers must pass a set, even an
            // empty one.
            if (asIdsChanged.Count > 0)
            {
                RvtExtLink rcl = SteelAttachedDoc.RevitLink;
                if (rcl != null)
                {
                    HashSet<ElementId> rvtIdsRefreshed = new HashSet<ElementId>();

                    // Collect all "changed" ids and process from there, looking for our Revit Elements to be refreshed
                    //


                    // Only refresh "true" Guids registered in the link for "main elements"
                    //
                    ISet<Guid> mainElements = null;
                    ISet<Guid> bindedElements = null; // We even collect bindings for highlight update
                    SteelAttachedDoc.SubelementsInfo.GetMainElements(asIdsChanged, out mainElements, out bindedElements);
                    // Bound elements are merged in with the main elements, so their highlight is
                    // refreshed as well.
                    mainElements.UnionWith(bindedElements);

                    foreach (Guid guid in mainElements)
                    {
                        ElementId id = rcl.GetRevitId(guid);
                        if (id != ElementId.InvalidElementId)
                        {
                            rvtIdsRefreshed.Add(id);
                        }
                    }

                    // Elements already counted as handled keep their sub-element caches; only
                    // their Revit ids stay in the refresh set.
                    if (rvtIdsHandledAlready != null)
                    {
                        foreach (ElementId id in rvtIdsHandledAlready)
                        {
                            Guid guid = rcl.GetExtUniqueId(id);
                            if (Guid.Empty != guid)
                            {
                                mainElements.Remove(guid);
                            }
                        }
                    }


                    // Now we should have calculated the ones we did not refresh from other side of the ADDIN...
                    // -> however, it looks like the SCAppAddin is cleanly handling the ones from his side of the transaction...

                    // Get rid of all other elements (beware tjtexts...) from any "SubElementsCache", should be ready for rebuilding...
                    //
                    if (mainElements.Any())
                    {
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ClearSubElementsCacheForExternalEntities(document, mainElements.ToList());
                    }



                    // These ids only accumulate here. UpdateRvtElementsGraphicsAfterUndoRedo sends
                    // them in one request and then clears the set.
                    _rvtIdsToRefresh.UnionWith(rvtIdsRefreshed);


                    // Let's refresh the object from the attachment too in fact
                    //
                    SteelAttDocument sadFound = SteelModelManager.Instance.GetAttachments(document);
                    if (sadFound != null)
                    {
                        sadFound.SubelementsInfo.Rebuild(document, asIdsChanged);
                    }
                }
            }
        }

        internal void UpdateRvtElementsGraphicsAfterUndoRedo(Document document)
        {
            // Request steel element (primary) recomputation
            //
            if (_rvtIdsToRefresh.Any())
            {
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(document, _rvtIdsToRefresh, new HashSet<ElementId>());
                _rvtIdsToRefresh.Clear();
            }
        }


        // Housekeeping of undo / redo info
        //
        internal void ClearUndoItemInfo(Guid undoItemId)
        {
            _undoItemsInfo.Remove(undoItemId);
        }

        internal void ClearPendingTasksQueue()
        {
            // Revert highlighting for already processed tricked elements
            HashSet<ElementId> toBeRefreshed = new HashSet<ElementId>();

            // Each pending task has its cache tricks reverted and its changes cleared. Their
            // calculating and tricked elements are then redrawn in one request, and the queue is
            // emptied.
            foreach (var guid in _pendingUndoItems)
            {
                IASTask task = GetRegisteredTask(guid);
                if (task != null)
                {
                    ChangesFromRvt cfr = task as ChangesFromRvt;

                    if (cfr != null)
                    {
                        // Note : we can add the others after, if they're in the tricked elements  list, they will be refreshed no matter what...
                        //
                        cfr.RevertCacheTricks();

                        toBeRefreshed.UnionWith(cfr.GetCalculatingRvtIds());
                        toBeRefreshed.UnionWith(cfr.GetTrickedIds());

                        cfr.ClearChanges();
                    }
                }
            }

            if (toBeRefreshed.Any())
            {
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(SteelAttachedDoc.RvtDoc, toBeRefreshed, new HashSet<ElementId>());
            }

            _pendingUndoItems.Clear();
        }


        // Test version of enqueue to test if we can simplify synchronisation infrastructure...
        //
        internal void EnqueueTask(IASTask task, HashSet<ElementId> ents2highlight)
        {
            // Add to the Revit Updater Queue...
            //
            if (task == null)
                return;

            // The task is queued on the attached document even when the worker process is disabled
            // in debug mode. Only the Revit-side enqueue is skipped then.
            SteelAttachedDoc.Tasks.Enqueue(task);

            ChangesFromRvt cfr = task as ChangesFromRvt;
            if (cfr != null)
            {
                // Keep in mind Ids which are still "touched" / changes to be cleaned up...
                //
                ents2highlight.UnionWith(cfr.SetupCalculatingElements());
            }

            if (!ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsDisableWorkerProcess"))
            {
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().EnqueueTask(SteelAttachedDoc.RvtDoc, task.Id, task.Description, task.AdditionalInfo);
            }

            // The undo item is keyed by the task id. Later undo and redo calls for it find the
            // task through GetRegisteredTask.
            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().CreateSteelElementsUndoItem(task.Doc, task.Id);
        }

        internal void RegisterTempUndoInfo(Document doc, UndoItemInfoTemp uiit)
        {
            Guid uid = Guid.NewGuid();

            _undoItemsInfoTemp[uid] = uiit;

            // The new id exists only in the temporary map, which
            // ProcessSteelElementsAsyncChangesOnEndOfTransaction clears at the end of each
            // transaction.
            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().CreateSteelElementsUndoItem(doc, uid);
        }


        internal void UndoChangeRequest(Document doc, UndoItemInfoTemp uiit)
        {
            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(doc);
            if (sad != null)
            {
                sad.RevitChanges.UndoRegisterChange(uiit);
            }
        }
    }
}
