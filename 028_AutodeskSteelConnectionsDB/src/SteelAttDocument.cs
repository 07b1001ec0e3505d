/*
 * Holds the per-Revit-document state of the steel connection layer: the link to external steel
 * objects, the current Revit changes, the calculation task queue, undo information, redraw
 * handling, subelement info and caches of joint parents. The constructor builds these from the
 * Revit document and picks an in-process or out-of-process task queue by a debug flag. Queries
 * about UI-trick parameter values, transforms and calculating elements look across the current
 * Revit changes and the queued tasks that have not yet run. Transform queries also look at pending
 * undo tasks.
 */
using System;
using System.Collections.Generic;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Materials;
using Autodesk.SteelConnectionsDB.Tasks;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
    using IdParentMap = Dictionary<Guid, IList<ElementId>>;

    #region SteelAttDocument
    internal class SteelAttDocument
    {
        internal SteelAttDocument.TransactionInfo TransInfo
        {
            get;
            set;
        }

        // Cache of IList<ElementId> structures. First ElementId contains ids of parent total (fully
        // constrained) joints, second one contains ids of parent partial (partially constrained) joints.
        IdParentMap _totalParentsCache = new IdParentMap();
        IdParentMap _partialParentsCache = new IdParentMap();

        private ChangesFromRvt _changesFromRvt;
        private RvtExtLink _rvtExtLink;
        private TasksQueue _tasksQueue;
        private RedrawRvtElements _redrawASync;
        private UndoInfo _undoInfo;
        private SteelModelChangesIncrement _emci;
        /// <summary>
        /// A new value for every instance, so two attachments built for the same document still
        /// differ.
        /// </summary>
        private Guid _runtimeUniqueAttachementId = Guid.NewGuid();
        private SubelementsInfo _si = new SubelementsInfo();

        internal SteelAttDocument(Document docRevit)
        {
            RvtDoc = docRevit;
            _changesFromRvt = new ChangesFromRvt(RvtDoc);
            _rvtExtLink = new RvtExtLink_Std(RvtDoc);           
            // Initialize the queue for calculation, in process or out of process.
            if (ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsDisableWorkerProcess"))
            {
                // The in-process queue is used when the SteelConnectionsDisableWorkerProcess debug
                // flag is on; otherwise the out-of-process queue is used.
                _tasksQueue = new TasksQueue(RvtDoc);
            }
            else
            {
                _tasksQueue = new TasksQueueOutOfProcess(RvtDoc);
            }
            _undoInfo = new UndoInfo(this);
            // NewlyCreated is set only when the attachment is built outside document opening;
            // otherwise it keeps its default of false.
            if (!SteelModelSyncState.DuringOpen)
            {
                NewlyCreated = true;
            }
            _redrawASync = RedrawRvtElements.Create(RvtDoc);
            DefProvider = new DefaultsProvider(docRevit);
            CustomConnectionTemplateUids = new List<Guid>();
        }

        internal AdvanceSteel.DocumentManagement.Document ASDoc
        {
            get;
            set;
        }

        internal AdvanceSteel.DocumentManagement.OpenDatabase Db
        {
            get;
            set;
        }

        internal string ExtModelId
        {
            get;
            set;
        }

        // AS Document full path
        internal string ExtModelFilePath
        {
            get;
            set;
        }

        internal List<Guid> CustomConnectionTemplateUids
        {
            get;
            set;
        }

        internal Guid RuntimeUniqueAttachementId
        {
            get
            {
                return _runtimeUniqueAttachementId;
            }
        }

        internal Document RvtDoc
        {
            get;
            set;
        }


        internal DefaultsProvider DefProvider
        {
            get;
            set;
        }

        internal Guid ConnectionBeingEditedNow
        {
            get;
            set;
        }

        internal ChangesFromRvt RevitChanges
        {
            get
            {
                return _changesFromRvt;
            }
        }

        internal RvtExtLink RevitLink
        {
            get
            {
                return _rvtExtLink;
            }
            set
            {
                _rvtExtLink = value;
            }
        }

        internal TasksQueue Tasks
        {
            get
            {
                return _tasksQueue;
            }
            set
            {
                _tasksQueue = value;
            }
        }

        internal RedrawRvtElements RedrawASync
        {
            get
            {
                return _redrawASync;
            }
        }

        internal UndoInfo GetUndoInfo()
        {
            return _undoInfo;
        }


        internal bool NewlyCreated
        {
            get;
            set;
        }

        internal SteelModelChangesIncrement ModelChanges
        {
            get
            {
                return _emci;
            }
            set
            {
                _emci = value;
            }
        }

        internal SubelementsInfo SubelementsInfo
        {
            get
            {
                return _si;
            }
        }

        /// <summary>
        /// Returns null when the element has no external id (Guid.Empty). The id itself comes from
        /// SteelElementProperties and ExtModelId, and the link only has to be present; without the
        /// link the method asserts and returns null.
        /// </summary>
        internal ExtObjectId GetExtObjectId(ElementId rvtId)
        {
            ExtObjectId eoId = null;
            if (null != _rvtExtLink)
            {
                Guid extId = SteelElementProperties.GetExternalId(RvtDoc, rvtId);
                if (extId != Guid.Empty)
                {
                    eoId = new ExtObjectId() { ExtId = extId, ModelId = ExtModelId };
                }
            }
            else
            {
                SCAssert.Assert(false, "Missing links dictionary");
            }
            return eoId;
        }


        /// <summary>
        /// Stores both lists under uid and replaces any earlier entry. The caches keep the list
        /// references that are passed in.
        /// </summary>
        internal void AddPartialAndTotalParentsToCache(Guid uid,
                                                       IList<ElementId> partialParents,
                                                       IList<ElementId> totalParents)
        {
            _partialParentsCache[uid] = partialParents;
            _totalParentsCache[uid] = totalParents;
        }

        /// <summary>
        /// Each cache is looked up separately. A missing entry yields a new empty list that is not
        /// stored back, so a uid never cached gives two empty lists.
        /// </summary>
        internal void GetPartialAndTotalParentsFromCache(Guid uid,
                                                         ref IList<ElementId> partialParents,
                                                         ref IList<ElementId> totalParents)
        {
            if (!_partialParentsCache.TryGetValue(uid, out partialParents))
            {
                partialParents = new List<ElementId>();
            }
            if (!_totalParentsCache.TryGetValue(uid, out totalParents))
            {
                totalParents = new List<ElementId>();
            }
        }

        internal void ResetPartialAndTotalParentsCaches()
        {
            _totalParentsCache.Clear();
            _partialParentsCache.Clear();
        }

        /// <summary>
        /// Does nothing while Db is unset; otherwise it purges inside a writable fabrication
        /// transaction that is committed.
        /// </summary>
        internal void PurgeASModel()
        {
            if (null != Db)
            {
                using (FabricationOnlyTransaction tr = new FabricationOnlyTransaction(RvtDoc, bRollback: false, bReadOnly: false))
                {
                    Db.purge();
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Checks the current Revit changes first and uses their value when found. The queue is
        /// asked only if they have none and it holds tasks. pv stays null when nothing is found.
        /// </summary>
        internal bool HasUiTrickParamValue(Guid asUid,
                                           ElementId paramId,
                                           out ParameterValue pv)
        {
            bool retval = false;
            pv = null;
            if (null != RevitChanges && RevitChanges.HasUiTrickParamValue(asUid, paramId, out pv))
            {
                retval = true;
            }
            else if (_tasksQueue.Any())
            {
                retval = _tasksQueue.HasParamValueTask(asUid, paramId, out pv);
            }
            return retval;
        }

        /// <summary>
        /// True when the current Revit changes hold a UI-trick transform or, failing that, when any
        /// queued task does.
        /// </summary>
        internal bool HasAnyUiTrickTransform()
        {
            bool retval = false;
            if (null != RevitChanges && RevitChanges.HasAnyUiTrickTransform())
            {
                retval = true;
            }

            if (false == retval)
            {
                if (_tasksQueue.Any())
                {
                    if (_tasksQueue.HasAnyUiTrickTransformTask())
                    {
                        retval = true;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Composes every UI-trick transform recorded for asUid in this order: unexecuted
        /// ChangesFromRvt tasks in the queue, then pending undo tasks, then the current Revit
        /// changes. Each later transform is multiplied on the left. With T1 from the queue, T2 from
        /// undo and T3 current, the result is T3 * T2 * T1, which applies T1 to a point first.
        /// Returns false with a null trf when none is found.
        /// </summary>
        internal bool HasUiTrickTransform(Guid asUid, out Transform trf)
        {
            trf = null;
            var tasksQueue = this.Tasks;
            if (null != tasksQueue)
            {
                // check in the queue
                if (tasksQueue.Any())
                {
                    foreach (var task in tasksQueue.Tasks)
                    {
                        if (task.Executed)
                        {
                            continue;
                        }
                        ChangesFromRvt changesForTask = task as ChangesFromRvt;
                        if (null != changesForTask)
                        {
                            Transform localTrf = null;
                            if (changesForTask.HasUiTrickTransform(asUid, out localTrf))
                            {
                                if (null == trf)
                                {
                                    trf = localTrf;
                                }
                                else
                                {
                                    trf = localTrf.Multiply(trf);
                                }
                            }
                        }
                    }
                }
            }

            // check in the UNDO information
            var pendingTasks = this.GetUndoInfo().GetPendingTasks();
            // Pending undo tasks are taken without an Executed check, unlike the tasks in the
            // queue.
            foreach (var task in pendingTasks)
            {
                ChangesFromRvt changesForTask = task as ChangesFromRvt;
                if (null != changesForTask)
                {
                    Transform localTrf = null;
                    if (changesForTask.HasUiTrickTransform(asUid, out localTrf))
                    {
                        if (null == trf)
                        {
                            trf = localTrf;
                        }
                        else
                        {
                            trf = localTrf.Multiply(trf);
                        }
                    }
                }
            }

            Transform changesTrf = null;
            // The current changes come last, so they end up leftmost in the product.
            if (RevitChanges != null && RevitChanges.HasUiTrickTransform(asUid, out changesTrf))
            {
                if (null == trf)
                {
                    trf = changesTrf;
                }
                else
                {
                    trf = changesTrf.Multiply(trf);
                }
            }

            return (null != trf);
        }

        /// <summary>
        /// True when any unexecuted ChangesFromRvt task in the queue lists id among its calculating
        /// Revit ids; the search stops at the first match. Undo tasks and the current Revit changes
        /// are not consulted.
        /// </summary>
        internal bool IsElementCalculating(ElementId id)
        {
            bool retval = false;

            var tasksQueue = this.Tasks;
            if (null != tasksQueue)
            {
                // check in the queue
                if (tasksQueue.Any())
                {
                    foreach (var task in tasksQueue.Tasks)
                    {
                        if (task.Executed)
                        {
                            continue;
                        }
                        ChangesFromRvt changesForTask = task as ChangesFromRvt;
                        if (null != changesForTask)
                        {
                            // check if the item currently is being reevaluated
                            if (changesForTask.GetCalculatingRvtIds().Contains(id))
                            {
                                retval = true;
                                break;
                            }
                        }
                    }
                }
            }

            return retval;

        }

        public ISet<ElementId> GetAllCalculatingIds()
        {
            ISet<ElementId> retSet = new HashSet<ElementId>();
            return retSet;
        }

        // Counter for embedded transaction (with ANY inner transaction)
        // UNDO for ANY inner transaction
        internal class TransactionInfo
        {
            public bool ReadOnly = false;
            public int Embedded = 1;

        }
    }
    #endregion

}
