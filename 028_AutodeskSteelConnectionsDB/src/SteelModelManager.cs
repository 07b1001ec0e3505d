/*
 * Keeps one attached steel model (a SteelAttDocument wrapping a loaded dwg) for each Revit
 * document and drives its life cycle. It registers or rebuilds the model from data stored in the
 * Revit model, saves it back, unlinks, relinks and closes it. Three dictionaries hold the shared
 * state (documents to attachments, documents to detached attachments, CAD database pointers to
 * documents), so an attachment can be found from either side. On Revit idle, queued tasks are
 * dequeued one per call by ExecuteDelayedTask, and their changes are applied to Revit through the
 * undo info and a RevitUpdater. Steel-side changes are mirrored into Revit by deleting linked
 * elements and creating proxies, while beams and joints are collected first and created after the
 * other elements.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.DotNetRoots;
using Autodesk.AdvanceSteel.Modelling;

using Plate = Autodesk.AdvanceSteel.Modelling.Plate;
using Beam = Autodesk.AdvanceSteel.Modelling.Beam;
using Autodesk.AdvanceSteel.Geometry;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.Revit.DB.Structure;

using Document = Autodesk.Revit.DB.Document;

using Autodesk.SteelConnections.ASRvtGeomConversions;

using Autodesk.SteelConnectionsDB.FamilyProfile;
using Autodesk.SteelConnectionsDB.Materials;
using Autodesk.SteelConnectionsDB.Tasks;
using Autodesk.SteelConnectionsDB.Transactions;
using Autodesk.SteelConnectionsDB.Utils;

using MessageBox = System.Windows.Forms.MessageBox;


namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Handle life cycle of linked / attached, steel model
    /// </summary>
    internal class SteelModelManager
    {
        public static int MainThreadId { get; set; } = -1;

        /// <summary>
        /// XData key under which a custom connection stores the integer Revit element id of its
        /// source connection type. GetTypeFromCustomConnection and SetTypeInCustomConnection both
        /// use it, so changing the string makes types stored earlier unreadable.
        /// </summary>
        internal static readonly string CustomConnectionSourceTypeKey = "CustomConnectionSourceTypeKey-{1DCB4B92-D8AC-4021-A902-2E1420C83DCE}";

        /// <summary>
        /// Handlers receive the Revit document after each Idling call. Idle is raised at the end of
        /// every call, even when the document has no attachment or no queued tasks.
        /// </summary>
        internal delegate void OnIdle(Document doc);
        /// <summary>
        /// AttachmentsLoaded is raised only after an attachment has been added to the dictionaries,
        /// by LoadAttachedModel and by a successful RegisterExtModel.
        /// </summary>
        internal delegate void OnAttachmentLoaded(SteelAttDocument sad);
        /// <summary>
        /// AttachmentsClosing is raised by CloseAttachedModel while the attachment is still
        /// registered, before it is unlinked and its dwg closed.
        /// </summary>
        internal delegate void OnAttachmentClosing(SteelAttDocument sad);

        internal event OnIdle Idle;
        internal event OnAttachmentLoaded AttachmentsLoaded;
        internal event OnAttachmentClosing AttachmentsClosing;

        /// <summary>
        /// Eagerly created singleton. The constructor is private, so this instance is the only one
        /// and all static helpers reach the shared dictionaries through Instance.
        /// </summary>
        private static SteelModelManager _Instance = new SteelModelManager();
        internal static SteelModelManager Instance
        {
            get
            {
                return _Instance;
            }
        }
        internal SteelModelCallback ExtModelCallback
        {
            get
            {
                return _modelCallback;
            }
        }
        /// <summary>
        /// Returns the live dictionary, not a copy. RemoveInvalidAttachementsEntries replaces the
        /// field with a new dictionary, so a reference taken from here earlier no longer reflects
        /// later changes.
        /// </summary>
        internal Dictionary<Document, SteelAttDocument> AttachedModels
        {
            get
            {
                return _attachedModels;
            }
        }

        /// <summary>
        /// Maps the Internal pointer of an attachment's CAD database to its Revit document, so
        /// GetAttachments(Database) can resolve steel-side callbacks. Entries are added on load,
        /// register and relink and removed on unlink; Add throws if the same pointer is registered
        /// twice.
        /// </summary>
        private Dictionary<IntPtr, Document> _cadDb2RvtDoc = new Dictionary<IntPtr, Document>();
        private Dictionary<Document, SteelAttDocument> _attachedModels = new Dictionary<Document, SteelAttDocument>();
        /// <summary>
        /// Holds attachments unlinked in the primary process so GetUnlinkedAttachments can still
        /// reach them. It is cleared whenever any attachment is added or relinked.
        /// </summary>
        private Dictionary<Document, SteelAttDocument> _detachedModels = new Dictionary<Document, SteelAttDocument>();
        private SteelModelCallback _modelCallback = new SteelModelCallback();
        private IUIProxy _uiProxy;

        /// <summary>
        /// Consulted only by Idling when the delayed-regeneration debug mode is on, to space out
        /// task execution; ResetDebugTimer restarts it.
        /// </summary>
        private DelayedTaskExecutionTimer _debugTimer = new DelayedTaskExecutionTimer(5000);

        private SteelModelManager()
        {
        }

        internal IUIProxy UIProxy
        {
            get
            {
                return _uiProxy;
            }
            set
            {
                _uiProxy = value;
            }
        }

        /// <summary>
        /// Identify if an object is synchronized with Revit
        /// </summary>
        internal bool ObjectExists(Document doc, Guid uid)
        {
            var bExists = false;

            if (uid != Guid.Empty)
            {
                var sad = GetAttachments(doc);
                if (sad != null)
                {
                    var strHandle = sad.RevitLink.GetExtHandle(uid);
                    bExists = !string.IsNullOrWhiteSpace(strHandle);
                }
            }

            return bExists;
        }

        /// <summary>
        /// get external model persistence object
        /// </summary>
        internal FilerObject GetASObject(Document doc, string asHandle)
        {
            if (doc == null || string.IsNullOrWhiteSpace(asHandle))
                return null;

            FilerObject asObj = null;
            var sad = GetAttachments(doc);
            if (sad != null)
            {
                try
                {
                    asObj = FilerObject.GetFilerObjectByHandle(asHandle);
                    if (null == asObj)
                    {
                        asObj = FilerObject.GetFilerObjectByHandle(asHandle);

                        var objId = sad.Db.getObjectIdFromHandle(asHandle);
                        Autodesk.AutoCAD.DatabaseServices.ObjectId oo = new Autodesk.AutoCAD.DatabaseServices.ObjectId(objId.AsOldId());
                        bool isV = oo.IsValid;
                        SCAssert.Assert(false, "Cannot open AS object");
                    }
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, e);
                }
            }
            return asObj;
        }
        /// <summary>
        /// Translates the Revit-side uid to the steel handle through the attachment's link, then
        /// reuses the handle overload. An empty Guid or a missing attachment yields null; an
        /// unmapped uid gives a blank handle, which the handle overload turns into null.
        /// </summary>
        internal FilerObject GetASObject(Document doc, Guid asUid)
        {
            if (doc == null || Guid.Empty == asUid)
                return null;
            FilerObject asObj = null;

            var sad = Instance.GetAttachments(doc);
            if (sad != null)
            {
                var strHandle = sad.RevitLink.GetExtHandle(asUid);
                asObj = GetASObject(doc, strHandle);
            }
            return asObj;
        }
        /// <summary>
        /// Uses the ObjectId's Handle, so it follows the handle overload's rules for blank handles
        /// and missing attachments.
        /// </summary>
        internal FilerObject GetASObject(Document doc, ObjectId objIdAS)
        {
            if (doc == null)
                return null;

            return GetASObject(doc, objIdAS.Handle);
        }
        /// <summary>
        /// A null id yields null; otherwise its ExtId is forwarded to the matching overload.
        /// </summary>
        internal FilerObject GetASObject(Document doc, ExtObjectId id)
        {
            if (doc == null || id == null)
                return null;

            return GetASObject(doc, id.ExtId);
        }
        /// <summary>
        /// Delegates to the attachment. No attachment, or an exception in the lookup (reported
        /// through SCAssert), yields null.
        /// </summary>
        internal ExtObjectId GetExtObjectId(Document doc, ElementId rvtId)
        {
            ExtObjectId extObjId = null;
            SteelAttDocument sad = GetAttachments(doc);
            if (sad != null)
            {
                try
                {
                    extObjId = sad.GetExtObjectId(rvtId);
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, e);
                }
            }
            return extObjId;
        }
        /// <summary>
        /// If the dictionary lookup throws, entries whose Revit Document is no longer a valid
        /// object are dropped and the lookup is retried once. An exception on the retry is not
        /// caught and reaches the caller.
        /// </summary>
        internal SteelAttDocument GetAttachments(Document doc)
        {
            SteelAttDocument sad = null;
            try
            {
                _attachedModels.TryGetValue(doc, out sad);
            }
            catch (Exception)
            {
                Instance.RemoveInvalidAttachementsEntries();
                _attachedModels.TryGetValue(doc, out sad);
            }
            return sad;
        }

        /// <summary>
        /// Only holds attachments unlinked in the primary process, and only until the next
        /// attachment is added.
        /// </summary>
        internal SteelAttDocument GetUnlinkedAttachments(Document doc)
        {
            SteelAttDocument sad = null;
            _detachedModels.TryGetValue(doc, out sad);
            return sad;
        }

        /// <summary>
        /// Looks up by the database's Internal pointer, then by document. Both maps must agree: a
        /// pointer registered for a document whose attachment was removed gives null.
        /// </summary>
        internal SteelAttDocument GetAttachments(Autodesk.AdvanceSteel.CADLink.Database.Database db)
        {
            SteelAttDocument sad = null;
            Document doc = null;
            if (_cadDb2RvtDoc.TryGetValue(db.Internal, out doc))
                sad = GetAttachments(doc);
            return sad;
        }

        /// <summary>
        /// Each call creates a new DocumentAccess that the caller owns and must dispose. A null
        /// attachment is reported through SCAssert and gives null.
        /// </summary>
        internal DocumentAccess GetASLowLevelModelAccess(SteelAttDocument attachments, bool bReadOnly
            , bool bPropagateChanges)
        {
            DocumentAccess asDocAccess = null;
            if (attachments != null)
                asDocAccess = new DocumentAccess(attachments.ASDoc, bReadOnly, bPropagateChanges);
            else
                SCAssert.Assert(false, "Cannot start model access");
            return asDocAccess;
        }

        /// <summary>
        /// Returns false only when the document has no SteelModelInfo. If the info already carries
        /// an external model id, nothing is attached and the result stays true. An exception is
        /// reported through SCAssert and leaves the result as it was.
        /// </summary>
        internal bool CreateAttachedModel(Document doc)
        {
            var bSuccess = true;

            try
            {
                var modelInfo = SteelModelInfo.Instance(doc);
                if (modelInfo == null)
                {
                    bSuccess = false;
                    SCAssert.Assert(false, "Cannot CreateAttachedModel");
                }
                else
                {
                    // An empty id means no steel model has been attached yet, so a new one is
                    // registered with an empty dwg name.
                    if (string.IsNullOrEmpty(modelInfo.ExtModelId))
                        bSuccess &= Instance.AttachExternalModel(doc, "");
                }
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, e);
            }
            return bSuccess;
        }

        /// <summary>
        /// Registers the model and returns true; the model id returned by RegisterExtModel is not
        /// passed on to the caller.
        /// </summary>
        internal bool AttachExternalModel(Document doc, string strExtModel)
        {
            var isSuccess = true;
            Instance.RegisterExtModel(doc, strExtModel);

            return isSuccess;
        }

        /// <summary>
        /// Runs at most one queued task per idle call and asks Revit to idle again while tasks are
        /// queued. Nothing runs unless the document has both an attachment and a sync state.
        /// bRaiseWithoutDelay becomes true whenever tasks were queued at entry, even if the debug
        /// gate held the task back.
        /// </summary>
        internal void Idling(Document doc, out bool bRaiseWithoutDelay)
        {
            // changes caused by revit changes are expected to be supported instantly
            bRaiseWithoutDelay = false;
            var sad = Instance.GetAttachments(doc);
            if (sad != null && SteelModelSyncState.HasStateFor(doc))
            {
                var tasks = sad.Tasks;
                if (tasks.Any())
                {
                    var bCanExecute = true;

                    // In this debug mode a task waits while the worker has not executed the head
                    // task (unless the worker process is disabled). Once the worker has executed
                    // it, the timer decides when the task may be applied.
                    if (ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsEmphasizesDelayedRegeneration"))
                    {
                        var peekIAsTask = tasks.Peek();
                        if ((null == peekIAsTask || !peekIAsTask.Executed) && !ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsDisableWorkerProcess"))
                            bCanExecute = false;
                        else
                            bCanExecute = _debugTimer.Process();
                    }

                    // Passing true for the journal directive makes ExecuteDelayedTask report the
                    // task result to the Revit steel manager.
                    if (bCanExecute)
                        ExecuteDelayedTask(doc, true, true);

                    // Rvt will ask to Idle again if we have more task that need execution
                    bRaiseWithoutDelay = true;
                }
            }

            if (Idle != null)
                Idle(doc);
        }

        /// <summary>
        /// Drains the queue synchronously: if the head task has not run in the worker, the Revit
        /// steel manager is asked to execute it by id first. ExecuteDelayedTask then dequeues and
        /// applies it without a journal directive. Afterwards any pending Revit-side change task
        /// runs synchronously.
        /// </summary>
        internal void ExecuteAllTasks(Document doc, bool bPropagateASChanges = true)
        {
            SteelAttDocument sad = GetAttachments(doc);

            if (sad != null)
            {
                TasksQueue tasks = sad.Tasks;

                // Each pass removes one task because ExecuteDelayedTask dequeues whenever the
                // attachment exists and the queue is not empty.
                while (tasks != null && tasks.Any())
                {
                    if (!ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsDisableWorkerProcess"))
                    {
                        var task = tasks.Peek();
                        if (!task.Executed)
                            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ExecuteTask(doc, task.Id);
                    }

                    ExecuteDelayedTask(doc, false, bPropagateASChanges);
                }
            }
            // The attachment is looked up again because running tasks may have replaced or removed
            // it.
            var sad1 = Instance.GetAttachments(doc);
            if (sad1 != null)
            {
                var revitChange = sad1.RevitChanges;
                var rvtChangesTask = revitChange.GetTask();
                if (rvtChangesTask != null)
                {
                    // The collected Revit changes are cleared before their task runs, so the
                    // change list starts empty while the task executes.
                    revitChange.ClearChanges();
                    rvtChangesTask.ExecuteSync(bPropagateASChanges);
                }
            }
        }
        /// <summary>
        /// Dequeues one task and applies its steel changes to Revit. A task already run by the
        /// worker supplies its stored changes; otherwise it runs here and the changes come from
        /// SteelDwgServices. The result is true only when the task ran here and Execute returned
        /// true, so a worker-executed task gives false even when applied. nTaskResult stays -1 when
        /// nothing was applied.
        /// </summary>
        internal bool ExecuteDelayedTask(Document doc, bool bDropJournalDirective, bool bPropagateASChanges)
        {
            bool bSuccess = false;
            int nTaskResult = -1;
            string strTaskInfo = "";

            var sad = GetAttachments(doc)
              ;
            if (sad != null)
            {
                // Pending asynchronous redraws are flushed before the next task, and their id set
                // is emptied so they are not redrawn again.
                var redrawelements = sad.RedrawASync;
                if (redrawelements != null && redrawelements.AffectedRvtElementIds.Any())
                {
                    redrawelements.Execute(false);
                    redrawelements.AffectedRvtElementIds.Clear();
                }

                var tasks = sad.Tasks;
                if (tasks.Any())
                {
                    // The using block disposes the task once its changes are applied, whatever
                    // branch was taken.
                    using (var asTask = tasks.Dequeue())
                    {
                        if (asTask != null)
                        {
                            strTaskInfo = asTask.GetInfo();
                            if (strTaskInfo == null)
                                strTaskInfo = "";

                            var revitExternalLink = sad.RevitLink;
                            if (revitExternalLink != null)
                            {
                                var dwgServicesChanges = SteelDwgServices.Instance.Changes;
                                SteelModelChanges emc = null;
                                // For a worker-executed task, its changes replace any entry stored
                                // for this model id in the shared change set, and its warnings are
                                // posted to the document.
                                if (asTask.Executed)
                                {
                                    emc = asTask.ExecChanges;
                                    dwgServicesChanges.ModelsChanges[sad.ExtModelId] = emc;
                                    var warnings = asTask.ExecWarnings;
                                    if (warnings != null)
                                        warnings.Post(doc);
                                }
                                else
                                {
                                    // Execute
                                    bSuccess = asTask.Execute(bPropagateASChanges);
                                    // Get
                                    emc = dwgServicesChanges.GetChanges(sad.ExtModelId);
                                    // Newly executed changes are audited by VerifyChanges, which
                                    // only acts when auditing is enabled.
                                    if (emc != null)
                                        VerifyChanges(doc, emc);
                                }

                                // The read-only transaction wraps only the warning posting for
                                // connections that were deleted during the delayed execution.
                                if (emc != null)
                                {
                                    using (FabricationReadOnlyTransaction rt = new FabricationReadOnlyTransaction(doc))
                                    {
                                        PostWarningsForDelayedDeletedConnections(doc, emc);
                                    }
                                }
                                // Apply
                                nTaskResult = 0;
                                // The updater is told which Revit ids already have current
                                // graphics: those the task synced itself and all ids still being
                                // calculated. Those elements are then not regenerated again.
                                RevitUpdater updater = new RevitUpdater(doc);

                                var alreadySyncedByTask = asTask.RvtIdsForWhichGraphicsIsAlreadyUpdated;
                                if (alreadySyncedByTask != null)
                                    updater.AddRvtIdsWithAlreadyUpToDateGraphics(alreadySyncedByTask);

                                updater.AddRvtIdsWithAlreadyUpToDateGraphics(sad.GetAllCalculatingIds());

                                // Add delayed entities of the model to the updater
                                // Note that this should make total sense,
                                // we can add delayed objects only when changes are coming from AS, and in that case updater is empty but, to be generic, to limit logic dependency
                                // we have the possibility to add delayed entities with a changes coming from Revit
                                if (asTask is ChangesFromRvt)
                                {
                                    ChangesFromRvt task = asTask as ChangesFromRvt;
                                    updater.AddRevitElementsMarkedAsDelayed(task);
                                    task.RemoveCalculatingRvtIds();
                                }

                                var undoInfo = sad.GetUndoInfo();
                                // Applies the changes through the undo info under the task id.
                                // strTaskInfo is passed by ref, so the text sent with the journal
                                // directive is whatever this call leaves in it.
                                nTaskResult = undoInfo.HandleModelChanges(asTask.Id, ref strTaskInfo, updater, true);

                                // Mark as applied so we don't do it again
                                asTask.ChangesAppliedToRevit = true;
                                // Alert on warning/error/memory warning
                                var @string = asTask.GetErrorMessage();

                                // The warning dialog is shown only when a UI proxy has been set;
                                // with no proxy the message is dropped.
                                if (!string.IsNullOrEmpty(@string))
                                    Instance.UIProxy?.DisplayWarning(Properties.Resources.RvtExtWarning_TaskDlgTitle, @string, "");
                            }
                            // The model audit runs only after the last queued task, when auditing
                            // is enabled and no paste is in progress, so it checks the settled
                            // model once.
                            if (!tasks.Any() && SteelDwgSettingsManager.Instance.EnableAudit && !SteelModelSyncState.Instance(doc).DuringPaste)
                                AuditHelper.CheckCurrentModel(doc);
                        }
                        else
                            bDropJournalDirective = false;
                    }
                }
            }

            // The Revit steel manager is told that a delayed task finished, with -1 when nothing
            // was applied or the link was missing.
            if (bDropJournalDirective)
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().DelayedTaskExecuted(doc, nTaskResult, strTaskInfo);

            return bSuccess;
        }

        /// <summary>
        /// Audit-only check of changes made by a delayed task. It requires auditing to be enabled
        /// and an attachment to exist, and it runs inside a read-only fabrication transaction. Its
        /// only output is SCAssert reports: it changes nothing.
        /// </summary>
        internal static void VerifyChanges(Document doc, SteelModelChanges emc)
        {
            if (emc != null && SteelDwgSettingsManager.Instance.EnableAudit)
            {
                var sad = Instance.GetAttachments(doc);
                if (sad != null)
                {
                    // this part should be done in the same way showYouAreNotAllowedMessage
                    using (FabricationReadOnlyTransaction sctrans = new FabricationReadOnlyTransaction(doc))
                    {
                        // A new item passes only if it is a rule, connection, feature rule,
                        // connection construction object, rule parameter set, user point or
                        // subelement. Any other new object means a new Revit element would be
                        // needed, which the assert forbids.
                        foreach (var guid in emc.NewItems.Values)
                        {
                            var obj = Instance.GetASObject(doc, guid);
                            if (null == obj)
                                SCAssert.Assert(false, "Can't open AS object");
                            else
                            {
                                bool bIsValidForVerif = false;
                                // check if subelements are allowed
                                AutoConstructionObject rule = obj as AutoConstructionObject;
                                if (null != rule)
                                    bIsValidForVerif = true;
                                else if (obj is Connection)
                                    bIsValidForVerif = true;
                                else if (obj is ConstructionFeatureRule)
                                    bIsValidForVerif = true;
                                else if (obj is ConnectionConstructionObject)
                                    bIsValidForVerif = true;
                                else if (obj is RuleParameterSet)
                                    bIsValidForVerif = true;
                                else if (obj is UserDefinedPoint)
                                    bIsValidForVerif = true;
                                else
                                {
                                    if (SteelModelUtilities.IsSubelement(obj, out Guid asOwnerUid))
                                        bIsValidForVerif = true;
                                }
                                if (!bIsValidForVerif)
                                    SCAssert.Assert(false, "It is forbidden to create new revit elements during the delayed task execution!!!");
                            }
                        }

                        // Erased items without a Revit link are ignored. A linked erased item must
                        // be a StructuralConnectionHandler, the only Revit element a delayed task
                        // may delete.
                        foreach (var kvp in emc.ErasedItems.Values)
                        {
                            var rvtId = sad.RevitLink.GetRevitId(kvp);
                            if (rvtId != ElementId.InvalidElementId)
                            {
                                if (!(doc.GetElement(rvtId) is StructuralConnectionHandler))
                                    SCAssert.Assert(false, "It is forbidden to delete revit elements during the delayed task execution!!!");
                            }
                        }

                        // In workshared models the linked elements of erased items are checked for
                        // ownership by the current user; any other checkout status is reported
                        // through SCAssert.
                        if (doc.IsWorkshared)
                        {
                            foreach (var guid in emc.ChangedItems.Values)
                            {
                                var rvtId = sad.RevitLink.GetRevitId(guid);
                                if (rvtId != ElementId.InvalidElementId)
                                {
                                    CheckoutStatus chkoutStatus = WorksharingUtils.GetCheckoutStatus(doc, rvtId);
                                    if (chkoutStatus != CheckoutStatus.OwnedByCurrentUser)
                                    {
                                        // We may have problems here
                                    }
                                }
                                else
                                {
                                    var rvtHostId = SteelModelUtilities.GetParentForSubelement(doc, guid);
                                    if (rvtHostId != ElementId.InvalidElementId)
                                    {
                                        CheckoutStatus chkoutStatus = WorksharingUtils.GetCheckoutStatus(doc, rvtHostId);
                                        if (chkoutStatus != CheckoutStatus.OwnedByCurrentUser)
                                        {
                                            // We may have problems here
                                        }
                                    }
                                }
                            }
                            foreach (var guid in emc.ErasedItems.Values)
                            {
                                var rvtId = sad.RevitLink.GetRevitId(guid);
                                if (rvtId != ElementId.InvalidElementId)
                                {
                                    CheckoutStatus chkoutStatus = WorksharingUtils.GetCheckoutStatus(doc, rvtId);
                                    if (chkoutStatus != CheckoutStatus.OwnedByCurrentUser)
                                        SCAssert.Assert(false, "We mofidied elements that are not checked out. This may result in worksharing problems later.");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each erased item still linked to a StructuralConnectionHandler whose steel handle no
        /// longer exists, a ConnectionFailedWarning is posted on that Revit element. Callers wrap
        /// this in a read-only fabrication transaction.
        /// </summary>
        internal static void PostWarningsForDelayedDeletedConnections(Document doc, SteelModelChanges emc)
        {
            var sad = Instance.GetAttachments(doc);
            if (sad != null)
            {
                foreach (var guid in emc.ErasedItems.Values)
                {
                    var rvtId = sad.RevitLink.GetRevitId(guid);
                    if (rvtId != ElementId.InvalidElementId)
                    {
                        var conn = doc.GetElement(rvtId) as StructuralConnectionHandler;
                        if (conn != null)
                        {
                            string strExtHandle = sad.RevitLink.GetExtHandle(guid);
                            if (string.IsNullOrEmpty(strExtHandle))
                            {
                                RvtExtWarnings.PostWarning(doc, rvtId, RvtExtWarnings.ConnectionFailedWarning);
                                // these input connection infos are ignored
                                SteelModelCallback.GetInputConnectionInfo(sad, conn, out List<Tuple<Guid, Point3d>> inputInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies steel changes to Revit, optionally inside its own transaction. A null change set
        /// does nothing and opens no transaction. Any exception from SyncAS2Revit is reported and
        /// rolls back the transaction; otherwise the transaction is committed.
        /// </summary>
        internal static void ApplyExtChanges2Rvt(Document doc, SteelModelChanges smc, bool bStartRvtTransaction)
        {
            Transaction rvtTrans = null;
            var bTransRollback = false;
            try
            {
                if (smc != null)
                {
                    // process end
                    if (bStartRvtTransaction && rvtTrans == null)
                    {
                        rvtTrans = new Transaction(doc, "SteelConnectionsDB - sync changes on idling");
                        rvtTrans.Start();
                    }
                    SyncAS2Revit(doc, smc);
                }
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, "Exception during AS model synchronization", e);
                bTransRollback = true;
            }
            if (rvtTrans != null)
            {
                if (bTransRollback)
                    rvtTrans.RollBack();
                else
                    rvtTrans.Commit();
            }
        }

        /// <summary>
        /// Merges the change set's new items with optional extra items, keyed by handle, then
        /// creates the missing Revit elements. On a duplicate handle the change set's uid is kept,
        /// and a different uid is reported through SCAssert. Example: NewItems {A: g1} plus extra
        /// {A: g1, B: g2} gives {A: g1, B: g2}. An empty merge returns an empty map without calling
        /// the creator.
        /// </summary>
        internal static Dictionary<string, ElementId> AddNewEnts2Rvt(Document doc, SteelModelChanges emc, IReadOnlyDictionary<string, Guid> additionalNewItems = null, bool bSubelemCheck = true)
        {
            var addedRvtFromHandle = new Dictionary<string, ElementId>();
            Dictionary<string, Guid> newEnts = null;
            if (emc != null && emc.NewItems != null)
                newEnts = new Dictionary<string, Guid>(emc.NewItems.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));

            // ↓ should be emptry but no overlap with above
            if (additionalNewItems != null)
            {
                if (newEnts == null)
                    newEnts = new Dictionary<string, Guid>();

                foreach (var kvp in additionalNewItems)
                {
                    if (newEnts.ContainsKey(kvp.Key))
                    {
                        // this will happen backlink
                        SCAssert.Assert(newEnts[kvp.Key] == kvp.Value, "We cannot have different uids for same handle");
                    }
                    else
                        newEnts.Add(kvp.Key, kvp.Value);
                }
            }

            if (newEnts != null && newEnts.Count > 0)
                addedRvtFromHandle = AddNewEnts2Rvt(doc, newEnts, bSubelemCheck);

            return addedRvtFromHandle;
        }

        /// <summary>
        /// Add missing revit element structure on Revit by AS handles
        /// </summary>
        /// <param name="doc">the revit model</param>
        /// <param name="changesHere">the AS to apply</param>
        private static Dictionary<string, ElementId> AddNewEnts2Rvt(Document doc, IReadOnlyDictionary<string, Guid> changesHere, bool bSubelemCheck)
        {
            SteelModelSyncState bup = null;
            var addedRvtFromDwg = new Dictionary<string, ElementId>();

            // To avoid the loop when adding beams, that will react to being added...
            bup = SteelModelSyncState.Instance(doc);
            if (bup.DuringAddEnts)
                return addedRvtFromDwg;

            bup.DuringAddEnts = true;

            try
            {
                if (changesHere.Any())
                {
                    SteelAttDocument sad = Instance.GetAttachments(doc);
                    if (sad != null)
                    {
                        RvtExtLink rvtExtLink = sad.RevitLink;

                        if (rvtExtLink != null)
                        {
                            // turn this off while we let steel modify Rvt elements

                            SteelModelSyncState.Instance(doc).DisableRvtReactors = true;
                            HashSet<string> parentsToToucH = new HashSet<string>();
                            try
                            {
                                var jointsIds = new List<ObjectId>();
                                using (FabricationReadOnlyTransaction rt = new FabricationReadOnlyTransaction(doc))
                                {
                                    foreach (var kvp in changesHere)
                                    {
                                        // A uid that already maps to a Revit element is skipped,
                                        // so repeated calls with the same items create nothing
                                        // twice.
                                        if (Autodesk.Revit.DB.Steel.SteelElementProperties.GetRevitId(doc, kvp.Value) == ElementId.InvalidElementId)
                                        {
                                            string strAssHandDwg = kvp.Key;
                                            FilerObject fo = FilerObject.GetFilerObjectByHandle(strAssHandDwg);
                                            bool bAllowedByDef = false;
                                            // Only user-relevant objects are considered. Feature
                                            // subelements create no element here and only record
                                            // their owner's handle. Other subelements are created
                                            // only when bSubelemCheck is false, while objects that
                                            // are not subelements are always created.
                                            if (SteelDwgServices.IsUserRelevantObject(fo))
                                            {
                                                Guid ownerUid = Guid.Empty;
                                                if (SteelModelUtilities.IsSubelement(fo, out ownerUid))
                                                {
                                                    FeatureObject featObj = fo as FeatureObject;
                                                    if (null != featObj)
                                                    {
                                                        string ownerExtHandle = rvtExtLink.GetExtHandle(ownerUid);
                                                        SCAssert.Assert(!string.IsNullOrWhiteSpace(ownerExtHandle), "Missing subelement parent");
                                                        parentsToToucH.Add(ownerExtHandle);
                                                    }
                                                    else if (!bSubelemCheck)
                                                        bAllowedByDef = true;
                                                }
                                                else
                                                    bAllowedByDef = true;
                                            }
                                            if (bAllowedByDef)
                                            {
                                                var rvtId = Instance.CreateAssociatedRvtElement(doc, sad.DefProvider, rvtExtLink, fo, jointsIds, parentsToToucH);
                                                // For beams and joints this first stores
                                                // InvalidElementId, because creation is deferred.
                                                // The entry is replaced below only if the beam or
                                                // connection is actually created; otherwise the
                                                // handle stays mapped to InvalidElementId.
                                                addedRvtFromDwg[strAssHandDwg] = rvtId;
                                            }
                                        }
                                    }
                                }
                                // beam creation is delayed
                                var addedBeamsByHandle = Instance.CreateRvtBeams(doc, sad);

                                // revit connections should be updated after beams...
                                var addedRvtConnFromHandle = Instance.CreateRvtJoints(doc, sad, jointsIds);
                                foreach (var kvp in addedBeamsByHandle)
                                    addedRvtFromDwg[kvp.Key] = kvp.Value;
                                foreach (var kvp in addedRvtConnFromHandle)
                                    addedRvtFromDwg[kvp.Key] = kvp.Value;
                            }
                            catch (Exception e)
                            {
                                SCAssert.Assert(false, "Exception during AS changes propagation to Rvt: ", e);
                            }
                            // Reactivate reactors
                            SteelModelSyncState.Instance(doc).DisableRvtReactors = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, "Exception during AS model synchronization: ", e);
            }

            // The guard is cleared after the outer catch, so it is reset on every path that set
            // it.
            bup.DuringAddEnts = false;
            return addedRvtFromDwg;
        }

        /// <summary>
        /// Apply changes coming from Advance Steel change journal
        /// </summary>
        /// <param name="doc">The Revit Model</param>
        /// <param name="emc">The changes read from Advance Steel</param>
        private static void SyncAS2Revit(Document doc, SteelModelChanges emc)
        {
            if (emc != null)
            {
                SteelAttDocument sad = Instance.GetAttachments(doc);
                if (sad != null)
                {
                    var rvtExtLink = sad.RevitLink;

                    if (rvtExtLink != null)
                    {
                        // Removed deleted objects, the beams will be removed individually
                        List<ElementId> rvtIds2Remove = new List<ElementId>();
                        foreach (var kvp in emc.ErasedItems)
                        {
                            var rvtId = rvtExtLink.GetRevitId(kvp.Value);
                            if (ElementId.InvalidElementId != rvtId)
                                rvtIds2Remove.Add(rvtId);
                        }

                        // The links are dropped before the elements are deleted, so after deletion
                        // no link still points at the removed ids.
                        if (rvtIds2Remove.Count > 0)
                        {
                            rvtExtLink.RemoveLinks(rvtIds2Remove);
                            doc.Delete(rvtIds2Remove);
                        }

                        AddNewEnts2Rvt(doc, emc);
                    }
                }
            }
        }

        /// <summary>
        /// Creates Revit beams for the handles queued as delayed in the document's sync state and
        /// returns their ids by handle. Handles that no longer resolve, or that are not beams, are
        /// skipped. The delayed list is cleared at the end on every path past the empty check, so
        /// skipped handles are not retried.
        /// </summary>
        internal Dictionary<string, ElementId> CreateRvtBeams(Document doc, SteelAttDocument attachments)
        {
            var addedRvtElements = new Dictionary<string, ElementId>();

            SteelModelSyncState cs = SteelModelSyncState.Instance(doc);
            if (!cs.DelayedObjects.Any())
                return addedRvtElements;

            RvtExtLink extRevitLink = attachments.RevitLink;
            if (extRevitLink != null)
            {
                // we are creating the elements now
                // in a readonly transaction
                using (FabricationReadOnlyTransaction rt = new FabricationReadOnlyTransaction(doc))
                {
                    foreach (var kvp in cs.DelayedObjects)
                    {
                        var fo = FilerObject.GetFilerObjectByHandle(kvp);

                        if (fo != null && fo is Beam)
                        {
                            var asbeam = fo as Beam;
                            // the revit beams are not in top UI wrapper documents
                            var stElem = RvtCreator.CreateBeam(doc, asbeam);
                            if (stElem != null)
                            {
                                // The beam's steel uid is linked to the new Revit element, while
                                // the result map is keyed by handle for the caller's handle-based
                                // merge.
                                stElem.AddToElement(asbeam.GetUniqueId(), true);
                                // we add the handle since the uid is used as link only for parents
                                addedRvtElements[kvp] = stElem.Id;
                            }
                        }
                    }
                }
            }
            SteelModelSyncState.Instance(doc).ClearDelayedObjects();

            return addedRvtElements;
        }

        /// <summary>
        /// A null joint gives false. A rule object needs a palette entry for its run name, and
        /// every driven passive object must pass the same check recursively; the first failure
        /// stops the scan. A joint that is not a rule and has no passive children passes.
        /// </summary>
        internal bool CanBeLoadedInRevit(PassiveConstructionObject joint)
        {
            if (joint == null)
                return false;

            var bRes = true;
            // Get the connection type
            var nbObjType = joint as UserAutoConstructionObject;
            if (nbObjType != null)
            {
                PaletteItem matchingPaletteItem = ConnectionTypesContainer.Instance.GetStructuralConnectionData(nbObjType.NewRuleTypeRunName);
                if (matchingPaletteItem == null)
                    bRes = false;
            }

            // Handle children connections / welds
            // At this time it means custom connections only
            if (bRes)
            {
                foreach (var childId in joint.Drivens)
                {
                    var child = DatabaseManager.Open(childId);
                    if (child is PassiveConstructionObject)
                    {
                        bRes = CanBeLoadedInRevit(child as PassiveConstructionObject);
                        if (!bRes)
                            break;
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Reads the first four bytes of the custom connection's XData as an Int32 element id and
        /// returns the matching connection type. Any exception, for example missing or too short
        /// XData, yields null, as does an id that is not a StructuralConnectionHandlerType.
        /// </summary>
        internal static StructuralConnectionHandlerType GetTypeFromCustomConnection(Document doc, UserDefinedConnectionInstance customConnection)
        {
            try
            {
                // ChangeRunName will only change the descriptive name
                var xData = customConnection.getXData(CustomConnectionSourceTypeKey);

                int value = BitConverter.ToInt32(xData, 0);

                ElementId connectionId = new ElementId(value);
                return doc.GetElement(connectionId) as StructuralConnectionHandlerType;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Stores the type's integer element id as four bytes, the layout
        /// GetTypeFromCustomConnection reads back. Any exception gives false.
        /// </summary>
        internal static bool SetTypeInCustomConnection(StructuralConnectionHandlerType sourceType, UserDefinedConnectionInstance customConnection)
        {
            try
            {
                customConnection.setXData(CustomConnectionSourceTypeKey, BitConverter.GetBytes(sourceType.Id.IntegerValue));
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// For a rule, finds the palette entry by run name and reuses a document type with the same
        /// connection Guid. If none exists, it creates one from the palette description, type id
        /// and Revit category. A custom connection instead reads the type stored in its XData.
        /// Anything else, or a run name missing from the palette, gives null.
        /// </summary>
        internal StructuralConnectionHandlerType MatchConnectionTypeForSteelConnection(Document doc, AutoConstructionObject steelConnection)
        {
            StructuralConnectionHandlerType matchingConnectionType = null;
            // Get the connection type
            var nbObjType = steelConnection as UserAutoConstructionObject;
            if (nbObjType != null)
            {
                List<StructuralConnectionHandlerType> currentTypes = new List<StructuralConnectionHandlerType>();
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector.OfClass(typeof(StructuralConnectionHandlerType));
                if (collector.Count() > 0)
                    currentTypes = collector.Cast<StructuralConnectionHandlerType>().ToList();

                PaletteItem paletteTypeInfo = ConnectionTypesContainer.Instance.GetStructuralConnectionData(nbObjType.NewRuleTypeRunName);
                if (paletteTypeInfo != null)
                {
                    matchingConnectionType = currentTypes
                            .Where(x => x.ConnectionGuid.Equals(paletteTypeInfo.TypeId))
                            .FirstOrDefault();

                    if (null == matchingConnectionType)
                        matchingConnectionType = StructuralConnectionHandlerType.Create(doc, paletteTypeInfo.Description, paletteTypeInfo.TypeId, paletteTypeInfo.Description, new ElementId(paletteTypeInfo.GetRvtCategory()));
                }
            }
            // Custom connections, has the type as property
            else
            {
                var customConn = steelConnection as UserDefinedConnectionInstance;
                if (customConn != null)
                    matchingConnectionType = GetTypeFromCustomConnection(doc, customConn);
            }

            return matchingConnectionType;
        }

        /// <summary>
        /// Create AS joints
        /// Instantiate beams based on the handle and the new joint list and create the passive joints on revit (for now)
        /// </summary>
        /// <param name="doc">Revit model</param>
        /// <param name="attachments">dwg  / Revit model link</param>
        /// <param name="jointIds">the list of ids for the joints we need to instantiate</param>
        /// <returns>Added Steel connectin indexed by handle</returns>
        internal Dictionary<string, ElementId> CreateRvtJoints(Document doc, SteelAttDocument attachments
            , List<ObjectId> jointIds)
        {
            var revitConnFromHandle = new Dictionary<string, ElementId>();

            // get revit model attachment
            SteelAttDocument sad = Instance.GetAttachments(doc);
            if (sad != null)
            {
                var extRevitLink = sad.RevitLink;

                if (extRevitLink != null && jointIds.Count > 0)
                {
                    // add the new ones
                    using (FabricationReadOnlyTransaction rt = new FabricationReadOnlyTransaction(doc))
                    {
                        foreach (var objId in jointIds)
                        {
                            string strFatHand = objId.Handle;
                            var rvtId = extRevitLink.GetRevitId(strFatHand);
                            if (rvtId == ElementId.InvalidElementId)
                            {
                                // read the rule form dwg
                                var uacObject = DatabaseManager.Open(objId) as AutoConstructionObject;

                                if (uacObject != null)
                                {
                                    bool bCanBeAdded = CanBeLoadedInRevit(uacObject);
                                    if (bCanBeAdded)
                                    {
                                        // master is necessary to create the new connection
                                        List<UserDefinedPoint> passiveParents = new List<UserDefinedPoint>();
                                        IList<Reference> mainAssociatedElemRefs = new List<Reference>();

                                        // get driver user points
                                        // and main elements
                                        foreach (ObjectId driverId in ((PassiveConstructionObject)uacObject).Drivers)
                                        {
                                            var driver = DatabaseManager.Open(driverId);
                                            if (null != driver)
                                            {
                                                UserDefinedPoint planePoint = driver as UserDefinedPoint;
                                                if (null == planePoint)
                                                {
                                                    Guid childUid = driver.GetUniqueId();
                                                    ElementId mainElemId = SteelModelUtilities.GetParentForSubelement(doc, childUid);
                                                    if (mainElemId == ElementId.InvalidElementId)
                                                        mainElemId = extRevitLink.GetRevitId(childUid);

                                                    Reference mainElemRef = SteelElementProperties.GetReference(doc, childUid);
                                                    if (null != mainElemRef)
                                                        mainAssociatedElemRefs.Add(mainElemRef);
                                                }
                                                else
                                                    passiveParents.Add(planePoint);
                                            }
                                        }

                                        if (mainAssociatedElemRefs.Count > 0)
                                        {
                                            // user defined connection do not respect the logical order
                                            if (uacObject is UserDefinedConnectionInstance)
                                                mainAssociatedElemRefs = mainAssociatedElemRefs.Reverse().ToList();

                                            var matchingConnectionType = MatchConnectionTypeForSteelConnection(doc, uacObject);

                                            if (null != matchingConnectionType)
                                            {
                                                // Need to create the passive point for UDCs
                                                // and transform them in ConnectionInputPoints
                                                var newConnection = SteelConnectionUtil.CreateStructuralConnectionHandler(doc, mainAssociatedElemRefs.ToList(), matchingConnectionType.Id, "dummy", passiveParents.Select(
                                                    x => new ConnectionInputPoint(
                                                        GeometryConversion.ScaleToFeet(GeometryConversion.ToXYZ(x.Point)), x.GetUniqueId())
                                                    ).ToList());
                                                // Links the steel rule's uid to the new connection,
                                                // and records its id under the rule's handle.
                                                newConnection.AddToElement(uacObject.GetUniqueId(), false);
                                                revitConnFromHandle[uacObject.Handle] = newConnection.Id;

                                                // Explicitly override the connection - would be good to have a better smarter method
                                                newConnection.OverrideTypeParams = true;
                                            }
                                            else
                                                SCAssert.Assert(false, "Failed to find a rvt connection type for steel connection");
                                        }
                                    }
                                    else
                                        SCAssert.Assert(false, "Joint type not found in palette xml!");
                                }
                            }
                        }
                    }
                }
            }
            return revitConnFromHandle;
        }

        /// <summary>
        /// Beams are only queued as delayed objects, and rule objects are only added to jointIds;
        /// both return InvalidElementId so the caller can create them later. Other objects with a
        /// known geometry type that are construction elements become SteelProxyElements linked by
        /// uid. Objects with no known type create nothing.
        /// </summary>
        internal ElementId CreateAssociatedRvtElement(Document doc, Materials.DefaultsProvider provider
            , RvtExtLink rel, FilerObject fo, List<ObjectId> jointIds, HashSet<string> parentstoTouch)
        {
            var rvtId = ElementId.InvalidElementId;

            if (fo is Beam)
            {
                SteelModelSyncState.Instance(doc).AddDelayedObject(fo.Handle);
            }
            else if (fo is AutoConstructionObject)
            {
                jointIds.Add(fo.GetObjectId());
            }
            else
            {
                GeomObjectType subElemType;
                if (GetAssociatedObjectType(fo, out subElemType))
                {
                    ConstructionElement constructionElement = fo as ConstructionElement;

                    if (null != constructionElement)
                    {
                        SteelProxyElement ste = SteelProxyElement.Create(doc, subElemType);
                        ste.AddToElement(constructionElement.GetUniqueId(), true);

                        rvtId = ste.Id;
                        FeatureObject featureObject = fo as FeatureObject;
                        // A feature also records its owner's handle in parentstoTouch; a feature
                        // without owner is reported through SCAssert.
                        if (null != featureObject)
                        {
                            var fatOwner = featureObject.GetOwner();
                            if (null != fatOwner)
                            {
                                string ownerExtHandle = fatOwner.Handle;
                                parentstoTouch.Add(ownerExtHandle);
                            }
                            else
                                SCAssert.Assert(false, "AS feature without owner");
                        }
                    }
                    else
                    {
                        // this should never happen
                        SCAssert.Assert(false, "What are we trying to add here?");
                    }
                }
            }

            return rvtId;
        }

        /// <summary>
        /// Returns 0.0 when the document or element is null or no material is found; otherwise the
        /// density of the resolved material.
        /// </summary>
        internal static double GetMaterialDensity(AtomicElement atomic, Document doc)
        {
            var density = 0.0;

            if (null != doc && null != atomic)
            {
                var matId = GetMaterial(atomic, doc);
                if (matId != ElementId.InvalidElementId)
                    return GetMaterialDensity(matId, doc);
            }
            return density;
        }

        /// <summary>
        /// Reads the density from the material's structural asset. An invalid id, a missing
        /// material, asset element or structural asset each gives 0.0.
        /// </summary>
        internal static double GetMaterialDensity(ElementId matId, Document doc)
        {
            var density = 0.0;

            if (matId != ElementId.InvalidElementId)
            {
                var mat = doc.GetElement(matId) as Material;
                if (null != mat)
                {
                    var strAsset = doc.GetElement(mat.StructuralAssetId) as PropertySetElement;
                    if (null == strAsset)
                        return density;
                    var sa = strAsset.GetStructuralAsset();
                    if (null == sa)
                        return density;
                    density = sa.Density;
                }
            }
            return density;
        }

        /// <summary>
        /// Looks up the Revit material matching the element's material code. If none is found,
        /// falls back to the default material for the element's geometry type, which stays
        /// InvalidElementId when the type is not known.
        /// </summary>
        internal static ElementId GetMaterial(AtomicElement atomic, Document doc)
        {
            string strMatCode = atomic.Material;
            var matId = SteelElementProperties.GetRevitMaterialId(doc, strMatCode);

            if (matId == ElementId.InvalidElementId)
            {
                if (GetAssociatedObjectType(atomic, out GeomObjectType subElemType))
                    matId = Instance.ExtModelCallback.GetDefaultMaterialId(doc, subElemType);
            }
            return matId;
        }
        /// <summary>
        /// Ignores the element's material code and returns only the default material for its
        /// geometry type.
        /// </summary>
        internal static ElementId GetRevitMaterialByObjectType(Document doc, AtomicElement atomic)
        {
            ElementId matId = ElementId.InvalidElementId;
            if (GetAssociatedObjectType(atomic, out GeomObjectType subElemType))
                matId = Instance.ExtModelCallback.GetDefaultMaterialId(doc, subElemType);
            return matId;
        }

        /// <summary>
        /// Maps a steel object to a GeomObjectType; the first matching check wins. Any
        /// ActiveConstructionElement other than a Connection counts as valid even when no subtype
        /// matches, leaving UnknownSteel. Rule objects give ConnPhysicalRule, custom connections
        /// give CustomConnection, and anything else gives false with UnknownSteel.
        /// </summary>
        internal static bool GetAssociatedObjectType(FilerObject fo, out GeomObjectType objType)
        {
            var bValidType = false;

            objType = GeomObjectType.UnknownSteel;

            if (fo is ActiveConstructionElement && !(fo is Connection))
            {
                if (fo is Plate)
                    objType = GeomObjectType.Plate;
                else if (fo is StraightBeam)
                    objType = GeomObjectType.Beam;
                else if (fo is AnchorPattern)
                    objType = GeomObjectType.AnchorPattern;
                else if (fo is BoltPattern)
                    objType = GeomObjectType.BoltPattern;
                else if (fo is Autodesk.AdvanceSteel.Modelling.Connector)
                    objType = GeomObjectType.Connector;
                else if (fo is WeldPattern)
                    objType = GeomObjectType.WeldPattern;
                else if (fo is ConnectionHoleFeature)
                    objType = GeomObjectType.Hole;
                else if (fo is BeamShortening)
                    objType = GeomObjectType.ShortenBeam;
                else if (fo is BeamNotch2Ortho || fo is BeamNotchEx)
                    objType = GeomObjectType.NotchBeam;
                else if (fo is BeamMultiContourNotch)
                    objType = GeomObjectType.MultiContourNotchBeam;
                else if (fo is PlateFeatShortening)
                    objType = GeomObjectType.ShortenPlate;
                else if (fo is PlateFeatVertFillet)
                    objType = GeomObjectType.FilletPlate;
                else if (fo is PlateContourNotch)
                    objType = GeomObjectType.NotchPlate;
                else if (fo is PlateFeatContour)
                    objType = GeomObjectType.MultiContourNotchPlate;

                bValidType = true;
            }
            else if (fo is UserAutoConstructionObject)
            {
                objType = GeomObjectType.ConnPhysicalRule;
                bValidType = true;
            }
            else if (fo is UserDefinedConnectionInstance)
            {
                objType = GeomObjectType.CustomConnection;
                bValidType = true;
            }

            return bValidType;
        }

        /// <summary>
        /// Finds the Revit category of a steel object through its main element: the subelement info
        /// gives the main element uid and subelement id, and the link gives the main element's
        /// Revit id. The built-in category is converted to BuiltInCategory. rvtCategory stays null
        /// when no attachment, link or main element exists, or the category is INVALID.
        /// </summary>
        internal static void GetAssociatedRvtCategory(Document doc, FilerObject fo, out Category rvtCategory)
        {
            rvtCategory = null;
            SteelAttDocument sad = Instance.GetAttachments(doc);
            if (sad != null)
            {
                RvtExtLink link = sad.RevitLink;

                SubelementsInfo sci = sad.SubelementsInfo;
                Guid selected = fo.GetUniqueId();

                if (sci != null && link != null)
                {
                    Guid mainElemUid = sci.GetMainElement(selected);
                    int subElemId = sci.GetRvtSubelementId(selected);
                    ElementId mainElemRvtId = link.GetRevitId(mainElemUid);

                    if (mainElemRvtId != ElementId.InvalidElementId)
                    {
                        BuiltInCategory rvtBuiltInCat = (BuiltInCategory)Enum.ToObject(typeof(BuiltInCategory),
                            SteelElementProperties.GetRevitBuiltInCategory(doc, mainElemRvtId, subElemId).GetHashCode());
                        if (rvtBuiltInCat != BuiltInCategory.INVALID)
                            rvtCategory = Category.GetCategory(doc, rvtBuiltInCat);
                    }
                }
            }
        }

        /// <summary>
        /// Map the AS materials to materials in a Revit model
        /// </summary>
        /// <param name="doc">The Revit document</param>
        internal static void MapMaterialsToAS(Document doc, bool bShowWarning)
        {
            if (null == doc)
                return;
            var sad = Instance.GetAttachments(doc);
            if (sad != null)
            {
                const String strDefaultMaterial = "09CuP";
                RvtExtLink link = sad.RevitLink;

                // at this point there should be an AS document in TLS
                using (Autodesk.AdvanceSteel.DocumentManagement.Document document = Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.GetCurrentDocument())
                {
                    if (document != null)
                    {
                        if (link != null)
                        {
                            using (DocumentAccess accessObj = new DocumentAccess(document, false))
                            {
                                ObjectId[] arrIds = null;

                                ClassTypeFilter filter = new ClassTypeFilter();
                                filter.AppendAcceptedBaseClass(FilerObject.eObjectType.kAtomicElement);
                                DatabaseManager.GetModelObjectIds(out arrIds, filter);
                                if (arrIds != null && arrIds.Length > 0)
                                {
                                    var bNounMatch = false;
                                    var matMap = new ASGTCMappingLib.GrMaterialMapping();
                                    foreach (ObjectId asId in arrIds)
                                    {
                                        AtomicElement atomic = DatabaseManager.Open(asId) as AtomicElement;
                                        if (null != atomic)
                                        {
                                            ElementId elemId = link.GetRevitId(atomic.GetUniqueId());
                                            Element elem = doc.GetElement(elemId);
                                            if (null != elem)
                                            {
                                                Parameter paramMat = elem.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_PARAM);
                                                if (null != paramMat)
                                                {
                                                    Element elemMat = doc.GetElement(paramMat.AsElementId());
                                                    if (null != elemMat && elemMat is Material)
                                                    {
                                                        Material rvtMat = elemMat as Material;
                                                        string strMappedName = "";
                                                        // Mapping exceptions are swallowed, so a failed
                                                        // lookup falls through to the fallback material like
                                                        // a missing match.
                                                        try
                                                        {
                                                            string strNDlName = "";
                                                            matMap.GetGTCMaterial(10, rvtMat.Name, ref strNDlName);

                                                            if (strNDlName != null && strNDlName.Length > 0)
                                                                matMap.GetAppMaterial(1, strNDlName, ref strMappedName);
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        if (strMappedName != null && strMappedName.Length > 0)
                                                            atomic.Material = strMappedName;
                                                        else
                                                        {
                                                            atomic.Material = strDefaultMaterial;
                                                            bNounMatch = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (bNounMatch && bShowWarning)
                                    {
                                        Transaction rt = null;
                                        // A temporary transaction is opened only when the document
                                        // is not already modifiable and not read-only, so
                                        // PostFailure can run.
                                        if (!doc.IsModifiable && !doc.IsReadOnly)
                                        {
                                            rt = new Transaction(doc, "SteelConnectionsDB - saveAs warning");
                                            rt.Start();
                                        }

                                        FailureMessage fm = new FailureMessage(RvtExtWarnings.SaveAsMaterialNotFound);
                                        doc.PostFailure(fm);

                                        if (null != rt)
                                            rt.Commit();
                                    }
                                }
                                accessObj.Commit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Map the AS materials to materials in a Revit model
        /// </summary>
        /// <param name="doc">The Revit document</param>
        internal static void MapMaterialsToAS(Document doc, string strDwgPath, bool bShowWarning = true)
        {
            if (null == doc)
                return;
            var sad = Instance.GetAttachments(doc);
            if (sad != null)
            {
                using (Autodesk.AdvanceSteel.DocumentManagement.Document document = Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.GetCurrentDocument())
                {
                    if (document != null)
                    {
                        // open the dwg, git the objects and check/set their material
                        RvtExtLink link = sad.RevitLink;
                        Autodesk.AdvanceSteel.CADLink.Database.Database db = Autodesk.AdvanceSteel.CADLink.Database.Database.CreateDatabase(false, false);
                        if (db.Open(strDwgPath))
                        {
                            if (link != null)
                            {
                                document.registerDatabase(db);
                                var backupDB = document.CurrentCADDatabase;
                                document.CurrentCADDatabase = db;
                                try
                                {
                                    MapMaterialsToAS(doc, bShowWarning);
                                }
                                catch (Exception)
                                { }
                                // Exceptions from the mapping are swallowed so the previous
                                // current database is always restored.
                                document.CurrentCADDatabase = backupDB;
                            }
                        }

                        db.Save();
                        db.CloseInput(true);
                        DocumentManager.DestroyDatabase(db);
                        db.ReleaseDatabase();
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the steel objects linked to Revit elements that were deleted. For a rule object,
        /// the objects it created are queued before the rule itself. Lookup failures are reported
        /// per uid and skipped. Deletion starts only after all objects are collected, and an
        /// exception there stops the remaining deletions.
        /// </summary>
        internal void AssociatedRvtElementsDeleted(Document doc, IList<Guid> arrUidsDeleted)
        {
            SteelAttDocument sad = GetAttachments(doc);
            if (sad != null)
            {
                RvtExtLink model = sad.RevitLink;

                // instantiate the deleted objct and call delfromdb
                List<FilerObject> objects2Delete = new List<FilerObject>();
                foreach (var guidDeleted in arrUidsDeleted)
                {
                    try
                    {
                        string strExtHandle = model.GetExtHandle(guidDeleted);
                        if (!string.IsNullOrWhiteSpace(strExtHandle))
                        {
                            var asObj = FilerObject.GetFilerObjectByHandle(strExtHandle);
                            if (null != asObj)
                            {
                                if (asObj is UserAutoConstructionObject)
                                {
                                    int childCount = (asObj as UserAutoConstructionObject).CreatedObjects.Count();
                                    objects2Delete.AddRange((asObj as UserAutoConstructionObject).CreatedObjects);
                                }
                                objects2Delete.Add(asObj);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }
                }
                try
                {
                    foreach (var obj in objects2Delete)
                    {
                        if (null != obj)
                            obj.DelFromDb();
                    }
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, e);
                }
            }
        }

        /// <summary>
        /// Ensures the dwg at strFullFilePath matches the hash stored in the Revit model for this
        /// flavour. A file with the right hash is kept; a mismatching one is deleted and rewritten
        /// from the stored data. When no stored data exists for the flavour, the result is true but
        /// no file is written; bFoundNeededVersion tells the caller to replay increments instead.
        /// </summary>
        internal bool BuildTempModelFileIfAvailable(Document doc, SteelModelFlavour flavour, string strFullFilePath, ref bool bFoundNeededVersion)
        {
            var fileIsValid = false;
            SteelModelInfo rvtModelInfo = SteelModelInfo.Instance(doc);
            Guid expectedFileDataHash = new Guid();

            if (rvtModelInfo != null)
            {
                bFoundNeededVersion = rvtModelInfo.GetExtModelDataHash(flavour, ref expectedFileDataHash);
                var recreateFile = false;

                if (File.Exists(strFullFilePath))
                {
                    var fileHash = SteelModelUtilities.GetLocalFileHash(strFullFilePath);
                    if (expectedFileDataHash != fileHash)
                    {
                        try { File.Delete(strFullFilePath); } catch (Exception e) { SCAssert.Assert(false, "Cannot delete old ext model", e); }
                        recreateFile = true;
                    }
                    else
                        fileIsValid = true;
                }
                else
                    recreateFile = true;

                if (recreateFile)
                {
                    if (bFoundNeededVersion)
                    {
                        var extModelDataSize = rvtModelInfo.GetExtModelDataSize(flavour);
                        // A stored size of zero or less cannot be read back, so it is reported and
                        // the file stays invalid.
                        if (extModelDataSize > 0)
                        {
                            using (MarshalBufferManager bufferExtModelData = new MarshalBufferManager(extModelDataSize))
                            {
                                var bfetchedExtModelData =
                                    rvtModelInfo.GetExtModelData(flavour, bufferExtModelData.Buffer,
                                    bufferExtModelData.BufferSize);
                                SCAssert.Assert(bfetchedExtModelData, "Inconsistent ext model info");
                                // Write dwg to disk
                                fileIsValid = SteelModelUtilities.RestoreModelFromData(bufferExtModelData.GetBytes(), expectedFileDataHash, strFullFilePath);
                            }
                        }
                        else
                            SCAssert.Assert(false, "Inconsistent ext model info");
                    }
                    else
                        fileIsValid = true;
                }
            }
            return fileIsValid;
        }

        /// <summary>
        /// Rebuilds an attachment from the Revit model: restores or finds the dwg, loads it, and
        /// then applies replayed increments plus extraChangesToApply. For Stf all stored increments
        /// are replayed. For Stc only the first nNumLastSTCChanges are replayed; for example 3 of 5
        /// replays increments 0 to 2, and ReloadLatest passes 3 and 4 as the extras. Returns null
        /// when model info is missing or the file cannot be built.
        /// </summary>
        internal SteelAttDocument BuildAttachment(Document doc, SteelModelFlavour flavour, string strDestinationPath, int nNumLastSTCChanges, SteelModelChangesIncrement extraChangesToApply)
        {
            SteelAttDocument sad = null;
            SteelModelInfo rvtModelInfo = SteelModelInfo.Instance(doc);

            if (rvtModelInfo != null)
            {
                var loadExtModelId = rvtModelInfo.ExtModelId;
                var bFoundNeededVersion = false;
                // get dwg back to local disk
                if (BuildTempModelFileIfAvailable(doc, flavour, strDestinationPath, ref bFoundNeededVersion))
                {
                    // Initialize the open model as dwg cache for actual revit model
                    sad = new SteelAttDocument(doc);
                    // set fileName so it could be used
                    sad.ExtModelFilePath = strDestinationPath;
                    // LoadDwg may return a different id from the one stored in the model info; the
                    // attachment keeps the returned id.
                    string strExtModelId = SteelDwgServices.Instance.LoadDwg(sad, strDestinationPath, loadExtModelId);
                    sad.ExtModelId = strExtModelId;

                    SteelModelChangesIncrement smcFromSteel = null;
                    // Increments are replayed only when stored data was not found.
                    if (!bFoundNeededVersion)
                    {
                        if (SteelModelFlavour.Stf == flavour)
                        {
                            var nCurrentIncrements = rvtModelInfo.GetExtModelChangesIncrementsCount();
                            smcFromSteel = new SteelModelChangesIncrement();

                            for (var nInc = 0; nInc < nCurrentIncrements; nInc++)
                            {
                                var incrementSize = rvtModelInfo.GetExtModelChangesIncrementSize(nInc);
                                if (incrementSize > 0)
                                {
                                    using (MarshalBufferManager bufferIncrement = new MarshalBufferManager(incrementSize))
                                    {
                                        var success = rvtModelInfo.GetExtModelChangesIncrement(nInc, bufferIncrement.Buffer, bufferIncrement.BufferSize);
                                        SteelModelChangesIncrement smcIncrement = new SteelModelChangesIncrement(bufferIncrement.GetBytes());

                                        smcFromSteel.AddChanges(smcIncrement);
                                    }
                                }
                            }
                        }
                        else if (SteelModelFlavour.Stc == flavour)
                        {
                            smcFromSteel = new SteelModelChangesIncrement();
                            for (var nInc = 0; nInc < nNumLastSTCChanges; nInc++)
                            {
                                var incrementSize = rvtModelInfo.GetExtModelChangesIncrementSize(nInc);
                                if (incrementSize > 0)
                                {
                                    using (MarshalBufferManager bufferIncrement = new MarshalBufferManager(incrementSize))
                                    {
                                        var success = rvtModelInfo.GetExtModelChangesIncrement(nInc, bufferIncrement.Buffer, bufferIncrement.BufferSize);
                                        SteelModelChangesIncrement smcIncrement = new SteelModelChangesIncrement(bufferIncrement.GetBytes());

                                        smcFromSteel.AddChanges(smcIncrement);
                                    }
                                }
                            }
                        }
                        else
                            SCAssert.Assert(false, "Trying to get unavailable, unexpected steel model version");
                    }

                    // Extra changes are appended after the replayed increments, or used alone when
                    // nothing was replayed.
                    if (extraChangesToApply != null)
                    {
                        if (smcFromSteel != null)
                            smcFromSteel.AddChanges(extraChangesToApply);
                        else
                            smcFromSteel = extraChangesToApply;                        
                    }

                    if (null != smcFromSteel)
                        smcFromSteel.ApplyTo(sad);

                    // restore last local changes only for stf (only load)
                    if (SteelModelFlavour.Stf == flavour)
                    {
                        // Stored local changes are not applied here; they become the attachment's
                        // pending ModelChanges, which SaveIncrementalChanges or PrepareForCheckin
                        // write back later.
                        var rvtLocalChangesIncSize = rvtModelInfo.GetExtModelLocalChangesIncrementSize();
                        if (rvtLocalChangesIncSize > 0)
                        {
                            using (MarshalBufferManager bufferIncrement = new MarshalBufferManager(rvtLocalChangesIncSize))
                            {
                                var success = rvtModelInfo.GetExtModelLocalChangesIncrement(bufferIncrement.Buffer, rvtLocalChangesIncSize);
                                SteelModelChangesIncrement smcIncrement = new SteelModelChangesIncrement(bufferIncrement.GetBytes());
                                sad.ModelChanges = smcIncrement;
                            }
                        }
                    }
                }
            }

            return sad;
        }

        /// <summary>
        /// Loads the stored steel model only when the model info has an external id and the
        /// document has no attachment yet. It registers the new attachment in both maps, clears
        /// detached models and the pending change queue, then raises AttachmentsLoaded. An existing
        /// attachment with a different id is reported through SCAssert; one with the same id is
        /// left alone.
        /// </summary>
        internal void LoadAttachedModel(Document doc, SteelModelFlavour flavour, int nNumLastSTCChanges = 0, SteelModelChangesIncrement extraChangesToApply = null)
        {
            if (GetAttachmentFileInfo(doc, out string strExtModelId, out string strFullFilePath))
            {
                SteelAttDocument sad = GetAttachments(doc);
                if (null == sad)
                {
                    sad = BuildAttachment(doc, flavour, strFullFilePath, nNumLastSTCChanges, extraChangesToApply);
                    if (sad != null)
                    {
                        _attachedModels.Add(doc, sad);
                        _detachedModels.Clear();
                        _cadDb2RvtDoc.Add(sad.Db.CADDatabase.Internal, doc);

                        SteelModelSyncState.DocumentOpened(doc);

                        // one more time just to be safe, on iniitializing we might have touched AS db
                        // with TempDBSwitcher but there should be nothing in the change queue if
                        // we are correctly setting the state
                        var changes = SteelDwgServices.Instance.Changes;
                        changes.ClearChanges(doc);

                        if (AttachmentsLoaded != null)
                            AttachmentsLoaded(sad);
                    }
                    else
                        SCAssert.Assert(false, "Missing ext model info in revit");
                }
                else if (sad.ExtModelId != strExtModelId)
                    SCAssert.Assert(false, "We have attachments when we should not have");
            }
        }

        /// <summary>
        /// Clears pending changes for the document before removing the attachment, so no changes
        /// remain queued for a closed model. Only the primary process keeps the attachment among
        /// detached models and, when bRemoveFromRevit is set, resets the model info stored in
        /// Revit.
        /// </summary>
        internal void UnlinkExtModel(SteelAttDocument att, bool bRemoveFromRevit)
        {
            SteelAttDocument sad = GetAttachments(att.RvtDoc);
            if (sad != null)
            {
                SCAssert.Assert(att == sad, "Removing incorrect external model");
                // clear changes before the beginning of the db swapping to be sure we are saving empty changes in change queue for a closed model
                SteelDwgServices.Instance.Changes.ClearChanges(att.RvtDoc);
                _attachedModels.Remove(att.RvtDoc);
                var isPrimary = Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess();
                if (isPrimary)
                    _detachedModels.Add(att.RvtDoc, att);
                if (null != att.Db && null != att.Db.CADDatabase)
                    _cadDb2RvtDoc.Remove(att.Db.CADDatabase.Internal);

                if (isPrimary && bRemoveFromRevit)
                {
                    SteelModelInfo smi = SteelModelInfo.Instance(att.RvtDoc);
                    smi.Reset(att.RvtDoc);
                }
            }
        }

        /// <summary>
        /// Refuses to relink when the document already has an attachment. Otherwise it restores
        /// both maps, clears detached models and writes the model id back into the Revit model
        /// info.
        /// </summary>
        internal void RelinkExtModel(SteelAttDocument att)
        {
            SteelAttDocument sad = GetAttachments(att.RvtDoc);
            if (sad != null)
            {
                SCAssert.Assert(false, "Trying to reconnect second ext model to a document");
                return;
            }

            _attachedModels.Add(att.RvtDoc, att);
            _cadDb2RvtDoc.Add(att.Db.CADDatabase.Internal, att.RvtDoc);

            _detachedModels.Clear();

            // set in model data
            SteelModelInfo smi = SteelModelInfo.Instance(att.RvtDoc);
            smi.ExtModelId = att.ExtModelId;
        }

        /// <summary>
        /// Raises AttachmentsClosing first, then unlinks without resetting Revit data, closes the
        /// dwg and clears pending changes. It finally deletes the temporary dwg, whose path is read
        /// before unlinking; a failed delete is only reported.
        /// </summary>
        internal void CloseAttachedModel(Document doc)
        {
            SteelAttDocument sad = GetAttachments(doc);
            if (sad != null)
            {
                if (AttachmentsClosing != null)
                    AttachmentsClosing(sad);

                var asModelDWG = sad.ExtModelFilePath;
                UnlinkExtModel(sad, false);
                SteelDwgServices.Instance.CloseDwg(sad);

                SteelDwgServices.Instance.Changes.ClearChanges(doc);

                // We cannot assume we saved, we may not have synced with steel model
                if (File.Exists(asModelDWG))
                {
                    try
                    {
                        File.Delete(asModelDWG);
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, "Unable to erase dwg temporary file", e);
                    }
                }
            }
        }

        /// <summary>
        /// Creates and registers a new attachment and loads dwgFileName into it. The open and
        /// link-open flags are cleared first. If an attachment already exists, only the sync state
        /// is added and an empty id is returned. On success the id is stored on the attachment and
        /// the Revit model info. On failure a message is shown and CloseAttachedModel undoes the
        /// registration.
        /// </summary>
        internal string RegisterExtModel(Document doc, string dwgFileName)
        {
            string strExtModelId = "";
            var sad = GetAttachments(doc);
            if (sad == null)
            {
                sad = new SteelAttDocument(doc);
                _attachedModels.Add(doc, sad);
                _detachedModels.Clear();
                SteelModelSyncState.DuringOpen = false;
                SteelModelSyncState.DuringLinkProjectOpen = false;
                SteelModelSyncState.DocumentOpened(doc);
            }
            else
            {
                SteelModelSyncState.Add(doc);
                SCAssert.Assert(false, "An external model is already attached to this revit model. Only one attachment i ssupported right now.");
                return strExtModelId;
            }
            strExtModelId = SteelDwgServices.Instance.LoadDwg(sad, dwgFileName, "");
            if (!string.IsNullOrWhiteSpace(strExtModelId))
            {
                sad.ExtModelId = strExtModelId;
                SteelModelInfo bif = SteelModelInfo.Instance(doc);

                bif.ExtModelId = strExtModelId;

                this._cadDb2RvtDoc.Add(sad.Db.CADDatabase.Internal, doc);

                if (AttachmentsLoaded != null)
                    AttachmentsLoaded(sad);
            }
            else
            {
                MessageBox.Show("Revit model extension error: Unable to load selected model.");
                CloseAttachedModel(doc);
            }

            return strExtModelId;
        }

        /// <summary>
        /// Runs all queued tasks, then stores the Stf dwg data and the incremental changes in the
        /// Revit model. Returns true unless saving threw, and also when the document has no
        /// attachment.
        /// </summary>
        internal bool SaveAttachedModel(Document doc)
        {
            bool bHasPendingAsChanges = true;
            var sad = GetAttachments(doc);
            if (null != sad)
            {
                var tasks = sad.Tasks;
                if (tasks.Any())
                    ExecuteAllTasks(doc);

                // Get model id before slecting previously loaded dwg
                string strSavedExtModelId = sad.ExtModelId;

                try
                {
                    SaveModelData2Rvt(doc, SteelModelFlavour.Stf);
                    SaveIncrementalChanges(doc);
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, "Error saving attachments", e);
                    bHasPendingAsChanges = false;
                }
            }
            return bHasPendingAsChanges;
        }

        /// <summary>
        /// Succeeds whenever the model info carries a non-blank external id. The path is the temp
        /// folder plus a new Guid and ".dwg", trying up to three names that do not exist yet. If
        /// all three exist, the last name is still returned after an assert. Without an id both
        /// outputs stay empty and the result is false.
        /// </summary>
        internal bool GetAttachmentFileInfo(Document doc, out string strExtModelId, out string strFullFilePath)
        {
            var bFileNameIsValid = false;
            strExtModelId = "";
            strFullFilePath = "";

            SteelModelInfo rvtModelInfo = SteelModelInfo.Instance(doc);
            if (rvtModelInfo != null)
            {
                strExtModelId = rvtModelInfo.ExtModelId;
            }

            if (!string.IsNullOrWhiteSpace(strExtModelId))
            {
                var strTempPath = System.IO.Path.GetTempPath();
                // try to find a valid, available file name
                int nFileNameTry = 3;
                while (nFileNameTry > 0)
                {
                    string strTempFileName = System.Guid.NewGuid().ToString();
                    strFullFilePath = strTempPath + strTempFileName + ".dwg";
                    if (!File.Exists(strFullFilePath))
                        break;
                    --nFileNameTry;
                }
                SCAssert.Assert(nFileNameTry > 0, "Unable to create unique temporary dwg name");
                bFileNameIsValid = true;
            }

            return bFileNameIsValid;
        }

        /// <summary>
        /// Saves the attachment's dwg to a temporary file, reads its bytes and hash, and stores
        /// them in the model info under the given flavour. Data is stored only when bytes were read
        /// and the hash is not empty. A blank temp path is reported through SCAssert.
        /// </summary>
        internal void SaveModelData2Rvt(Document doc, SteelModelFlavour flavour)
        {
            SteelAttDocument sad = Instance.GetAttachments(doc);
            if (sad != null)
            {
                SteelModelInfo smi = SteelModelInfo.Instance(doc);
                if (smi != null)
                {
                    using (var tempFile = SteelDwgServices.SafeSaveDwg(sad))
                    {
                        if (!string.IsNullOrWhiteSpace(tempFile.FilePath))
                        {
                            byte[] dwgBytes = null;
                            Guid codeHash = Guid.Empty;
                            SteelModelUtilities.GetModelDataFromFile(tempFile.FilePath, out dwgBytes, out codeHash);
                            if (null != dwgBytes && Guid.Empty != codeHash)
                            {
                                using (MarshalBufferManager bufferDwgData = new MarshalBufferManager(dwgBytes))
                                {
                                    smi.SetExtModelData(flavour, bufferDwgData.Buffer, bufferDwgData.BufferSize, codeHash);
                                }
                            }
                        }
                        else
                            SCAssert.Assert(false, "Error saving attached dwg file: " + sad.ExtModelId);
                    }
                }
            }
        }

        /// <summary>
        /// Requires that no unapplied changes are queued for the model. For workshared or cloud
        /// documents, pending ModelChanges are serialized into the local changes increment, or the
        /// increment is reset when there is nothing to store. For other documents the pending
        /// changes are simply dropped.
        /// </summary>
        private void SaveIncrementalChanges(Document doc)
        {
            SteelModelInfo smi = SteelModelInfo.Instance(doc);
            if (smi != null)
            {
                SteelAttDocument model = Instance.GetAttachments(doc);

                // get the attachment (dwg cache) to check if we have pending changes (unsynced)
                SCAssert.Assert(model != null);
                if (model == null)
                    return;

                SCAssert.Assert(!SteelDwgServices.Instance.Changes.AnyChanges(model.ExtModelId), "We have unsaved and unapplied changes ");

                // save pending changes
                // only for collaborative documents
                if (doc.IsWorkshared || doc.IsModelInCloud)
                {
                    // based on external model changes on revit (processJournal)
                    // we update local model data based on external changes since last
                    // read external data from revit ext model data see - BuildAttachment
                    // take current AS state plus last external changes introduced and save it locally
                    // This is just used when closing current central model of a workshared
                    // collaborative session. Anyway we need to reload from steel cache it.
                    var incrementalAsChanges = model.ModelChanges;
                    if (incrementalAsChanges != null)
                    {
                        byte[] incBytes = incrementalAsChanges.GetBinaryData();
                        if (incBytes != null && incBytes.Length > 0)
                        {
                            using (MarshalBufferManager bufferInc = new MarshalBufferManager(incBytes))
                            {
                                smi.SetExtModelLocalChangesIncrement(incrementalAsChanges.Id, bufferInc.Buffer, bufferInc.BufferSize);
                            }
                        }
                        else
                        {
                            smi.ResetLocalIncrementalChanges();
                        }
                    }
                    else
                    {
                        smi.ResetLocalIncrementalChanges();
                    }

                }
                else
                {
                    model.ModelChanges = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the attachment when the Revit model stores more change increments than
        /// nAlreadySyncdChanges. The current local changes are saved into the model info, the old
        /// attachment is closed, and it is reloaded as Stc with the new increments. The saved local
        /// changes are then reapplied, and the result is true only when a new attachment was built.
        /// The DuringSTC flag set first is not cleared here.
        /// </summary>
        internal bool ReloadLatest(Document doc, string strCentralExtModelId, int nAlreadySyncdChanges)
        {
            bool bSMRebuilt = false;

            SteelModelSyncState sms = SteelModelSyncState.Instance(doc);
            if (sms != null)
                sms.DuringSTC = true;

            SteelModelInfo rvtModelInfo = SteelModelInfo.Instance(doc);
            if (rvtModelInfo != null)
            {
                var numTotalChanges = rvtModelInfo.GetExtModelChangesIncrementsCount();

                if (numTotalChanges > nAlreadySyncdChanges)
                {
                    rvtModelInfo.ExtModelId = strCentralExtModelId;

                    // Collect remaining changes in AS model
                    // as extra changes on top of the ones read during reconstruction of the model
                    var sad = Instance.GetAttachments(doc);
                    SteelModelChangesIncrement extraChanges = null;

                    // close previous model
                    var newlyCreated = true;
                    if (sad != null)
                    {
                        // True means there was no attachment before, which later marks the
                        // rebuilt one as newly created.
                        newlyCreated = false;
                        extraChanges = sad.ModelChanges;
                        sad.ModelChanges = null;

                        // save AS db state locally for ll current changes
                        // The local database might already change, so we bake ModelChanges again
                        if (extraChanges != null)
                        {
                            extraChanges.ResolveChanges(doc, false);
                            byte[] incBytes = extraChanges.GetBinaryData();
                            if (incBytes != null)
                            {
                                using (MarshalBufferManager bufferInc = new MarshalBufferManager(incBytes))
                                {
                                    rvtModelInfo.SetExtModelLocalChangesIncrement(extraChanges.Id, bufferInc.Buffer, bufferInc.BufferSize);
                                }
                            }
                            else
                                rvtModelInfo.ResetLocalIncrementalChanges();
                        }
                        else
                            rvtModelInfo.ResetLocalIncrementalChanges();

                        // trigger deletion of the central model ext path
                        CloseAttachedModel(doc);
                    }

                    SteelModelChangesIncrement smcExtraChanges = new SteelModelChangesIncrement();
                    // add newly read changes

                    for (var nInc = nAlreadySyncdChanges; nInc < numTotalChanges; nInc++)
                    {
                        var incrementSize = rvtModelInfo.GetExtModelChangesIncrementSize(nInc);
                        if (incrementSize > 0)
                        {
                            using (MarshalBufferManager bufferIncrement = new MarshalBufferManager(incrementSize))
                            {
                                if (rvtModelInfo.GetExtModelChangesIncrement(nInc, bufferIncrement.Buffer, bufferIncrement.BufferSize))
                                {
                                    SteelModelChangesIncrement smcIncrement = new SteelModelChangesIncrement(bufferIncrement.GetBytes());
                                    smcExtraChanges.AddChanges(smcIncrement);
                                }
                            }
                        }
                    }

                    // DuringOpen stays set while the model is reloaded and is cleared only when
                    // the reload produced an attachment.
                    SteelModelSyncState.DuringOpen = true;
                    LoadAttachedModel(doc, SteelModelFlavour.Stc, nAlreadySyncdChanges, smcExtraChanges);
                    sad = Instance.GetAttachments(doc);
                    if (sad != null)
                    {
                        sad.NewlyCreated = newlyCreated;

                        // The rebuilt state is stored as Stc data before the local changes read
                        // back from the model info are reapplied.
                        SaveModelData2Rvt(doc, SteelModelFlavour.Stc);
                        extraChanges = null;
                        var nExtraLocalChgInfoSize = rvtModelInfo.GetExtModelLocalChangesIncrementSize();
                        if (nExtraLocalChgInfoSize > 0)
                        {
                            using (MarshalBufferManager bufferExtraChg = new MarshalBufferManager(nExtraLocalChgInfoSize))
                            {
                                bool bFetchedExtraChg = rvtModelInfo.GetExtModelLocalChangesIncrement(bufferExtraChg.Buffer, nExtraLocalChgInfoSize);
                                extraChanges = new SteelModelChangesIncrement(bufferExtraChg.GetBytes());
                            }
                        }
                        // extra local changes wait for attachment

                        if (null != extraChanges)
                            extraChanges.ApplyTo(sad);

                        SteelModelSyncState.DuringOpen = false;

                        // changes for new model, should be empty but just to be safe
                        // cleanup for change executions on new cache
                        SteelDwgServices.Instance.Changes.ClearChanges(doc);
                        // nothing is being modified so clear always
                        sad.ModelChanges = null;
                        // REFRESH caches

                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ClearSubElementsCacheForExternalEntities(doc, new List<Guid>());
                        sad.SubelementsInfo.ResetAll();

                        //instead of restoring the full elemnt from scratch, request a visual update to be processed in the idling function. This should avoid crashes on subelements.
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, new HashSet<ElementId>(), new HashSet<ElementId>());
                    }
                    else
                        SCAssert.Assert(false, "Reopen Steel model failed");

                    if (sad != null)
                    {
                        // The local changes read back become the new attachment's pending
                        // ModelChanges again, so a later save or check-in writes them out.
                        sad.ModelChanges = extraChanges;
                        bSMRebuilt = true;
                    }
                    else
                        SCAssert.Assert(false, "STC failed");
                }
            }

            return bSMRebuilt;
        }

        /// <summary>
        /// Runs all queued tasks, then moves pending ModelChanges into the model info's local
        /// changes increment, resolving them first. Returns true only when there were changes. The
        /// pending changes are cleared in every case, and the increment is reset when nothing is
        /// stored.
        /// </summary>
        internal bool PrepareForCheckin(Document doc)
        {
            bool bHasPendingAsChanges = false;

            var rvtMI = SteelModelInfo.Instance(doc);
            if (rvtMI != null)
            {
                var sad = Instance.GetAttachments(doc);
                if (sad != null)
                {
                    // To be safe, let's always do this before CHECKIN
                    this.ExecuteAllTasks(doc);

                    var tasks = sad.Tasks;
                    if (tasks != null && tasks.Any())
                        SCAssert.Assert(false, "We should not have queued tasks at this point");

                    SteelModelChangesIncrement smc = sad.ModelChanges;
                    sad.ModelChanges = null;
                    if (smc != null)
                    {
                        if (smc.AnyChanges())
                        {
                            bHasPendingAsChanges = true;
                            smc.ResolveChanges(doc, false);
                            byte[] incBytes = smc.GetBinaryData();
                            if (incBytes != null)
                            {
                                using (MarshalBufferManager bufferInc = new MarshalBufferManager(incBytes))
                                {
                                    rvtMI.SetExtModelLocalChangesIncrement(smc.Id, bufferInc.Buffer, bufferInc.BufferSize);
                                }
                            }
                            else
                                rvtMI.ResetLocalIncrementalChanges();
                        }
                        else
                            rvtMI.ResetLocalIncrementalChanges();

                        sad.ModelChanges = null;
                    }
                    else
                        rvtMI.ResetLocalIncrementalChanges();
                }
            }

            return bHasPendingAsChanges;
        }

        /// <summary>
        /// After check-in, the current dwg is stored as Stc data, but only when the document still
        /// has an attachment.
        /// </summary>
        internal void CheckinEnded(Document doc)
        {
            var rvtMI = SteelModelInfo.Instance(doc);
            if (null != rvtMI)
            {
                var sad = Instance.GetAttachments(doc);
                if (sad != null)
                    this.SaveModelData2Rvt(doc, SteelModelFlavour.Stc);
            }
        }

        /// <summary>
        /// Rebuilds the attachment map without entries whose Revit Document is no longer valid and
        /// replaces the field. The database-pointer map and the detached map are left unchanged.
        /// </summary>
        internal void RemoveInvalidAttachementsEntries()
        {
            Dictionary<Document, SteelAttDocument> modifiedDictionary = new Dictionary<Document, SteelAttDocument>();
            foreach (var pair in _attachedModels)
            {
                if (pair.Key.IsValidObject)
                    modifiedDictionary.Add(pair.Key, pair.Value);
            }

            _attachedModels = modifiedDictionary;
        }

        /// <summary>
        /// Restarts the interval used by the debug gate in Idling.
        /// </summary>
        internal void ResetDebugTimer()
        {
            _debugTimer.Reset();
        }
    }
}
