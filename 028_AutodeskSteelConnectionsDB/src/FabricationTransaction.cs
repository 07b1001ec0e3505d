/*
 * Pairs a steel-model fabrication transaction with a Revit Transaction so that the two commit or
 * roll back together. A writable instance either starts its own Revit transaction, or leaves
 * _rvtTrans null and touches only the steel side when the caller says one is already running. The
 * constructors give the base the instance ValidateNewObjects, which receives a SteelModelChanges
 * and removes unwanted new construction objects. Commit commits the steel changes into a
 * SteelModelChanges set, pushes them to Revit and commits the Revit transaction. Disposing without
 * Commit cancels both.
 */
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
    public class FabricationTransaction : FabricationOnlyTransaction
    {
        /// <summary>
        /// Set only for writable, unfinished transactions; ValidateNewObjects, the Revit sync and
        /// the redo-stack cleanup read it.
        /// </summary>
        private Document _doc = null;
        /// <summary>
        /// Non-null only when this instance started the Revit transaction itself. Commit and
        /// CancelTransaction act on Revit only in that case, so a transaction the caller started
        /// stays the caller's to commit or roll back.
        /// </summary>
        private Transaction _rvtTrans = null;

        /// <summary>
        /// Always passes true as the last base argument, so steel changes may propagate; use the
        /// five-argument overload to choose. A read-only or already-finished base leaves _doc and
        /// _rvtTrans null.
        /// </summary>
        public FabricationTransaction(Document doc, bool isReadOnly, string strName, bool bRevitTransactionAlreadyStarted) :
          base(doc, isReadOnly, true, true)
        {
            if (!IsFinished && !IsReadOnly)
            {
                if (!bRevitTransactionAlreadyStarted)
                {
                    _rvtTrans = new Transaction(doc, strName);
                    _rvtTrans.Start();
                }

                _doc = doc;

                //The validator is used for deleting the passive objects
                _validator = ValidateNewObjects;
            }
        }

        /// <summary>
        /// Same as the four-argument constructor, except that bAllowASChangesPropagation is
        /// forwarded to the base.
        /// </summary>
        public FabricationTransaction(Document doc, bool isReadOnly, string strName, bool bRevitTransactionAlreadyStarted, bool bAllowASChangesPropagation) :
          base(doc, isReadOnly, true, bAllowASChangesPropagation)
        {
            if (!IsFinished && !IsReadOnly)
            {
                if (!bRevitTransactionAlreadyStarted)
                {
                    _rvtTrans = new Transaction(doc, strName);
                    _rvtTrans.Start();
                }

                _doc = doc;

                //The validator is used for deleting the passive objects
                _validator = ValidateNewObjects;
            }
        }
        /// <summary>
        /// Always starts its own Revit transaction, named strName, when writable.
        /// </summary>
        public FabricationTransaction(Document doc, bool isReadOnly, string strName) : this(doc, isReadOnly, strName, false) { }

        #region Cancel, Commit

        /// <summary>
        /// Guarded by IsFinished, so a second call or a call after Commit does nothing. The steel
        /// side is cancelled first, then the Revit transaction is rolled back.
        /// </summary>
        public override void CancelTransaction()
        {
            if (!IsFinished)
            {
                base.CancelTransaction();

                if (!IsReadOnly && _rvtTrans != null)
                {
                    _rvtTrans.RollBack();
                    //the Rollback method removes the objects created in Revit and also the generated shapes one may need, so
                    //just clean the undo-redo stack in steel
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ClearRedoStack(_doc);
                }

                IsFinished = true;
            }
        }

        /// <summary>
        /// Static so it can run without a transaction instance. A new handle is queued for deletion
        /// only when all of these hold: it has no Revit element, it is a UserAutoConstructionObject
        /// not driven by a passive object, and it either has no palette entry for its rule name,
        /// has no input objects, or is a CompoundConstructionObject. Nothing happens when the
        /// document has no attachments or no Revit link.
        /// </summary>
        public static void ValidateNewObjects(Document doc, IEnumerable<string> newObjects)
        {
            List<string> lDeleteHandle = new List<string>();
            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (attDoc != null)
            {
                RvtExtLink link = attDoc.RevitLink;
                if (link != null)
                {
                    using (new FabricationReadOnlyTransaction(doc))
                    {
                        foreach (var newEntityHandle in newObjects)
                        {
                            if (link.GetRevitId(newEntityHandle) == ElementId.InvalidElementId)
                            {
                                FilerObject ent = FilerObject.GetFilerObjectByHandle(newEntityHandle);
                                UserAutoConstructionObject uaco = ent as UserAutoConstructionObject;
                                if (null != uaco && !uaco.HasDrivingPassiveConstructionObject)
                                {
                                    //See if the newly created object was a result of a failed joint creation
                                    //If that's the case, just delete it directly. There is no need to let the 
                                    //user know.
                                    PaletteItem pItem = ConnectionTypesContainer.Instance.GetStructuralConnectionData(uaco.NewRuleTypeRunName);
                                    if (pItem == null || uaco.InputObjects.Count() == 0 || uaco is CompoundConstructionObject)
                                    {
                                        lDeleteHandle.Add(ent.Handle);
                                    }
                                }
                            }
                        }
                    }
                    // The new entities are deleted after leaving the read only transaction,
                    // because leaving it may otherwise delete part of the model
                    if (lDeleteHandle.Count > 0)
                    {
                        // Deletion uses its own write access, committed once after every queued
                        // handle has been removed.
                        using (var asAccess = SteelModelManager.Instance.GetASLowLevelModelAccess(attDoc, false, true))
                        {
                            foreach (var deleteHandle in lDeleteHandle)
                            {
                                FilerObject ent = FilerObject.GetFilerObjectByHandle(deleteHandle);
                                PassiveConstructionObject pco = ent as PassiveConstructionObject;
                                if (null != pco)
                                {
                                    // Turned off only around DelFromDb, so that removing this
                                    // object does not also delete the objects it drives, then
                                    // turned back on.
                                    pco.ShouldDeleteDrivenWhenDeleteJoint = false;
                                }
                                ent.DelFromDb();
                                if (null != pco)
                                {
                                    pco.ShouldDeleteDrivenWhenDeleteJoint = true;
                                }
                            }
                            asAccess.Commit();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adapter with the signature the base validator takes; only the keys of NewItems are
        /// passed on for checking.
        /// </summary>
        private void ValidateNewObjects(SteelModelChanges smc)
        {
            ValidateNewObjects(_doc, smc.NewItems.Keys);
        }

        /// <summary>
        /// Guarded by IsFinished like CancelTransaction, so repeated calls do nothing.
        /// </summary>
        public override void Commit()
        {
            if (!IsFinished)
            {
                SteelModelChanges smc = new SteelModelChanges();
                Commit(smc);

                if (!IsReadOnly)
                {
                    //Sync attempt :
                    if (!SteelModelSyncState.DuringOpen)
                    {
                        // Skipped while SteelModelSyncState.DuringOpen is set; the Revit
                        // transaction below still commits.
                        SteelModelManager.ApplyExtChanges2Rvt(_doc, smc, false);
                    }

                    //Commit the Revit transaction
                    if (_rvtTrans != null)
                    {
                        // The Revit commit runs inside a ScopedReset built from the document's
                        // ChangesFromAS getter, its setter, and the ids changed by this commit.
                        using (new ScopedReset<HashSet<Guid>>(
                           () => SteelModelSyncState.Instance(_doc).ChangesFromAS,
                           changes => SteelModelSyncState.Instance(_doc).SetChangesFromAS(changes),
                           smc.GetChangedIds()))
                        {
                            _rvtTrans.Commit();
                        }
                    }
                }
                else
                {
                    // Read-only instances never create a Revit transaction, because the
                    // constructors skip that branch.
                    SCAssert.Assert(_rvtTrans == null, "We should not have a valid revit transaction here");
                }
                IsFinished = true;
            }
        }
        #endregion

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Cancels before base disposal, so a transaction left uncommitted in a using block is
        /// rolled back. After Commit the cancel does nothing because IsFinished is already set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                CancelTransaction();
                disposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
