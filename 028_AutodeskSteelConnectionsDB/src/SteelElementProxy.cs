/*
 * Exposes one steel-model object, identified by an external id inside a Revit document, through
 * the ISteelElement interface. Read methods resolve the object through SteelModelManager inside a
 * FabricationReadOnlyTransaction, read from it, and fall back to false, an empty list, Guid.Empty,
 * InvalidElementId or null when the id, the attachment document or the object is missing. Edits
 * are never applied to the steel object here: they are wrapped as ChangeInfo objects and
 * registered on the attachment document's RevitChanges queue, and they are skipped while the
 * document's sync state disables Revit reactors. Parameter support fits together as a set: the
 * list methods pick parameter ids by object type, GetParameterValue and SetParameterValue share
 * the stored UI values, and IsParameterModifiable ANDs several per-type rule sets. When auditing
 * is enabled, constructors check the calling thread and the slower calls record their time with a
 * Stopwatch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Autodesk.AdvanceSteel;
using Autodesk.AdvanceSteel.Arrangement;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Contours;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnectionsDB.Audit;
using Autodesk.SteelConnectionsDB.FamilyProfile;
using Autodesk.SteelConnectionsDB.Utils;
using Connector = Autodesk.AdvanceSteel.Modelling.Connector;
using Plane = Autodesk.Revit.DB.Plane;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// The proxy holds only the document and the external id, so it is cheap to create and keeps no
    /// cached steel data. Every method looks the steel object up again, which means results follow
    /// the current model state rather than the state at construction. A null _extId makes the proxy
    /// inert: nearly every method checks it first and returns its default result.
    /// </summary>
    internal class SteelElementProxy : ISteelElement
    {
        /// <summary>
        /// Document used for every attachment lookup, every read-only transaction and every Revit
        /// element or failure call made by this proxy.
        /// </summary>
        Document _doc = null;
        /// <summary>
        /// Pairs the object's Guid with the model id of the document's steel attachments. It stays
        /// null when the first constructor finds no attachments, and the internal constructor may
        /// also store null.
        /// </summary>
        ExtObjectId _extId = null;
        public GeometryObject Geometry { get; set; }
        
        /// <summary>
        /// The model id comes from the attachment document at construction time. If GetAttachments
        /// returns null, no id is built and all later calls return their defaults instead of
        /// failing.
        /// </summary>
        public SteelElementProxy(Document doc, Guid uid)
        {
            _doc = doc;
            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (sattDoc != null)
            {
                _extId = new ExtObjectId()
                {
                    ExtId = uid,
                    ModelId = sattDoc.ExtModelId
                };
            }
            // With auditing on, use from any thread other than the one recorded as main is
            // reported through SCAssert. The object is still constructed afterwards.
            if (SteelDwgSettingsManager.Instance.EnableAudit && Thread.CurrentThread.ManagedThreadId != SteelModelManager.MainThreadId)
                SCAssert.Assert(false, "Using Steel objects on a thread other than main");
        }

        /// <summary>
        /// Takes an already built ExtObjectId as is, so its model id is not checked against the
        /// document's current attachments. The same thread audit as the public constructor applies.
        /// </summary>
        internal SteelElementProxy(Document doc, ExtObjectId extId)
        {
            _doc = doc;
            _extId = extId;
            if (SteelDwgSettingsManager.Instance.EnableAudit && Thread.CurrentThread.ManagedThreadId != SteelModelManager.MainThreadId)
                SCAssert.Assert(false, "Using Steel objects on a thread other than main");
        }

        /// <summary>
        /// Valid means a non-null id, a non-empty Guid and a steel object that SteelModelManager
        /// can still resolve. Unlike most other methods, it does not check for attachments first
        /// and relies on the lookup alone.
        /// </summary>
        public bool IsValid()
        {
            bool isValid = false;
            if (_extId != null && _extId.ExtId != Guid.Empty)
            {
                // The lookup runs inside a read-only transaction, the same wrapper every steel
                // read in this class uses; the using block disposes it as soon as the object has
                // been checked.
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    if (null != filerObj)
                        isValid = true;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Maps the steel object to a GeomObjectType through
        /// SteelModelManager.GetAssociatedObjectType and returns kInvalid when the id, the
        /// attachments or the mapping is missing. A missing id is reported unless the document is
        /// closing, when that case is expected.
        /// </summary>
        public GeomObjectType GetObjectType()
        {
            GeomObjectType geomObjType = GeomObjectType.kInvalid;

            if (_extId == null)
            {
                if (!SteelModelSyncState.DuringClose)
                    SCAssert.Assert(false, "Asking for invalid object type");
                return geomObjType;
            }

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc == null)
                return geomObjType;

            using (new FabricationReadOnlyTransaction(_doc))
            {
                try
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    SteelModelManager.GetAssociatedObjectType(filerObj, out geomObjType);
                    // In audit mode a kInvalid result is reported, except for the four listed
                    // steel types, which may map to kInvalid without a report. A new steel type
                    // that should map to kInvalid silently has to be added to this list.
                    if (SteelDwgSettingsManager.Instance.EnableAudit &&
                        !(filerObj is ExternalConElement) &&
                        !(filerObj is PlateFeatWeldFillet) &&
                        !(filerObj is PlateFeatWeldPreparation) &&
                        !(filerObj is UserDefinedPoint)
                        )
                        SCAssert.Assert(geomObjType != GeomObjectType.kInvalid, "Incorrect object type returned");
                }
                catch (Exception e)
                {
                    // Any exception from the lookup or mapping is reported and swallowed. The
                    // caller then receives whatever type was set before the throw, usually
                    // kInvalid.
                    SCAssert.Assert(false, e);
                }
            }

            return geomObjType;
        }

        /// <summary>
        /// Reads only the attachment document's stored UI transform for this Guid, so no
        /// transaction is opened. The result is null when no transform is stored, the id is null or
        /// there are no attachments.
        /// </summary>
        public Transform GetTrickTransform()
        {
            Transform result = null;
            if (_extId != null)
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (sattDoc != null)
                    sattDoc.HasUiTrickTransform(_extId.ExtId, out result);
            }
            return result;
        }

        /// <summary>
        /// Fills segd with the steel object's geometry and reports whether any geometry came back.
        /// Serialized graphical data is loaded first and passed to
        /// SteelGraphicsUtilities.GetGraphics together with the bShowDrivenFeatures flag; the three
        /// lists and the transform are then handed to segd in one call. A null segd returns false
        /// without touching the model, but the audit time is still recorded.
        /// </summary>
        public bool GetGraphics(bool bShowDrivenFeatures, SteelElementGeometryData segd)
        {
            bool bRetVal = false;
            if (_extId == null)
            {
                if (!SteelModelSyncState.DuringClose)
                    SCAssert.Assert(false, "Asking graphics for missing object");
                return bRetVal;
            }

            System.Diagnostics.Stopwatch sw = null;
            if (SteelDwgSettingsManager.Instance.EnableAudit)
                sw = Stopwatch.StartNew();

            if (null != segd)
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (sattDoc != null)
                {
                    FilerObject.eObjectType filerObjType = FilerObject.eObjectType.kUnknown;
                    using (new FabricationReadOnlyTransaction(_doc))
                    {
                        // This lookup passes the bare Guid (_extId.ExtId) rather than the
                        // ExtObjectId that the other methods use.
                        FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId.ExtId);
                        if (null != filerObj)
                        {
                            filerObjType = filerObj.Type();
                            var serializedData = AsyncRvtDataSerializer.LoadGraphicalData(filerObj);
                            IList<GeometryObject> geomObjs = null;
                            IList<GeometryObject> geomObjsReference = null;
                            IList<GeometryObject> geomObjsTemplate = null;
                            Transform trick = null;

                            // The true argument and bShowDrivenFeatures are passed straight
                            // through; all four out values come back from this one call and are
                            // stored unchanged in segd.
                            SteelGraphicsUtilities.GetGraphics(_doc, filerObj, out geomObjs, out geomObjsReference, out geomObjsTemplate, out trick, serializedData,
                                true, bShowDrivenFeatures);
                            segd.SetGraphics(geomObjs, geomObjsReference, geomObjsTemplate, trick);
                            // True when at least one list exists, even if it is empty. For
                            // example, geometry null, reference list non-null and template null
                            // gives true; all three null gives false.
                            bRetVal = geomObjs != null || geomObjsReference != null || geomObjsTemplate != null;
                        }
                        else
                        {
                            SCAssert.Assert(false, "Asking graphics for missing object");
                        }
                    }
                }
            }

            // Stopping sw relies on the same EnableAudit flag that created it at the start of the
            // method.
            if (SteelDwgSettingsManager.Instance.EnableAudit)
            {
                sw.Stop();
                Timers.Instance.AddTime("CalcGraphics", sw.ElapsedMilliseconds);
            }

            return bRetVal;
        }

        /// <summary>
        /// Only connection objects of type UserAutoConstructionObject have a connection type. Their
        /// NewRuleTypeRunName is looked up in ConnectionTypesContainer, and the palette item's
        /// TypeId is returned. Guid.Empty is returned for other objects, for an empty run name, for
        /// an unknown run name, or when the attachments or their Revit link are missing.
        /// </summary>
        public Guid GetConnectionTypeGuid()
        {
            Guid connTypeGuid = Guid.Empty;

            if (_extId == null)
                return connTypeGuid;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc == null)
                return connTypeGuid;
            var rel = sattDoc.RevitLink;
            if (rel == null)
                return connTypeGuid;

            using (new FabricationReadOnlyTransaction(_doc))
            {
                try
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    if (filerObj is UserAutoConstructionObject)
                    {
                        UserAutoConstructionObject userAutoConstObj = filerObj as UserAutoConstructionObject;
                        string runName = userAutoConstObj.NewRuleTypeRunName;

                        if (!string.IsNullOrEmpty(runName))
                        {
                            PaletteItem paletteItem = ConnectionTypesContainer.Instance.GetStructuralConnectionData(runName);

                            if (paletteItem != null)
                                connTypeGuid = paletteItem.TypeId;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from the lookup are reported and swallowed, and Guid.Empty is
                    // then returned.
                    SCAssert.Assert(false, e);
                }
            }
            return connTypeGuid;
        }

        /// <summary>
        /// Queues a transform for the steel object instead of moving it now. It returns false when
        /// the id is null, while reactors are disabled or when there are no attachments. An
        /// identity transform queues nothing but still returns true, so callers see success for a
        /// no-op move.
        /// </summary>
        public bool TransformBy(Transform transform)
        {
            bool retVal = false;
            if (_extId == null)
                return retVal;

            // While the sync state disables Revit reactors, the change is dropped and false is
            // returned; no timing is recorded in that case.
            if (SteelModelSyncState.Instance(_doc).DisableRvtReactors)
                return retVal;

            System.Diagnostics.Stopwatch sw = null;
            if (SteelDwgSettingsManager.Instance.EnableAudit)
                sw = Stopwatch.StartNew();

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (null != sattDoc)
            {
                var extId = _extId.ExtId;
                if (Guid.Empty != extId)
                {
                    if (!transform.IsIdentity)
                    {
                        // The change carries a set of Guids even though only this object's Guid is
                        // added.
                        HashSet<Guid> set = new HashSet<Guid>();
                        set.Add(extId);
                        // A copy is handed to the change by ref, so the queued change does not
                        // share the caller's Transform instance.
                        Transform t = new Transform(transform);
                        ChangeInfo_BasicChange ct = new ChangeInfo_Transform(set, ref t);
                        sattDoc.RevitChanges.RegisterChange(ct);
                    }

                    retVal = true;
                }
                else
                {
                    SCAssert.Assert(false, "Asking to change as element that does not exist");
                }
            }

            if (SteelDwgSettingsManager.Instance.EnableAudit)
            {
                sw.Stop();
                Timers.Instance.AddTime("RegisterChange-Transform", sw.ElapsedMilliseconds);
            }

            return retVal;
        }

        /// <summary>
        /// Queues a ChangeInfo_UserPointPosition with the new position; the steel point itself is
        /// not moved here. The same guards as TransformBy apply, but there is no identity shortcut
        /// and no timing.
        /// </summary>
        public bool SetUserDefinedPointPosition(XYZ pos)
        {
            bool retVal = false;

            if (_extId == null)
                return retVal;

            if (SteelModelSyncState.Instance(_doc).DisableRvtReactors)
                return retVal;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (null != sattDoc)
            {
                var extId = _extId.ExtId;
                if (Guid.Empty != extId)
                {
                    ChangeInfo_BasicChange ct = new ChangeInfo_UserPointPosition(extId, pos);
                    sattDoc.RevitChanges.RegisterChange(ct);

                    retVal = true;
                }
                else
                {
                    SCAssert.Assert(false, "Asking to change as element that does not exist");
                }
            }

            return retVal;
        }

        /// <summary>
        /// Decides whether a Revit element's edit can still be pushed to its steel object, and
        /// detaches the steel side when it cannot. The element is concrete, dynamic (not concrete,
        /// not unfolded and without structural definition data), or neither. The steel properties
        /// are cleared when a non-concrete element has no graphics, or when a concrete or dynamic
        /// element does. Either concrete or dynamic, or missing graphics, sets
        /// bUpdateBeamMakesSense to false. When there are no properties or no attachments, the flag
        /// stays true.
        /// </summary>
        private void CheckAndDisconnectASElementIfNecessary(ElementId id, Guid asUid, RvtExtLink rel, out bool bUpdateBeamMakesSense)
        {
            bUpdateBeamMakesSense = true;
            Element e = _doc.GetElement(id);
            bool isConcrete = ElementSelection.IsConcreteObject(e);
            bool isDynamic = false;
            if (!isConcrete && !(e.IsUnfolded()) && DynamicProfiles.GetStructuralElementDefinitionData(_doc, id) == null)
                isDynamic = true;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (null != sattDoc)
            {
                bool changedTopology = false;
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    SteelElementProperties sep = SteelElementProperties.GetSteelElementProperties(e);
                    if (sep != null)
                    {
                        bool clearSep = false;
                        // Worked cases: a plain steel element without graphics gives false and
                        // clears; a concrete element with graphics gives false and clears; a
                        // concrete element without graphics gives false and keeps its properties;
                        // a plain element with graphics keeps true and clears nothing.
                        if (isConcrete == false && sep.HasGraphics == false)
                        {
                            bUpdateBeamMakesSense = false;
                            clearSep = true;
                        }
                        else if (isConcrete || isDynamic)        //if we removed sleeve from a concrete object and it doesn't have graphics we don't want to just clear the sep                        
                        {
                            bUpdateBeamMakesSense = false;
                            if (sep.HasGraphics)
                                clearSep = true;
                        }
                        if (clearSep)
                        {
                            // The object checked and opened is the one the Revit link maps to this
                            // element id, while the deletion below is reported for asUid as passed
                            // in.
                            Guid asObjGuid = rel.GetExtUniqueId(id);
                            if (SteelModelManager.Instance.ObjectExists(_doc, asObjGuid))
                            {
                                // Warnings are posted before the deletion is reported, while the
                                // steel object and its driven connections can still be walked.
                                ActiveConstructionElement ace = SteelModelManager.Instance.GetASObject(_doc, asObjGuid) as ActiveConstructionElement;
                                //Post failure for connections attached to AS object(for specifying connection failure cause)
                                PostWarningsForConnOnDisconnectedObject(ace, rel);
                                SteelModelDynamicUpdater.ElementsDeleted(_doc, new Guid[] { asUid });
                                changedTopology = true;
                            }
                            // The properties are removed whenever clearSep is set, even when no
                            // steel object was found to delete.
                            if (SteelElementProperties.GetSteelElementProperties(e) != null)
                            {
                                SteelElementProperties.RemoveFromElement(e);
                            }
                        }
                    }
                }
                // The kDelete change is registered only after the read-only transaction has
                // closed, and only when a steel object was actually found and reported deleted.
                if (changedTopology)
                {
                    ChangeInfo_BasicChange ct = new ChangeInfo_BasicChange(SteelElementChangeType.kDelete,
          new HashSet<Guid>() { asUid });
                    sattDoc.RevitChanges.RegisterChange(ct);
                }
            }

        }

        /// <summary>
        /// Walks down from a steel element through the connections it drives. Each driven
        /// AutoConstructionObject that has a non-empty Guid mapped to a Revit element gets two
        /// warnings. The walk then recurses into every element that connection drives. Driven
        /// objects that are not AutoConstructionObject are skipped together with their subtrees,
        /// and the recursion ends where GetFilerObject does not yield an ActiveConstructionElement.
        /// </summary>
        private void PostWarningsForConnOnDisconnectedObject(ActiveConstructionElement ace, RvtExtLink rel)
        {
            //downwards traverse
            if (null == ace || rel == null)
                return;
            var count = ace.NumberOfDrivenConObj;
            for (int i = 0; i < count; i++)
            {
                PassiveConstructionObject pco = ace.GetDrivenConObj(i);
                AutoConstructionObject autoConstObj = pco as AutoConstructionObject;
                if (null != autoConstObj)
                {
                    Guid connUid = pco.GetUniqueId();
                    if (Guid.Empty != connUid)
                    {
                        ElementId rvtId = rel.GetRevitId(connUid);
                        // Connections without a Revit counterpart get no warning, but their driven
                        // elements are still visited below.
                        if (ElementId.InvalidElementId != rvtId)
                        {
                            RvtExtWarnings.PostWarning(_doc, rvtId, RvtExtWarnings.ConnectionFailedWarning);
                            RvtExtWarnings.PostWarning(_doc, rvtId, RvtExtWarnings.InvalidNoInputObjects);
                        }
                    }
                    var drivens = autoConstObj.Drivens;
                    foreach (var handle in drivens)
                    {
                        var asElem = FilerObject.GetFilerObject(handle) as ActiveConstructionElement;
                        PostWarningsForConnOnDisconnectedObject(asElem, rel);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a Revit element's current data to its steel object. It runs only when reactors
        /// are enabled, the id is set and this Guid is not in the sync state's ChangesFromAS set.
        /// It reads ObjectData from the element, lets CheckAndDisconnectASElementIfNecessary detach
        /// the steel side if needed, validates the data, and queues a ChangeInfo_ObjectChange only
        /// when both the update flag and the validation pass. Validation failures are posted as
        /// Revit failures in either case.
        /// </summary>
        public void UpdateFrom(ElementId id)
        {
            System.Diagnostics.Stopwatch sw = null;
            if (SteelDwgSettingsManager.Instance.EnableAudit)
                sw = Stopwatch.StartNew();

            if (!SteelModelSyncState.Instance(_doc).DisableRvtReactors && _extId != null &&
                !SteelModelSyncState.Instance(_doc).ChangesFromAS.Contains(_extId.ExtId))
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (null != sattDoc)
                {
                    RvtExtLink rel = sattDoc.RevitLink;
                    var asObjId = _extId.ExtId;
                    if (Guid.Empty != asObjId)
                    {
                        // A missing element ends the call quietly; this null check also guarantees
                        // a non-null element to CheckAndDisconnectASElementIfNecessary, which uses
                        // it without checking.
                        Element rvtElement = _doc.GetElement(id);
                        if (null != rvtElement)
                        {
                            ObjectData objectData = rvtElement.GetObjectData(_doc);
                            // An element without object data is treated as carrying a default
                            // ObjectData, so validation and the later steps still run.
                            if (objectData == null)
                                objectData = new ObjectData();

                            bool updateBeamMakesSense = false;
                            // This must run before the data is queued, because it may delete the
                            // steel object and clear the element's steel properties, which is
                            // exactly the case where updateBeamMakesSense comes back false.
                            CheckAndDisconnectASElementIfNecessary(id, asObjId, rel, out updateBeamMakesSense);

                            //Check if Data is valid
                            List<FailureDefinitionId> errMsgIds = null;
                            bool isDataValid = objectData.IsDataValid(out errMsgIds);
                            if (updateBeamMakesSense && isDataValid)
                            {
                                // The material name has to be registered for the steel side before
                                // the change is queued; the assertion reports a name that comes
                                // back different from the one registered.
                                if (!string.IsNullOrEmpty(objectData.Material))
                                {
                                    string matToReg = HelperMethods.RegisterMaterialForASElement(objectData.Material, _doc);
                                    SCAssert.Assert(objectData.Material == matToReg, "Material for AS element not registered in map!");
                                }
                                ChangeInfo_BasicChange ct = new ChangeInfo_ObjectChange(asObjId, ref objectData);
                                sattDoc.RevitChanges.RegisterChange(ct);
                            }
                            // Failures are posted even when no change was queued. For example,
                            // invalid data with two error ids queues nothing and posts two
                            // FailureMessages, both with this element as the failing element.
                            if (errMsgIds != null && errMsgIds.Any())
                            {
                                foreach (FailureDefinitionId errMsgId in errMsgIds)
                                {
                                    //posting failure
                                    var failure = new FailureMessage(errMsgId);
                                    failure.SetFailingElement(id);
                                    _doc.PostFailure(failure);
                                }
                            }
                        }
                    }
                    else
                    {
                        SCAssert.Assert(false, "Asking to change as element that does not exist");
                    }
                }
            }

            if (SteelDwgSettingsManager.Instance.EnableAudit)
            {
                sw.Stop();
                Timers.Instance.AddTime("RegisterChange-beams", sw.ElapsedMilliseconds);
            }
        }


        /// <summary>
        /// Returns the Revit id of the steel object's independent driver, as found by
        /// SteelModelUtilities.GetIndependentDriver, so the list holds zero or one entry. It is
        /// empty when the id or attachments are missing, the object cannot be resolved, there is no
        /// driver, or the driver's handle has no Revit counterpart. Exceptions are reported and
        /// leave the list empty.
        /// </summary>
        public void GetDeletionChildrenIds(out IList<ElementId> idsToDelete)
        {
            idsToDelete = new List<ElementId>();
            if (_extId == null)
                return;

            var model = SteelModelManager.Instance.GetAttachments(_doc);
            if (null != model)
            {
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    try
                    {
                        FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                        if (null != filerObj)
                        {
                            var iDriver = SteelModelUtilities.GetIndependentDriver(filerObj);
                            if (iDriver != null)
                            {
                                ElementId driverId = model.RevitLink.GetRevitId(iDriver.Handle);
                                if (ElementId.InvalidElementId != driverId)
                                {
                                    idsToDelete.Add(driverId);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }
                }
            }
        }


        /// <summary>
        /// Lists the Guids of elements the steel AtomicElement reports as connected. Ids that no
        /// longer resolve are skipped. A non-atomic or missing object triggers the assertion and
        /// returns an empty list. This method resolves objects directly without checking the
        /// attachment document first.
        /// </summary>
        public IList<Guid> GetConnectedElementsUids()
        {
            var ids = new List<Guid>();
            if (_extId != null)
            {
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    AtomicElement filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId) as AtomicElement;
                    SCAssert.Assert(null != filerObj, "Can't open AtomicElement");
                    if (null != filerObj)
                    {
                        IEnumerable<ObjectId> connectedIds;
                        filerObj.GetConnectedElements(out connectedIds);
                        foreach (var connElemId in connectedIds)
                        {
                            FilerObject connObj = SteelModelManager.Instance.GetASObject(_doc, connElemId);
                            if (connObj != null)
                            {
                                var uid = connObj.GetUniqueId();
                                ids.Add(uid);
                            }
                        }
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// Returns the Guids of a connection's input objects, in the order InputObjects yields
        /// them. Objects that are not UserAutoConstructionObject give an empty list, and exceptions
        /// are reported and give whatever was collected so far.
        /// </summary>
        public IList<Guid> GetConnectionInputIds()
        {
            IList<Guid> ids = new List<Guid>();
            if (_extId == null)
                return ids;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc == null)
                return ids;

            using (new FabricationReadOnlyTransaction(_doc))
            {
                try
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    if (filerObj is UserAutoConstructionObject)
                    {
                        UserAutoConstructionObject auco = filerObj as UserAutoConstructionObject;
                        foreach (var obj in auco.InputObjects)
                        {
                            ids.Add(obj.GetUniqueId());
                        }
                    }
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, e);
                }
            }
            return ids;
        }

        /// <summary>
        /// Reads the Revit subelement key from the attachment document's SubelementsInfo, so no
        /// steel object is opened. It returns -1 when the id or attachments are missing; otherwise
        /// it returns whatever GetRvtSubelementId gives.
        /// </summary>
        public int GetSubelementKey()
        {
            int key = -1;
            if (_extId != null)
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (sattDoc != null)
                {
                    SubelementsInfo si = sattDoc.SubelementsInfo;
                    key = si.GetRvtSubelementId(_extId.ExtId);
                }
            }
            return key;
        }

        /// <summary>
        /// Returns three parallel lists filled from one dictionary pass, so entry i of each list
        /// describes the same subelement: its Guid, its Revit key and its direct parent. Their
        /// order is the dictionary's enumeration order. All three are empty, not null, when the id
        /// or attachments are missing.
        /// </summary>
        public void GetSubelementsIds(out IList<Guid> subelements, out IList<int> subelementsKeys, out IList<Guid> directParents)
        {
            subelements = new List<Guid>();
            subelementsKeys = new List<int>();
            directParents = new List<Guid>();

            if (_extId != null)
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (sattDoc != null)
                {
                    var ids = sattDoc.SubelementsInfo.GetSubelementsIds(_doc, _extId.ExtId);
                    foreach (var elem in ids.Values)
                    {
                        subelements.Add(elem.subId);
                        subelementsKeys.Add(elem.rvtSubId);
                        directParents.Add(elem.directParentId);
                    }
                }
            }
        }

        /// <summary>
        /// For a UserDefinedConnectionInstance, maps each driven object's handle to its Revit
        /// element id through the Revit link. Handles without a valid Revit id are dropped, so the
        /// result may be shorter than Drivens. Any other object type gives an empty list, and
        /// exceptions are reported and keep the ids gathered so far.
        /// </summary>
        public IList<ElementId> GetSimpleComponentIds()
        {
            IList<ElementId> subElementsIds = new List<ElementId>();
            if (_extId == null)
                return subElementsIds;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc != null)
            {
                RvtExtLink rel = sattDoc.RevitLink;
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    try
                    {
                        FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                        UserDefinedConnectionInstance connectionInstance = filerObj as UserDefinedConnectionInstance;

                        if (null != connectionInstance)
                        {
                            var drivenElements = connectionInstance.Drivens;
                            if (drivenElements != null)
                            {
                                foreach (var drivenId in drivenElements)
                                {
                                    //skip if object id is null, otherwise open fails
                                    if ("" == drivenId.Handle)
                                        continue;
                                    ElementId subElemId = rel.GetRevitId(drivenId.Handle);
                                    if (ElementId.InvalidElementId != subElemId)
                                        subElementsIds.Add(subElemId);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }
                }
            }
            return subElementsIds;
        }


        /// <summary>
        /// Returns the Revit id of the object that drives this construction element, or
        /// InvalidElementId when there is no id, no attachments, no driving object or an empty
        /// handle. The handle comes from a round trip through the drawing's representation id,
        /// which the inline comment explains.
        /// </summary>
        public ElementId GetDriverId()
        {
            ElementId driverId = ElementId.InvalidElementId;
            if (_extId == null)
                return driverId;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc != null)
            {
                RvtExtLink rel = sattDoc.RevitLink;
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    try
                    {
                        FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                        ConstructionElement connectionInstance = filerObj as ConstructionElement;
                        if (null != connectionInstance)
                        {
                            var drivingPCO = connectionInstance.DrivingPassiveConstructionObject;
                            if (null != drivingPCO)
                            {
                                //to compare handles we should get the id of the dwg file first, then open the object from it.
                                var dwgOId = DatabaseManager.GetReprId(drivingPCO);
                                var asOid = DatabaseManager.GetFilerObjectId(dwgOId);
                                // An empty handle would have no Revit counterpart, so the lookup
                                // is skipped and InvalidElementId stays the result.
                                if ("" != asOid.Handle)
                                    driverId = rel.GetRevitId(asOid.Handle);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }
                }
            }
            return driverId;
        }

        /// <summary>
        /// Decides whether the UI may edit a parameter, with the checks in this order. A null id
        /// gives false. Missing attachments or an unresolved object give true. A stored UI
        /// hole-type value locks every other parameter. A connection-driven beam locks all but
        /// material; other active elements need all four helper checks. Autoname on a subelement
        /// bolt or anchor pattern, and RID on a subelement cut feature, are locked last. Exceptions
        /// are reported and return the value computed so far.
        /// </summary>
        public bool IsParameterModifiable(ElementId paramId)
        {
            if (_extId == null)
                return false;
            bool isParamModifiable = true;
            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc != null)
            {
                var extId = _extId.ExtId;
                ParameterValue attachedParamValue = null;
                // While a hole-type change is pending as a UI value, only the hole type itself
                // stays open to further checks; every other parameter is refused at once, in line
                // with GetParameterValue returning null for them.
                if (paramId != new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE) &&
                    sattDoc.HasUiTrickParamValue(extId, new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE), out attachedParamValue))
                    return false;
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    try
                    {
                        FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                        if (null != filerObj)
                        {
                            if (filerObj is ActiveConstructionElement)
                            {
                                var ace = filerObj as ActiveConstructionElement;
                                // Example: a beam driven by a UserAutoConstructionObject asked for
                                // its section shape gives false without running the helpers; asked
                                // for material, it falls through to the helpers, which have no
                                // rule for material and so leave it true.
                                if (ace.IsKindOf(FilerObject.eObjectType.kBeam) && paramId != new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL) &&
                                    ace.HasDrivingPassiveConstructionObject && ace.DrivingPassiveConstructionObject is UserAutoConstructionObject)
                                {
                                    isParamModifiable = false;
                                }
                                else
                                {
                                    // The && chain stops at the first false, so later helpers are
                                    // skipped. The weld and contour helpers call
                                    // GetParameterValue, which sees stored UI values before the
                                    // model.
                                    isParamModifiable = IsArrangerParameterModifiable(paramId, ace) &&
                                                        IsWeldParameterModifiable(paramId, ace) &&
                                                        IsContourParameterModifiable(paramId, ace) &&
                                                        CheckAttributeStatus(paramId, ace);
                                }

                                // This runs after the helper result and can only turn it to false,
                                // and only for subelement bolt or anchor patterns.
                                if (paramId == new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_AUTONAME))
                                {
                                    var rvtReference = SteelElementProperties.GetReference(_doc, _extId.ExtId);
                                    if (rvtReference != null && rvtReference.ElementReferenceType == ElementReferenceType.REFERENCE_TYPE_SUBELEMENT)
                                    {
                                        if (ace.IsKindOf(FilerObject.eObjectType.kScrewBoltPattern) || ace.IsKindOf(FilerObject.eObjectType.kAnchorPattern))
                                            return false;
                                    }
                                }
                            }
                            // GetObjectType opens its own read-only transaction inside this one.
                            // The rule applies to any resolved object, not only active
                            // construction elements.
                            if (GetObjectType() == GeomObjectType.kCutFeature)
                            {
                                var rvtReference = SteelElementProperties.GetReference(_doc, _extId.ExtId);
                                if (rvtReference != null && rvtReference.ElementReferenceType == ElementReferenceType.REFERENCE_TYPE_SUBELEMENT &&
                                    paramId == new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_RID))
                                    return false;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }
                }
            }
            return isParamModifiable;
        }

        /// <summary>
        /// Applies only to WeldPattern; every other element gets true. The current weld type is
        /// read through GetParameterValue, so a stored UI value counts before the model value.
        /// Shape and size of passes 1 to 5 and the shape of pass 6 need a weld type other than
        /// kNone. The pass 6 size and detail passes 1 to 3 depend on IsLowerWeldingChangeable for
        /// that type. The detail parameter follows IsLowerWeldingChangeable alone. A missing or
        /// non-integer weld type leaves true.
        /// </summary>
        private bool IsWeldParameterModifiable(ElementId paramId, ActiveConstructionElement ace)
        {
            WeldPattern weldPattern = ace as WeldPattern;
            if (null == weldPattern)
                return true;

            bool isParamModifiable = true;
            switch (paramId.IntegerValue)
            {
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE:
                    isParamModifiable = true;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_01:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_01:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_02:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_02:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_03:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_03:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_04:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_04:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_05:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_05:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_06:
                    {
                        ParameterValue weldPatternType = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE));
                        if (null != weldPatternType && weldPatternType is IntegerParameterValue)
                        {
                            var wpType = (WeldPattern.eWeldType)(weldPatternType as IntegerParameterValue).Value;
                            isParamModifiable = wpType != WeldPattern.eWeldType.kNone;
                        }
                        break;
                    }
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_06:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_01:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_01:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_02:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_02:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_03:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_03:
                    {
                        ParameterValue weldPatternType = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE));
                        ParameterValue weldDetail = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL));
                        if (null != weldPatternType && weldPatternType is IntegerParameterValue
                            && null != weldDetail && weldDetail is IntegerParameterValue)
                        {
                            var wpType = (WeldPattern.eWeldType)(weldPatternType as IntegerParameterValue).Value;
                            var wpDetail = (WeldPattern.eWeldType)(weldDetail as IntegerParameterValue).Value;
                            var isChangeable = SteelModelLibrary.Instance.IsLowerWeldingChangeable(wpType);
                            // If the type's lower welding is changeable, the detail must not be
                            // kNone; otherwise the type itself must not be kNone. Example: weld
                            // type kNone with changeable false gives false; a changeable type with
                            // detail kNone also gives false.
                            isParamModifiable = (!isChangeable && wpType != WeldPattern.eWeldType.kNone) ||
                                (isChangeable && wpDetail != WeldPattern.eWeldType.kNone);
                        }
                        break;
                    }
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL:
                    {
                        ParameterValue weldPatternType = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE));
                        if (null != weldPatternType && weldPatternType is IntegerParameterValue)
                        {
                            var wpType = (WeldPattern.eWeldType)(weldPatternType as IntegerParameterValue).Value;
                            isParamModifiable = SteelModelLibrary.Instance.IsLowerWeldingChangeable(wpType);
                        }
                        break;
                    }
            }
            return isParamModifiable;
        }


        /// <summary>
        /// Restricts bolt row and column counts by arranger layout. Plain counts are locked for
        /// InfinitMidScrewBoltPattern and, for holes, connectors and anchor patterns, for any
        /// arranger that is not kRectBound. Oriented counts are also locked for
        /// InfinitRectScrewBoltPattern and additionally need the bounded side kCstatic. Any other
        /// element type, and every other parameter, give true.
        /// </summary>
        private bool IsArrangerParameterModifiable(ElementId paramId, ActiveConstructionElement ace)
        {
            bool isParamModifiable = true;
            switch (paramId.IntegerValue)
            {
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTROWS:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTCOLUMNS:
                    {
                        if (ace is InfinitMidScrewBoltPattern)
                        {
                            isParamModifiable = false;
                            break;
                        }

                        Arranger.eArrangerType arrType = Arranger.eArrangerType.kNone;
                        bool bValidType = false;
                        if (ace is ConnectionHoleFeature)
                        {
                            ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                            arrType = hole.Arranger.Type;
                        }
                        else if (ace is Connector)
                        {
                            Connector connector = ace as Connector;
                            arrType = connector.Arranger.Type;
                        }
                        else if (ace is AnchorPattern)
                        {
                            AnchorPattern anchorPtr = ace as AnchorPattern;
                            arrType = anchorPtr.ArrangerType;
                        }
                        else
                            bValidType = true;

                        // bValidType is set only for element types outside the three
                        // arranger-bearing kinds, and in that case the arranger checks are skipped
                        // and the result stays true.
                        if (!bValidType)
                        {
                            if (arrType != Arranger.eArrangerType.kRectBound)
                                isParamModifiable = false;
                        }
                    }
                    break;

                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTROWS:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTCOLUMNS:
                    {
                        if (ace is InfinitMidScrewBoltPattern ||
                            ace is InfinitRectScrewBoltPattern)
                            isParamModifiable = false;
                        else
                        {
                            Arranger.eArrangerType arrType = Arranger.eArrangerType.kNone;
                            Arranger.eBoundedSide arrSide = Arranger.eBoundedSide.kNone;
                            bool bValidType = false;

                            if (ace is ConnectionHoleFeature)
                            {
                                ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                                arrType = hole.Arranger.Type;
                                arrSide = hole.Arranger.BoundedSide;
                            }
                            else if (ace is Connector)
                            {
                                Connector connector = ace as Connector;
                                arrType = connector.Arranger.Type;
                                arrSide = connector.Arranger.BoundedSide;
                            }
                            else if (ace is AnchorPattern)
                            {
                                AnchorPattern anchorPtr = ace as AnchorPattern;
                                arrType = anchorPtr.ArrangerType;
                                arrSide = (Arranger.eBoundedSide)anchorPtr.BoundedSide;
                            }
                            else
                                bValidType = true;

                            // Example: a connector with a kRectBound arranger whose bounded side
                            // is not kCstatic gets false for oriented counts, although its plain
                            // row and column counts stay modifiable.
                            if (!bValidType)
                            {
                                if (arrType != Arranger.eArrangerType.kRectBound)
                                    isParamModifiable = false;
                                else
                                    if (arrSide != Arranger.eBoundedSide.kCstatic)
                                    isParamModifiable = false;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return isParamModifiable;
        }


        /// <summary>
        /// Reads the current z-clip value first, for every parameter and element type; when none is
        /// stored as an integer, everything is modifiable. Height is open only for kHappedLeft or
        /// kHappedRight, and length only for kHappedBelow or kHappedRight. Both radius parameters
        /// also need a double radius value and, for feature objects, the same radius at every
        /// corner. FeatureHasIdenticalRadiusAtAllCorners returns false for feature kinds other than
        /// the two contour notch types, so those are locked.
        /// </summary>
        private bool IsContourParameterModifiable(ElementId paramId, ActiveConstructionElement ace)
        {
            bool isParamModifiable = true;
            ParameterValue zclipParamValue = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ZCLIP));
            if (null == zclipParamValue || !(zclipParamValue is IntegerParameterValue))
                return isParamModifiable;

            ConstructionHelper.eZClip zClipType = (ConstructionHelper.eZClip)(zclipParamValue as IntegerParameterValue).Value;
            switch (paramId.IntegerValue)
            {
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT:
                    isParamModifiable = (zClipType == ConstructionHelper.eZClip.kHappedLeft ||
                          zClipType == ConstructionHelper.eZClip.kHappedRight);
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH:
                    isParamModifiable = (zClipType == ConstructionHelper.eZClip.kHappedBelow ||
                          zClipType == ConstructionHelper.eZClip.kHappedRight);
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL:
                    {
                        ParameterValue radiusValue = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS));
                        if (null != radiusValue && radiusValue is DoubleParameterValue)
                        {
                            double radius = (radiusValue as DoubleParameterValue).Value;
                            // A radius within 0.0001 of zero locks the shared-radius parameter:
                            // 0.00005 gives false, while 0.5 goes on to the corner check.
                            if (HelperMethods.ISEQUAL(radius, 0, 0.0001))
                                isParamModifiable = false;
                            else
                            {
                                //Now check for if this is a NotchEx/NotchExPlate whether all corners have same radius
                                FeatureObject featObj = ace as FeatureObject;
                                if (null != featObj)
                                    isParamModifiable = FeatureHasIdenticalRadiusAtAllCorners(featObj);
                            }
                        }
                        break;
                    }
                // The single radius parameter ignores the radius value itself and only needs the
                // value to exist as a double plus the corner check.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS:
                    {
                        ParameterValue radiusValue = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS));
                        if (null != radiusValue && radiusValue is DoubleParameterValue)
                        {
                            FeatureObject featObj = ace as FeatureObject;
                            if (null != featObj)
                                isParamModifiable = FeatureHasIdenticalRadiusAtAllCorners(featObj);
                        }
                        break;
                    }
            }

            return isParamModifiable;
        }


        /// <summary>
        /// Maps each Revit parameter to a steel attribute and requires that attribute's status to
        /// equal kAttrStateEditable, usually behind an element-type gate. Most cases give false for
        /// element types outside the gate, but a few (rows, columns, distances, pitches, size,
        /// radius, hole parameters) have no else branch and leave true for unmatched types.
        /// Parameters with no case give true. The attribute chosen for each case is set here alone,
        /// so a new parameter needs its own case.
        /// </summary>
        private bool CheckAttributeStatus(ElementId paramId, ActiveConstructionElement ace)
        {
            bool isParameterModifiable = true;

            switch (paramId.IntegerValue)
            {
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE:
                    isParameterModifiable = ace is WeldPattern &&
                       ace.getAttributeStatus(eObjectsAttribute.kAttrType) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL:
                    isParameterModifiable = ace is WeldPattern &&
                       ace.getAttributeStatus(eObjectsAttribute.kAttrDetail) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_01:
                    isParameterModifiable = ace is WeldPattern &&
                         ace.getAttributeStatus(eObjectsAttribute.kAttrPass1) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_06:
                    isParameterModifiable = ace is WeldPattern &&
                       ace.getAttributeStatus(eObjectsAttribute.kAttrPass6Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_01:
                    isParameterModifiable = ace is WeldPattern &&
                       ace.getAttributeStatus(eObjectsAttribute.kAttrPass1Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_02:
                    isParameterModifiable = ace is WeldPattern &&
                           ace.getAttributeStatus(eObjectsAttribute.kAttrPass2Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_02:
                    isParameterModifiable = ace is WeldPattern &&
                             ace.getAttributeStatus(eObjectsAttribute.kAttrPass2) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_03:
                    isParameterModifiable = ace is WeldPattern &&
                            ace.getAttributeStatus(eObjectsAttribute.kAttrPass3) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_03:
                    isParameterModifiable = ace is WeldPattern &&
                      ace.getAttributeStatus(eObjectsAttribute.kAttrPass3Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_04:
                    isParameterModifiable = ace is WeldPattern &&
                          ace.getAttributeStatus(eObjectsAttribute.kAttrPass4) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_01:
                    isParameterModifiable = ace is WeldPattern &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrDetailPass1) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_05:
                    isParameterModifiable = ace is WeldPattern &&
                       ace.getAttributeStatus(eObjectsAttribute.kAttrPass5) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_05:
                    isParameterModifiable = ace is WeldPattern &&
                     ace.getAttributeStatus(eObjectsAttribute.kAttrPass5Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_06:
                    isParameterModifiable = ace is WeldPattern &&
                  ace.getAttributeStatus(eObjectsAttribute.kAttrPass4Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_03:
                    isParameterModifiable = ace is WeldPattern &&
                  ace.getAttributeStatus(eObjectsAttribute.kAttrDetailPass2Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_03:
                    isParameterModifiable = ace is WeldPattern &&
                  ace.getAttributeStatus(eObjectsAttribute.kAttrDetailPass1Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_02:
                    isParameterModifiable = ace is WeldPattern &&
                  ace.getAttributeStatus(eObjectsAttribute.kAttrDetailPass2) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_01:
                    isParameterModifiable = ace is WeldPattern &&
                  ace.getAttributeStatus(eObjectsAttribute.kAttrPass6) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_04:
                    isParameterModifiable = ace is WeldPattern &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrPass4Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_02:
                    isParameterModifiable = ace is WeldPattern &&
                  ace.getAttributeStatus(eObjectsAttribute.kAttrDetailPass1Size) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                // Thickness is open only for plates and then follows the kAttrLength status; any
                // other element type gets false.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THICKNESS:
                    if (ace is Plate)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                // Branches are tested in order and the first match decides: beams, plates and
                // special parts follow the profile-size status, remaining atomic elements the
                // subelement-sizes status, and anything else is locked.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_WALL_THICKNESS:
                    if (ace.IsKindOf(FilerObject.eObjectType.kBeam))
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrProfileSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is Plate)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrProfileSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is SpecialPart)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrProfileSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is AtomicElement)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrSubelementSizes) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;  // Anchor rod
                    else isParameterModifiable = false;
                    break;
                // Row count for countable screw bolt patterns, anchors and connectors follows
                // kAttrNumberOfBoltRows. A hole feature that a connection drives is always locked,
                // and a free hole follows the same attribute; other element types keep true.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTROWS:
                    if (ace is CountableScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrNumberOfBoltRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrNumberOfBoltRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTCOLUMNS:
                    if (ace is CountableScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrNumberOfBoltColumns) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrNumberOfBoltColumns) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                // Oriented counts use FinitRectScrewBoltPattern rather than the countable type
                // used for the plain counts above, with the same driven-hole rule.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTROWS:
                    if (ace is FinitRectScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltNbRowOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltNbRowOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTCOLUMNS:
                    if (ace is FinitRectScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltNbColumnOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltNbColumnOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                // Row and column distances follow the same pattern as the counts: type gate, then
                // a lock for connection-driven holes, then the attribute status.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTROWDIST:
                    if (ace is CountableScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrDistBetweenRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrDistBetweenRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNDIST:
                    if (ace is CountableScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrDistBetweenColumns) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrDistBetweenColumns) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                // Oriented pitches also accept InfinitRectScrewBoltPattern, which
                // IsArrangerParameterModifiable locks for oriented counts, so that type may edit
                // its pitches but not those counts.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTROWPITCH:
                    if (ace is InfinitRectScrewBoltPattern || ace is FinitRectScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltDistRowOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltDistRowOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTCOLUMNPITCH:
                    if (ace is InfinitRectScrewBoltPattern || ace is FinitRectScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltDistColumnOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBoltDistColumnOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                // For holes, the circle pitches follow the first-row and first-column distance
                // statuses instead of the attributes used for circle bolt patterns, anchors and
                // connectors.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTROWPITCH:
                    if (ace is CircleScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrDistBetweenRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrDistFirstRow) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNPITCH:
                    if (ace is CircleScrewBoltPattern || ace is AnchorPattern || ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrNumberOfBoltRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrDistFirstColumn) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                // Clearance and edge-distance parameters share one case per side and apply to
                // screw bolt patterns and anchors only; other types are locked.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TOPCLH:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TOPDIST:
                    if (ace is ScrewBoltPattern || ace is AnchorPattern)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrTopDist) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOTTOMCLH:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOTTOMDIST:
                    if (ace is ScrewBoltPattern || ace is AnchorPattern)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBottomDist) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LEFTCLH:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LEFTDIST:
                    if (ace is ScrewBoltPattern || ace is AnchorPattern)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RIGHTCLH:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RIGHTDIST:
                    if (ace is ScrewBoltPattern || ace is AnchorPattern)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrRightDist) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                // Connector-specific distances and row count are locked for every element that is
                // not a Connector.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_TOPDIST:
                    isParameterModifiable = ace is Connector &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrTopDist) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_BOTTOMDIST:
                    isParameterModifiable = ace is Connector &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrBottomDist) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_LEFTDIST:
                    isParameterModifiable = ace is Connector &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_NOOFROWS:
                    isParameterModifiable = ace is Connector &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrBoltNbRowOrientedView) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANCHOR_LENGTH:
                    isParameterModifiable = ace is AnchorPattern &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrAnchorRodLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                // Only connectors and screw bolt patterns are checked; with no else branch, any
                // other element type keeps true.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE:
                    if (ace is Connector)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrProfileSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else if (ace is ScrewBoltPattern)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrProfileSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                // The three shortening parameters are open only for BeamShortening elements whose
                // matching attribute is editable.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PENETRATION:
                    if (ace is BeamShortening)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBeamShorteningPenetration) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BREAK_ANGLE:
                    if (ace is BeamShortening)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBeamShorteningBreakAngle) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BLOCK_WIDTH:
                    if (ace is BeamShortening)
                        isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrBeamShorteningBlockWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    else isParameterModifiable = false;
                    break;
                // Every hole parameter from here on locks a connection-driven hole and otherwise
                // follows one attribute; where two or three Revit parameters share a case, they
                // share that attribute's status.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrHoleType) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DIAMETER:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SLOT_LENGTH:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrSlotLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SLOT_DIRECTION:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrSlotDirection) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEAD_DIAMETER:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DEPTH:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrHoleDepth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_ROW:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_COLUMN:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_HOLE:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrHoleAngle) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THREAD_DEPTH:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEAD_DEPTH:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrHoleHeadDepth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THREAD_TYPE:
                    if (ace is ConnectionHoleFeature)
                    {
                        ConnectionHoleFeature hole = ace as ConnectionHoleFeature;
                        if (hole.HasDrivingPassiveConstructionObject)
                            isParameterModifiable = false;
                        else
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrHoleThreadType) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    }
                    break;
                // The vertical fillet parameters are open only for PlateFeatVertFillet, each tied
                // to its own attribute status.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTICALFILLETTYPE:
                    isParameterModifiable = ace is PlateFeatVertFillet &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrDistBetweenRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETWIDTH:
                    isParameterModifiable = ace is PlateFeatVertFillet &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrNumberOfBoltRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETHEIGHT:
                    isParameterModifiable = ace is PlateFeatVertFillet &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrDistBetweenColumns) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                // Four feature families each use their own attribute for the radius; elements
                // outside them keep true.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS:
                    {
                        if (ace is PlateFeatVertFillet)
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrNumberOfBoltRows) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                        else if (ace is BeamNotch)
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrNotchWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                        else if (ace is PlateFeatContour)
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrExNotchWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                        else if (ace is PlateContourNotch || ace is BeamMultiContourNotch)
                            isParameterModifiable = ace.getAttributeStatus(eObjectsAttribute.kAttrExNotchVertWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                        break;
                    }
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVWIDTH:
                    isParameterModifiable = ace is BeamNotch &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrNotchWidth1) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVANGLE:
                    isParameterModifiable = ace is BeamNotch &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrNotchAngle) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH2:
                    isParameterModifiable = ace is BeamNotchEx &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrNotchExWidth1) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_1:
                    isParameterModifiable = ace is BeamNotchEx &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrNotchAngle1) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_2:
                    isParameterModifiable = ace is BeamNotchEx &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrNotchAngle2) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                // True when any one of the three type and attribute pairs holds, and false for
                // every other element type.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL:
                    isParameterModifiable = (ace is BeamNotch && ace.getAttributeStatus(eObjectsAttribute.kAttrNotchWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable) ||
                        (ace is PlateFeatContour && ace.getAttributeStatus(eObjectsAttribute.kAttrExNotchWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable) ||
                        ((ace is PlateContourNotch || ace is BeamMultiContourNotch) && ace.getAttributeStatus(eObjectsAttribute.kAttrExNotchVertWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable);
                    break;
                // Same shape as the shared radius case, with its own attributes and without the
                // BeamNotch branch.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT_ALL:
                    isParameterModifiable = (ace is PlateFeatContour && ace.getAttributeStatus(eObjectsAttribute.kAttrExNotchLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable) ||
                        ((ace is PlateContourNotch || ace is BeamMultiContourNotch) && ace.getAttributeStatus(eObjectsAttribute.kAttrExNotchFilletGlobalSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable);
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH:
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT:
                    isParameterModifiable = (ace is PlateContourNotch || ace is BeamMultiContourNotch) &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrExNotchClipSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                // Bolt loading, type, length and diameter are open only for screw bolt patterns
                // with the matching attribute editable.
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LOADING:
                    isParameterModifiable = ace is ScrewBoltPattern &&
                        ace.getAttributeStatus(eObjectsAttribute.kAttrRigidLoading) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TYPE_BOLTS:
                    isParameterModifiable = ace is ScrewBoltPattern &&
                           ace.getAttributeStatus(eObjectsAttribute.kAttrBoltStockId) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH_BOLTS:
                    isParameterModifiable = ace is ScrewBoltPattern &&
                      ace.getAttributeStatus(eObjectsAttribute.kAttrBoltLength) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DIAMETER:
                    isParameterModifiable = ace is ScrewBoltPattern &&
                     ace.getAttributeStatus(eObjectsAttribute.kAttrBoltSize) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DESIGN_METHOD:
                    isParameterModifiable = ace is AnchorPattern &&
                       ace.getAttributeStatus(eObjectsAttribute.kAttrAnchorRodDesignMethod) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                case (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH:
                    isParameterModifiable = ace is Plate &&
                       ace.getAttributeStatus(eObjectsAttribute.kAttrWidth) == (int)ConstructionElement.eObjAttributeState.kAttrStateEditable;
                    break;
                // Section shape and structural material are refused for every beam and allowed for
                // every other element, with no attribute check.
                case (int)BuiltInParameter.STRUCTURAL_SECTION_SHAPE:
                case (int)BuiltInParameter.STRUCTURAL_MATERIAL_PARAM:
                    isParameterModifiable = !ace.IsKindOf(FilerObject.eObjectType.kBeam);
                    break;
                default:
                    break;
            }
            return isParameterModifiable;
        }

        /// <summary>
        /// Reads a parameter with this priority. A stored UI value for this parameter wins. A
        /// stored UI hole-type value makes every other parameter return null. Material is returned
        /// as the Revit material's ElementId for atomic elements only. Everything else comes from
        /// SteelParameterGetter. Example: after SetParameterValue stores a hole type, that
        /// parameter returns the stored value and the hole diameter returns null while the stored
        /// hole type exists.
        /// </summary>
        public ParameterValue GetParameterValue(ElementId paramId)
        {
            ParameterValue value = null;
            if (_extId == null)
                return value;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc != null)
            {
                var extId = _extId.ExtId;
                if (sattDoc.HasUiTrickParamValue(extId, paramId, out value))
                    return value;
                if (paramId != new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE))
                {
                    ParameterValue dummy = null;
                    if (sattDoc.HasUiTrickParamValue(extId,
                            new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE), // we return nothing in this case
                            out dummy))
                        return null;
                }

                using (new FabricationReadOnlyTransaction(_doc))
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    // Material gets special handling because the steel model keeps a material key,
                    // while Revit expects a material element; non-atomic objects and unmapped
                    // materials return null.
                    if (paramId.IntegerValue == (int)BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL)
                    {
                        AtomicElement atomicElem = filerObj as AtomicElement;
                        if (null == atomicElem)
                            return value;
                        ElementId materialId = SteelModelManager.GetMaterial(atomicElem, _doc);
                        if (materialId == ElementId.InvalidElementId)
                            return value;

                        value = new ElementIdParameterValue(materialId);
                    }
                    else
                    {
                        value = SteelParameterGetter.GetValue(filerObj, paramId, _doc);
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Queues a property change and records the value for immediate reads. Material ElementIds
        /// are turned into the steel model's material key before queuing, while the UI store keeps
        /// the caller's original value, so GetParameterValue keeps returning an ElementId. The
        /// result is true once the change is built for an existing Guid, even if RegisterChange
        /// refuses it; the UI values are stored only when registration succeeds.
        /// </summary>
        public bool SetParameterValue(ElementId rvtParamId, ParameterValue value)
        {
            bool result = false;

            System.Diagnostics.Stopwatch sw = null;
            if (SteelDwgSettingsManager.Instance.EnableAudit)
                sw = Stopwatch.StartNew();

            if (_extId != null)
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (null != sattDoc)
                {
                    var extId = _extId.ExtId;
                    if (Guid.Empty != extId)
                    {
                        // A copy is queued so the pending change does not share the caller's
                        // ParameterValue instance.
                        var copiedValue = value.Copy();
                        if (rvtParamId.IntegerValue == (int)BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL)
                        {
                            string materialKey = "";
                            var input = (value as ElementIdParameterValue).Value;
                            if (input != ElementId.InvalidElementId)
                                materialKey = HelperMethods.GetMaterialForASElement(input, _doc);
                            else SCAssert.Assert(false, "Invalid material id !");
                            // An unregistered Revit material gives an empty key; the assertion
                            // reports it, but the empty key is still queued.
                            SCAssert.Assert(!string.IsNullOrEmpty(materialKey), "Revit material not registered in maps!");
                            copiedValue = new StringParameterValue(materialKey);
                        }
                        ChangeInfo_BasicChange ct = new ChangeInfo_PropertyChange(extId, rvtParamId, ref copiedValue);
                        result = true;
                        // Stored UI values both let later reads show the new value before the
                        // queued change is applied and, for hole type, make GetParameterValue and
                        // IsParameterModifiable treat the other parameters specially.
                        if (sattDoc.RevitChanges.RegisterChange(ct))
                        {
                            sattDoc.RevitChanges.StoreUiTrickParamValue(extId, rvtParamId, value);
                            SteelModelLibrary.Instance.UpdateUiTrickParamValues(_doc, extId, (BuiltInParameter)rvtParamId.IntegerValue, value);
                        }
                    }
                    else
                    {
                        SCAssert.Assert(false, "Asking to change as element that does not exist");
                    }
                }
            }
            if (SteelDwgSettingsManager.Instance.EnableAudit)
            {
                sw.Stop();
                Timers.Instance.AddTime("RegisterChange-params", sw.ElapsedMilliseconds);
            }

            return result;
        }


        /// <summary>
        /// Lists the aggregate and switcher parameters for the object's type. Patterns with a
        /// kRectBound or kArc arranger get the column pitch, and plates get six plate-wide entries.
        /// Screw, anchor and connector patterns each get their own switcher. Nothing is listed when
        /// the id is missing, the object cannot be resolved or no type can be assigned; there is no
        /// attachment check.
        /// </summary>
        public void ListAllParams(out IList<ElementId> paramIds)
        {
            paramIds = new List<ElementId>();
            if (_extId == null)
                return;

            using (new FabricationReadOnlyTransaction(_doc))
            {
                FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);

                GeomObjectType type;
                if (null != filerObj && SteelModelManager.GetAssociatedObjectType(filerObj, out type))
                {
                    if (type == GeomObjectType.kConHole || type == GeomObjectType.kScrewPattern ||
                    type == GeomObjectType.kAnchorRodPattern || type == GeomObjectType.kStructuralConnector)
                    {
                        Arranger.eArrangerType patternArrType = PatternObjectsEdititingUtilities.GetArrangerType(filerObj);
                        if (patternArrType == Arranger.eArrangerType.kRectBound || patternArrType == Arranger.eArrangerType.kArc)
                        {
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNPITCH));
                        }
                    }
                    if (type == GeomObjectType.kPlate)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH_ALL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH_ALL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THICKNESS_ALL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_MATERIAL_ALL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REFERENCETOPLATE_ALLSWITCHER));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_ALLSWITCHER));
                    }
                    if (type == GeomObjectType.kScrewPattern)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ALLSWITCHER));
                    }
                    if (type == GeomObjectType.kAnchorRodPattern)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANCHOR_ALLSWITCHER));
                    }
                    if (type == GeomObjectType.kStructuralConnector)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_ALLSWITCHER));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the editable parameter list from the object's type. The type blocks are separate
        /// ifs, so pattern types receive both their own block and the arranger block further down.
        /// Holes and vertical fillets add entries based on current values read through
        /// GetParameterValue, so stored UI values change the list. Any id added here must also pass
        /// IsParameterValid for it to be accepted there.
        /// </summary>
        public void ListParams(out IList<ElementId> paramIds)
        {
            paramIds = new List<ElementId>();
            if (_extId == null)
                return;

            using (new FabricationReadOnlyTransaction(_doc))
            {
                FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                GeomObjectType type;
                if (null != filerObj && SteelModelManager.GetAssociatedObjectType(filerObj, out type))
                {
                    if (type == GeomObjectType.kPlate)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THICKNESS));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_WALL_THICKNESS));
                        paramIds.Add(new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_HEIGHT));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_LENGTH));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH));
                    }
                    if (type == GeomObjectType.kScrewPattern)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TOPDIST));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOTTOMDIST));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LEFTDIST));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RIGHTDIST));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOLT_STANDARD));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOLT_GRADE));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH_BOLTS));
                        paramIds.Add(new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_AUTONAME));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LOADING));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TYPE_BOLTS));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DIAMETER));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE));
                    }
                    if (type == GeomObjectType.kAnchorRodPattern)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TOPCLH));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOTTOMCLH));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LEFTCLH));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RIGHTCLH));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANCHOR_LENGTH));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DIAMETER));
                        paramIds.Add(new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_AUTONAME));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LOADING));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DESIGN_METHOD));
                    }
                    if (type == GeomObjectType.kStructuralConnector)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_TOPDIST));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_BOTTOMDIST));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_LEFTDIST));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_NOOFROWS));
                    }
                    // Profiles always list material; only subelement references add the extension,
                    // point, offset, type and pipe parameters.
                    if (type == GeomObjectType.kProfile)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL));
                        var rvtReference = SteelElementProperties.GetReference(_doc, _extId.ExtId);
                        if (null != rvtReference && rvtReference.ElementReferenceType == ElementReferenceType.REFERENCE_TYPE_SUBELEMENT)
                        {
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_START_EXTENSION));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_END_EXTENSION));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_POINT));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_OFFSET));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TYPE));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_CIRCLE_DIAMETER));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_DIAMETER));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_WALL_THICKNESS));
                        }
                    }
                    // Every hole lists type and diameter, then extras by the current hole type.
                    // For example, a slotted hole adds slot length and direction, and a blind hole
                    // adds only depth; an unknown or missing hole type adds nothing more.
                    if (type == GeomObjectType.kConHole)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DIAMETER));
                        ConnectionHoleFeature holeFeature = filerObj as ConnectionHoleFeature;
                        ParameterValue holeTypeValue = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE));
                        if (null != holeTypeValue && holeTypeValue is IntegerParameterValue)
                        {
                            var holeType = (Hole.eHoleType)(holeTypeValue as IntegerParameterValue).Value;
                            if (holeType == Hole.eHoleType.kSlottedHole)
                            {
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SLOT_LENGTH));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SLOT_DIRECTION));
                            }
                            else if (holeType == Hole.eHoleType.kCountersunkHole)
                            {
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DEPTH));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_HOLE));
                            }
                            else if (holeType == Hole.eHoleType.kBlindHole)
                            {
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DEPTH));
                            }
                            else if (holeType == Hole.eHoleType.kThreadHole)
                            {
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DEPTH));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THREAD_DEPTH));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_ROW));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THREAD_TYPE));
                            }
                            else if (holeType == Hole.eHoleType.kSunkBolt)
                            {
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEAD_DIAMETER));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEAD_DEPTH));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_COLUMN));
                                // For sunk bolts, the hole angle is listed only when the library
                                // maps the extended hole's Alpha_e to key 5; other keys, and holes
                                // that are not ExtendedHole, leave it out.
                                if (null != holeFeature.Hole && holeFeature.Hole is ExtendedHole)
                                {
                                    ExtendedHole extendedHole = holeFeature.Hole as ExtendedHole;
                                    int angleKey;
                                    SteelModelLibrary.Instance.GetKeyForHoleAngle(extendedHole.Alpha_e, out angleKey);
                                    if (angleKey == 5)
                                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_HOLE));
                                }
                            }
                        }
                    }
                    // Arranger layout decides the count and pitch entries. kRectBound gets the six
                    // counts and distances plus the two oriented pitches; kArc gets only the six;
                    // kCircle gets only the two plain pitches. Any other arranger type adds none.
                    if (type == GeomObjectType.kConHole || type == GeomObjectType.kScrewPattern ||
                        type == GeomObjectType.kAnchorRodPattern || type == GeomObjectType.kStructuralConnector)
                    {
                        Arranger.eArrangerType patternArrType = PatternObjectsEdititingUtilities.GetArrangerType(filerObj);
                        if (patternArrType == Arranger.eArrangerType.kRectBound || patternArrType == Arranger.eArrangerType.kArc)
                        {
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTROWS));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTCOLUMNS));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTROWS));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTCOLUMNS));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTROWDIST));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNDIST));
                        }
                        if (patternArrType == Arranger.eArrangerType.kRectBound)
                        {
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTROWPITCH));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTCOLUMNPITCH));
                        }
                        else if (patternArrType == Arranger.eArrangerType.kCircle)
                        {
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTROWPITCH));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNPITCH));
                        }
                    }
                    if (type == GeomObjectType.kShortening)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PENETRATION));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BREAK_ANGLE));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BLOCK_WIDTH));
                    }
                    if (type == GeomObjectType.kCope)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PENETRATION));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVANGLE1));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVANGLE2));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVHEIGHT));
                    }
                    if (type == GeomObjectType.kPlateNotchAlongContour || type == GeomObjectType.kMultiContourNotch)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT_ALL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ZCLIP));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH));
                    }
                    if (type == GeomObjectType.kPlateFeatContour)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT_ALL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL));
                    }
                    if (type == GeomObjectType.kConWeldLine)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_01));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_01));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_02));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_02));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_03));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_03));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_04));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_04));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_05));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_05));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_06));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_06));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_01));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_01));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_02));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_02));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_03));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_03));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE01));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ELEMENTONESIDEWELDGROUPID));
                    }
                    // The fillet type is always listed. A stored or model value of kChamfer adds
                    // width and height, any other value adds radius, and a missing value adds
                    // nothing.
                    if (type == GeomObjectType.kVertFillet)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTICALFILLETTYPE));
                        FilerObject.eFilletTypes arrProType = FilerObject.eFilletTypes.kChamfer;
                        ParameterValue arrProTypevalue = GetParameterValue(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTICALFILLETTYPE));
                        if (null != arrProTypevalue && arrProTypevalue is IntegerParameterValue)
                        {
                            arrProType = (FilerObject.eFilletTypes)(arrProTypevalue as IntegerParameterValue).Value;
                            if (arrProType == FilerObject.eFilletTypes.kChamfer)
                            {
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETWIDTH));
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETHEIGHT));
                            }
                            else
                            {
                                paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS));
                            }
                        }
                    }
                    // Every notch lists reverse width, reverse angle and both radius parameters;
                    // BeamNotchEx adds four more.
                    if (type == GeomObjectType.kNotch)
                    {
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVWIDTH));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVANGLE));
                        if (filerObj is BeamNotchEx)
                        {
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH2));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH2));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_1));
                            paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_2));
                        }
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS));
                        paramIds.Add(new ElementId(BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL));
                    }
                    if (type == GeomObjectType.kCutFeature)
                    {
                        var rvtReference = SteelElementProperties.GetReference(_doc, _extId.ExtId);
                        if (null != rvtReference && rvtReference.ElementReferenceType == ElementReferenceType.REFERENCE_TYPE_SUBELEMENT)
                            paramIds.Add(new ElementId(BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_RID));
                    }
                }
            }
        }

        /// <summary>
        /// Checks the id against a fixed whitelist and does not look at the object, the id field or
        /// the attachments, so it answers the same for every proxy, including an empty one.
        /// </summary>
        public bool IsParameterValid(ElementId paramId)
        {
            if (paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THICKNESS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_WALL_THICKNESS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TOPDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOTTOMDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LEFTDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RIGHTDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TOPCLH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOTTOMCLH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LEFTCLH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RIGHTCLH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_TOPDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_BOTTOMDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_LEFTDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANCHOR_LENGTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_NOOFROWS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PENETRATION ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BREAK_ANGLE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BLOCK_WIDTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT_ALL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEIGHT ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ZCLIP ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_01 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_01 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_02 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_02 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_03 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_03 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_04 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_04 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_05 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_05 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_06 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SIZE_06 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_01 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_01 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_02 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_02 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_03 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_03 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTROWS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_NOOFBTCOLUMNS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTROWS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTCOLUMNS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTROWDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNDIST ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTROWPITCH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTCOLUMNPITCH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTROWPITCH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNPITCH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DIAMETER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SLOT_LENGTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SLOT_DIRECTION ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HOLE_DEPTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_HOLE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEAD_DEPTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THREAD_TYPE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_COLUMN ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_ROW ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_HEAD_DIAMETER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THREAD_DEPTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_SHAPE01 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ELEMENTONESIDEWELDGROUPID ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVANGLE1 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVANGLE2 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVHEIGHT ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTICALFILLETTYPE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETWIDTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETHEIGHT ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVWIDTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REVANGLE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH2 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH2 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_1 ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANGLE_2 ||
                paramId.IntegerValue == (int)BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOLT_STANDARD ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_BOLT_GRADE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH_BOLTS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LOADING ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TYPE_BOLTS ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DIAMETER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_CIRCLE_DIAMETER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_TYPE ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PIPE_DIAMETER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_DESIGN_METHOD ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ANCHOR_ALLSWITCHER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_ALLSWITCHER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_ALLSWITCHER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_ALLSWITCHER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_HEIGHT ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_LENGTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_LENGTH_ALL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_POINT ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH_ALL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_THICKNESS_ALL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_MATERIAL_ALL ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_REFERENCETOPLATE_ALLSWITCHER ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_WIDTH ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_START_EXTENSION ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_END_EXTENSION ||
                paramId.IntegerValue == (int)BuiltInParameter.POINT_STEEL_ELEMENT_SELECTED_OFFSET ||
                paramId.IntegerValue == (int)BuiltInParameter.STEEL_ELEMENT_PROPERTIES_PARAM_RID)
                return true;

            return false;
        }

        /// <summary>
        /// Prefers the plane of GetCurveLoop's loop. Only when no loop exists does it fall back to
        /// the normal stored on a bolt pattern, anchor pattern or connector. A loop without a plane
        /// returns false without trying that fallback. On false, normal stays (0, 0, 0).
        /// </summary>
        public bool GetNormal(out XYZ normal)
        {
            normal = new XYZ(0, 0, 0);
            if (_extId == null)
                return false;

            var loop = GetCurveLoop();
            if (null != loop)
            {
                Plane plane = loop.GetPlane();
                if (null != plane)
                {
                    normal = plane.Normal;
                    return true;
                }
            }
            else
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (null != sattDoc)
                {
                    using (new FabricationReadOnlyTransaction(_doc))
                    {
                        FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                        BoltPattern bp = filerObj as BoltPattern;
                        if (null != bp)
                        {
                            // The pattern normals are converted to XYZ without the feet scaling
                            // used for points in GetGripPoints.
                            normal = bp.BoltNormal.ToXYZ();
                            return true;
                        }
                        AnchorPattern ap = filerObj as AnchorPattern;
                        if (null != ap)
                        {
                            normal = ap.Normal.ToXYZ();
                            return true;
                        }
                        Connector conn = filerObj as Connector;
                        if (null != conn)
                        {
                            normal = conn.Normal.ToXYZ();
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a sketch outline for the object, choosing the source by type. Plates give their
        /// outer contour; contour notches give their polygon; holes, connectors, anchors and screw
        /// bolt patterns give the loop built from their arranger. Objects with no matching case, or
        /// a null polyline, give null. The Polyline3d is converted to a Revit CurveLoop only after
        /// the read-only transaction has closed.
        /// </summary>
        public CurveLoop GetCurveLoop()
        {
            if (_extId == null)
                return null;

            Polyline3d translatedPpline = null;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (null != sattDoc)
            {
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);

                    if (null != filerObj)
                    {
                        var oType = filerObj.Type();
                        switch (oType)
                        {
                            case FilerObject.eObjectType.kPlate:
                                {
                                    Plate plate = filerObj as Plate;
                                    translatedPpline = plate.GetOuterContour(new Matrix3d(), false, true);
                                    break;
                                }
                            case FilerObject.eObjectType.kNotchPlate:
                                {
                                    // When all corners share one radius, the polygon is rebuilt
                                    // from the raw contour vertices with null bulges, giving
                                    // straight segments. Example: radii 10, 10, 10, 10 is rebuilt;
                                    // radii 10 and 5 keep the polygon as returned.
                                    PlateContourNotch plateVertex = filerObj as PlateContourNotch;
                                    translatedPpline = plateVertex.GetPolygon();

                                    double radius;
                                    bool bSameRadius = HelperMethods.HasIdenticalRadiusAtAllCorners(translatedPpline, out radius);
                                    if (!bSameRadius)
                                        break;

                                    Point3d[] vertices;
                                    plateVertex.getContourPolygon(out vertices);
                                    translatedPpline = Polyline3d.CreateFromVerticesAndBulges(vertices, null, plateVertex.Normal);

                                    break;
                                }
                            case FilerObject.eObjectType.kMultiContourNotch:
                                {
                                    BeamMultiContourNotch bmcn = filerObj as BeamMultiContourNotch;

                                    translatedPpline = bmcn.GetPolygon();
                                    double radius;
                                    bool bSameRadius = HelperMethods.HasIdenticalRadiusAtAllCorners(translatedPpline, out radius);
                                    if (!bSameRadius)
                                        break;

                                    Point3d[] vertices;
                                    bmcn.getContourPolygon(out vertices);
                                    translatedPpline = Polyline3d.CreateFromVerticesAndBulges(vertices, null, bmcn.Normal);

                                    break;
                                }
                            case FilerObject.eObjectType.kFeatureHole:
                            case FilerObject.eObjectType.kFeatureHoleBeam:
                                {
                                    ConnectionHoleFeature hole = filerObj as ConnectionHoleFeature;
                                    translatedPpline = PatternObjectsEdititingUtilities.GetCurveLoop(hole.Arranger, hole.CSExact);
                                    break;
                                }
                            case FilerObject.eObjectType.kAnchorPattern:
                                {
                                    AnchorPattern arPattern = filerObj as AnchorPattern;
                                    translatedPpline = PatternObjectsEdititingUtilities.GetCurveLoop(arPattern);
                                    break;
                                }
                            case FilerObject.eObjectType.kConnector:
                                {
                                    Connector connector = filerObj as Connector;
                                    translatedPpline = PatternObjectsEdititingUtilities.GetCurveLoop(connector.Arranger, connector.CS);
                                    break;
                                }
                            default:
                                {
                                    // Screw bolt pattern kinds are found by enum range, so this
                                    // relies on every such type lying between kScrewBoltPattern
                                    // and kAnchorPattern in eObjectType.
                                    if (oType >= FilerObject.eObjectType.kScrewBoltPattern && oType < FilerObject.eObjectType.kAnchorPattern)
                                    {
                                        ScrewBoltPattern sbPattern = filerObj as ScrewBoltPattern;
                                        translatedPpline = PatternObjectsEdititingUtilities.GetCurveLoop(sbPattern);
                                    }
                                    break;
                                }
                        }
                    }
                }
            }

            if (null != translatedPpline)
            {
                return translatedPpline.ToCurveLoop();
            }

            return null;
        }

        /// <summary>
        /// Lists the Guids of the features on an atomic element. Features without a driving
        /// construction object are always listed; connection-driven ones only when createdByConn is
        /// true. Example: two manual features and one connection feature give two Guids for false
        /// and three for true. Non-atomic objects, or missing ids or attachments, give an empty
        /// list; exceptions keep what was gathered.
        /// </summary>
        public IList<Guid> GetModifiers(bool createdByConn)
        {
            IList<Guid> modifiers = new List<Guid>();
            if (_extId == null)
                return modifiers;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc == null)
                return modifiers;

            using (new FabricationReadOnlyTransaction(_doc))
            {
                try
                {
                    AtomicElement atomicElem = SteelModelManager.Instance.GetASObject(_doc, _extId) as AtomicElement;
                    if (null != atomicElem)
                    {
                        var features = atomicElem.GetFeatures(false);
                        if (features != null)
                        {
                            foreach (var featObjId in features)
                            {
                                var featObj = DatabaseManager.Open(featObjId) as FeatureObject;
                                if (null != featObj)
                                {
                                    var pco = featObj.DrivingPassiveConstructionObject;
                                    if (null != pco)
                                    {
                                        if (createdByConn)
                                            modifiers.Add(featObj.GetUniqueId());
                                    }
                                    else
                                        modifiers.Add(featObj.GetUniqueId());
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, e);
                }
            }

            return modifiers;
        }

        /// <summary>
        /// Editable means a construction element with no driving construction object. Objects that
        /// are not ConstructionElement, and missing ones, give false.
        /// </summary>
        public bool IsEditable()
        {
            bool result = false;
            if (_extId == null)
                return result;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc != null)
            {
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    if (null != filerObj)
                    {
                        ConstructionElement ace = filerObj as ConstructionElement;
                        if (null != ace)
                            result = !ace.HasDrivingPassiveConstructionObject;    // editable
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Plates and both contour notch types are always sketch-editable. Patterns, connectors and
        /// holes are editable only when PatternObjectsEdititingUtilities can build a curve loop
        /// from them, the same helper GetCurveLoop uses. The else-if chain stops at the first
        /// matching type, so AnchorPattern is tested before BoltPattern; any other type gives
        /// false.
        /// </summary>
        public bool IsSketchEditable()
        {
            bool isSketchEditable = false;
            if (_extId == null)
                return isSketchEditable;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc != null)
            {
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    if (null != filerObj)
                    {
                        //Plate
                        if (filerObj is Plate)
                        {
                            isSketchEditable = true;
                        }
                            //AnchorPattern
                        else if (filerObj is AnchorPattern)
                        {
                            isSketchEditable = PatternObjectsEdititingUtilities.GetCurveLoop(filerObj as AnchorPattern) != null;
                        }
                        //BoltPattern
                        else if (filerObj is BoltPattern)
                        {
                            isSketchEditable = PatternObjectsEdititingUtilities.GetCurveLoop(filerObj as BoltPattern) != null;
                        }
                        //Connector
                        else if (filerObj is Connector)
                        {
                            Connector conn = filerObj as Connector;
                            isSketchEditable = PatternObjectsEdititingUtilities.GetCurveLoop(conn.Arranger, conn.CS) != null;
                        }
                        //ConnectionHole
                        else if (filerObj is ConnectionHoleFeature)
                        {
                            ConnectionHoleFeature connHole = filerObj as ConnectionHoleFeature;
                            isSketchEditable = PatternObjectsEdititingUtilities.GetCurveLoop(connHole.Arranger, connHole.CSExact) != null;
                        }
                        else if (filerObj is BeamMultiContourNotch)
                        {
                            isSketchEditable = true;
                        }
                        else if (filerObj is PlateContourNotch)
                        {
                            isSketchEditable = true;
                        }
                    }
                }
            }

            return isSketchEditable;
        }

        /// <summary>
        /// Forwards the Guid to SteelModelDynamicUpdater without opening the steel object or
        /// checking attachments; only a null id is filtered out.
        /// </summary>
        public void ElementHardChanged()
        {
            if (_extId == null)
                return;
            SteelModelDynamicUpdater.ElementHardChanged(_doc, _extId.ExtId);
        }

        /// <summary>
        /// For a passive construction object, reports whether it drives anything other than a
        /// feature. A driven UserAutoConstructionObject is not counted itself; its own driven
        /// objects are checked, one level deep. Example: children [feature, connection driving
        /// [feature, plate]] gives true through the plate; children [feature, connection driving
        /// only features] gives false. A handle that resolves to null counts as a non-feature
        /// child.
        /// </summary>
        public bool HasNonModifierSubelements()
        {
            bool bRetVal = false;
            if (_extId != null)
            {
                using (new FabricationReadOnlyTransaction(_doc))
                {
                    FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                    if (null != filerObj && filerObj is PassiveConstructionObject)
                    {
                        PassiveConstructionObject pco = filerObj as PassiveConstructionObject;
                        if (null != pco)
                        {
                            var children = pco.Drivens;
                            if (children.Any())
                            {
                                foreach (var child in children)
                                {
                                    // The inner loop's break only ends that loop, so this check
                                    // stops the outer loop once a grandchild has set the result.
                                    if (bRetVal)
                                        break;
                                    var obj = FilerObject.GetFilerObject(child);
                                    if (!(obj is FeatureObject))
                                    {
                                        if (obj is UserAutoConstructionObject userAutoConstObj)
                                        {
                                            var uacChildren = userAutoConstObj.Drivens;
                                            if (uacChildren.Any())
                                            {
                                                foreach (var uacChild in uacChildren)
                                                {
                                                    var uacChildObj = FilerObject.GetFilerObject(uacChild);
                                                    if (!(uacChildObj is FeatureObject))
                                                    {
                                                        bRetVal = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            bRetVal = true;
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// True only for feature objects that have a driving construction object; any other object,
        /// missing data or an exception gives false.
        /// </summary>
        public bool IsModifierCreatedByConn()
        {
            bool retVal = false;
            if (_extId == null)
                return false;

            SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (sattDoc == null)
                return false;

            using (new FabricationReadOnlyTransaction(_doc))
            {
                try
                {
                    FeatureObject featureObject = SteelModelManager.Instance.GetASObject(_doc, _extId) as FeatureObject;
                    if (null != featureObject)
                        retVal = featureObject.HasDrivingPassiveConstructionObject;
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, e);
                }
            }

            return retVal;
        }


        /// <summary>
        /// Only multi-contour notches and notch plates have a polygon to test; any other feature,
        /// or a null argument, gives false. The shared radius returned by the helper is not used.
        /// </summary>
        internal bool FeatureHasIdenticalRadiusAtAllCorners(FeatureObject featObj)
        {
            bool bResult = false;
            if (null == featObj)
                return bResult;
            Polyline3d translatedPpline = null;
            if (featObj.IsKindOf(FilerObject.eObjectType.kMultiContourNotch))
            {
                BeamMultiContourNotch bmcn = featObj as BeamMultiContourNotch;
                if (null != bmcn)
                    translatedPpline = bmcn.GetPolygon();
            }
            else if (featObj.IsKindOf(FilerObject.eObjectType.kNotchPlate))
            {
                PlateContourNotch plateVertex = featObj as PlateContourNotch;
                if (null != plateVertex)
                    translatedPpline = plateVertex.GetPolygon();
            }
            if (null != translatedPpline)
            {
                double cornerPoint;
                bResult = HelperMethods.HasIdenticalRadiusAtAllCorners(translatedPpline, out cornerPoint);
            }
            return bResult;
        }

        /// <summary>
        /// Gets the grip points as a dictionary of user defined point Guids and corresponding location points for the specified element id.
        /// </summary>
        /// <param name="gripPoints">Output dictionary of user defined point ids and their locations</param>
        public void GetGripPoints(out IDictionary<Guid, XYZ> gripPoints)
        {
            // Grip points come from the connection's drivers that are UserDefinedPoint objects;
            // other drivers, and unresolved ones, are skipped. Each point is scaled to feet and
            // then moved by any stored UI transform for its Guid, so a dragged point shows its
            // pending position.
            gripPoints = new Dictionary<Guid, XYZ>();
            if (_extId != null)
            {
                SteelAttDocument sattDoc = SteelModelManager.Instance.GetAttachments(_doc);
                if (sattDoc != null)
                {
                    using (new FabricationReadOnlyTransaction(_doc))
                    {
                        try
                        {
                            FilerObject filerObj = SteelModelManager.Instance.GetASObject(_doc, _extId);
                            UserAutoConstructionObject auco = filerObj as UserAutoConstructionObject;

                            if (null != auco)
                            {
                                var drivers = auco.Drivers;

                                foreach (var driver in drivers)
                                {
                                    var obj = SteelModelManager.Instance.GetASObject(_doc, driver);
                                    if (null == obj)
                                        continue;

                                    if (obj is UserDefinedPoint)
                                    {
                                        Transform trickTransf;

                                        XYZ xyzpt = null;
                                        var guid = obj.GetUniqueId();
                                        UserDefinedPoint asPoint = obj as UserDefinedPoint;
                                        if (null != asPoint)
                                        {
                                            Point3d myPoint = asPoint.Point;

                                            xyzpt = myPoint.ToXYZ().ScaleToFeet();

                                            if (sattDoc.HasUiTrickTransform(guid, out trickTransf))
                                            {
                                                if (null != trickTransf)
                                                    xyzpt = trickTransf.OfPoint(xyzpt);
                                            }
                                        }

                                        // Dictionary.Add throws on a repeated Guid; the catch
                                        // below reports it and the caller keeps the points added
                                        // before it.
                                        if (null != xyzpt)
                                            gripPoints.Add(guid, xyzpt);
                                    }
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            SCAssert.Assert(false, e);
                        }
                    }
                }
            }
        }

    }
}
