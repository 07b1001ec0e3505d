/*
 * Collects steel-element changes reported from Revit and either runs each one at once inside a
 * fabrication transaction or queues it, merging a repeated edit of the same kind on the same
 * element into the queued entry. Queued edits also update per-element "UI trick" transforms and
 * parameter values, so the cached display reflects them before they run; each step is recorded in
 * undo info that UndoRegisterChange replays backwards. GetTask copies the queue into a separate
 * task with a new Id. BuildTaskData then computes the closure and Revit associations. BinaryData
 * serializes the queue with them, and Execute or ExecuteSync runs every queued change and then the
 * base task. _changes and _mapObjMergeChanges must stay in step, because the map stores positions
 * in the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Media3D;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.Revit.DB.Steel;
using Autodesk.Revit.DB;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnectionsDB.FamilyProfile;
using Autodesk.SteelConnectionsDB.Tasks;
using Autodesk.SteelConnectionsDB.Worksharing;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Modelling;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Queue of pending Revit-side changes to steel elements; it derives from ASTaskBase so that a
    /// copy of it can be serialized and executed as a task.
    /// </summary>
    internal class ChangesFromRvt : ASTaskBase
    {
        /// <summary>
        /// Ordered pending changes. Merging replaces an entry at its position rather than
        /// appending, so positions stored in _mapObjMergeChanges keep pointing at the same logical
        /// change.
        /// </summary>
        private List<ChangeInfo_BasicChange> _changes = new List<ChangeInfo_BasicChange>();
        /// <summary>
        /// Maps the first target GUID of each registered change to the indexes in _changes holding
        /// changes for that GUID; RegisterChangeInternal tries to merge into each listed index
        /// before appending.
        /// </summary>
        private Dictionary<Guid, List<int>> _mapObjMergeChanges = new Dictionary<Guid, List<int>>();
        private Autodesk.Revit.DB.Document _doc;
        /// <summary>
        /// GUID to Revit id pairs for the closure; null until BuildTaskData fills it, and written
        /// by BinaryData only when not null.
        /// </summary>
        private Dictionary<Guid, ElementId> _assoc;
        /// <summary>
        /// Per steel GUID, parameter values keyed by the parameter id's IntegerValue, held for
        /// display until the matching kPropChanged change executes and removes them.
        /// </summary>
        private Dictionary<Guid, Dictionary<int, ParameterValue>> _uiTrickParamValues = new Dictionary<Guid, Dictionary<int, ParameterValue>>();
        // Elements currently being calculated/updated in Revit
        private HashSet<ElementId> _calculatingIds = new HashSet<ElementId>();

        private bool disposedValue;

        /// <summary>
        /// One accumulated UI trick: the Revit element it belongs to and the transform already
        /// shown for it ahead of execution.
        /// </summary>
        internal class TrickTransforms
        {
            public ElementId _rvtId;
            public Transform _transform;
        }

        /// <summary>
        /// Trick transforms keyed by steel GUID; StoreUITrickTransform composes into them, and
        /// UndoRegisterChange restores their earlier values.
        /// </summary>
        private Dictionary<Guid, TrickTransforms> _uiTrickTransforms = new Dictionary<Guid, TrickTransforms>();

        /// <summary>
        /// Returns false with Identity when no trick is stored; otherwise returns the stored
        /// Transform object itself, not a copy.
        /// </summary>
        internal bool HasUiTrickTransform(Guid asUid, out Transform trf)
        {
            bool bRetHasValue = false;
            trf = Transform.Identity;

            TrickTransforms tt;
            if (_uiTrickTransforms.TryGetValue(asUid, out tt))
            {
                bRetHasValue = true;
                trf = tt._transform;
            }

            return bRetHasValue;
        }


        internal bool HasAnyUiTrickTransform()
        {
            return _uiTrickTransforms.Count > 0;
        }

        /// <summary>
        /// Two-level lookup (steel GUID, then parameter id's integer value); false when either
        /// level is missing or the inner dictionary is null.
        /// </summary>
        internal bool HasUiTrickParamValue(Guid asUid, ElementId paramId, out ParameterValue pv)
        {
            pv = null;
            Dictionary<int, ParameterValue> elPvs = null;
            if (_uiTrickParamValues.TryGetValue(asUid, out elPvs))
            {
                if (elPvs != null)
                {
                    if (elPvs.TryGetValue(paramId.IntegerValue, out pv))
                    {
                        return true;
                    };
                }
            }
            return false;
        }


        /// <summary>
        /// Takes the transform held by the attachment document (not this object's dictionary) for
        /// uid, falls back to Identity when it has none, and requests that as the cache transform
        /// for uid.
        /// </summary>
        internal void SetCacheTrickTransform(SteelAttDocument sad, Guid uid)
        {
            if (sad != null)
            {
                Transform cacheTrf = null;
                sad.HasUiTrickTransform(uid, out cacheTrf);
                if (cacheTrf == null)
                {
                    cacheTrf = Transform.Identity;
                }
                if (cacheTrf != null)
                {
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestCacheTransform(sad.RvtDoc, uid, cacheTrf);
                }
            }
        }

        /// <summary>
        /// Re-sends the cache transform for every GUID that has a trick here; nothing happens when
        /// the document has no attachments or no Revit link.
        /// </summary>
        internal void ReApplyCacheTricks()
        {
            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
            if (sad != null)
            {
                RvtExtLink supportLink = sad.RevitLink;
                if (supportLink != null)
                {
                    foreach (KeyValuePair<Guid, TrickTransforms> utt in _uiTrickTransforms)
                    {
                        SetCacheTrickTransform(sad, utt.Key);
                    }
                }
            }
        }

        /// <summary>
        /// For each trick recorded here, sends inverse(recorded) × current cached transform,
        /// removing this object's contribution from the cache. For example, if the cache holds
        /// exactly the recorded transform, the request is Identity.
        /// </summary>
        internal void RevertCacheTricks()
        {
            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
            if (sad != null)
            {
                RvtExtLink supportLink = sad.RevitLink;
                if (supportLink != null)
                {
                    foreach (KeyValuePair<Guid, TrickTransforms> utt in _uiTrickTransforms)
                    {
                        ElementId id = supportLink.GetRevitId(utt.Key);
                        Transform currCacheTrf;
                        if (sad.HasUiTrickTransform(utt.Key, out currCacheTrf))
                        {
                            Transform invCacheTrf = utt.Value._transform.Inverse.Multiply(currCacheTrf);
                            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestCacheTransform(sad.RvtDoc, utt.Key, invCacheTrf);
                        }
                        else
                        {
                            // Reached when a trick exists here but the attachment document holds
                            // no cache transform for that GUID.
                            SCAssert.Assert(false, "We are reversing non-existent cache");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Updates the trick transform for each target of a newly queued change. For each target it
        /// first records the previous trick (or null) in uiit so undo can restore it. If nothing
        /// was stored for the target, that undo entry is removed again.
        /// </summary>
        private void StoreUITrickTransform(ChangeInfo_BasicChange newChange, UndoItemInfoTemp uiit)
        {
            // Static switch: when off, queued changes affect no trick transforms and no undo trick
            // data is recorded.
            if (!ApplyUITrickTransform)
            {
                return;
            }
            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
            if (sad != null)
            {
                foreach (var uid in newChange.TargetSteelElementIds)
                {
                    bool storedUITrick = false;
                    RvtExtLink supportLink = sad.RevitLink;
                    if (supportLink != null)
                    {
                        ElementId revitId = supportLink.GetRevitId(uid);
                        Transform prevTrickTransform = null;
                        TrickTransforms trickParams;
                        if (_uiTrickTransforms.TryGetValue(uid, out trickParams))
                        {
                            prevTrickTransform = trickParams._transform;
                        }
                        else
                        {
                            trickParams = new TrickTransforms();
                        }

                        // The value is null when the target had no trick yet; UndoRegisterChange
                        // then removes the trick instead of restoring one.
                        uiit.PrevTrickTransforms.Add(uid, prevTrickTransform);


                        if (newChange.ChangeType == SteelElementChangeType.kTransformBy)
                        {

                            ChangeInfo_Transform trfChange = newChange as ChangeInfo_Transform;
                            if (trfChange != null)
                            {
                                if (prevTrickTransform != null)
                                {
                                    // While dragging, the incoming transform replaces the stored
                                    // trick. Otherwise it is composed after the previous one (new
                                    // × previous), matching how MergeChanges combines queued
                                    // transforms.
                                    if (SteelModelSyncState.Instance(_doc).DuringDragging)
                                    {
                                        trickParams._transform = trfChange.Transform;
                                    }
                                    else
                                    {
                                        trickParams._transform = trfChange.Transform.Multiply(prevTrickTransform);
                                    }
                                }
                                else
                                {
                                    trickParams._rvtId = revitId;
                                    // First trick for this target: stores a new Transform built
                                    // from the change's transform and remembers the Revit id.
                                    trickParams._transform = new Transform(trfChange.Transform);
                                }
                                _uiTrickTransforms[uid] = trickParams;
                                storedUITrick = true;
                            }
                        }
                        else if (newChange.ChangeType == SteelElementChangeType.kUpdateBeam)
                        {
                            if (ElementId.InvalidElementId != revitId)
                            {
                                var mainRevitElement = _doc.GetElement(revitId);
                                if (mainRevitElement != null)
                                {
                                    using (var o = mainRevitElement.GetObjectData(_doc))
                                    {
                                        if (null != o && o is BeamData)
                                        {
                                            Transform origAsTrf = null;
                                            // Reads the steel beam's current coordinate system
                                            // inside a read-only fabrication transaction; the
                                            // result is used after the transaction is closed.
                                            using (var t = new FabricationReadOnlyTransaction(_doc))
                                            {
                                                var asObj = SteelModelManager.Instance.GetASObject(_doc, uid);
                                                if (asObj != null && asObj is Beam)
                                                {
                                                    var beam = asObj as Beam;
                                                    Vector3d xVec, yVec, zVec;
                                                    Point3d origin;
                                                    var xForm = beam.CS;
                                                    xForm.GetCoordSystem(out origin, out xVec, out yVec, out zVec);
                                                    origAsTrf = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToTransform(xForm);
                                                }
                                                else
                                                {
                                                    SCAssert.Assert(false, "Asking to update beam that does not exist");
                                                }
                                            }

                                            if (origAsTrf != null)
                                            {
                                                BeamData bd = o as BeamData;

                                                #region /// mirror(deformable) beam, column and brace fix ///

                                                // Snaps the beam normal to the exact current Z axis
                                                // when they are equal within tolerance, so a tiny
                                                // numerical difference does not appear as a rotation
                                                // in the trick.
                                                var XAxisAD = bd.Normal.Normalize();
                                                var RvtXAx = GeometryConversion.ToVector(origAsTrf.BasisX);
                                                var RvtZAx = GeometryConversion.ToVector(origAsTrf.BasisZ);
                                                if (XAxisAD.IsEqualTo(RvtZAx))
                                                    XAxisAD = RvtZAx;

                                                // The beam direction runs from start point to end
                                                // point and becomes the new X basis; like the
                                                // normal, it is snapped to the current X axis when
                                                // nearly equal.
                                                Vector3d ZAxisAD = (bd.StartPoint - bd.EndPoint).Normalize();
                                                if (ZAxisAD.IsEqualTo(RvtXAx))
                                                    ZAxisAD = RvtXAx;
                                                #endregion

                                                // Builds the beam's new frame: X = direction, Z =
                                                // normal, Y = Z × X, origin = start point converted
                                                // to feet.
                                                var P = bd.StartPoint;
                                                var YAxisAD = XAxisAD.CrossProduct(ZAxisAD);
                                                var defTrf = new Transform();
                                                defTrf.BasisX = GeometryConversion.ToXYZ(ZAxisAD);
                                                defTrf.BasisY = GeometryConversion.ToXYZ(YAxisAD);
                                                defTrf.BasisZ = GeometryConversion.ToXYZ(XAxisAD);
                                                defTrf.Origin = GeometryConversion.ScaleToFeet(GeometryConversion.ToXYZ(P));

                                                // New frame × inverse of old frame gives the
                                                // transform that moves the old beam onto the new
                                                // one.
                                                Transform toNeutralCStrf = defTrf.Multiply(origAsTrf.Inverse);

                                                // we need to consider original transform that has been applied on the element in this session already
                                                Transform origTransform = null;
                                                // Takes out the transform the cache already shows
                                                // for this element, so the same offset is not
                                                // counted twice.
                                                sad.HasUiTrickTransform(uid, out origTransform);
                                                if (origTransform != null)
                                                {
                                                    toNeutralCStrf = toNeutralCStrf.Multiply(origTransform.Inverse);
                                                }

                                                trickParams._rvtId = revitId;
                                                // If a trick is already recorded here, the beam
                                                // update is composed on top of it; otherwise the
                                                // beam update alone becomes the trick.
                                                if (_uiTrickTransforms.ContainsKey(uid))
                                                {
                                                    Transform currentTransform = toNeutralCStrf.Multiply(_uiTrickTransforms[uid]._transform);

                                                    trickParams._transform = currentTransform;
                                                }
                                                else
                                                {
                                                    trickParams._transform = toNeutralCStrf;
                                                }

                                                _uiTrickTransforms[uid] = trickParams;
                                                storedUITrick = true;
                                            }
                                            else
                                            {
                                                SCAssert.Assert(false, "Failed to get beam original CS");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    SCAssert.Assert(false, "Revit element should not be null!");
                                }
                            }
                            else
                            {
                                SCAssert.Assert(false, "Revit element id should be valid");
                            }
                        }
                        else if (newChange.ChangeType == SteelElementChangeType.kDelete)
                        {
                            // Deletion drops the trick. storedUITrick stays false, so the previous
                            // value is also removed from the undo record below.
                            _uiTrickTransforms.Remove(uid);
                        }

                        // The cache is refreshed only when a new trick was stored for this target.
                        if (storedUITrick)
                        {
                            SetCacheTrickTransform(sad, uid);
                        }
                        else
                        {
                            uiit.PrevTrickTransforms.Remove(uid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores a copy of the value, overwriting any earlier value for the same element and
        /// parameter.
        /// </summary>
        internal void StoreUiTrickParamValue(Guid asUid, ElementId paramId, ParameterValue newValue)
        {
            if (_uiTrickParamValues.ContainsKey(asUid))
            {
                _uiTrickParamValues[asUid][paramId.IntegerValue] = newValue.Copy();

            }
            else
            {

                _uiTrickParamValues.Add(asUid, new Dictionary<int, ParameterValue>());
                _uiTrickParamValues[asUid][paramId.IntegerValue] = newValue.Copy();
            }
        }

        /// <summary>
        /// Does nothing when either the element or the parameter has no stored value.
        /// </summary>
        private void RemoveUiTrickParamValue(Guid asUid, ElementId paramId)
        {
            if (_uiTrickParamValues.ContainsKey(asUid))
            {
                if (_uiTrickParamValues[asUid].ContainsKey(paramId.IntegerValue))
                {
                    _uiTrickParamValues[asUid].Remove(paramId.IntegerValue);
                }
            }
        }

        internal ChangesFromRvt(Autodesk.Revit.DB.Document doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// Makes a snapshot for a task: new list, dictionaries and set, holding the same change
        /// objects, TrickTransforms and inner parameter dictionaries as the source. Dispose on
        /// either instance disposes these shared objects. _assoc is not copied and stays null until
        /// BuildTaskData.
        /// </summary>
        internal ChangesFromRvt(ChangesFromRvt other)
        {
            _changes = new List<ChangeInfo_BasicChange>(other._changes);
            _mapObjMergeChanges = new Dictionary<Guid, List<int>>(other._mapObjMergeChanges);
            _doc = other._doc;
            _uiTrickTransforms = new Dictionary<Guid, TrickTransforms>(other._uiTrickTransforms);
            _uiTrickParamValues = new Dictionary<Guid, Dictionary<int, ParameterValue>>(other._uiTrickParamValues);
            _calculatingIds = new HashSet<ElementId>(other._calculatingIds);
        }

        /// <summary>
        /// Process-wide switch read by StoreUITrickTransform.
        /// </summary>
        internal static bool ApplyUITrickTransform = true;
        internal static IJointUINotifications CodeCheckUI = null;

        /// <summary>
        /// Layout: 16-byte Id, int change count, then for each change an int change type followed
        /// by its own payload; int closure length and closure bytes; int byte length and UTF-16
        /// text of the default material; int material id; then, only when _assoc is set, int count
        /// and 16-byte GUID plus int id per pair. All ints use BitConverter's platform byte order.
        /// </summary>
        public override byte[] BinaryData
        {
            get
            {
                // Initial capacity is only an estimate; MemoryStream grows as needed.
                int capacity = 20 + 50 * _changes.Count + 8;
                if (Closure != null)
                {
                    capacity += 4 + Closure.Length;
                }
                if (_assoc != null)
                {
                    capacity += 4 + 20 * _assoc.Count;
                }

                MemoryStream stream = new MemoryStream(capacity);
                stream.Write(Id.ToByteArray(), 0, 16);
                stream.Write(BitConverter.GetBytes(_changes.Count), 0, 4);
                foreach (ChangeInfo_BasicChange change in _changes)
                {
                    stream.Write(BitConverter.GetBytes((int)change.ChangeType), 0, 4);
                    change.SaveTo(stream);
                }

                int closureLength = 0;
                if (Closure != null)
                {
                    closureLength = Closure.Length;
                }
                stream.Write(BitConverter.GetBytes(closureLength), 0, 4);
                if (Closure != null)
                {
                    stream.Write(Closure, 0, closureLength);
                }

                byte[] materialBytes = Encoding.Unicode.GetBytes(DefaultSteelMaterial);
                stream.Write(BitConverter.GetBytes(materialBytes.Length), 0, 4);
                stream.Write(materialBytes, 0, materialBytes.Length);
                stream.Write(BitConverter.GetBytes(DefaultSteelMaterialId.IntegerValue), 0, 4);

                if (_assoc != null)
                {
                    stream.Write(BitConverter.GetBytes(_assoc.Count), 0, 4);
                    foreach (KeyValuePair<Guid, ElementId> pair in _assoc)
                    {
                        stream.Write(pair.Key.ToByteArray(), 0, 16);
                        stream.Write(BitConverter.GetBytes(pair.Value.IntegerValue), 0, 4);
                    }
                }
                // GetBuffer returns the stream's internal array, which can be longer than the
                // bytes written; the setter reads only the counted fields.
                return stream.GetBuffer();
            }
            set
            {
                if (value != null)
                {
                    int offset = 0;
                    byte[] idBytes = new byte[16];
                    Array.Copy(value, offset, idBytes, 0, 16);
                    offset += 16;
                    Id = new Guid(idBytes);

                    int changesCount = BitConverter.ToInt32(value, offset);
                    offset += 4;
                    _changes = new List<ChangeInfo_BasicChange>();
                    for (int i = 0; i < changesCount; i++)
                    {
                        // The type prefix picks the concrete change class from the factory, and
                        // SetFrom advances offset past that change's payload.
                        SteelElementChangeType changeType = (SteelElementChangeType)BitConverter.ToInt32(value, offset);
                        offset += 4;
                        ChangeInfo_BasicChange change = ChangeInfoFactory.Create(changeType);
                        change.SetFrom(value, ref offset);
                        // Passing null undo info re-merges the loaded changes, rebuilding
                        // _mapObjMergeChanges as it goes.
                        RegisterChangeInternal(change, null);
                    }

                    int closureLength = BitConverter.ToInt32(value, offset);
                    offset += 4;
                    // A zero length leaves Closure unchanged rather than setting an empty array.
                    if (0 < closureLength)
                    {
                        byte[] closure = new byte[closureLength];
                        Buffer.BlockCopy(value, offset, closure, 0, closureLength);
                        offset += closureLength;
                        Closure = closure;
                    }

                    int materialLength = BitConverter.ToInt32(value, offset);
                    offset += 4;
                    DefaultSteelMaterial = Encoding.Unicode.GetString(value, offset, materialLength);
                    offset += materialLength;
                    DefaultSteelMaterialId = new ElementId(BitConverter.ToInt32(value, offset));
                    offset += 4;

                    int assocCount = BitConverter.ToInt32(value, offset);
                    offset += 4;
                    // A count of zero leaves _assoc as it was.
                    if (0 < assocCount)
                    {
                        _assoc = new Dictionary<Guid, ElementId>();
                        for (int i = 0; i < assocCount; i++)
                        {
                            byte[] guidBytes = new byte[16];
                            Array.Copy(value, offset, guidBytes, 0, 16);
                            offset += 16;
                            Guid uid = new Guid(guidBytes);
                            int rvtId = BitConverter.ToInt32(value, offset);
                            offset += 4;
                            _assoc.Add(uid, new ElementId(rvtId));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set by Execute and ExecuteSync to the opposite of the propagation flag, and passed to
        /// every transform change.
        /// </summary>
        private bool AllowJointTransform { get; set; }

        internal List<ChangeInfo_BasicChange> Changes
        {
            get { return _changes; }
        }

        public override Autodesk.Revit.DB.Document Doc
        {
            get { return _doc; }
        }

        internal Dictionary<Guid, ElementId> RvtExtAssoc
        {
            get { return _assoc; }
        }

        /// <summary>
        /// Runs the change now when forced or joint-design related and no other task is in
        /// progress; returns false in that case. Returns true when the change is queued, when it is
        /// dropped with a warning because a task is in progress, and when reactors are disabled and
        /// nothing is recorded.
        /// </summary>
        internal bool RegisterChange(ChangeInfo_BasicChange newChange)
        {
            bool applyImmediately = true;
            bool immediateApply = false;
            SteelModelSyncState sms = SteelModelSyncState.GetState(_doc);
            if (sms != null)
            {
                immediateApply = sms.ForceSyncExecution;
            }

            // joint design changes are immediate, others are postponed only in steel connections edit mode/in idle but not in transaction
            immediateApply = immediateApply || Autodesk.Revit.DB.Steel.SteelConnectionUtil.IsIdleBlocked(_doc) || SteelModelManager.Instance.UIProxy == null;
            immediateApply = immediateApply || Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsAwaitModeEnforced();
            // Joint-design changes are always immediate, whatever the sync state.
            immediateApply = immediateApply || newChange.ChangeType == SteelElementChangeType.kJointDesignModuleCheck ||
                                                        newChange.ChangeType == SteelElementChangeType.kJointDesignModulePresize ||
                                                        newChange.ChangeType == SteelElementChangeType.kJointDesignEffortsChanged ||
                                                        newChange.ChangeType == SteelElementChangeType.kJointDesignModuleChanged ||
                                                        newChange.ChangeType == SteelElementChangeType.kJointDesignModuleUseDetailedTorsorsChanged ||
                                                        newChange.ChangeType == SteelElementChangeType.kJointDesignParameterChanged;

            if (immediateApply)
            {
                if (!Utils.SteelModelUtilities.IsAnyTaskInProgress(_doc, true))
                {
                    applyImmediately = false;
                    bool propagateChanges = true;
                    // Deletions run immediately with change propagation turned off.
                    if (SteelElementChangeType.kDelete == newChange.ChangeType)
                    {
                        propagateChanges = false;
                    }
                    // Inside an open write transaction the change runs there; otherwise a
                    // fabrication transaction is opened and committed for it alone.
                    if (FabricationOnlyTransaction.IsWriteTransactionStarted(_doc))
                    {
                        ExecuteChange(newChange);
                    }
                    else
                    {
                        using (FabricationOnlyTransaction t = new FabricationOnlyTransaction(_doc, false, propagateChanges, true))
                        {
                            ExecuteChange(newChange);
                            t.Commit();
                        }
                    }
                }
                else
                {
                    SteelModelManager.Instance.UIProxy?.DisplayWarning(Autodesk.SteelConnectionsDB.Properties.Resources.RvtExtWarning_TaskInProgressTitle, Autodesk.SteelConnectionsDB.Properties.Resources.RvtExtWarning_TaskInProgressMsg, Autodesk.SteelConnectionsDB.Properties.Resources.RvtExtWarning_TaskInProgressAddInfo);
                }
            }
            else if (SteelModelSyncState.Instance(_doc).DisableRvtReactors == false)
            {
                // Undo info is created first so that a merge can record the replaced change or
                // transform in it.
                UndoItemInfoTemp uiit = new UndoItemInfoTemp(newChange);

                RegisterChangeInternal(newChange, uiit);

                StoreUITrickTransform(newChange, uiit);

                SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
                // Registering the temporary undo info lets undo call UndoRegisterChange with the
                // same object.
                sad.GetUndoInfo().RegisterTempUndoInfo(_doc, uiit);
            }

            return applyImmediately;
        }

        /// <summary>
        /// Deletions are always appended and never enter the merge map. Any other change goes to
        /// the list of positions for its first target GUID and is merged into the first compatible
        /// one. If none accepts it, it is appended and its index recorded. Example: a property
        /// change on A with parameter 5 gives A:[0]; one with parameter 7 gives A:[0,1]; another
        /// with parameter 5 replaces entry 0.
        /// </summary>
        private void RegisterChangeInternal(ChangeInfo_BasicChange newChange, UndoItemInfoTemp uiit)
        {
            bool registerNew = true;

            if (newChange.ChangeType == SteelElementChangeType.kDelete)
            {
                registerNew = false;
            }
            if (registerNew)
            {
                registerNew = false;
                List<int> foundPos = new List<int>();
                // FirstOrDefault yields Guid.Empty for a change with no targets, so all such
                // changes share one map key.
                if (_mapObjMergeChanges.TryGetValue(newChange.TargetSteelElementIds.FirstOrDefault(), out foundPos))
                {
                    foreach (int pos in foundPos)
                    {
                        if (MergeChanges(pos, newChange, uiit))
                        {
                            registerNew = true;
                            break;
                        }
                    }
                    if (!registerNew)
                    {
                        // _changes.Count before the Add below is the index the new change will
                        // get.
                        _mapObjMergeChanges[newChange.TargetSteelElementIds.FirstOrDefault()].Add(_changes.Count);
                    }
                }
                else
                {
                    _mapObjMergeChanges.Add(newChange.TargetSteelElementIds.FirstOrDefault(), new List<int> { _changes.Count });
                }
            }
            if (!registerNew)
            {
                _changes.Add(newChange);
            }
        }




        /// <summary>
        /// Reverses RegisterChange using the recorded undo info. A change that was not merged is
        /// removed along with the whole merge-map entry for its first target. A merged one gets
        /// back its earlier transform or earlier change object at the recorded position. Trick
        /// transforms are then restored and the cache refreshed. Always returns true.
        /// </summary>
        internal bool UndoRegisterChange(UndoItemInfoTemp uiit)
        {
            if (!uiit.MergedChange)
            {
                _changes.Remove(uiit.Change);
                _mapObjMergeChanges.Remove(uiit.Change.TargetSteelElementIds.FirstOrDefault());
            }
            else if (-1 < uiit.MergedChangePos && _changes.Count > uiit.MergedChangePos)
            {
                // A transform merge composes into the existing object, so only its earlier
                // Transform is restored; other merges replace the object and get the old object
                // back.
                if (uiit.MergedChangeTrf != null)
                {
                    ChangeInfo_Transform cit = _changes[uiit.MergedChangePos] as ChangeInfo_Transform;
                    if (cit != null)
                    {
                        cit.Transform = uiit.MergedChangeTrf;
                    }
                }
                else
                {
                    _changes[uiit.MergedChangePos] = uiit.MergedChangeOld;
                }
            }


            // prev trick transform
            if (uiit.PrevTrickTransforms != null)
            {
                if (uiit.PrevTrickTransforms.Count > 0)
                {
                    SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
                    if (sad != null)
                    {
                        RvtExtLink supportLink = sad.RevitLink;

                        foreach (var prevTrick in uiit.PrevTrickTransforms)
                        {
                            bool bSetCache = false;
                            // A null previous value means the change created the trick, so undoing
                            // it removes the trick.
                            if (prevTrick.Value == null)
                            {
                                _uiTrickTransforms.Remove(prevTrick.Key);
                                bSetCache = true;
                            }
                            else
                            {
                                TrickTransforms newTrickData;
                                if (_uiTrickTransforms.TryGetValue(prevTrick.Key, out newTrickData))
                                {
                                    newTrickData._transform = prevTrick.Value;
                                    bSetCache = true;
                                }
                                else
                                {
                                    // The trick was removed meanwhile; it is recreated only when
                                    // the GUID still maps to a valid Revit id.
                                    if (supportLink != null)
                                    {
                                        ElementId revitId = supportLink.GetRevitId(prevTrick.Key);
                                        if (ElementId.InvalidElementId != revitId)
                                        {
                                            newTrickData = new TrickTransforms();
                                            newTrickData._rvtId = revitId;
                                            newTrickData._transform = prevTrick.Value;

                                            _uiTrickTransforms.Add(prevTrick.Key, newTrickData);
                                            bSetCache = true;
                                        }
                                    }
                                }
                            }
                            if (bSetCache)
                            {
                                SetCacheTrickTransform(sad, prevTrick.Key);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Tries to fold newChange into the change at pos; the kinds must match, and property
        /// changes must also target the same parameter id. An out-of-range pos asserts and returns
        /// false. On success the replaced object (or, for composed transforms, the earlier
        /// Transform) is saved in uiit when it is given.
        /// </summary>
        internal bool MergeChanges(int pos, ChangeInfo_BasicChange newChange, UndoItemInfoTemp uiit)
        {
            bool merged = false;
            if (pos < 0 || pos >= _changes.Count)
            {
                SCAssert.Assert(false, "Cannot merge change to an invalid entry !");
                return false;
            }

            switch (newChange.ChangeType)
            {
                case SteelElementChangeType.kJointDesignModuleCheck:
                case SteelElementChangeType.kJointDesignModulePresize:
                case SteelElementChangeType.kJointDesignModuleUseDetailedTorsorsChanged:
                case SteelElementChangeType.kJointDesignModuleChanged:
                case SteelElementChangeType.kJointDesignParameterChanged:
                case SteelElementChangeType.kJointDesignEffortsChanged:
                case SteelElementChangeType.kCreateJoint:
                case SteelElementChangeType.kCreateCustomJoint:
                case SteelElementChangeType.kJointTypeOrInputChanged:
                case SteelElementChangeType.kCustomJointTypeOrInputChanged:
                    if (_changes[pos].ChangeType == newChange.ChangeType)
                    {
                        if (uiit != null)
                        {
                            uiit.MergedChange = true;
                            uiit.MergedChangePos = pos;
                            uiit.MergedChangeOld = _changes[pos];
                        }
                        _changes[pos] = newChange;
                        merged = true;
                    }
                    break;
                case SteelElementChangeType.kUpdateBeam:
                    if (_changes[pos].ChangeType == newChange.ChangeType)
                    {
                        if (uiit != null)
                        {
                            uiit.MergedChange = true;
                            uiit.MergedChangePos = pos;
                            uiit.MergedChangeOld = _changes[pos];
                        }
                        _changes[pos] = newChange;
                        merged = true;
                    }
                    break;
                case SteelElementChangeType.kPropChanged:
                    if (_changes[pos].ChangeType == newChange.ChangeType &&
                        (_changes[pos] as ChangeInfo_PropertyChange).ParameterId == (newChange as ChangeInfo_PropertyChange).ParameterId)
                    {
                        if (uiit != null)
                        {
                            uiit.MergedChange = true;
                            uiit.MergedChangePos = pos;
                            uiit.MergedChangeOld = _changes[pos];
                        }
                        _changes[pos] = newChange;
                        merged = true;
                    }
                    break;
                case SteelElementChangeType.kTransformBy:
                    if (_changes[pos].ChangeType == newChange.ChangeType)
                    {
                        merged = true;
                        if (SteelModelSyncState.Instance(_doc).DuringDragging)
                        {
                            if (uiit != null)
                            {
                                uiit.MergedChange = true;
                                uiit.MergedChangePos = pos;
                                uiit.MergedChangeOld = _changes[pos];
                            }
                            _changes[pos] = newChange;
                        }
                        else
                        {
                            ChangeInfo_Transform currChange = _changes[pos] as ChangeInfo_Transform;
                            if (uiit != null)
                            {
                                uiit.MergedChange = true;
                                uiit.MergedChangePos = pos;
                                uiit.MergedChangeTrf = currChange.Transform;
                            }
                            // Outside dragging, transforms are composed into the queued object:
                            // new × old. For example, moves by (1,0,0) and then (0,2,0) leave one
                            // queued move by (1,2,0).
                            currChange.Transform = (newChange as ChangeInfo_Transform).Transform.Multiply(currChange.Transform);
                        }
                    }
                    break;
                case SteelElementChangeType.kSetUserPointPosition:
                    if (_changes[pos].ChangeType == newChange.ChangeType)
                    {
                        if (uiit != null)
                        {
                            uiit.MergedChange = true;
                            uiit.MergedChangePos = pos;
                            uiit.MergedChangeOld = _changes[pos];
                        }
                        merged = true;
                        _changes[pos] = newChange;
                    }
                    break;
                case SteelElementChangeType.kJointDlgChange:
                    if (_changes[pos].ChangeType == newChange.ChangeType)
                    {
                        if (uiit != null)
                        {
                            uiit.MergedChange = true;
                            uiit.MergedChangePos = pos;
                            uiit.MergedChangeOld = _changes[pos];
                        }
                        _changes[pos] = newChange;
                        merged = true;
                    }
                    break;
                // Kinds not listed, such as kDelete, are never merged here.
                default:
                    SCAssert.Assert(false, "Unimplemented change type merging");
                    break;
            }
            return merged;
        }

        /// <summary>
        /// Runs one change in the current transaction. For kTransformBy every target is
        /// transformed, but only the last target's result is returned. A failure id from a property
        /// change is posted as a warning for the first target after the switch.
        /// </summary>
        private bool ExecuteChange(ChangeInfo_BasicChange ci)
        {
            bool retVal = false;
            FailureDefinitionId failureDefinitionId = null;
            Guid asGuid = ci.TargetSteelElementIds.FirstOrDefault();
            switch (ci.ChangeType)
            {
                case SteelElementChangeType.kTransformBy:
                    {
                        foreach (var item in ci.TargetSteelElementIds)
                        {
                            retVal = ChangesFromRvtImpl.TransformByImpl(_doc, item, (ci as ChangeInfo_Transform).Transform, AllowJointTransform);
                        }
                    }
                    break;
                case SteelElementChangeType.kSetUserPointPosition:
                    {
                        ci.Execute(_doc);
                    }
                    break;
                case SteelElementChangeType.kUpdateBeam:
                    {
                        retVal = ci.Execute(_doc);
                    }
                    break;
                case SteelElementChangeType.kPropChanged:
                    {
                        ChangeInfo_PropertyChange pi = ci as ChangeInfo_PropertyChange;
                        if (pi != null)
                        {
                            retVal = ChangesFromRvtImpl.SetParameterValueImpl(_doc, asGuid, pi.ParameterId, pi.ParameterValue, out failureDefinitionId);
                            // The change has now run, so the display-only value held for this
                            // parameter is dropped.
                            RemoveUiTrickParamValue(asGuid, pi.ParameterId);
                        }
                    }
                    break;
                case SteelElementChangeType.kJointDlgChange:
                case SteelElementChangeType.kDelete:
                case SteelElementChangeType.kJointDesignModuleCheck:
                case SteelElementChangeType.kJointDesignModulePresize:
                case SteelElementChangeType.kJointDesignModuleUseDetailedTorsorsChanged:
                case SteelElementChangeType.kJointDesignModuleChanged:
                case SteelElementChangeType.kJointDesignParameterChanged:
                case SteelElementChangeType.kJointDesignEffortsChanged:
                case SteelElementChangeType.kCreateJoint:
                case SteelElementChangeType.kCreateCustomJoint:
                case SteelElementChangeType.kJointTypeOrInputChanged:
                case SteelElementChangeType.kCustomJointTypeOrInputChanged:
                    retVal = ci.Execute(_doc);
                    break;
                default:
                    SCAssert.Assert(false, "Unhandled Rvt change case - unknown change type");
                    break;
            }
            if (failureDefinitionId != null)
            {
                RvtExtWarnings.PostWarning(_doc, asGuid, failureDefinitionId);
            }
            return retVal;

        }

        /// <summary>
        /// Static entry point for joint dialog changes: hands the change to the document's own
        /// ChangesFromRvt; when the document has no attachments the change is ignored.
        /// </summary>
        internal static void RegisterOrApplyJointDlgChange(Autodesk.Revit.DB.Document doc, ChangeInfo_BasicChange ci)
        {
            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(doc);
            if (sad != null)
            {
                sad.RevitChanges.RegisterChange(ci);
            }
        }


        /// <summary>
        /// Empties every collection, including tricks and calculating ids; the cache transforms
        /// already requested are not reverted here.
        /// </summary>
        internal void ClearChanges()
        {
            _changes.Clear();
            _mapObjMergeChanges.Clear();
            _uiTrickTransforms.Clear();
            _uiTrickParamValues.Clear();
            _calculatingIds.Clear();
        }

        internal bool Any()
        {
            return _changes.Any();
        }


        /// <summary>
        /// Returns null when nothing is queued. Otherwise it returns a copy with a fresh Id, so the
        /// live queue can be cleared or keep collecting while the task runs.
        /// </summary>
        internal IASTask GetTask()
        {
            IASTask taskToDo = null;
            if (Any())
            {
                taskToDo = new ChangesFromRvt(this);
                #region Worksharing update
                taskToDo.Id = Guid.NewGuid();
                #endregion
            }
            return taskToDo;
        }

        /// <summary>
        /// A mirroring transform forces propagation on. All queued changes and the base task then
        /// run inside the current write transaction, or inside a new fabrication transaction
        /// committed after both.
        /// </summary>
        public override bool ExecuteSync(bool bPropagateChanges)
        {
            bool bExecuted = true;

            if (!bPropagateChanges && HasMirrorTransformChange)
            {
                bPropagateChanges = true;
            }

            AllowJointTransform = !bPropagateChanges;

            if (_doc != null)
            {
                if (FabricationOnlyTransaction.IsWriteTransactionStarted(_doc))
                {
                    foreach (var change in _changes)
                    {
                        ExecuteChange(change);
                    }
                    bExecuted &= base.Execute(bPropagateChanges);
                }
                else
                {
                    using (FabricationOnlyTransaction t = new FabricationOnlyTransaction(_doc, readOnly: false, fabOnly: true, propagate: bPropagateChanges))
                    {
                        foreach (var change in _changes)
                        {
                            ExecuteChange(change);
                        }
                        bExecuted = base.Execute(bPropagateChanges) & bExecuted;

                        t.Commit();
                    }
                }
            }

            return bExecuted;
        }

        /// <summary>
        /// Unlike ExecuteSync, the changes run in a transaction built for this task, and
        /// base.Execute runs after that transaction has been committed.
        /// </summary>
        public override bool Execute(bool bPropagateChanges)
        {
            bool bExecuted = true;

            if (SteelDwgSettingsManager.Instance.UsingOutOfProcessMechanismForDelayedCalculation)
            {
                SCAssert.Assert(false, "We should not get here anymore!");
            }
            else
            {
                if (!bPropagateChanges && HasMirrorTransformChange)
                {
                    bPropagateChanges = true;
                }

                AllowJointTransform = !bPropagateChanges;


                using (FabricationOnlyTransaction t = new FabricationOnlyTransaction(_doc, this, bPropagateChanges))
                {
                    foreach (var change in _changes)
                    {
                        ExecuteChange(change);
                    }

                    t.Commit();
                }
            }
            bExecuted = base.Execute(bPropagateChanges) & bExecuted;
            return bExecuted;
        }

        /// <summary>
        /// Returns a new set of the GUIDs that currently have trick transforms.
        /// </summary>
        public override ISet<Guid> GetAffectedByUITrickElementIds()
        {
            return _uiTrickTransforms.Keys.ToHashSet();
        }

        /// <summary>
        /// Uses the first change's description when every change has the same runtime type as the
        /// first; otherwise a generic mixed-changes text, and a no-changes text when empty.
        /// </summary>
        public override string Description
        {
            get
            {
                string retVal;
                if (_changes.Count > 0)
                {
                    bool bMixedTrf = false;
                    Type baseChangeType = _changes.First().GetType();
                    ChangeInfo_BasicChange mixChange = null;

                    foreach (ChangeInfo_BasicChange ci in _changes)
                    {
                        if (!bMixedTrf && ci.GetType() != baseChangeType)
                        {
                            bMixedTrf = true;
                            mixChange = ci;
                        }
                    }

                    if (bMixedTrf)
                    {
                        retVal = string.Format(Autodesk.SteelConnectionsDB.Properties.Resources.ChangeInfo_MixedChanges);
                    }
                    else
                    {
                        retVal = _changes.First().Description;
                    }
                }
                else
                {
                    retVal = Autodesk.SteelConnectionsDB.Properties.Resources.ChangeInfo_NoChanges;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Reports the total number of target ids over all changes; for example, changes with 2, 1
        /// and 4 targets give 7. Empty when nothing is queued.
        /// </summary>
        public override string AdditionalInfo
        {
            get
            {
                string retVal = "";
                if (_changes.Count > 0)
                {
                    bool bMixedTrf = false;
                    int itemCount = 0;
                    Type baseChangeType = _changes.First().GetType();
                    ChangeInfo_BasicChange mixChange = null;

                    foreach (ChangeInfo_BasicChange ci in _changes)
                    {
                        if (!bMixedTrf && ci.GetType() != baseChangeType)
                        {
                            bMixedTrf = true;
                            mixChange = ci;
                        }

                        itemCount += ci.TargetSteelElementIds.Count;
                    }

                    retVal = string.Format(Autodesk.SteelConnectionsDB.Properties.Resources.ChangeInfo_NumberOfElements, itemCount);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Appends the kinds of queued changes to the base info. After the eleventh kind is
        /// written, " and others" is added and listing stops.
        /// </summary>
        public override string GetInfo()
        {
            string retStr = base.GetInfo();
            if (retStr == null)
            {
                retStr = "";
            }
            retStr += ", Change(s): ";
            if (_changes == null || !_changes.Any())
            {
                retStr += "None";
            }
            else
            {
                int count = 0;
                foreach (var chg in _changes)
                {
                    retStr += string.Format(" {0}", chg.ChangeType);
                    count++;
                    if (count > 10)
                    {
                        retStr += " and others";
                        break;
                    }
                    if (count > 10) { break; }
                }
            }

            return retStr;
        }

        /// <summary>
        /// True when any queued transform has a negative determinant, that is, it includes a
        /// reflection; for example, a basis with X = (-1,0,0) has determinant -1.
        /// </summary>
        private bool HasMirrorTransformChange
        {
            get
            {
                bool bReturn = false;
                foreach (ChangeInfo_BasicChange change in _changes)
                {
                    ChangeInfo_Transform transActions = change as ChangeInfo_Transform;
                    if (transActions != null)
                    {
                        if (transActions.Transform.Determinant < 0.0)
                        {
                            bReturn = true;
                            break;
                        }
                    }
                }
                return bReturn;
            }
        }

        /// <summary>
        /// Each change reports its affected elements into a RegenClosure; the basic closure is
        /// always returned. Unless only the basic closure is asked for, the support closure is
        /// added and also saved in Support.
        /// </summary>
        public override HashSet<Guid> BuildClosure(bool bBasicClosureOnly)
        {
            HashSet<Guid> closure = new HashSet<Guid>();

            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
            if (sad != null)
            {
                RegenClosure regenClosure = new RegenClosure(sad, true);

                // 1) Changes calculation
                if (_changes != null)
                {
                    // Register closure for original input
                    foreach (var change in _changes)
                    {
                        change.ReportChanges(regenClosure);
                    }
                }

                // Basic closure
                IEnumerable<Guid> basicChanges = regenClosure.getBasicRegenClosure();
                closure.UnionWith(basicChanges);

                if (!bBasicClosureOnly)
                {
                    // Support closure
                    IEnumerable<Guid> supportChanges = regenClosure.getClosureSupport();

                    if (supportChanges != null)
                    {
                        this.Support = new HashSet<Guid>(supportChanges);
                    }
                    closure.UnionWith(supportChanges);
                }
            }

            return closure;
        }



        /// <summary>
        /// Must run before BinaryData so that the closure, default material and associations are
        /// present in the serialized task. The material defaults are set first because the closure
        /// resolution checks against them.
        /// </summary>
        public override void BuildTaskData()
        {
            bool bHasDeletions = false;
            if (_changes != null)
            {
                foreach (var change in _changes)
                {
                    // Deletions can leave an empty closure, so the assertion below applies only
                    // when there are none.
                    bHasDeletions |= (change.ChangeType == SteelElementChangeType.kDelete);
                }
            }

            // gather values for validity checks in constructor of SteelModelChanges
            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
            if (sad != null)
            {
                DefaultSteelMaterial = sad.DefProvider.DefaultMaterial;
                DefaultSteelMaterialId = sad.DefProvider.DefaultMaterialId;
            }

            var closure = BuildClosure(false);
            SteelModelChangesIncrement smChanges = new SteelModelChangesIncrement(closure);
            smChanges.ResolveChanges(_doc, true);
            Closure = smChanges.GetBinaryData();

            if (sad != null)
            {
                // store associations in integer map, that's all we can pass
                _assoc = new Dictionary<Guid, ElementId>();
                foreach (var g in closure)
                {
                    // Only closure members with a valid Revit id are associated.
                    ElementId assRvtId = sad.RevitLink.GetRevitId(g);
                    if (assRvtId != ElementId.InvalidElementId)
                    {
                        _assoc[g] = assRvtId;
                    }
                }
            }
            if (!bHasDeletions)
            {
                SCAssert.Assert(Closure != null, "Why do we have an empty closure?!");
            }
        }

        /// <summary>
        /// Maps each tricked GUID to its main element before looking up the Revit id, so several
        /// sub-elements of one element yield one id.
        /// </summary>
        internal HashSet<ElementId> GetTrickedIds()
        {
            HashSet<ElementId> retVal = new HashSet<ElementId>();

            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
            if (sad != null)
            {
                foreach (var entry in _uiTrickTransforms.Keys)
                {
                    var uid = sad.SubelementsInfo.GetMainElement(entry);

                    ElementId revitId = sad.RevitLink.GetRevitId(uid);
                    if (revitId != ElementId.InvalidElementId)
                    {
                        retVal.Add(revitId);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Replaces the set with the Revit ids of the main elements of uids; when the document or
        /// its attachments are missing the previous set is kept.
        /// </summary>
        internal void StoreCalculatingRvtIds(HashSet<Guid> uids)
        {
            if (_doc != null)
            {
                SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
                if (sad != null)
                {
                    _calculatingIds.Clear();
                    foreach (var uid in uids)
                    {
                        var tmpUid = sad.SubelementsInfo.GetMainElement(uid);

                        ElementId revitId = sad.RevitLink.GetRevitId(tmpUid);
                        if (revitId != ElementId.InvalidElementId)
                        {
                            _calculatingIds.Add(revitId);
                        }
                    }
                }
            }
        }

        internal void RemoveCalculatingRvtIds()
        {
            _calculatingIds.Clear();
        }

        /// <summary>
        /// Returns the live set, so later Store or Remove calls change what callers hold.
        /// </summary>
        internal HashSet<ElementId> GetCalculatingRvtIds()
        {
            return _calculatingIds;
        }

        /// <summary>
        /// Converts the Revit id to its steel GUID and reports whether any queued change targets
        /// it; false with no attachments, no link or an empty queue.
        /// </summary>
        internal bool ElementHasPendingChanges(ElementId elemId)
        {
            bool bRet = false;
            SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(_doc);
            if (sad == null)
            {
                return bRet;
            }
            RvtExtLink asLink = sad.RevitLink;
            if (asLink == null)
            {
                return bRet;
            }

            foreach (var change in _changes)
            {
                Guid extId = asLink.GetExtUniqueId(elemId);
                if (change.TargetSteelElementIds.Contains(extId))
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Uses the basic closure only, stores its Revit ids and returns the same live set as
        /// GetCalculatingRvtIds.
        /// </summary>
        internal HashSet<ElementId> SetupCalculatingElements()
        {
            HashSet<ElementId> retVal = new HashSet<ElementId>();
            var calcUids = BuildClosure(true);
            if (calcUids != null)
            {
                StoreCalculatingRvtIds(calcUids);
            }

            retVal = GetCalculatingRvtIds();

            return retVal;
        }

        #region IDisposable

        /// <summary>
        /// On disposing, disposes trick transforms, stored parameter values and queued changes, all
        /// of which a copy made by the copy constructor may share. Fields are nulled even when not
        /// disposing, and disposedValue makes later calls skip to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_uiTrickTransforms != null)
                    {
                        foreach (var ttpair in _uiTrickTransforms.Values)
                        {
                            ttpair._transform.Dispose();
                            ttpair._transform = null;
                        }
                    }
                    if (_uiTrickParamValues != null)
                    {
                        foreach (var ttpair in _uiTrickParamValues.Values)
                        {
                            if (ttpair != null)
                            {
                                foreach (var tp in ttpair.Values)
                                {
                                    tp.Dispose();
                                }
                            }
                        }
                    }
                    if (_changes != null)
                    {
                        foreach (var ch in _changes)
                        {
                            ch.Dispose();
                        }
                    }
                }

                _changes = null;
                _mapObjMergeChanges = null ;
                _uiTrickTransforms = null;
                _uiTrickParamValues = null;
                _calculatingIds = null;
                _assoc = null;
                _doc = null;
                disposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
