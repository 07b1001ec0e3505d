/*
 * Implements the callback interface through which Revit's steel element machinery asks this code
 * to create, modify, delete and synchronize fabrication objects held in an attached AS model. Most
 * creation entry points share one sequence: open a LazyFailureGatekeeper, validate the host and
 * parent references, make sure the parents carry fabrication data with graphics, run the AS edits
 * inside a fabrication transaction, report the new subelement key, notify
 * SteelModelDynamicUpdater, then flush warnings and request graphics updates. Joint work on
 * structural connections is mostly queued as ChangeInfo objects on the attachment's RevitChanges
 * rather than done at once. GetTaskData, ExecuteTask and TaskExecuted later move those queued
 * changes as binary task data to a worker and bring the results back. Shared state lives in
 * singletons such as SteelModelManager, SteelModelSyncState and SteelDwgServices, plus the static
 * per-document dictTemporarySections map that preview creation fills.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Steel;
using Autodesk.Revit.DB.Structure;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Arrangement;
using Autodesk.AdvanceSteel.Contours;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.SteelConnectionsDB.Utils;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Plane = Autodesk.AdvanceSteel.Geometry.Plane;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Callback class for receiving notifications from AS.
    /// </summary>
    internal class SteelModelCallback : ISteelModelCallback
    {

        /// <summary>
        /// Family symbols that appeared while a detailed connection preview was created, per document.
        /// </summary>
        private static Dictionary<Document, List<ElementId>> dictTemporarySections
            = new Dictionary<Document, List<ElementId>>();

        #region ISteelModelCallback

        /// <summary>
        /// ISteelModelCallback.
        /// This API is for modeling plates, cuts and patterns based on contour polylines.
        /// The line loop must be the non auto-intersecting one with clockwise orientation.
        /// </summary>
        public bool CreateExternalElement(Document doc, ElementId id, GeomObjectType type,
                                          IList<Autodesk.Revit.DB.CurveLoop> crvLoop,
                                          IList<Autodesk.Revit.DB.Reference> parents,
                                          XYZ normal,
                                          out int subelementKey)
        {
            // The whole body sits inside the gatekeeper's using block, so it is disposed on every
            // exit, including the early false returns and the exception path.
            using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                // The out parameter is assigned before any return so callers always receive a
                // value; -1 is what they get whenever no subelement was inserted, for example for
                // plate fabrication or bolt patterns.
                subelementKey = -1;

                // Only the first curve loop is used further down, but an empty list must be
                // rejected here because First() would throw on it.
                if (doc == null || !crvLoop.Any()) {
                    return false;
                }

                // A missing SteelModelInfo for the document is treated as an internal
                // inconsistency: it is asserted and reported to the caller as failure.
                SteelModelInfo modelInfo = SteelModelInfo.Instance(doc);
                if (modelInfo == null) {
                    SCAssert.Assert(false, "SteelModelLink should not be null!");
                    return false;
                }

                ElementId hostElemId = ElementId.InvalidElementId;
                Element hostElem = null;

                // The three notch types are placed on a parent found through the parents list, so
                // for them id may be invalid and hostElem stays null. Every other type, for
                // example kPlateFabrication or kPlatePattern, needs a valid host element id that
                // resolves to an element.
                bool checkHost = (type != GeomObjectType.kBeamContourNotch) &&
                                 (type != GeomObjectType.kBeamMultiContourNotch) &&
                                 (type != GeomObjectType.kPlateMultiContourNotch);

                if (checkHost && id == ElementId.InvalidElementId) {
                    return false;
                }
                if (checkHost) {
                    hostElemId = id;
                    hostElem = doc.GetElement(hostElemId);
                    if (hostElem == null) {
                        SCAssert.Assert(false, "Revit element should not be null!");
                        return false;
                    }
                }

                // Make sure that all parents have been modelled already as some of the algorithms for creating fabrication geometry depend on it
                List<Element> parentsWithNoFabrication = new List<Element>();
                // Parents without a fabrication unique id are collected so fabrication data can be
                // added to them first. Parents that already have one and belong to a group get
                // their geometry marked as changed. Null references and ids that resolve to no
                // element are skipped.
                foreach (Reference parent in parents) {
                    if (null != parent) {
                        Element parentelem = doc.GetElement(parent.ElementId);
                        if (null != parentelem) {
                            Guid parentguid = SteelElementProperties.GetFabricationUniqueID(doc, parent);
                            if (parentguid == Guid.Empty) {
                                parentsWithNoFabrication.Add(parentelem);
                            } else {
                                // request graphics regeneration for this element
                                if (parentelem.GroupId != ElementId.InvalidElementId) {
                                    SteelElementProperties propsParent = SteelElementProperties.GetSteelElementProperties(parentelem);
                                    if (null != propsParent) {
                                        propsParent.SetChanged(SteelElementRegenChangeType.kGeometry);
                                    }
                                }
                            }
                        }
                    }
                }

                // Fabrication data is added to the collected parents with both flags false; if any
                // id comes back as not added, creation stops before any AS object is touched.
                IList<ElementId> idsNotAdded = FabricationDataHelper.AddFabricationData(doc, parentsWithNoFabrication, false, false);
                if (null != idsNotAdded && idsNotAdded.Count > 0) {
                    return false;
                }

                // Every parent that just received fabrication data must also report HasGraphics. A
                // parent without properties, or one with HasGraphics false, clears the flag. With
                // an empty list, when all parents already had fabrication, the flag stays true.
                bool bParentsHaveGraphics = true;
                foreach (Element parent in parentsWithNoFabrication) {
                    SteelElementProperties parentProps = SteelElementProperties.GetSteelElementProperties(parent);
                    if (null != parentProps) {
                        bParentsHaveGraphics &= parentProps.HasGraphics;
                    } else {
                        bParentsHaveGraphics = false;
                    }
                }
                if (!bParentsHaveGraphics) {
                    return false;
                }



                // continue with fabrication geometry creation
                try {
                    // Only the curves of the first loop are copied into the CurveArray; every
                    // branch below works from this single array.
                    CurveArray curveArray = new CurveArray();
                    CurveLoop srcLoop = crvLoop.First();
                    foreach (Autodesk.Revit.DB.Curve curve in srcLoop) {
                        curveArray.Append(curve);
                    }

                    // Collects the AS unique ids of the parents whose fabrication geometry will
                    // change; after the transaction the set is handed to SteelModelDynamicUpdater.
                    HashSet<Guid> fabricationParentGuids = new HashSet<Guid>();

                    // Create new fabrication geometry AS object
                    SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                    // Without an attachment nothing is created, yet the method still reaches the
                    // warning flush and returns true.
                    if (modelConf != null) {
                        // For cuts we will model them against the first parent, no other connectivity logic is planned
                        Guid requestedParentGuid = Guid.Empty;
                        // Cuts, notches and shear studs use only the first parent. Its fabrication
                        // id stays Guid.Empty when parents is empty or its first entry is null.
                        Reference parentRef = parents.FirstOrDefault();
                        Guid insertedSubelemGuid = Guid.Empty;
                        if (parentRef != null) {
                            requestedParentGuid = SteelElementProperties.GetFabricationUniqueID(doc, parentRef);
                        }

                        // All AS edits for this call run in one FabricationTransaction committed
                        // after the switch. An exception inside it skips Commit and is caught
                        // below, which makes the method return false.
                        using (FabricationTransaction trans = new FabricationTransaction(doc, false, "build fabrication object", true)) {
                            switch (type) {
                                // Plate fabrication changes or creates the plate of the host
                                // element itself. It records no inserted subelement guid, so
                                // subelementKey stays -1 for this type.
                                case GeomObjectType.kPlateFabrication:
                                    ModifyOrCreatePlate(doc, modelConf.DefProvider, curveArray, hostElem, normal);
                                    SCAssert.Assert(null == parentRef, "what is this?");
                                    break;
                                // A beam contour notch is created as a hole pattern on the
                                // requested parent. The created feature's unique id becomes the
                                // subelement whose key is reported back.
                                case GeomObjectType.kBeamContourNotch:
                                    FilerObject asBeamNotch = PatternObjectsEdititingUtilities.CreateHolePattern(doc, curveArray, hostElem, requestedParentGuid, normal, null);
                                    if (Guid.Empty != requestedParentGuid) {
                                        fabricationParentGuids.Add(requestedParentGuid);
                                    }
                                    if (null != asBeamNotch) {
                                        insertedSubelemGuid = asBeamNotch.GetUniqueId();
                                    }
                                    break;
                                // A null host is passed, so CreatePlateContourNotch finds the
                                // plate through requestedParentGuid. It returns null when that
                                // guid is empty or does not open as a plate, and no subelement key
                                // is reported then.
                                case GeomObjectType.kPlateMultiContourNotch:
                                    FilerObject asSinglePlateCut = CreatePlateContourNotch(doc, curveArray, hostElem, requestedParentGuid);
                                    if (Guid.Empty != requestedParentGuid) {
                                        fabricationParentGuids.Add(requestedParentGuid);
                                    }
                                    if (null != asSinglePlateCut) {
                                        insertedSubelemGuid = asSinglePlateCut.GetUniqueId();
                                    }
                                    break;
                                // The beam multi contour notch also relies only on
                                // requestedParentGuid. The beam end nearest the contour is chosen
                                // inside CreateBeamMultiContourNotch.
                                case GeomObjectType.kBeamMultiContourNotch:
                                    FilerObject asMultiBeamCut = CreateBeamMultiContourNotch(doc, curveArray, requestedParentGuid);
                                    if (Guid.Empty != requestedParentGuid) {
                                        fabricationParentGuids.Add(requestedParentGuid);
                                    }
                                    if (null != asMultiBeamCut) {
                                        insertedSubelemGuid = asMultiBeamCut.GetUniqueId();
                                    }
                                    break;
                                // Bolt patterns collect the fabrication ids of all parents, not
                                // just the first. Null references and empty ids are left out, so
                                // the set holds only parents that resolve.
                                case GeomObjectType.kPlatePattern:
                                    foreach (Reference patternRef in parents) {
                                        Guid extId = Guid.Empty;
                                        if (patternRef != null) {
                                            extId = SteelElementProperties.GetFabricationUniqueID(doc, patternRef);
                                        }
                                        if (Guid.Empty != extId) {
                                            fabricationParentGuids.Add(extId);
                                        }
                                    }
                                    PatternObjectsEdititingUtilities.ModifyOrCreateBoltPattern(doc, curveArray, hostElem, fabricationParentGuids, normal);
                                    break;
                                // Anchor patterns gather parents exactly as bolt patterns do, then
                                // delegate to the anchor variant of the pattern helper.
                                case GeomObjectType.kPlateAnchorPattern:
                                    foreach (Reference patternRef in parents) {
                                        Guid extId = Guid.Empty;
                                        if (patternRef != null) {
                                            extId = SteelElementProperties.GetFabricationUniqueID(doc, patternRef);
                                        }
                                        if (Guid.Empty != extId) {
                                            fabricationParentGuids.Add(extId);
                                        }
                                    }
                                    PatternObjectsEdititingUtilities.ModifyOrCreateAchorPattern(doc, curveArray, hostElem, fabricationParentGuids, normal);
                                    break;
                                // Shear stud patterns use only the first parent. Its id is added
                                // to the set after creation, and only when it is not empty.
                                case GeomObjectType.kBeamShearStudPattern:
                                    PatternObjectsEdititingUtilities.ModifyOrCreateShearStudPattern(doc, curveArray, hostElem, requestedParentGuid, normal);
                                    if (Guid.Empty != requestedParentGuid) {
                                        fabricationParentGuids.Add(requestedParentGuid);
                                    }
                                    break;
                            }
                            // Types not handled by the switch change nothing in AS, but the
                            // transaction is still committed and the method still returns true.
                            trans.Commit();
                        }

                        if (Guid.Empty != insertedSubelemGuid) {
                            // SubelementsInfo converts the AS unique id of the new feature into
                            // the Revit subelement key. A -1 result is asserted because every
                            // inserted feature is expected to be registered.
                            subelementKey = modelConf.SubelementsInfo.GetRvtSubelementId(insertedSubelemGuid);
                            SCAssert.Assert(!(-1 == subelementKey), "No subelement key for nwely created subelement");
                        }

                        // The notification is sent even when the set is empty, as it is for plate
                        // fabrication.
                        SteelModelDynamicUpdater.FabricationElementWillBeCreated(doc, type, fabricationParentGuids);

                    } // end-if (modelConf != null)
                } catch (Exception ex) {
                    // Any exception from the transaction or the creation helpers is asserted and
                    // turned into false. This path returns before the warning flush below.
                    SCAssert.Assert(false, "CreateExternalElement error", ex);
                    return false;
                }

                // FlushWarnings returns the elements touched by warnings gathered during this
                // call. They are passed to RequestGraphicalUpdateForSteelElements together with an
                // empty second set so they get redrawn.
                HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);
                if (elementsForGraphicalUpdate.Count > 0) {
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
                }

                return  true;
            }

        } // end-method: CreateExternalElement

        /// <summary>
        /// This API is for modeling the joint of a structural connection, optionally with preset input points.
        /// </summary>
        public bool CreateExternalElement(Document doc, ElementId id, GeomObjectType type,
                                          IList<Autodesk.Revit.DB.XYZ> presetAdditionalPoints,
                                          IList<Guid> pointsUids)
        {
            // As in the curve-loop overload, the gatekeeper brackets every return path of the
            // joint creation.
            using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                if (doc == null || id == ElementId.InvalidElementId) {
                    return false;
                }

                // CreateAttachedModel runs before GetAttachments so that a document without an AS
                // model gets one. If initialization fails, the call is asserted and returns false.
                bool succeed = SteelModelManager.Instance.CreateAttachedModel(doc);
                if (!succeed) {
                    SCAssert.Assert(false, "Fabrication model failed to initialize.");
                    return false;
                }
                try {
                    SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                    if (modelConf != null) {
                        // Only a StructuralConnectionHandler with type kJointFabrication produces
                        // a joint. For any other element or type, succeed keeps the true value
                        // from CreateAttachedModel, so the method returns true without building
                        // anything.
                        StructuralConnectionHandler inputConnection = doc.GetElement(id) as StructuralConnectionHandler;

                        if (inputConnection != null && type == GeomObjectType.kJointFabrication) {
                            // Get IFiler parameters stored on the connection type
                            IFiler jointParams = GetIFilerFromSCHType(doc, inputConnection);

                            List<ConnectionInputPoint> presetInputPoints = null;
                            // Preset points pair up with pointsUids by position and are used only
                            // when both lists exist, are non-empty and have equal counts. Two
                            // points with two uids give two ConnectionInputPoint entries. Two
                            // points with one uid give no presets at all.
                            if (null != presetAdditionalPoints && null != pointsUids) {
                                int presetPointCount = presetAdditionalPoints.Count();
                                if ((presetPointCount > 0) && (presetPointCount == pointsUids.Count())) {
                                    presetInputPoints = new List<ConnectionInputPoint>();
                                    for (int ptCount = 0; ptCount < presetPointCount; ++ptCount) {
                                        ConnectionInputPoint presetPoint = new ConnectionInputPoint(presetAdditionalPoints[ptCount], pointsUids[ptCount]);
                                        presetInputPoints.Add(presetPoint);
                                    }
                                }
                            }

                            // The result of the joint request replaces the initialization result
                            // as the method's return value.
                            succeed = CreateJointFromSCH(doc, inputConnection, modelConf, presetInputPoints, jointParams);
                        }
                    }
                } catch (Exception ex) {
                    SCAssert.Assert(false, ex);
                    return false;
                }

                HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);
                if (elementsForGraphicalUpdate.Count > 0) {
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
                }

                return succeed;
            }

        }

        /// <summary>
        /// This API is for modeling some special types of external elements.
        /// 1. Member shortening - Use cut plane to model the shortening on individual Member.
        /// 2. Member coping - Use the pick point to model coping on Members.
        /// 3. Plate corner cut - Use the pick point to model plate corner cut.
        /// 4. Weld - Use the pick point to weld the referenced members.
        /// </summary>
        public bool CreateExternalElement(Document doc, ElementId id, GeomObjectType type,
                                          IList<Reference> refs,
                                          XYZ pickPoint,
                                          out int subelementKey)
        {
            using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                subelementKey = -1;

                if (doc == null) {
                    return false;
                }

                bool checkHost = (type != GeomObjectType.kBeamShortening) &&
                                 (type != GeomObjectType.kPlateCornerCut) &&
                                 (type != GeomObjectType.kBeamCoping);

                if (checkHost && id == ElementId.InvalidElementId) {
                    return false;
                }

                ElementId hostElemId = ElementId.InvalidElementId;
                Element hostElem = null;

                if (checkHost) {
                    hostElemId = id;
                    hostElem = doc.GetElement(hostElemId);
                    if (hostElem == null) {
                        SCAssert.Assert(false, "Revit element should not be null!");
                        return false;
                    }
                }

                // Make sure that all parents have been modelled already as some of the algorithms for creating fabrication geometry depend on it
                List<Element> parentsWithNoFabrication = new List<Element>();
                foreach (Reference refParent in refs) {
                    if ((null != refParent) && (Guid.Empty == SteelElementProperties.GetFabricationUniqueID(doc, refParent))) {
                        parentsWithNoFabrication.Add(doc.GetElement(refParent.ElementId));
                    }
                }

                IList<ElementId> idsNotAdded = FabricationDataHelper.AddFabricationData(doc, parentsWithNoFabrication, false, false);
                if (null != idsNotAdded && idsNotAdded.Count > 0) {
                    return false;
                }
                bool bParentsHaveGraphics = true;
                foreach (Element parent in parentsWithNoFabrication) {
                    SteelElementProperties parentProps = SteelElementProperties.GetSteelElementProperties(parent);
                    if (null != parentProps) {
                        bParentsHaveGraphics &= parentProps.HasGraphics;
                    } else {
                        bParentsHaveGraphics = false;
                    }
                }
                if (!bParentsHaveGraphics) {
                    return false;
                }

                try {

                    SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                    if (modelConf != null) {
                        HashSet<Guid> fabricationParentGuids = new HashSet<Guid>();
                        foreach (Reference refParent in refs) {
                            if (null != refParent) {
                                Guid extId = SteelElementProperties.GetFabricationUniqueID(doc, refParent);
                                if (Guid.Empty != extId) {
                                    fabricationParentGuids.Add(extId);
                                }
                            }
                        }

                        RvtExtLink rel = modelConf.RevitLink;
                        Guid insertedSubelemGuid = Guid.Empty;

                        using (FabricationOnlyTransaction fabOnlytrans = new FabricationOnlyTransaction(doc, false, true, true)) {
                            switch (type) {
                                case GeomObjectType.kBeamShortening:
                                    FilerObject asBeamShortening = CreateShortening(doc, hostElem, fabricationParentGuids.ToList(), pickPoint);
                                    if (null != asBeamShortening) {
                                        insertedSubelemGuid = asBeamShortening.GetUniqueId();
                                    }
                                    break;
                                case GeomObjectType.kBeamCoping:
                                    FilerObject asBeamCoping = CreateBeamCope(doc, hostElem, fabricationParentGuids.ToList(), pickPoint);
                                    if (null != asBeamCoping) {
                                        insertedSubelemGuid = asBeamCoping.GetUniqueId();
                                    }
                                    break;
                                case GeomObjectType.kPlateCornerCut:
                                    FilerObject asPlateCut = CreateCornerCut(doc, hostElem, fabricationParentGuids.ToList(), pickPoint);
                                    if (null != asPlateCut) {
                                        insertedSubelemGuid = asPlateCut.GetUniqueId();
                                    }
                                    break;
                                case GeomObjectType.kPlateWeld:
                                    CreateWeld(doc, hostElem, fabricationParentGuids.ToList(), pickPoint);
                                    break;
                            }

                            fabOnlytrans.Commit();
                        }

                        if (Guid.Empty != insertedSubelemGuid) {
                            subelementKey = modelConf.SubelementsInfo.GetRvtSubelementId(insertedSubelemGuid);
                            SCAssert.Assert(!(-1 == subelementKey), "No subelement key for nwely created subelement");
                        }

                        SteelModelDynamicUpdater.FabricationElementWillBeCreated(doc, type, fabricationParentGuids);

                    } // end-if (modelConf != null)

                } catch (Exception) {
                    return false;
                }

                HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);
                if (elementsForGraphicalUpdate.Count > 0) {
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
                }

                return true;
            }


        } // end-method

        /// <summary>
        /// Method for internal creation of Joint in SteelDb
        /// </summary>
        internal static bool CreateJointFromSCH(Document doc, Element element, SteelAttDocument attachments, List<ConnectionInputPoint> presetInputPoints, IFiler jointParams = null, ElementId typeId = null)
        {
            // creationSucceeded becomes true only once a parent uid is set on the connection's
            // steel properties. Every other path ends at the final check, which posts
            // ConnectionFailedWarning.
            bool creationSucceeded = false;

            StructuralConnectionHandler inputConnection = element as StructuralConnectionHandler;
            if (inputConnection != null) {
                // A connection is treated as standard when it is detailed, or when a typeId is
                // given, which is applied to it further down. A connection that is neither
                // standard nor custom is asserted as unrecognized.
                bool bStandardConnection = inputConnection.IsDetailed() || (typeId != null);
                bool bCustomConnection = inputConnection.IsCustom();
                if (bStandardConnection || bCustomConnection) {
                    RvtExtLink rel = attachments.RevitLink;

                    // Nothing to create when the connection is already linked to a steel joint
                    if (SteelElementProperties.GetSteelElementProperties(inputConnection) != null) {
                        // When the connection already has steel properties and the link holds an
                        // external handle for it, a joint exists already. The method returns true
                        // without queuing anything.
                        string extHandle = rel.GetExtHandle(inputConnection.Id);
                        if (!string.IsNullOrEmpty(extHandle)) {
                            return true;
                        }
                    }

                    // Get input members for connection component creation:
                    IList<Reference> memberRefs = SteelConnectionUtil.GetInputMemberInfos(inputConnection);

                    // custom connections accept only existing, non-concrete input members
                    if (bCustomConnection) {
                        // For custom connections, a null reference, a missing element or a
                        // concrete member makes the input invalid. InvalidConnectionInputWarning
                        // is posted and false returned directly, which skips the final
                        // ConnectionFailedWarning.
                        foreach (Reference memberRef in memberRefs) {
                            bool bInvalidInput = false;
                            if (null != memberRef) {
                                Element member = doc.GetElement(memberRef.ElementId);
                                if (null == member || ElementSelection.IsConcreteObject(member)) {
                                    bInvalidInput = true;
                                }
                            } else {
                                bInvalidInput = true;
                            }
                            if (bInvalidInput) {
                                RvtExtWarnings.PostWarning(doc, element.Id, RvtExtWarnings.InvalidConnectionInputWarning);
                                return false;
                            }
                        }
                    }

                    // CheckIfConnectionInputIsValid fails on any null reference or invalid element
                    // id. That case posts only InvalidConnectionInputWarning before the final
                    // failure warning.
                    bool succeed = CheckIfConnectionInputIsValid(inputConnection);
                    if (succeed) {
                        bool checkInputFabrication = true;
                        // If any input member lacks an AS object, fabrication data is added for
                        // all input members. Any id reported as not added stops joint creation and
                        // posts CouldNotAddFabricationDataToInputElements.
                        if (!CheckIfConnectionInputHasFabrication(attachments, inputConnection)) {
                            var elems = memberRefs.Select(x => doc.GetElement(x.ElementId)).ToList();
                            IList<ElementId> idsNotAdded = FabricationDataHelper.AddFabricationData(doc, elems, false, true);
                            checkInputFabrication = idsNotAdded == null || idsNotAdded.Count == 0;
                        }

                        bool connectionInputInfosSucceeded = false;
                        if (checkInputFabrication) {
                            List<Tuple<Guid, Point3d>> steelJointInputInfos;
                            // GetInputConnectionInfo pairs each member's AS unique id with the
                            // connection origin in millimetres. It fails, and posts its own
                            // warnings, when any member cannot be resolved.
                            connectionInputInfosSucceeded = GetInputConnectionInfo(attachments, inputConnection, out steelJointInputInfos);
                            if (connectionInputInfosSucceeded) {
                                List<ConnectionInputPoint> presets = null;
                                if (null != presetInputPoints) {
                                    // The presets are copied into a new list, which is the one
                                    // passed with the queued change.
                                    presets = new List<ConnectionInputPoint>(presetInputPoints);
                                }

                                SteelAttDocument dwgAttach = SteelModelManager.Instance.GetAttachments(doc);
                                if (dwgAttach != null) {
                                    // Register connection change:    
                                    SteelElementProperties connProp = SteelElementProperties.GetSteelElementProperties(inputConnection);
                                    // parentUid should be always valid although could be duplicated by another SCH connection

                                    Guid parentUid;
                                    // parentUid is the id under which the joint is queued.
                                    // Existing properties supply it, with a new Guid used when
                                    // theirs is empty. Without properties, a fresh Guid is
                                    // attached through AddToElement, and that call's result
                                    // decides creationSucceeded.
                                    if (null != connProp) {
                                        parentUid = connProp.UniqueID;
                                        if (Guid.Empty == parentUid) {
                                            parentUid = Guid.NewGuid();
                                        }
                                        creationSucceeded = true;
                                    } else {
                                        parentUid = Guid.NewGuid();
                                        creationSucceeded = SteelElementProperties.AddToElement(inputConnection, parentUid);
                                    }

                                    // A custom connection saves its template database to a path.
                                    // It then queues a ChangeInfo_CreateCustomJoint carrying the
                                    // type's family name, that path, the resolved inputs and the
                                    // connection origin.
                                    if (bCustomConnection) {
                                        string schTypeFamilyName = CustomConnectionUtils.GetSCHTypeFamilyName(doc, inputConnection.Id);
                                        string userDataPath = CustomConnectionUtils.SaveUserConnectionTemplateDb(doc, inputConnection.Id);
                                        Point3d schConnecCentre = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(inputConnection.GetOrigin());
                                        ChangeInfo_BasicChange createCustomJointInfo = new ChangeInfo_CreateCustomJoint(parentUid, schTypeFamilyName, userDataPath, ref steelJointInputInfos, ref schConnecCentre, inputConnection.Id);
                                        dwgAttach.RevitChanges.RegisterChange(createCustomJointInfo);
                                    } else {
                                        // The new type is applied before parameters are looked up,
                                        // so when jointParams is null the parameters read just
                                        // below come from that new type.
                                        if (typeId != null) {
                                            inputConnection.ChangeTypeId(typeId);
                                        }

                                        // Create new joint model
                                        if (jointParams == null) {
                                            // if this is the case of a new SCH connection of a saved SCH type with parameters defined, use them:
                                            jointParams = GetIFilerFromSCHType(doc, inputConnection);
                                        }

                                        // The change keeps its own copy so later edits to the type
                                        // parameters cannot alter the queued change. With no
                                        // stored parameters the copy stays null.
                                        IFiler filterCopy = jointParams?.GetCopy();
                                        // The create-joint change carries the connection rule, the
                                        // copied parameters, the input infos, the Revit connection
                                        // id and the presets. It is only registered here; the
                                        // joint is built when the queued change is processed.
                                        var createJointInfo = new ChangeInfo_CreateJoint(parentUid, inputConnection.GetConnectionRule(doc), ref filterCopy, ref steelJointInputInfos, inputConnection.Id, ref presets);
                                        dwgAttach.RevitChanges.RegisterChange(createJointInfo);
                                    }

                                    // Notification to delayed fabrication geometry modification
                                    HashSet<Guid> fabricationParentGuids = new HashSet<Guid>();
                                    // The set gathers the input members' fabrication ids so
                                    // SteelModelDynamicUpdater learns which members' fabrication
                                    // geometry the new joint will change.
                                    foreach (Reference refParent in memberRefs) {
                                        if (null != refParent) {
                                            Guid extId = SteelElementProperties.GetFabricationUniqueID(doc, refParent);
                                            fabricationParentGuids.Add(extId);
                                        }
                                    }

                                    SteelModelDynamicUpdater.FabricationElementWillBeCreated(doc, GeomObjectType.kJointFabrication, fabricationParentGuids);

                                } else {
                                    SCAssert.Assert(false, "There should be a Steel database atached.");
                                }

                            } // end-if connection input info was retrieved for joint     
                        } else { // end-if was able to create properties (parameters) and empty faces for input objects
                            RvtExtWarnings.PostWarning(doc, inputConnection.Id, RvtExtWarnings.CouldNotAddFabricationDataToInputElements);
                        }

                    } else { // end-if inpos is valid
                        RvtExtWarnings.PostWarning(doc, inputConnection.Id, RvtExtWarnings.InvalidConnectionInputWarning);
                    }
                } else {
                    SCAssert.Assert(false, "Unrecognized type of connection. Should be either standard or custom.");
                }
            } else { // end-if input element is expected type (StructuralConnectionHandler)
                SCAssert.Assert(false, "The input element is not a RvtStructuralConnectionHandler.");
            }

            // A ConnectionFailedWarning is added for any failure once the handler is known, on top
            // of any more specific warning posted earlier.
            if (!creationSucceeded && null != inputConnection && ElementId.InvalidElementId != inputConnection.Id) {
                RvtExtWarnings.PostWarning(doc, inputConnection.Id, RvtExtWarnings.ConnectionFailedWarning);
            }

            return creationSucceeded;
        }

        /// <summary>
        /// Method for internal upgrade of Joint in SteelDb
        /// </summary>
        internal static bool CreateJointFromSCHUpgrade(Document doc, Element element, SteelAttDocument att)
        {
            // Unlike CreateJointFromSCH, this builds the UserAutoConstructionObject directly in
            // the AS database instead of queuing a change. Connections that are not detailed
            // return false at once.
            bool creationSucceeded = false;
            StructuralConnectionHandler inputConnection = element as StructuralConnectionHandler;
            if (null == inputConnection || !inputConnection.IsDetailed()) {
                return creationSucceeded;
            }
            // The connection rule names the construction rule used when the joint object is built
            // below.
            string connectionTypeRuleType = inputConnection.GetConnectionRule(doc);

            // Create AS connection object
            bool succeed = CheckIfConnectionInputIsValid(inputConnection);
            if (succeed) {
                bool checkInputFabrication = true;
                if (!CheckIfConnectionInputHasFabrication(att, inputConnection)) {
                    IList<Reference> memberRefs = SteelConnectionUtil.GetInputMemberInfos(inputConnection);
                    // Null references map to null elements here, and the whole list is handed to
                    // AddFabricationData.
                    var elems = memberRefs.Select(x => (null == x) ? null : doc.GetElement(x.ElementId)).ToList();
                    IList<ElementId> idsNotAdded = FabricationDataHelper.AddFabricationData(doc, elems, false, true);
                    checkInputFabrication = idsNotAdded == null || idsNotAdded.Count == 0;
                }

                bool connectionInputInfosSucceeded = false;
                if (checkInputFabrication) {
                    List<Tuple<Guid, Point3d>> steelJointInputInfos;
                    connectionInputInfosSucceeded = GetInputConnectionInfo(att, inputConnection, out steelJointInputInfos);
                    if (connectionInputInfosSucceeded) {
                        // An empty Filer is the default whenever no Connection parameters are
                        // stored in extensible storage for this connection.
                        IFiler jointFilter = new Filer();
                        SteelConnectionParameters jointProps = SteelConnectionExtensibleStorage.ReadParameters(doc, inputConnection, SteelConnectionParametersType.Connection);
                        if (jointProps != null) {
                            jointFilter = jointProps.Filer;
                        }

                        // Register connection change:
                        SCAssert.Assert(RvtExtWarnings.CountOfAsyncWarnings(doc, inputConnection.Id, Guid.Empty) == 0,
                            "Some joint failed update was not handled"); // If we create just the calculation task then there should be no previous warnings for this joint
                                                                         // We want to clear them only after all validations are done
                                                                         // This is because if there is an error warning present the model will be regenerated
                                                                         // Which will cause the element to be deleted and new one created (with new element id)
                                                                         // Which will cause the model to be regenerated again
                                                                         // Leading to endless cycle that we do not want
                        RvtExtWarnings.ClearWarnings(doc, inputConnection.Id);
                        // The connection's warnings are cleared and flushed before the joint is
                        // built, so the async warning count checked after construction reflects
                        // only this construction.
                        RvtExtWarnings.FlushWarnings(doc, inputConnection.Id);

                        // Each input guid is opened as an AS object. Unresolved ones are asserted
                        // and dropped, and the input count check after construction catches the
                        // shortfall.
                        List<Tuple<FilerObject, Point3d>> inputs = new List<Tuple<FilerObject, Point3d>>();
                        foreach (Tuple<Guid, Point3d> v in steelJointInputInfos) {
                            var inputObject = SteelModelManager.Instance.GetASObject(doc, v.Item1);
                            if (null != inputObject) {
                                inputs.Add(Tuple.Create(inputObject, v.Item2));
                            } else {
                                SCAssert.Assert(false, "Unable to open AS object");
                            }
                        }
                        // A fresh Guid identifies the new joint. Async warnings keyed to the
                        // connection and this Guid are counted right after construction.
                        Guid parentUid = Guid.NewGuid();
                        UserAutoConstructionObject steelJoint = new UserAutoConstructionObject(connectionTypeRuleType, inputs, jointFilter, parentUid, null);

                        bool cancelJointCreation = false;
                        // Construction is cancelled when warnings appeared for this joint, or when
                        // the joint accepted fewer inputs than were resolved, for example 2 of 3.
                        // Each case posts its own warning, and the joint is deleted further down
                        // instead of being linked.
                        if (RvtExtWarnings.CountOfAsyncWarnings(doc, inputConnection.Id, parentUid) > 0) {
                            RvtExtWarnings.PostWarning(doc, element.Id, RvtExtWarnings.ConnectionFailedWarning);
                            cancelJointCreation = true;
                        }
                        if (steelJoint.InputObjects.Count() < steelJointInputInfos.Count) {
                            RvtExtWarnings.PostWarning(doc, element.Id, RvtExtWarnings.InvalidConnectionInputWarning);
                            cancelJointCreation = true;
                        }

                        SteelConnectionParameters codeCheckProps = SteelConnectionExtensibleStorage.ReadParameters(doc, inputConnection, SteelConnectionParametersType.CodeCheck);
                        SteelConnectionParameters settingsProps = SteelConnectionExtensibleStorage.ReadParameters(doc, inputConnection, SteelConnectionParametersType.Settings);

                        // Code check and settings data are applied only when both are stored on
                        // the connection. Otherwise the joint keeps its module defaults.
                        if (codeCheckProps != null && settingsProps != null) {
                            ConnectionSettings connSettings = new ConnectionSettings();
                            connSettings.Load(settingsProps.Filer);

                            string currentDesignModuleName = null;
                            Dictionary<string, string> availableDesignModules = null;
                            // availableDesignModules maps module names to internal names. The
                            // settings' ModuleName is applied only when it appears as a key there.
                            steelJoint.GetAvailableDesignModules(ref availableDesignModules, ref currentDesignModuleName);
                            if (connSettings.ModuleName != null && availableDesignModules.ContainsKey(connSettings.ModuleName)) {
                                steelJoint.NSAModuleInternalName = availableDesignModules[connSettings.ModuleName];
                            }

                            // The current module's filer is saved, overwritten item by item with
                            // each non-null stored code-check value, and loaded back. Values
                            // absent from storage therefore keep their module defaults.
                            if (codeCheckProps.Filer != null) {
                                string moduleFilerName = steelJoint.NSAModuleName + steelJoint.NSAModuleStandard;
                                var filer = steelJoint.SaveNSAModuleFiler(moduleFilerName);
                                foreach (KeyValuePair<string, object> kvp in codeCheckProps.Filer.GetItems()) {
                                    if (null != kvp.Key && null != kvp.Value) {
                                        filer.WriteItem(kvp.Value, kvp.Key);
                                    }
                                }
                                steelJoint.LoadNSAModuleFiler(moduleFilerName, filer);
                            }
                            // Every effort stored in the settings is added to the joint's current
                            // module and standard.
                            foreach (Effort eff in connSettings.Efforts) {
                                steelJoint.AddNSAModuleEffort(steelJoint.NSAModuleName, steelJoint.NSAModuleStandard, eff);
                            }

                            steelJoint.UseDetailedTorsors = System.Convert.ToBoolean(connSettings.UseDetailedTorsors);  // this is the last property from the xml structure
                        }

                        // A cancelled joint is removed from the AS database. Otherwise steel
                        // properties carrying parentUid are attached to the connection, and that
                        // result becomes the return value.
                        if (cancelJointCreation) {
                            steelJoint.DelFromDb();
                        } else {
                            creationSucceeded = SteelElementProperties.AddToElement(inputConnection, parentUid);
                            SCAssert.Assert(creationSucceeded, "Failed to add steel element properties to element! Please file this as a bug.");
                        }
                    }
                } else { // end-if was able to create properties (parameters) and empty faces for input objects
                    RvtExtWarnings.PostWarning(doc, inputConnection.Id, RvtExtWarnings.CouldNotAddFabricationDataToInputElements);
                }
            } else { // end-if inpos is valid
                RvtExtWarnings.PostWarning(doc, inputConnection.Id, RvtExtWarnings.InvalidConnectionInputWarning);
            }

            return creationSucceeded;
        }

        /// <summary>
        /// Helper method to extract the information about connection input in SteelDb
        /// </summary>
        internal static bool GetInputConnectionInfo(SteelAttDocument attachments, StructuralConnectionHandler structuralConnectionHandler, out List<Tuple<Guid, Point3d>> steelJointInputInfos)
        {
            // succeeded only ever turns false, and the loop does not stop early, so every member
            // is inspected even after one fails.
            bool succeeded = true;
            // The out list is created before any check, so callers always receive a non-null list
            // even when resolution fails.
            steelJointInputInfos = new List<Tuple<Guid, Point3d>>();

            RvtExtLink rel = attachments.RevitLink;
            Document doc = structuralConnectionHandler.Document;
            // The connection origin is converted to an AS point and scaled to millimetres. Every
            // input member is paired with this same point.
            Point3d inPoint = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ScaleToMM(structuralConnectionHandler.GetOrigin()));

            using (FabricationReadOnlyTransaction trans = new FabricationReadOnlyTransaction(doc)) {
                IList<Reference> memberRefs = SteelConnectionUtil.GetInputMemberInfos(structuralConnectionHandler);
                foreach (Reference refMember in memberRefs) {
                    if (null != refMember) {
                        Guid extId = SteelElementProperties.GetFabricationUniqueID(doc, refMember);

                        // A member counts as resolved only when its AS object both exists and
                        // opens. A null reference, a missing object or a failed open each mark the
                        // result as failed.
                        if (SteelModelManager.Instance.ObjectExists(doc, extId)) {
                            FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, extId);
                            if (asObject != null) {
                                steelJointInputInfos.Add(Tuple.Create(asObject.GetUniqueId(), inPoint));
                            } else {
                                succeeded = false;
                            }
                        } else {
                            succeeded = false;
                        }

                    } else {
                        succeeded = false;
                    }
                }

                // Bail out if not every input member could be resolved:
                if (memberRefs.Count != steelJointInputInfos.Count) {
                    // The count check also fails the result when any member stayed unresolved; for
                    // example, three references with one unresolved give two infos against three.
                    succeeded = false;
                }

                // Both the invalid-input and connection-failed warnings are posted together for a
                // failed resolution.
                if (!succeeded) {
                    RvtExtWarnings.PostWarning(doc, structuralConnectionHandler.Id, RvtExtWarnings.InvalidConnectionInputWarning);
                    RvtExtWarnings.PostWarning(doc, structuralConnectionHandler.Id, RvtExtWarnings.ConnectionFailedWarning);
                }
            }

            // The warning flush runs after the read-only transaction is disposed, and every
            // touched element is queued for a graphics update.
            HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);
            if (elementsForGraphicalUpdate.Count > 0) {
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
            }

            return succeeded;

        }

        /// <summary>
        /// Helper method to check the structure of connection input in SteelDb
        /// </summary>
        internal static bool CheckIfConnectionInputIsValid(StructuralConnectionHandler structuralConnectionHandler)
        {
            // An empty reference list yields true. The loop stops at the first null reference or
            // invalid element id.
            bool succeeded = true;

            IList<Reference> memberRefs = SteelConnectionUtil.GetInputMemberInfos(structuralConnectionHandler);
            foreach (Reference refMember in memberRefs) {
                if (null == refMember || refMember.ElementId == ElementId.InvalidElementId) {
                    succeeded = false;
                    break;
                }
            }
            return succeeded;
        }

        /// <summary>
        /// Returns true only when every input reference has a non-empty fabrication id that opens
        /// as an AS object. An empty list yields true, and the loop stops at the first failure.
        /// </summary>
        internal static bool CheckIfConnectionInputHasFabrication(SteelAttDocument attachments, StructuralConnectionHandler structuralConnectionHandler)
        {
            bool succeeded = true;

            RvtExtLink rel = attachments.RevitLink;
            Document doc = structuralConnectionHandler.Document;
            IList<Reference> memberRefs = SteelConnectionUtil.GetInputMemberInfos(structuralConnectionHandler);
            using (FabricationReadOnlyTransaction trans = new FabricationReadOnlyTransaction(doc)) {
                foreach (Reference refMember in memberRefs) {
                    // A null reference is treated like a missing fabrication id and fails the
                    // check.
                    Guid extId = (null != refMember) ? SteelElementProperties.GetFabricationUniqueID(doc, refMember) : Guid.Empty;
                    if (Guid.Empty != extId) {
                        FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, extId);
                        if (null == asObject) {
                            succeeded = false;
                            break;
                        }
                    } else {
                        succeeded = false;
                        break;
                    }
                }
            }

            return succeeded;

        }

        public bool AddFabricationDataFromUpgrader(Document doc, ISet<ElementId> arrIds)
        {
            // Each id is resolved with GetElement, so an id with no element becomes a null entry
            // in the list passed on.
            var elems = new List<Element>();
            foreach (ElementId elemId in arrIds) {
                elems.Add(doc.GetElement(elemId));
            }

            // Unlike the other callers, this passes true as the first flag. The result is true
            // when the helper returns null or an empty list.
            IList<ElementId> idsNotAdded = FabricationDataHelper.AddFabricationData(doc, elems, true, true);
            
            return idsNotAdded == null || idsNotAdded.Count == 0;
        }

        /// <summary>
        /// ISteelModelCallback.
        /// Adds fabrication data to the given elements and returns the ids for which that failed.
        /// </summary>
        public IList<ElementId> AddFabricationData(Document doc, IList<ElementId> arrIds, bool forceExecutionOfDelayedTasks)
        {
            // The list returned is the helper's list of ids that did not receive fabrication data;
            // it starts empty in case the helper is never reached.
            IList<ElementId> idsNotAdded = new List<ElementId>();
            using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                var elems = new List<Element>();
                foreach (ElementId elemId in arrIds) {
                    elems.Add(doc.GetElement(elemId));
                }
                // When forced, every queued task for the document runs before fabrication data is
                // added, so the additions work on an up-to-date AS model.
                if (forceExecutionOfDelayedTasks) {
                    SteelModelManager.Instance.ExecuteAllTasks(doc, true);
                }

                idsNotAdded = FabricationDataHelper.AddFabricationData(doc, elems, false, true);

                HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);
                if (elementsForGraphicalUpdate.Count > 0) {
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
                }
            }
            
            return idsNotAdded;
        }

        /// <summary>
        /// ISteelModelCallback. 
        /// This API is called when certain connections are changed or reloaded.
        /// </summary>
        public bool ConnectionTypeOrInputChanged(Document doc, ElementId connectionId, bool bTypeChanged)
        {
            bool bRv = false;
            SteelAttDocument? attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (null != attachments) {
                RvtExtLink? rvtExtLink = attachments.RevitLink;
                if (null != rvtExtLink) {
                    bool bConnection = true;
                    // A connection whose AS uid is in ChangesFromAS was changed from the AS side.
                    // It is skipped entirely, and the method returns false for it.
                    Guid connectionUID = rvtExtLink.GetExtUniqueId(connectionId);
                    if (Guid.Empty != connectionUID) { // if the updated connection was just created by the plugin don't process its changes
                        if (SteelModelSyncState.Instance(doc).ChangesFromAS.Contains(connectionUID)) {
                            bConnection = false;
                        }
                    }

                    if (bConnection) {
                        using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                            StructuralConnectionHandler structuralConnectionHandler = doc.GetElement(connectionId) as StructuralConnectionHandler;
                            if (null != structuralConnectionHandler) {
                                IList<Reference> memberRefs = SteelConnectionUtil.GetInputMemberInfos(structuralConnectionHandler);
                                // Existing warnings on the connection are cleared before it is
                                // evaluated again, so only warnings from this pass remain.
                                RvtExtWarnings.ClearWarnings(doc, connectionId);

                                bool bPropertiesRemoved = false;
                                bool bDetailedConnection = false;
                                bool bDetailedConnectionEnhanced = false;
                                bool bCustomConnection = false, bCustomConnection0 = false;
                                Guid parentUid = Guid.Empty;

                                // Steel properties on the connection mean a joint was linked
                                // before. parentUid is that joint's id, and
                                // bDetailedConnectionEnhanced records this.
                                SteelElementProperties steelProps = SteelElementProperties.GetSteelElementProperties(structuralConnectionHandler);
                                if (null != steelProps) {
                                    bDetailedConnectionEnhanced = true;
                                    parentUid = steelProps.UniqueID;
                                }

                                // A connection is classed as detailed, custom, or neither. Neither
                                // with steel properties means it left the steel types: a kDelete
                                // change is queued for its joint, the properties are removed and
                                // steelProps is nulled, so later code sees no properties.
                                if (structuralConnectionHandler.IsDetailed()) {
                                    bDetailedConnection = true;
                                } else if (structuralConnectionHandler.IsCustom()) {
                                    bCustomConnection = true;
                                } else if (null != steelProps){
                                    bPropertiesRemoved = true;
                                    bRv = true;
                                    ChangeInfo_BasicChange deleteAll = new ChangeInfo_BasicChange(SteelElementChangeType.kDelete, new HashSet<Guid>() { parentUid });
                                    attachments.RevitChanges.RegisterChange(deleteAll);
                                    SteelElementProperties.RemoveFromElement(structuralConnectionHandler);
                                    steelProps = null; // to corroborate the state - useful in the later section
                                }

                                // common section for all detailed connections - check that input is ok and models are available
                                // !! this should stand even if typeId was NOT changed, ie when we just made modifications to the JD
                                if (bDetailedConnection || bCustomConnection) {
                                    // Detailed and custom connections share this section whether
                                    // or not the type changed. Invalid input only posts
                                    // InvalidConnectionInputWarning and leaves bRv false.
                                    if (CheckIfConnectionInputIsValid(structuralConnectionHandler)) {
                                        bool checkInputFabrication = true;
                                        bool inputsHaveFabricationAlready = CheckIfConnectionInputHasFabrication(attachments, structuralConnectionHandler);
                                        List<Tuple<Guid, Point3d>> steelJointInputInfos = null;

                                        // Adding missing input fabrication and reading the input
                                        // infos run inside one FabricationOnlyTransaction. It is
                                        // committed whether or not either step succeeded.
                                        using (FabricationOnlyTransaction init = new FabricationOnlyTransaction(doc, inputsHaveFabricationAlready, true, true)) {
                                            if (!inputsHaveFabricationAlready) { // if we might need to create fabrication for the inputs since they don't have
                                                var elems = memberRefs.Select(x => doc.GetElement(x.ElementId)).ToList();
                                                IList<ElementId> idsNotAdded = FabricationDataHelper.AddFabricationData(doc, elems, false, true);
                                                checkInputFabrication = idsNotAdded == null || idsNotAdded.Count == 0;
                                            }

                                            if (checkInputFabrication) {
                                                // steelJointInputInfos stays null only when input
                                                // fabrication could not be added, and that skips all
                                                // change queuing below.
                                                GetInputConnectionInfo(attachments, structuralConnectionHandler, out steelJointInputInfos);
                                            }

                                            init.Commit();
                                        }

                                        // bRv is true whenever the input was valid, even if no
                                        // change ends up queued.
                                        bRv = true;

                                        if (null != steelJointInputInfos) {
                                            // if type has changed that means we need to unload the previous type
                                            // so we need new props - and then unloading will not be triggered
                                            if (bDetailedConnectionEnhanced) {
                                                SCAssert.Assert(null != steelProps, "This case is not handled here");
                                                // bCustomConnection0 records whether the existing AS
                                                // object is a UserDefinedConnectionInstance.
                                                // Comparing it with bCustomConnection tells whether
                                                // the joint kind stayed the same. Custom to custom
                                                // updates in place; detailed to custom replaces the
                                                // joint.
                                                if (SteelModelManager.Instance.ObjectExists(doc, parentUid)) {
                                                    // check if custom connection is in place because if there really is no modification then we don't want to create a new one but just update the associated info
                                                    using (new FabricationReadOnlyTransaction(doc)) {
                                                        FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, parentUid);
                                                        if (null != asObject && asObject is UserDefinedConnectionInstance) {
                                                            bCustomConnection0 = true;
                                                        }
                                                    }
                                                }
                                                if (bCustomConnection0 == bCustomConnection) { // we don't really change the type here joints should be fine
                                                    // An unchanged custom connection re-saves its
                                                    // template and queues a
                                                    // ChangeInfo_CustomJointTypeOrInputChange under the
                                                    // existing parentUid.
                                                    if (bCustomConnection) {
                                                        string schTypeFamilyName = CustomConnectionUtils.GetSCHTypeFamilyName(doc, structuralConnectionHandler.Id);
                                                        string userDataPath = CustomConnectionUtils.SaveUserConnectionTemplateDb(doc, structuralConnectionHandler.Id);
                                                        Point3d schConnecCentre = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(structuralConnectionHandler.GetOrigin());
                                                        ChangeInfo_BasicChange customJointTypeOrInputChange = new ChangeInfo_CustomJointTypeOrInputChange(parentUid, schTypeFamilyName, userDataPath, ref steelJointInputInfos, ref schConnecCentre, structuralConnectionHandler.Id);
                                                        attachments.RevitChanges.RegisterChange(customJointTypeOrInputChange);
                                                    } else {
                                                        // An unchanged detailed connection queues a
                                                        // type-or-input change carrying the type's
                                                        // parameters, the override flag and bTypeChanged.
                                                        // Presets come from the instance's input points only
                                                        // when its type defines input points.
                                                        IFiler jointParams = GetIFilerFromSCHType(doc, structuralConnectionHandler);
                                                        bool overrideTypeParams = structuralConnectionHandler.OverrideTypeParams;
                                                        List<ConnectionInputPoint> presets = null;
                                                        StructuralConnectionHandlerType connRvtType = doc.GetElement(structuralConnectionHandler.GetTypeId()) as StructuralConnectionHandlerType;

                                                        if (connRvtType != null) {
                                                            int iInputPointsInfo = connRvtType.GetInputPointsInfo().Count();
                                                            if (iInputPointsInfo > 0) {
                                                                var additionalPresets = structuralConnectionHandler.GetInputPoints();
                                                                if (null != additionalPresets) {
                                                                    presets = new List<ConnectionInputPoint>(additionalPresets);
                                                                }
                                                            }
                                                        }

                                                        ChangeInfo_BasicChange jointTypeOrInputChange = new ChangeInfo_JointTypeOrInputChange(parentUid, structuralConnectionHandler.GetConnectionRule(doc), ref steelJointInputInfos, structuralConnectionHandler.Id, ref jointParams, bTypeChanged, overrideTypeParams, ref presets);
                                                        attachments.RevitChanges.RegisterChange(jointTypeOrInputChange);
                                                    }
                                                } else { // got to replace connections
                                                    // When the joint kind changed, the old joint is
                                                    // queued for deletion and a new Guid is written to
                                                    // the properties. The replacement joint is then
                                                    // queued under that Guid, with null parameters and
                                                    // presets for detailed joints.
                                                    ChangeInfo_BasicChange deleteCurrentConn = new ChangeInfo_BasicChange(SteelElementChangeType.kDelete, new HashSet<Guid>() { parentUid });
                                                    attachments.RevitChanges.RegisterChange(deleteCurrentConn);
                                                    // clear previous state from entity
                                                    Guid newParentUid = Guid.NewGuid();
                                                    steelProps.UniqueID = newParentUid;
                                                    // add changes from SCH to the connection
                                                    if (bCustomConnection) {
                                                        string schTypeFamilyName = CustomConnectionUtils.GetSCHTypeFamilyName(doc, structuralConnectionHandler.Id);
                                                        string userDataPath = CustomConnectionUtils.SaveUserConnectionTemplateDb(doc, structuralConnectionHandler.Id);
                                                        Point3d schConnecCentre = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(structuralConnectionHandler.GetOrigin());
                                                        ChangeInfo_BasicChange customJointCreationChange = new ChangeInfo_CreateCustomJoint(newParentUid, schTypeFamilyName, userDataPath, ref steelJointInputInfos, ref schConnecCentre, structuralConnectionHandler.Id);
                                                        attachments.RevitChanges.RegisterChange(customJointCreationChange);
                                                    } else {
                                                        IFiler jointParams = null;
                                                        List<ConnectionInputPoint> presets = null;
                                                        ChangeInfo_BasicChange jointCreationChange = new ChangeInfo_CreateJoint(newParentUid, structuralConnectionHandler.GetConnectionRule(doc), ref jointParams, ref steelJointInputInfos, structuralConnectionHandler.Id, ref presets);
                                                        attachments.RevitChanges.RegisterChange(jointCreationChange);
                                                    }
                                                }
                                            } else { // the connection has no steel joint yet
                                                // The connection has no AS joint under parentUid, or
                                                // had no properties at all. A new Guid is attached
                                                // or written to the existing properties, and a
                                                // create change for the right joint kind is queued.
                                                Guid newParentUid = Guid.NewGuid();
                                                if (null == steelProps) {
                                                    SteelElementProperties.AddToElement(structuralConnectionHandler, newParentUid);
                                                } else {
                                                    // just add changes from SCH to the connection 
                                                    steelProps.UniqueID = newParentUid;
                                                }

                                                if (bCustomConnection) {
                                                    string schTypeFamilyName = CustomConnectionUtils.GetSCHTypeFamilyName(doc, structuralConnectionHandler.Id);
                                                    string userDataPath = CustomConnectionUtils.SaveUserConnectionTemplateDb(doc, structuralConnectionHandler.Id);
                                                    Point3d schConnecCentre = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(structuralConnectionHandler.GetOrigin());
                                                    ChangeInfo_BasicChange customConnecCreation = new ChangeInfo_CreateCustomJoint(newParentUid, schTypeFamilyName, userDataPath, ref steelJointInputInfos, ref schConnecCentre, structuralConnectionHandler.Id);
                                                    attachments.RevitChanges.RegisterChange(customConnecCreation);
                                                } else { 
                                                    IFiler jointParams = null;
                                                    List<ConnectionInputPoint> presets = null;
                                                    ChangeInfo_BasicChange connecCreation = new ChangeInfo_CreateJoint(newParentUid, structuralConnectionHandler.GetConnectionRule(doc), ref jointParams, ref steelJointInputInfos, structuralConnectionHandler.Id, ref presets);
                                                    attachments.RevitChanges.RegisterChange(connecCreation);
                                                }
                                            }
                                        }
                                    } else {
                                        RvtExtWarnings.PostWarning(doc, structuralConnectionHandler.Id, RvtExtWarnings.InvalidConnectionInputWarning);
                                    }
                                }

                                // tell the graphics that the fabrication of the input members is going to change
                                if (bPropertiesRemoved || bCustomConnection || bDetailedConnection) {
                                    // The set holds the non-empty fabrication ids of non-null
                                    // input members. The notification is sent whenever properties
                                    // were removed or the connection is detailed or custom, even
                                    // when the input turned out invalid.
                                    ISet<Guid> elemParents = new HashSet<Guid>(from u in memberRefs where u != null select SteelElementProperties.GetFabricationUniqueID(doc, u) into t where Guid.Empty != t select t);
                                    SteelModelDynamicUpdater.FabricationElementWillBeCreated(doc, GeomObjectType.kJointFabrication, elemParents);
                                }

                            }

                            // Warnings from the whole evaluation are flushed inside the
                            // gatekeeper, and the touched elements are queued for a graphics
                            // update.
                            HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);
                            if (elementsForGraphicalUpdate.Count > 0) {
                                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
                            }
                        }
                    } // end-if not after our own changes
                }
            }

            return bRv;

        }

        /// <summary>
        /// Callback from Revit for calculation of current status
        /// </summary>
        /// <returns> Status as defined in enum SteelCodeCheckStatus </returns>
        public int GetCodeCheckStatus(Document doc, ElementId connectionId)
        {
            // The returned integer is a status from SteelCodeCheckStatus, computed from the AS
            // side for this connection.
            return SteelModelUtilities.GetASCodeCheckStatus(doc, connectionId);
        }

        /// <summary>
        /// ISteelModelCallback
        /// This API is called to ungroup automatic connection
        /// </summary>
        public bool BreakConnection(Document doc, ElementId connectionId)
        {
            using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                // An invalid document or connection id, or an id with no element, returns false
                // before anything is changed.
                if (doc == null || ElementId.InvalidElementId == connectionId) {
                    return false;
                }

                Element connection = doc.GetElement(connectionId);
                if (null == connection) {
                    return false;
                }

                SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                // The connection element is always deleted. PrepareDataForJointExplode appends the
                // Revit ids of the joint's input points to the same list.
                List<ElementId> idsElemsToDel = new List<ElementId>() { connectionId };

                if (modelConf != null) {
                    RvtExtLink rel = modelConf.RevitLink;
                    string extModelId = modelConf.ExtModelId;
                    ChangesFromExt extChanges = SteelDwgServices.Instance.Changes;
                    // Pending AS changes at this point are not expected; the assert documents that
                    // the explode sequence assumes a clean change set.
                    SCAssert.Assert(!extChanges.AnyChanges(extModelId), "We shouldn't have any changes here!! We didn't handle this situation!");

                    Dictionary<string, Guid> additionalNewItems = new Dictionary<string, Guid>();
                    // Shared parameter values are captured before anything is deleted, because the
                    // subelements holding them go away with the joint.
                    Dictionary<Guid, Dictionary<ElementId, ParameterValue>> mapSubElem2Params = GetSharedParameters(doc, connectionId);

                    IList<Reference> newConns = null;
                    // additionalNewItems is filled with handle-to-uid pairs for the objects the
                    // joint created or drives; these survive the explode as standalone objects.
                    PrepareDataForJointExplode(doc, rel, connectionId, additionalNewItems, idsElemsToDel);

                    // run the initial fabrication section on this transaction
                    using (FabricationOnlyTransaction expl = new FabricationOnlyTransaction(doc, false, true, true)) {
                        FilerObject asConn = FilerObject.GetFilerObjectByHandle(rel.GetExtHandle(connectionId));
                        if (null != asConn) {
                            // For a PassiveConstructionObject, ShouldDeleteDrivenWhenDeleteJoint
                            // is false only around DelFromDb. The joint is removed while the
                            // objects it created stay in the database, and the flag is restored
                            // afterwards.
                            PassiveConstructionObject ucc = asConn as PassiveConstructionObject;
                            if (null != ucc) {
                                ucc.ShouldDeleteDrivenWhenDeleteJoint = false;
                            }
                            asConn.DelFromDb();
                            if (null != ucc) {
                                ucc.ShouldDeleteDrivenWhenDeleteJoint = true;
                            }

                            // The link and steel properties are removed so the Revit connection no
                            // longer maps to any AS object before it is deleted.
                            rel.RemoveLink(connection.Id);
                            if (SteelElementProperties.GetSteelElementProperties(connection) != null) {
                                SteelElementProperties.RemoveFromElement(connection);
                            }

                            // get the inputs to delete the datas for the fabricated elements
                            newConns = SteelConnectionUtil.GetInputMemberInfos(connection as StructuralConnectionHandler);
                            if (null != newConns) {
                                // The input members' fabrication ids, with null references and
                                // empty ids filtered out, are reported as exploded to
                                // SteelModelDynamicUpdater.
                                SteelModelDynamicUpdater.FabricationConnectionExploded(doc, newConns.Select(u => (null != u) ? SteelElementProperties.GetFabricationUniqueID(doc, u) : Guid.Empty).Where(t => Guid.Empty != t));
                            }
                        }

                        // The surviving objects are validated by handle inside the same
                        // transaction, before it commits.
                        FabricationTransaction.ValidateNewObjects(doc, additionalNewItems.Keys);
                        expl.Commit();

                    }
                    

                    // The Revit elements are deleted only after the fabrication transaction
                    // committed, which covers the connection and any input points collected
                    // earlier.
                    doc.Delete(idsElemsToDel);

                    // now postprocess new fabrication
                    HashSet<Guid> fabric = new HashSet<Guid>();
                    fabric.UnionWith(additionalNewItems.Values);

                    // The freed objects' uids go into ChangesFromAS, the same set
                    // ConnectionTypeOrInputChanged checks before processing a connection.
                    SteelModelSyncState.Instance(doc).SetChangesFromAS(fabric);

                    // add new entities into the Revit document
                    Dictionary<string, ElementId> mapExtHandle2Id;
                    // New Revit elements are created for the freed AS objects, with null passed
                    // when there are none. The result maps AS handles to the new element ids.
                    mapExtHandle2Id = SteelModelManager.AddNewEnts2Rvt(doc, null, (additionalNewItems.Count > 0) ? additionalNewItems : null, true);

                    // The input members already exist in Revit; adding their handles to the map
                    // lets TransferSharedParameters also reach subelements hosted on them.
                    if (null != newConns) {
                        foreach (var u in newConns) {
                            if (null != u) {
                                string extHandle = rel.GetExtHandle(u.ElementId);
                                if (!string.IsNullOrWhiteSpace(extHandle)) {
                                    mapExtHandle2Id[extHandle] = u.ElementId;
                                }
                            }
                        }
                    }
                    // Shared parameter values saved before the explode are written onto the
                    // matching new elements and subelements.
                    TransferSharedParameters(doc, mapExtHandle2Id, mapSubElem2Params);

                    HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);
                    if (elementsForGraphicalUpdate.Count > 0) {
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
                    }

                }
                // true is returned even when the document has no attachment, in which case nothing
                // was deleted.
                return true;

            }

        } // end-method

        /// <summary>
        /// Fills additionalNewItems with handle-to-uid pairs of the objects the joint owns and
        /// idsToDel with Revit ids of its input points. Both are read inside a read-only
        /// fabrication transaction. Adding a handle twice to the dictionary would throw.
        /// </summary>
        private void PrepareDataForJointExplode(Document doc, RvtExtLink rel,  
                                                ElementId connectionId, 
                                                Dictionary<string, Guid> additionalNewItems, 
                                                List<ElementId> idsToDel)
            {
                // collect the objects created by the joint and the input points to strip off
                using (new FabricationReadOnlyTransaction(doc)) {
                    FilerObject asConn = FilerObject.GetFilerObjectByHandle(rel.GetExtHandle(connectionId));
                    if (null != asConn) {
                        UserAutoConstructionObject asObjCrConn = asConn as UserAutoConstructionObject;
                        if (null != asObjCrConn) {
                            // For a UserAutoConstructionObject, every non-null created object is
                            // recorded by its handle and unique id.
                            foreach (FilerObject fo in asObjCrConn.CreatedObjects) {
                                if (null != fo) {
                                     additionalNewItems.Add(fo.Handle, fo.GetUniqueId());
                                }
                            }
                            // Drivers that open as UserDefinedPoint are input points. Their Revit
                            // ids are scheduled for deletion when the link knows them.
                            foreach (ObjectId o in (asObjCrConn as PassiveConstructionObject).Drivers) {
                                UserDefinedPoint point = SteelModelManager.Instance.GetASObject(doc, o) as UserDefinedPoint;
                                if (null != point) {
                                    ElementId rvtPointId = rel.GetRevitId(o.Handle);
                                    if (rvtPointId != ElementId.InvalidElementId) {
                                        idsToDel.Add(rvtPointId);  // we gonna treat this as any subevelent - just strip it off
                                    }
                                }
                            }
                            
                        } else {
                            // For a UserDefinedConnectionInstance, each driven object with a
                            // non-empty handle is opened and recorded. One that cannot be opened
                            // is asserted and skipped.
                            UserDefinedConnectionInstance udci = asConn as UserDefinedConnectionInstance;
                            if (null != udci) {
                                var drivens = (udci as PassiveConstructionObject).Drivens;
                                foreach (var inner in drivens) {
                                    string asObjId = inner.Handle;
                                    if (asObjId != string.Empty) {
                                        FilerObject fobj = SteelModelManager.Instance.GetASObject(doc, asObjId);
                                        if (null != fobj) {
                                            additionalNewItems.Add(fobj.Handle, fobj.GetUniqueId());
                                        } else {
                                            SCAssert.Assert(false, "Failed to open driven object");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }  // end-method 

            /// <summary>
            /// Copies shared parameter values captured from the exploded joint's subelements onto
            /// the elements and subelements that replaced them. Entries are matched through AS
            /// unique ids looked up via the Revit link.
            /// </summary>
            private void TransferSharedParameters(Document doc, Dictionary<string, ElementId> newItemsMapping, 
                Dictionary<Guid, Dictionary<ElementId, ParameterValue>> mapSubElem2Params)
            {
                // With no new elements or no captured values there is nothing to match, so the
                // method returns before touching the attachment.
                if (newItemsMapping.Count == 0 || mapSubElem2Params.Count == 0) { 
                    return;
                }
                SteelAttDocument doc_attach = SteelModelManager.Instance.GetAttachments(doc);
                if (doc_attach == null) {
                    return;
                }
                
                foreach (var newItem in newItemsMapping) {
                    // transfer the parameters for the old sub element to the new sub element
                    Dictionary<ElementId, ParameterValue> mapSharedParams;
                    // The map key is an AS handle. Its unique id is the id the object had as a
                    // joint subelement, which is the key GetSharedParameters used.
                    Guid oldSubelementId = doc_attach.RevitLink.GetExtUniqueId(newItem.Key);
                    if (mapSubElem2Params.TryGetValue(oldSubelementId, out mapSharedParams)) {
                        if (mapSharedParams.Count > 0) {
                            Element newElem = doc.GetElement(newItem.Value);
                            if (newElem != null) {
                                foreach (var cur_param in mapSharedParams) {
                                    SharedParameterElement shParElem = doc.GetElement(cur_param.Key) as SharedParameterElement;
                                    if (shParElem != null) {
                                        // transfer data type also which depend of storage type
                                        Parameter param = newElem.get_Parameter(shParElem.GuidValue);
                                        if (param != null) {
                                            switch (param.StorageType) {
                                                case StorageType.Double: {
                                                        DoubleParameterValue valDouble = cur_param.Value as DoubleParameterValue;
                                                        if (valDouble != null) {
                                                            param.Set(valDouble.Value);
                                                        }
                                                    } break;
                                                case StorageType.ElementId: {
                                                        ElementIdParameterValue valId = cur_param.Value as ElementIdParameterValue;
                                                        if (valId != null) {
                                                            param.Set(valId.Value);
                                                        }
                                                    } break;
                                                case StorageType.Integer: {
                                                        IntegerParameterValue valInt = cur_param.Value as IntegerParameterValue;
                                                        if (valInt != null) {
                                                            param.Set(valInt.Value);
                                                        }
                                                    } break;
                                                case StorageType.String: {
                                                        StringParameterValue valString = cur_param.Value as StringParameterValue;
                                                        if (valString != null) {
                                                            param.Set(valString.Value);
                                                        }
                                                    } break;
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }
                    // transfer the parameters for sub-elements of the new sub element to the similar sub-elements of the old sub element
                    Guid newSubelementId = doc_attach.RevitLink.GetExtUniqueId(newItem.Value);
                    // Subelements of the new element whose uids had captured values get them back.
                    // Only parameters the subelement already exposes, with a non-null current
                    // value, are set.
                    var subElemDict = doc_attach.SubelementsInfo.GetSubelementsIds(doc, newSubelementId);
                    var subElemIds = subElemDict.Keys.ToList();
                    foreach (Guid oldSubElemId in subElemIds) {
                        Dictionary<ElementId, ParameterValue> mapSharedParamsSub;
                        if (mapSubElem2Params.TryGetValue(oldSubElemId, out mapSharedParamsSub)) {
                            string newSubElemHandle = doc_attach.RevitLink.GetExtHandle(oldSubElemId);
                            Subelement newSubElem = SteelModelUtilities.GetRvtSubelementFromASObjHandle(doc, newSubElemHandle);
                            if (newSubElem != null) {
                                foreach (var curParam in mapSharedParamsSub) {
                                    var curValue = newSubElem.GetParameterValue(curParam.Key); 
                                    if (curValue != null) {
                                        newSubElem.SetParameterValue(curParam.Key, curParam.Value);
                                    }
                                }
                            }
                        }
                    }
                }
                
            }  // end-method 

            /// <summary>
            /// Builds a map from each subelement uid of the exploded connection to its shared
            /// parameter values. Only subelements with at least one set value get an entry.
            /// </summary>
            private Dictionary<Guid, Dictionary<ElementId, ParameterValue>> GetSharedParameters(Document doc,
                ElementId explConnId)
            {
                Dictionary<Guid, Dictionary<ElementId, ParameterValue>> mapSubElemId2Params = new Dictionary<Guid, Dictionary<ElementId, ParameterValue>>();
                // Get the parameters defined for this kind of subelment
                FilteredElementCollector SubElemCollector = (new FilteredElementCollector(doc)).OfClass(typeof(SharedParameterElement));
                // A document without any SharedParameterElement cannot hold such values, so an
                // empty map is returned without opening the attachment.
                if (SubElemCollector.Count() > 0) {
                    List<Guid> aSubElemIds = new List<Guid>();
                    SteelAttDocument doc_attach = SteelModelManager.Instance.GetAttachments(doc);
                    if (doc_attach != null)
                    {
                        // get sub element ids of the exploded element
                        Guid connectionId = doc_attach.RevitLink.GetExtUniqueId(explConnId);
                        // The connection's AS uid selects its subelements. With no attachment,
                        // aSubElemIds stays empty and the map returned is empty.
                        var subElemDict = doc_attach.SubelementsInfo.GetSubelementsIds(doc, connectionId);
                        aSubElemIds = subElemDict.Keys.ToList();
                    }
                    
                    foreach (Guid subElemId in aSubElemIds)  {

                        Dictionary<ElementId, ParameterValue> mapSharedParams = new Dictionary<ElementId, ParameterValue>();
                        Subelement subElem = SteelModelUtilities.GetRvtSubelementFromASGuid(doc, subElemId);
                        if (subElem != null) {
                            var params_list = subElem.GetAllParameters();
                            foreach (var param in params_list) {
                                // take only user defined parameters not the built in ones
                                SharedParameterElement e = doc.GetElement(param) as SharedParameterElement;
                                if (e != null) {
                                    var parValue = subElem.GetParameterValue(param);
                                    // take only parameters set but not the ones with the default value (not set)
                                    if (parValue is DoubleParameterValue || parValue is StringParameterValue ||
                                        parValue is IntegerParameterValue || parValue is ElementIdParameterValue) {
                                        mapSharedParams.Add(e.Id, parValue);
                                    }
                                }
                            }
                        }
                        if (mapSharedParams.Count > 0) {
                            mapSubElemId2Params[subElemId] = mapSharedParams;
                        }
                    }
                }

                return mapSubElemId2Params;

            } // end-method 

        /// <summary>
            /// ISteelModelCallback.
            /// This API is called when certain elements are deleted.
            /// </summary>
            public void ElementsDeleted(Document              doc, 
                                        IList<ElementId>      arrIdsDeleted, 
                                        IList<Guid>           arrUidsDeleted)
            {
                // Without an attachment the deletion is ignored. With one, the updater is told
                // first, then one kDelete change for all uids is queued. ToHashSet drops duplicate
                // uids, and a null or empty list only notifies the updater.
                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                if (modelConf != null) {
                    SteelModelDynamicUpdater.ElementsDeleted(doc, arrUidsDeleted);
                    if ((arrUidsDeleted != null) && (arrUidsDeleted.Count > 0)) {
                        ChangeInfo_BasicChange deleteAll = new ChangeInfo_BasicChange(SteelElementChangeType.kDelete, arrUidsDeleted.ToHashSet());
                        modelConf.RevitChanges.RegisterChange(deleteAll);
                    }
                }
            } // end-method: ElementsDeleted


            /// <summary>
            /// ISteelModelCallback.
            /// Obtains the ISteelElement from both Revit and Attached AS/Tekla Model/DWG.
            /// </summary>
            public ISteelElement GetObject(Document doc, Guid uid)
            {
                SteelModelSyncState syncState = SteelModelSyncState.Instance(doc);
                bool bDealingWithElementIdsDuringOpen = false;

                // never try to get proxies when a linked project is being opened
                if (SteelModelSyncState.DuringLinkProjectOpen && doc.IsLinked) {
                    return null;
                }
                // While a host document is opening, the uid is queued for a later refresh and null
                // is returned. RefreshElements marks those elements for a graphics regeneration
                // once delayed propagation ends.
                if (SteelModelSyncState.DuringOpen && !doc.IsLinked) { // allow to get proxies for linked datatbases
                    bDealingWithElementIdsDuringOpen = true;
                }

                // Element ids to be refreshed later...
                if (bDealingWithElementIdsDuringOpen) {
                    syncState.AddElementIdRequiringRefresh(uid);
                    return null;
                }

                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                if (null != modelConf) {
                    RvtExtLink? rel = modelConf.RevitLink;
                    if (null != rel) {
                        // A uid with no external handle gets null. When there is no attachment or
                        // no link, a proxy is still returned.
                        string asObjId = rel.GetExtHandle(uid);

                        if (string.IsNullOrEmpty(asObjId)) {
                            return null;
                        }
                    }
                }
                return new SteelElementProxy(doc, uid);

            } // end-method: GetObject


            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public bool ProjectBecomesCentral(Document doc)
            {
                // bRv never changes, so the method always reports success.
                bool bRv = true;
                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                if (null != modelConf) {
                    SteelModelInfo modelLink = SteelModelInfo.Instance(doc);
                    if (null != modelLink) {
                        RvtExtLink rel = modelConf.RevitLink;
                        if (null != rel) {
                            var allAsElements = ElementSelection.GetAllASElements(doc);
                            // The increment is built from the unique ids of every AS element in
                            // the document.
                            SteelModelChangesIncrement localIncrementalChanges = new SteelModelChangesIncrement(allAsElements.Select(id => rel.GetExtUniqueId(id.Handle)));
                            localIncrementalChanges.ResolveChanges(doc, true); // we need to make sure the changes are resolved since we don't have the SteelModelChangesIncrement logic of going where we need to write out data section by section
                            // Non-null binary data is handed to the model link through a buffer
                            // that is disposed right after the call. Null data resets the local
                            // incremental changes instead.
                            byte[] binaryData = localIncrementalChanges.GetBinaryData();
                            if (binaryData != null) {
                                using (MarshalBufferManager transport = new MarshalBufferManager(binaryData)) {
                                    modelLink.SetExtModelLocalChangesIncrement(localIncrementalChanges.Id, transport.Buffer, transport.BufferSize);
                                }
                            } else {
                                modelLink.ResetLocalIncrementalChanges();
                            }

                            modelConf.ModelChanges = null; // we reset the collected elements so that we don't call SetExtModelLocalChangesIncrement again on primer since that was already done
                        }
                    }
                }
                return bRv;
            } // end-method: ProjectBecomesCentral

            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public bool ReloadLatest(Document doc, string strCentralExtModelId, int nAlreadySyncdChanges)
            {
                // Reloading is delegated entirely to SteelModelManager with the central model id
                // and the count of changes already synchronized.
                bool bRv = SteelModelManager.Instance.ReloadLatest(doc, strCentralExtModelId, nAlreadySyncdChanges);
                return bRv;
            } // end-method: ReloadLatest

            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public bool PrepareForCheckin(Document doc)
            {
                return SteelModelManager.Instance.PrepareForCheckin(doc);
            } // end-method: PrepareForCheckin


            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public bool SaveModelData(Document doc)
            {
                return SteelModelManager.Instance.SaveAttachedModel(doc);
            } // end-method: SaveLink


            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public void CheckinEnded(Document doc)
            {
                SteelModelManager.Instance.CheckinEnded(doc);
            } // end-method: CheckinEnded

            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public void DelayedPropagationStarted(Document doc)
            {
                // Nothing to do here; the elements are refreshed when the propagation has ended.
            } // end-method: DelayedPropagationStarted

            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public void DelayedPropagationEnded(Document doc)
            {
                // Elements queued during document open, or as connections needing refresh, are
                // marked for a graphics update now that propagation has finished.
                RefreshElements(doc);
            } // end-method: DelayedPropagationEnded

            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public void GetElementsToCheckout(Document doc, out ISet<ElementId> ids)
            {
                // The elements collected by SteelModelDynamicUpdater for checkout are read before
                // the updater's state for the document is cleared.
                ids = SteelModelDynamicUpdater.GetElements2Checkout(doc);
                SteelModelDynamicUpdater.Clear(doc);
            } // end-method: GetElements2Checkout

            /// <summary>
            /// ISteelModelCallback.
            /// </summary>
            public bool AreChangesRegistered(Document doc)
            {
                bool bHasChanges = false;
                SteelAttDocument? attachments = SteelModelManager.Instance.GetAttachments(doc);
                if (null != attachments) {
                    ChangesFromRvt? rvtChanges = attachments.RevitChanges;
                    // true when the attachment holds any queued Revit change. A document without
                    // an attachment reports false.
                    bHasChanges = rvtChanges.Any();
                }
                return bHasChanges;
            } // end-method: AreChangesRegistered

            /// <summary>
            /// ISteelModelCallback.
            /// Called after model checkout when a newer model is reloaded.
            /// </summary>
            public void UpdateExternalModel(Document doc)
            {
                // Attached database will be exchanged...
                bool bShouldRegenerate = true;

                // An attached model is closed first, and bShouldRegenerate becomes false. When
                // none was attached the flag stays true, and the model loaded below is flagged
                // NewlyCreated.
                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                if (null != modelConf) {
                    // close the currently attached model before the newer one is loaded
                    bShouldRegenerate = false;
                    SteelModelManager.Instance.CloseAttachedModel(doc);
                }

                // Now open again AS file - primary one - for reading model state
                SteelModelInfo modelLink = SteelModelInfo.Instance(doc);
                // A blank ExtModelId means there is no external model to load, so only the sync
                // state is reset.
                if (string.IsNullOrWhiteSpace(modelLink.ExtModelId)) {
                    var syncState = SteelModelSyncState.Instance(doc);
                    if (null != syncState) {
                        syncState.ResetState();
                    }
                } else {
                    SteelModelManager.Instance.LoadAttachedModel(doc, SteelModelFlavour.kPrimary);

                    modelConf = SteelModelManager.Instance.GetAttachments(doc);
                    if (null != modelConf) {
                        modelConf.NewlyCreated = bShouldRegenerate;
                        // Subelement info from the previous model is reset after the primary model
                        // is loaded.
                        modelConf.SubelementsInfo.ResetAll();
                    }
                }

                var elemsForClearing = new List<Guid>();
                // The subelement cache for external entities is cleared on every path, with an
                // empty list.
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ClearSubElementsCacheForExternalEntities(doc, elemsForClearing);

            } // end-method: UpdateExternalModel
    #endregion

#region Internal API (Helper Methods)

            /// <summary>
            /// Create fabrication for member weld
            /// </summary>
            private void CreateWeld(Document doc, Element element, IList<Guid> membersToConnect, XYZ pickPoint)
            {
                // No members means there is nothing to weld, so no weld object is created.
                if (membersToConnect.Count == 0) {
                    return;
                }

                // Member guids that do not open as AS objects are skipped. The weld is created
                // only when at least one member resolved.
                List<FilerObject> objectsToCut = new List<FilerObject>();
                foreach (Guid parentGuid in membersToConnect) {
                    FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, parentGuid);
                    if (null != asObject) {
                        objectsToCut.Add(asObject);
                    }
                }

                if (objectsToCut.Any())
                {
                    // The pick point becomes the weld position after conversion to an AS point
                    // scaled to millimetres. The weld's axes are fixed to the X and Y axes.
                    Point3d ptWelding = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ScaleToMM(Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(pickPoint));
                    var weld = new WeldPoint(ptWelding, Vector3d.kXAxis, Vector3d.kYAxis);
                    // The weld is written to the database before Connect attaches it to the
                    // members.
                    weld.WriteToDb();

                    weld.Connect(objectsToCut.ToArray());

                    // The weld's unique id is attached to the host element's steel properties,
                    // with the flag requesting a separate transaction.
                    SteelElementProperties.AddToElement(element, weld.GetUniqueId(), bContinuesAsSeparateTransaction: true);
                }
            }

            /// <summary>
            /// Create our custom shortening on a beam
            /// </summary>
            private FilerObject CreateShortening(Document doc, Element element, IList<Guid> entities, XYZ pickPoint)
            {
                // Only the first entity is used, and it must open as a beam. Otherwise null is
                // returned and no subelement key is reported.
                FilerObject createdObj = null;
                if (entities.Count > 0)
                {
                    SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                    if (modelConf != null)
                    {
                        FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, entities[0]);
                        if (asObject != null && asObject.IsKindOf(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.kBeam))
                        {
                            Beam asBeam = asObject as Beam;
                            // The shortened end is the beam end nearer the pick point.
                            Beam.eEnd beamEnd = CalculateBeamEnd(asBeam, pickPoint);

                            // fixed shortening distance
                            double beamShorteningDistance = 50.0;

                            // The shortening feature with the fixed distance is added to the beam
                            // and returned, so its unique id can become the subelement key.
                            BeamShortening beamShortening = new BeamShortening(beamEnd, beamShorteningDistance);
                            asBeam.AddFeature(beamShortening);
                            createdObj = beamShortening;
                        }
                    }
                }
                return createdObj;
            } // end-method: CreateShortening

            /// <summary>
            /// Create our custom cope on a beam
            /// </summary>
            private FilerObject CreateBeamCope(Document doc, Element element, IList<Guid> entities, XYZ pickPoint)
            {
                // As for shortening, only the first entity is used and it must be a beam. The
                // cope's end comes from the nearer beam end and its side from the pick point.
                FilerObject createdObj = null;
                if (entities.Count > 0) {
                    SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                    if (modelConf != null) {
                        FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, entities[0]);
                        if (asObject != null && asObject.IsKindOf(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.kBeam)) {
                            Beam asBeam = asObject as Beam;
                            Beam.eEnd beamEnd = CalculateBeamEnd(asBeam, pickPoint);
                            Beam.eSide beamSide = CalculateBeamSide(asBeam, pickPoint);

                            // fixed notch dimensions
                            double beamNotchDistance = 100;
                            double beamNotchDepth = 20;
                            // The notch uses the fixed distance and depth. It is added to the beam
                            // and returned so its id can become the subelement key.
                            BeamNotchEx beamNotch = new BeamNotchEx(beamEnd, beamSide, beamNotchDistance, beamNotchDepth);
                            asBeam.AddFeature(beamNotch);
                            createdObj = beamNotch;
                        }
                    }
                }
                return createdObj;
            } // end-method: CreateBeamCope

            /// <summary>
            /// Create our custom corner cut on a plate
            /// </summary>
            private FilerObject CreateCornerCut(Document doc, Element element, IList<Guid> entities, XYZ pickPoint)
            {
                // Only the first entity is used and it must open as a plate. The pick point,
                // scaled to millimetres, selects the plate vertex to cut.
                FilerObject createdObj = null;
                if (entities.Count > 0)
                {
                    SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                    if (modelConf != null)
                    {
                        FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, entities[0]);
                        if (asObject != null && asObject.IsKindOf(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.kPlate))
                        {
                            Plate asPlate = asObject as Plate;

                            Point3d vertexPoint = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ScaleToMM(Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(pickPoint));
                            if (vertexPoint != null)
                            {
                                int edge;
                                int vertex;
                                // GetEdgeAndVertex locates the plate vertex for the pick point.
                                // Only the vertex index is used for the fillet.
                                asPlate.GetEdgeAndVertex(vertexPoint, out edge, out vertex);
                                // fixed fillet distance
                                double plateCutDistance = 15;

                                // The fillet is built with 0 as its first argument, the found
                                // vertex and the fixed distance, then added to the plate.
                                PlateFeatVertFillet cornerCut = new PlateFeatVertFillet(0, (short)vertex, plateCutDistance);
                                asPlate.AddFeature(cornerCut);

                                createdObj = cornerCut;
                            }
                        }
                    }
                }
                return createdObj;
            } // end-method: CreateCornerCut

            /// <summary>
            /// Returns the beam end closest to the pick point.
            /// </summary>
            private Beam.eEnd CalculateBeamEnd(Beam asBeam, XYZ pickPoint)
            {
                // The start end is the default. kEnd is chosen only when the pick point is
                // strictly farther from the start than from the end. A pick 100 from the start and
                // 900 from the end gives kStart, and equal distances also give kStart.
                Beam.eEnd End = Beam.eEnd.kStart;
                Point3d VertexPoint = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ScaleToMM(Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(pickPoint));
                Point3d BeamStartPoint = asBeam.GetPointAtStart();
                Point3d BeamEndPoint = asBeam.GetPointAtEnd();

                if (VertexPoint.DistanceTo(BeamStartPoint) > VertexPoint.DistanceTo(BeamEndPoint)) {
                    End = Beam.eEnd.kEnd;
                }

                return End;
            } // end-method

            /// <summary>
            /// Align the up-down side of the beam to the user's pick point.
            /// </summary>
            private Beam.eSide CalculateBeamSide(Beam asBeam, XYZ pickPoint)
            {
                Point3d beamOrigin;
                Vector3d beamDirection;
                Vector3d secDirection;
                Vector3d thirdDirection;

                asBeam.PhysCSStart.GetCoordSystem(out beamOrigin, out beamDirection, out secDirection, out thirdDirection);

                Point3d PickPoint = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ScaleToMM(Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPoint(pickPoint));
                // SetUpDownTag records on the beam which side the pick point lies on, under the
                // kEnd tag. The side is then read back through the same tag, so this call changes
                // beam state.
                asBeam.SetUpDownTag(PickPoint, Beam.eTag.kEnd);

                return asBeam.GetTaggedUpDown(Beam.eTag.kEnd);
            }

            private void ModifyOrCreatePlate(Document doc, Materials.DefaultsProvider provider, CurveArray curves, Element element, XYZ normal)
            {
                // The curves are converted to an AS polyline once and used both for a new plate's
                // plane and as the outer contour.
                Polyline3d polyline = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPolyline(curves, true);

                // The host element's external id looks up its plate. A null result means a new
                // plate must be created.
                ExtObjectId extId = ElementExtension.GetExtObjectId(element, doc);
                FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, extId);
                bool isNewObject = asObject == null;
                if (isNewObject) {
                    // A new plate is defined on a plane through the contour's first vertex with
                    // the given normal. It is written to the database before its contour is set.
                    Plane contourPlane = new Plane(polyline.Vertices[0], Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToVector(normal));
                    asObject = new Plate(contourPlane, contourPlane.Origin);
                    ((Plate)asObject).WriteToDb();
                } else {
                    Plate asObjPlate = asObject as Plate;  
                    Matrix3d matrix = new Matrix3d();
                    Polyline3d currPoly = asObjPlate.GetOuterContour(matrix);
                    // An unchanged contour, within 0.0001, returns at once without resetting any
                    // properties or requesting regeneration.
                    if (currPoly.IsEqualTo(polyline, new Tol(0.0001, 0.0001))) {
                        return;
                    }
                    // When the new contour's first vertex lies off the plate plane, the plate is
                    // moved along its normal by that signed distance. A distance of 5 moves it 5
                    // along PlateNormal, so the new contour lies in its plane.
                    double dDistance = asObjPlate.DefinitionPlane.GetSignedDistanceTo(polyline.Vertices[0]);
                    if (!HelperMethods.ISEQUAL(dDistance, 0.0, 0.0001)) {  // move the plate so that the new contour lies in the plane
                        Vector3d moveVector = asObjPlate.PlateNormal * dDistance;
                        asObjPlate.TransformBy(Matrix3d.GetTranslation(moveVector));
                    }
                }

                if (null != asObject) {
                    Plate asPlate = asObject as Plate;

                    IEnumerable<ObjectId> alloutside, allinside;
                    // SetOuterContour reports which existing modifiers end up outside and inside
                    // the new contour.
                    asPlate.SetOuterContour(polyline, out alloutside, out allinside);

                    bool bDeletedOutside = false;
                    // Modifiers outside the new contour are deleted, and a single warning on the
                    // host element reports that at least one was removed.
                    foreach (ObjectId id in alloutside) {
                        // modifiers that ended up outside of the new contour are deleted
                        FilerObject asObj = DatabaseManager.Open(id);
                        if (null != asObj) {
                            asObj.DelFromDb();
                        }
                        bDeletedOutside = true;
                    }
                    if (bDeletedOutside) {
                        FailureMessage warning = new FailureMessage(RvtExtWarnings.ModifiersOutsideWereDeletedWarning);
                        warning.SetFailingElement(element.Id);
                        doc.PostFailure(warning);
                    }

                    // A new plate gets the default plate material, but only for a
                    // SteelProxyElement when the provider returns a valid material id; its id is
                    // then attached to the element. An existing plate has its properties reset to
                    // initial and marked for geometry regeneration.
                    if (isNewObject) { // do stuff that might be expensive but is needed only for fresh instance
                        if (null != provider) {
                            SteelProxyElement? castedToProxyElement = element as SteelProxyElement;
                            if (null != castedToProxyElement) {
                                ElementId defMaterialId = provider.GetDefaultMaterialId((int)FilerObject.eObjectType.kPlate, "Material");
                                if (defMaterialId != ElementId.InvalidElementId) {
                                    string materialName = HelperMethods.GetMaterialForASElement(defMaterialId, doc, true);
                                    asPlate.Material = materialName;
                                }
                            }
                        }

                        SteelElementProperties.AddToElement(element, asPlate.GetUniqueId(), bContinuesAsSeparateTransaction: true);
                    } else {
                        // reset the state to initial and then request the geometry update
                        SteelElementProperties steelAttributes = SteelElementProperties.GetSteelElementProperties(element);
                        if (null != steelAttributes) {
                            steelAttributes.SetChanged(SteelElementRegenChangeType.kInitial);
                            steelAttributes.SetChanged(SteelElementRegenChangeType.kGeometry);
                        }
                    }
                }
            } // end-method: ModifyOrCreatePlate

            /// <summary>
            /// Replaces an existing plate contour notch with one built from the new curves on the
            /// same plate. Its settings and persistent uid are carried over and the old feature
            /// deleted. Null is returned when the object is not such a notch on a plate or the new
            /// notch cannot be made.
            /// </summary>
            private Autodesk.AdvanceSteel.Modelling.PlateContourNotch? ModifyPlateContourNotch(Document doc, CurveArray curves, Guid extId) {
                if (null == doc) {
                    return null;
                }
                PlateContourNotch? createdObj = null;
                FilerObject asFoE = SteelModelManager.Instance.GetASObject(doc, extId);
                if (null != asFoE) {
                    PlateContourNotch? cutE = asFoE as PlateContourNotch;
                    if (null != cutE) {
                        FilerObject plateOwner = cutE.GetOwner();
                        if (null != plateOwner && plateOwner.IsKindOf(FilerObject.eObjectType.kPlate)) {
                            PlateContourNotch? res = CreatePlateContourNotch(doc, curves, null, plateOwner.GetUniqueId());
                            if (null != res) {
                                // The old cut's gap, clip settings, radius and boring values are
                                // read before it is deleted, so the new cut can inherit them.
                                double newGap = cutE.Gap;
                                eZClip newClipType = cutE.ClipType;
                                double newLowerClip = cutE.GetLowerClip();
                                double newUpperClip = cutE.GetUpperClip();
                                double newRadius = cutE.Radius;
                                int newBoringOut = cutE.BoringOut;

                                if (!MathComparisonUtils.IsAlmostEqual(res.Gap, newGap)) {
                                    res.Gap = newGap;
                                }
                                // Both clips are added with the old values, then removed according
                                // to the old clip type. kNone removes both, kUpperClip removes the
                                // upper, kLowerClip removes the lower, and any other type keeps
                                // both.
                                res.AddLowerClip(newLowerClip);
                                res.AddUpperClip(newUpperClip);
                                if (newClipType == eZClip.kNone) {
                                    res.DelLowerClip();
                                    res.DelUpperClip();
                                } else if (newClipType == eZClip.kUpperClip) {
                                    res.DelUpperClip();
                                } else if (newClipType == eZClip.kLowerClip) {
                                    res.DelLowerClip();
                                }

                                double dRadius;
                                // Radius and boring-out are copied only when every corner of the
                                // new polygon shares one radius that is almost zero.
                                bool bHasIdenticalRadiuses = HelperMethods.HasIdenticalRadiusAtAllCorners(res.GetPolygon(), out dRadius);
                                if (bHasIdenticalRadiuses && MathComparisonUtils.IsAlmostZero(dRadius)) {
                                    if (!MathComparisonUtils.IsAlmostEqual(newRadius, res.Radius)) {
                                        res.Radius = newRadius;
                                    }
                                    if (res.BoringOut != newBoringOut) {
                                        res.BoringOut = newBoringOut;
                                    }
                                }
                                SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                                if (modelConf != null) {
                                    // TransferGuid gives the new cut the old cut's persistent uid,
                                    // so the Revit side keeps the same identity for the feature.
                                    TransferGuid(modelConf, cutE, res);
                                }

                                Plate plate = plateOwner as Plate;
                                // The old feature is removed from the plate only after its
                                // settings and uid were carried over.
                                plate.DelFeature(cutE);
                                createdObj = res;
                            }
                        }
                    }
                }
                return createdObj;
            }

            /// <summary>
            /// Beam counterpart of ModifyPlateContourNotch. It rebuilds a multi contour notch from
            /// the new curves on the same beam, copies gap, clips, radius and boring, transfers the
            /// uid and deletes the old feature.
            /// </summary>
            private BeamMultiContourNotch ModifyBeamMultiContourNotch(Document doc, CurveArray curves, Guid extId) {
                if (null == doc) {
                    return null;
                }
                BeamMultiContourNotch createdObj = null;
                FilerObject asFoE = SteelModelManager.Instance.GetASObject(doc, extId);
                if (null != asFoE) {
                    BeamMultiContourNotch cutE = asFoE as BeamMultiContourNotch;
                    if (null != cutE) {
                        FilerObject beamOwner = cutE.GetOwner();
                        if (null != beamOwner && beamOwner.IsKindOf(FilerObject.eObjectType.kBeam)) {
                            BeamMultiContourNotch res = CreateBeamMultiContourNotch(doc, curves, beamOwner.GetUniqueId());
                            if (null != res) {
                                double newGap = cutE.Gap;
                                eZClip newClipType = cutE.ClipType;
                                double newLowerClip = cutE.GetLowerClip();
                                double newUpperClip = cutE.GetUpperClip();
                                double newRadius = cutE.Radius;
                                int newBoringOut = cutE.BoringOut;

                                if (!MathComparisonUtils.IsAlmostEqual(res.Gap, newGap)) {
                                    res.Gap = newGap;
                                }
                                // The clips are handled as for plates: both are added, then
                                // removed according to the old cut's clip type.
                                res.AddLowerClip(newLowerClip);
                                res.AddUpperClip(newUpperClip);
                                if (newClipType == eZClip.kNone) {
                                    res.DelLowerClip();
                                    res.DelUpperClip();
                                } else if (newClipType == eZClip.kUpperClip) {
                                    res.DelUpperClip();
                                } else if (newClipType == eZClip.kLowerClip) {
                                    res.DelLowerClip();
                                }

                                double dRadius;
                                bool bHasIdenticalRadiuses = HelperMethods.HasIdenticalRadiusAtAllCorners(res.GetPolygon(), out dRadius);
                                if (bHasIdenticalRadiuses && MathComparisonUtils.IsAlmostZero(dRadius)) {
                                    if (!MathComparisonUtils.IsAlmostEqual(newRadius, res.Radius)) {
                                        res.Radius = newRadius;
                                    }
                                    if (res.BoringOut != newBoringOut) {
                                        res.BoringOut = newBoringOut;
                                    }
                                }
                                SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                                if (modelConf != null) {
                                    TransferGuid(modelConf, cutE, res);
                                }

                                Beam beam = beamOwner as Beam;
                                beam.DelFeature(cutE);
                                createdObj = res;
                            }
                        }
                    }
                }
                return createdObj;
            }

            /// <summary>
            /// Rebuilds a hole pattern on a beam or plate from new curves. Arranger counts and
            /// spacing and the hole settings are kept where the arranger type is unchanged, then
            /// the uid is transferred and the old pattern deleted.
            /// </summary>
            private ConnectionHoleFeature ModifyHolePattern(Document doc, CurveArray curves, Guid extId, XYZ normal) {
                if (null == doc) {
                    return null;
                }
                ConnectionHoleFeature createdObj = null;
                FilerObject asFeature = SteelModelManager.Instance.GetASObject(doc, extId);
                if (null != asFeature) {
                    ConnectionHoleFeature holePattern = asFeature as ConnectionHoleFeature;
                    if (null != holePattern) {
                        FilerObject owner = holePattern.GetOwner();
                        if (null != owner) {
                            // restrict the pattern change
                            if (owner.IsKindOf(FilerObject.eObjectType.kBeam) || owner.IsKindOf(FilerObject.eObjectType.kPlate)) {
                                bool bRestrictTransition = false;
                                Polyline3d polyline = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPolyline(curves, true);
                                
                                Arranger arranger = holePattern.Arranger;
                                if (null != arranger) {
                                    int vertexCount = polyline.VertexCount;
                                    // The orientation is kept for a rectangular arranger with a
                                    // four-vertex contour, or a line arranger with a one-vertex
                                    // contour. For example, a kRect pattern reshaped to another
                                    // four-point outline stays aligned.
                                    bRestrictTransition |= (arranger.Type == Arranger.eArrangerType.kRectC || arranger.Type == Arranger.eArrangerType.kRect) && (vertexCount == 4);
                                    bRestrictTransition |= (arranger.Type == Arranger.eArrangerType.kLine) && (vertexCount == 1);
                                }

                                XYZ yAxis = null;
                                if (bRestrictTransition) {
                                    // keep the orientation of the current pattern
                                    Matrix3d cs = holePattern.CS;
                                    Point3d o;
                                    Vector3d dX, dY, dZ;
                                    cs.GetCoordSystem(out o, out dX, out dY, out dZ);
                                    // The x direction of the current pattern's coordinate system
                                    // is handed to CreateHolePattern as its yAxis argument.
                                    yAxis = GeometryConversion.ToXYZ(dX);
                                }

                                ConnectionHoleFeature? res = PatternObjectsEdititingUtilities.CreateHolePattern(doc, curves, null, owner.GetUniqueId(), normal, yAxis);
                                if (null != res) {
                                    // When the new pattern gets the same arranger type, counts and
                                    // spacings are copied for rectangular arrangers, and the
                                    // element count for line arrangers.
                                    if (res.Arranger.Type == arranger.Type) {
                                        // same arranger type: carry over the arranger and hole settings
                                        if (arranger.Type == Arranger.eArrangerType.kRect || arranger.Type == Arranger.eArrangerType.kRectC) {
                                            if (res.Arranger.Nx != arranger.Nx) {
                                                res.Arranger.Nx = arranger.Nx;
                                            }
                                            if (res.Arranger.Ny != arranger.Ny) {
                                                res.Arranger.Ny = arranger.Ny;
                                            }
                                            if (res.Arranger.Wx != arranger.Wx) {
                                                res.Arranger.Wx = arranger.Wx;
                                            }
                                            if (res.Arranger.Wy != arranger.Wy) {
                                                res.Arranger.Wy = arranger.Wy;
                                            }
                                        } else if (arranger.Type == Arranger.eArrangerType.kLine) {
                                            if (res.Arranger.NumberOfElements != arranger.NumberOfElements) {
                                                res.Arranger.NumberOfElements = arranger.NumberOfElements;
                                            }
                                        }

                                        // Hole type, diameter and the slotted or extended hole
                                        // details are copied only where they differ from the old
                                        // pattern's hole.
                                        if (!res.Hole.IsSameWith(holePattern.Hole)) {
                                            if (res.Hole.Type != holePattern.Hole.Type) {
                                                res.SetHoleType(holePattern.Hole.Type);
                                            }

                                            if (!MathComparisonUtils.IsAlmostEqual(res.Hole.Diameter, holePattern.Hole.Diameter)) {
                                                res.Hole.Diameter = holePattern.Hole.Diameter;
                                            }

                                            if (res.Hole is SlottedHole && holePattern.Hole is SlottedHole) {
                                                SlottedHole newhole = res.Hole as SlottedHole;
                                                SlottedHole currhole = holePattern.Hole as SlottedHole;

                                                if (!MathComparisonUtils.IsAlmostEqual(newhole.SlotLength, currhole.SlotLength)) {
                                                    newhole.SlotLength = currhole.SlotLength;
                                                }
                                                if (newhole.SlotDirection != currhole.SlotDirection) {
                                                    newhole.SlotDirection = currhole.SlotDirection;
                                                }
                                            } else if (res.Hole is ExtendedHole && holePattern.Hole is ExtendedHole) {
                                                ExtendedHole newhole = res.Hole as ExtendedHole;
                                                ExtendedHole currhole = holePattern.Hole as ExtendedHole;

                                                if (!MathComparisonUtils.IsAlmostEqual(newhole.SunkDepth, currhole.SunkDepth)) {
                                                    newhole.SunkDepth = currhole.SunkDepth;
                                                }
                                                if (newhole.IsTappingRight ^ currhole.IsTappingRight) {
                                                    newhole.IsTappingRight = currhole.IsTappingRight;
                                                }
                                                if (!MathComparisonUtils.IsAlmostEqual(newhole.HeadDiameter, currhole.HeadDiameter)) {
                                                    newhole.HeadDiameter = currhole.HeadDiameter;
                                                }
                                                if (!MathComparisonUtils.IsAlmostEqual(newhole.Alpha_e, currhole.Alpha_e)) {
                                                    newhole.Alpha_e = currhole.Alpha_e;
                                                }
                                            }
                                        }

                                    }

                                    SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
                                    if (attachments != null) {
                                        // The uid transfer and removal of the old pattern run
                                        // whether or not the arranger type matched.
                                        TransferGuid(attachments, holePattern, res);
                                    }

                                    AtomicElement owningAsProfile = owner as AtomicElement;
                                    owningAsProfile.DelFeature(holePattern);
                                    createdObj = res;
                                }
                            }
                        }
                    }
                }
                return createdObj;
            } // end-method: ModifyHolePattern 

            /// <summary>
            /// Create our custom contour notch on a plate.
            /// </summary>
            private PlateContourNotch CreatePlateContourNotch(Document doc, CurveArray curves, Element element, Guid parentGuid)
            {
                // Builds a contour notch from the curves on the plate found by parentGuid and adds
                // it to the plate. The notch is created even when the contour looks invalid, in
                // which case an error is posted.
                PlateContourNotch createdObj = null;
                bool bValidContour = false;
                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);

                // An empty parent guid, a missing attachment or a parent that is not a plate
                // returns null.
                if (modelConf != null && parentGuid != Guid.Empty) {
                    FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, parentGuid);
                    if (asObject != null && asObject.IsKindOf(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.kPlate)) {
                        Plate asPlate = asObject as Plate;

                        Polyline3d polyline = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPolyline(curves, true);
                        if (polyline.VertexCount > 0) {
                            Polyline3d currentPolygon;
                            // The plate's base contour is projected onto the plane of the new
                            // contour. The cut counts as valid when the two outlines intersect or
                            // IsDisjointInside reports true.
                            asPlate.GetBaseContourPolygon(1.0, out currentPolygon);
                            currentPolygon.Project(new Plane(polyline.Vertices[0], polyline.PolyNormal), polyline.PolyNormal);
                            Point3d[] intersections;
                            currentPolygon.IntersectWith(polyline, out intersections);
                            bValidContour = (intersections.Length != 0) || (currentPolygon.IsDisjointInside(polyline));

                            PlateContourNotch newCut = new PlateContourNotch(asPlate, 
                                0,
                                polyline, polyline.Normal, polyline.Normal.GetPerpVector());

                            asPlate.AddFeature(newCut);

                            createdObj = newCut;

                            ElementId revitId = ElementId.InvalidElementId;
                            if (null != element) {
                                revitId = element.Id;
                            } else {
                                // Without a host element, as in the plate multi-contour call from
                                // CreateExternalElement, the failure is reported on the parent's
                                // Revit element.
                                revitId = modelConf.RevitLink.GetRevitId(parentGuid);
                            }

                            if ((false == bValidContour) && (ElementId.InvalidElementId != revitId)){
                                FailureMessage warning = new FailureMessage(RvtExtWarnings.InvalidContourCut_Error);
                                warning.SetFailingElement(revitId);
                                doc.PostFailure(warning);
                            }
                        
                        }
                    }
                }

                return createdObj;
            } // end-method: CreatePlateContourNotch 

            /// <summary>
            /// Create our custom multi contour notch on a beam.
            /// </summary>
            public static BeamMultiContourNotch CreateBeamMultiContourNotch(Document doc, CurveArray curves, Guid parentGuid)
            {
                // Builds a multi contour notch on the beam found by parentGuid, at the beam end
                // nearer the contour. Null is returned when the guid is empty or does not open as
                // a beam.
                BeamMultiContourNotch createdObj = null;
                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);

                if (modelConf != null && parentGuid != Guid.Empty) {
                    FilerObject asObject = SteelModelManager.Instance.GetASObject(doc, parentGuid);
                    if (asObject != null && asObject.IsKindOf(Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.kBeam)) {
                        Beam asBeam = asObject as Beam;
                        Polyline3d polyline = Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ToPolyline(curves, true);
                        Point3d closestpt = asBeam.GetClosestPointToSystemline(polyline.Vertices[0]);

                        double distStart = closestpt.DistanceTo(asBeam.GetPointAtStart());
                        double distEnd = closestpt.DistanceTo(asBeam.GetPointAtEnd());
                        // The nearer end is judged from the closest point on the beam's system
                        // line to the contour's first vertex. A closest point 200 from the start
                        // and 800 from the end gives kStart.
                        Beam.eEnd end = distStart > distEnd ? Beam.eEnd.kEnd : Beam.eEnd.kStart;

                        Vector3d polyNormal = polyline.Normal;
                        // The notch's second direction is a vector perpendicular to the contour
                        // normal.
                        Vector3d secDirection = polyNormal.GetPerpVector();

                        BeamMultiContourNotch newCut = new BeamMultiContourNotch(asBeam, end, polyline, polyNormal, secDirection);

                        asBeam.AddFeature(newCut);

                        createdObj = newCut;
                    }
                }

                return createdObj;
            } // end-method: CreateBeamMultiContourNotch 

            /// <summary>
            /// Marks every element and connection queued for refresh for a graphics regeneration,
            /// then empties the queues. HasStateFor is checked first, so a document without sync
            /// state is left alone and no state is created for it.
            /// </summary>
            internal static void RefreshElements(Document doc)
            {
                SteelAttDocument? attachments = SteelModelManager.Instance.GetAttachments(doc);
                if (null != attachments && SteelModelSyncState.HasStateFor(doc)) {
                    SteelModelSyncState syncState = SteelModelSyncState.Instance(doc);
                    RvtExtLink? rel = attachments.RevitLink;
                    if (null != rel) {
                        // regenerate graphics for the elements and connections that were waiting for a refresh
                        HashSet<ElementId> ids = new HashSet<ElementId>();
                        // Queued element uids are mapped to Revit ids and unknown ones dropped;
                        // connection ids are added as stored.
                        ids.UnionWith(syncState.GetElementIdsRequiringRefresh().Select(u => rel.GetRevitId(u)).Where(eId => eId != ElementId.InvalidElementId));
                        ids.UnionWith(syncState.GetConnectionIdsRequiringRefresh());
                        foreach (ElementId id in ids) {
                            Element elem = doc.GetElement(id);
                            if (null != elem) {
                                SteelElementProperties? steelProps = SteelElementProperties.GetSteelElementProperties(elem);
                                if (null != steelProps) {
                                    steelProps.SetChanged(SteelElementRegenChangeType.kGraphics);
                                }
                            }
                        }

                        syncState.ClearElementsRequiringRefresh();
                    }
                }
            }// end-method: RefreshProxyElements

            public bool AddConnectionIdRequiringRefresh(Document doc, ElementId connId)
            {
                // Returns what the sync state reports for adding the id, or false when the
                // document has no sync state.
                bool bRv = false;

                SteelModelSyncState syncState = SteelModelSyncState.Instance(doc);
                if (null != syncState) {
                    bRv = syncState.AddConnectionIdRequiringRefresh(connId);
                }

                return bRv;
            } // end-method: AddConnectionIdRequiringRefresh

            public bool IsInputElementForADetailedConnection(Document doc, ElementId id)
            {
                // true when the element's AS object is an ActiveConstructionElement driving at
                // least one UserAutoConstructionObject. The loop stops at the first one found.
                bool bRv = false;
                SteelAttDocument? attachments = SteelModelManager.Instance.GetAttachments(doc);
                if (null != attachments) {
                    RvtExtLink? rel = attachments.RevitLink;
                    if (null != rel) {

                        using (new FabricationReadOnlyTransaction(doc)) {

                            ObjectId asObj = null;
                            string extHandle = rel.GetExtHandle(id);
                            if (!string.IsNullOrWhiteSpace(extHandle)) {
                                asObj = attachments.Db.getObjectIdFromHandle(extHandle);
                            }
                            if (null != asObj) {
                                ActiveConstructionElement ae = Autodesk.AdvanceSteel.CADAccess.DatabaseManager.Open(asObj) as ActiveConstructionElement;

                                if (null != ae) {
                                    for (int i = 0; i < ae.NumberOfDrivenConObj && !bRv; i++) {
                                        UserAutoConstructionObject userCon = ae.GetDrivenConObj(i) as UserAutoConstructionObject;
                                        if (null != userCon) {
                                            bRv = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                return bRv;
            }

            public bool CreateUserConnectionTemplate(Document doc, ElementId connectionId, IList<Reference> drivenMembers, IList<Reference> removedMembers, 
                bool creationMode, out IntPtr templateData, out int nTemplateDataSize, out Guid templateHash, out Guid templateUniqueId, 
                out IList<int> rejectedDrivenMembersPos)
            {
                using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {

                    // Every out parameter is set before any check, so all early returns leave
                    // defined outputs.
                    templateData = IntPtr.Zero;
                    nTemplateDataSize = 0;
                    templateHash = Guid.Empty;
                    templateUniqueId = Guid.Empty;
                    rejectedDrivenMembersPos = new List<int>();

                    if (doc == null || connectionId == ElementId.InvalidElementId) {
                        return false;
                    }

                    // check input
                    IList<ElementId> idsNotAdded = FabricationDataHelper.AddFabricationData(doc, null, false, false);
                    // Fabrication data is requested with a null element list; any id reported as
                    // not added aborts template creation.
                    if (null != idsNotAdded && idsNotAdded.Count > 0) {
                        return false;
                    }

                    bool bconnTemplateCreationSucceeded = false;
                    try {
                        SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                        if (modelConf != null) {
                            Element connection = doc.GetElement(connectionId);

                            StructuralConnectionHandler structuralConnectionHandler = connection as StructuralConnectionHandler;
                            SCAssert.Assert(structuralConnectionHandler != null, "The connection is not a valid StructuralConnectionHandler element !");
                            if (structuralConnectionHandler != null) {
                                StructuralConnectionHandlerType handlerType = doc.GetElement(connection.GetTypeId()) as StructuralConnectionHandlerType;
                                if (null != handlerType) {

                                    IList<Reference> structConnInputsRefs = SteelConnectionUtil.GetInputMemberInfos(structuralConnectionHandler);

                                    // check refs for both connection inputs and driven members
                                    if (!CustomConnectionUtils.CheckFabricationData(doc, drivenMembers)) {
                                        return false;
                                    }

                                    if (!CustomConnectionUtils.CheckFabricationData(doc, structConnInputsRefs)) {
                                        return false;
                                    }

                                    // ensure there is nothing scheduled into the task queue
                                    if (modelConf.Tasks.Any()) {
                                        // A template is created only when no task is queued.
                                        // Otherwise SteelElementTaskNotFinished is posted and
                                        // false returned.
                                        FailureMessage msg = new FailureMessage(BuiltInFailures.SteelElementFailures.SteelElementTaskNotFinished);
                                        doc.PostFailure(msg);
                                        return false;
                                    }

                                    // Components with dependencies outside the connection are
                                    // rejected with a failure on the connection.
                                    if (!CustomConnectionUtils.CheckComponentsForExternalDependencies(doc, modelConf, structuralConnectionHandler, structConnInputsRefs, drivenMembers, removedMembers)) {
                                        FailureMessage msg = new FailureMessage(BuiltInFailures.StructuralCustomConnectionFailures.StructuralCustomConnectionComponentsRelationship);
                                        msg.SetFailingElement(connectionId);
                                        doc.PostFailure(msg);
                                        return false;
                                    }

                                    // read the old uid for this type - modified or not because we still have to change it for the SCH type so that we could unload the file if redesigned
                                    Guid oldUid = Guid.Empty;
                                    // The type's current template uid is read before the new
                                    // template is made, so the old template can be cleaned up
                                    // after success.
                                    handlerType.GetCustomConnectionTemplateUniqueId(ref oldUid);

                                    using (FabricationOnlyTransaction ot = new FabricationOnlyTransaction(doc, false, true, true)) {
                                        CustomTemplateInfo info = null;

                                        // The template is built inside a
                                        // FabricationOnlyTransaction. Its binary data is copied to
                                        // a buffer from MarshalBufferManager, and its uid is
                                        // recorded among the attachment's custom template uids.
                                        bconnTemplateCreationSucceeded = CustomConnectionUtils.CreateASUserConnTemplateFromRvtSCH(doc, structuralConnectionHandler,
                                            new List<Reference>(drivenMembers), new List<Reference>(removedMembers), modelConf, creationMode, out info, out rejectedDrivenMembersPos);

                                        if (null != info && null != info._binaryData) {
                                            templateData = MarshalBufferManager.Bytes2Buffer(info._binaryData);
                                            nTemplateDataSize = info._binaryData.Length;
                                            templateHash = info._hash;
                                            templateUniqueId = info._uid;
                                            modelConf.CustomConnectionTemplateUids.Add(templateUniqueId);
                                        } else {
                                            // Missing template data turns the result into failure
                                            // even when the creation helper reported success.
                                            bconnTemplateCreationSucceeded = false;
                                        }

                                        ot.Commit();

                                    }

                                    // simple cleanup logic for the already serialized versions of connection - once per connection type
                                    if (bconnTemplateCreationSucceeded && Guid.Empty != oldUid) {
                                        // The old template's database and file are cleaned up only
                                        // after success and only when an old uid existed.
                                        CustomConnectionUtils.cleanupDbAndFile(modelConf, oldUid);
                                    }

                                }

                            }

                        }

                    } catch (Exception ex) {
                        SCAssert.Assert(false, "CreateUserConnectionTemplate error", ex);
                        return false;
                    }

                    return bconnTemplateCreationSucceeded;
                }

            } // end-method: CreateUserConnectionTemplate

            public void FreeBuffer(IntPtr buffer)
            {
                // A zero pointer is ignored; other buffers are released through
                // MarshalBufferManager.Free.
                if (buffer != IntPtr.Zero) {
                    MarshalBufferManager.Free(buffer);
                }
            } // end-method: FreeBuffer

            public void ExecuteDelayedTask(Document doc)
            {
                // Runs the next delayed task of the document, with both flags true.
                SteelModelManager.Instance.ExecuteDelayedTask(doc, true, true);
            } // end-method: ExecuteDelayedTask


            public void ExecuteConnectionUpdate(Document doc, string strUid, string strUpdateData)
            {
                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                if (null != modelConf) {
                    
                    ElementId revitConId = ElementId.InvalidElementId;
                    // A connection under edit supplies its guid, which SubelementsInfo maps to its
                    // main element to find the Revit id. Otherwise strUid is parsed as an integer
                    // element id. A value like "abc" fails to parse and nothing happens.
                    Guid connGuid = modelConf.ConnectionBeingEditedNow;
        
                    // when no connection is being edited right now, the connection is identified by its element id
                    if (Guid.Empty == modelConf.ConnectionBeingEditedNow) {
                        int nRevitConId = -1;
                        if (int.TryParse(strUid, out nRevitConId)){
                            revitConId = new ElementId(nRevitConId);
                            if (ElementId.InvalidElementId != revitConId) {
                                Element possiblyConnection = doc.GetElement(revitConId);
                                if (null != possiblyConnection) {
                                    connGuid = modelConf.RevitLink.GetExtUniqueId(revitConId);
                                }
                            }
                        }
                    } else {
                        Guid connectionGuidFromSubelemn = modelConf.SubelementsInfo.GetMainElement(connGuid);  // so that we could change/edit subelements
                        revitConId = modelConf.RevitLink.GetRevitId(connectionGuidFromSubelemn);
                    }

                    // The update runs only when both the Revit id and the AS guid were found.
                    if (revitConId != ElementId.InvalidElementId && connGuid != Guid.Empty) {
                        MemoryFiler filerChanges = null;
                        using (new FabricationReadOnlyTransaction(doc)) { // the AS database does not need to be updated here, so read-only is enough
                            FilerObject asConn = SteelModelManager.Instance.GetASObject(doc, connGuid);     // get the connection
                            if (null != asConn) {
                                UserAutoConstructionObject userConn = asConn as UserAutoConstructionObject;
                                if (null != userConn) {
                                    // provide a wrapper which will allow us to do changes that we are receiving from a string and store it all for calculation
                                    filerChanges = new MemoryFiler();
                                    using (IFiler jdFilerCurrent = userConn.Save()) {
                                        filerChanges.UpdateFrom(jdFilerCurrent);
                                    }
                                }
                            }
                        }

                        if (null != filerChanges && filerChanges.SetChanges(strUpdateData)) {
                            // The host is told about the requested update with the connection id
                            // as text and the resulting changes.
                            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ConnectionUpdateRequested(doc, revitConId.ToString(), filerChanges.GetChanges());
                            ChangeInfo_BasicChange connectionChange = new ChangeInfo_JointDialogChange(connGuid, ref filerChanges);
                            var transDescription = AstCrtlDb.Instance.readUPS_PRP(120631);

                            // Inside one transaction, the joint's properties are reset to initial
                            // and marked for geometry regeneration, and the dialog change is
                            // registered or applied at once.
                            SteelModelUtilities.StartAndCommit(doc, transDescription, () => {
                                Element jointElement = doc.GetElement(revitConId);
                                if (null != jointElement) {
                                    SteelElementProperties currentSteelProps = SteelElementProperties.GetSteelElementProperties(jointElement);
                                    if (null != currentSteelProps) {
                                        currentSteelProps.SetChanged(SteelElementRegenChangeType.kInitial);
                                        currentSteelProps.SetChanged(SteelElementRegenChangeType.kGeometry);
                                    }

                                    // does not need a task, transaction since joint does not need RvtContext
                                    ChangesFromRvt.RegisterOrApplyJointDlgChange(doc, connectionChange);
                                } else {
                                    SCAssert.Assert(false, "We should have a valid connection here");
                                }

                                return true;
                            });
                        }
                    }
                }
            } // end-method: ExecuteConnectionUpdate

            public bool IsAnyTaskInProgress(Document document)
            {
                // Delegates with false as the second flag; CollectModelDataAnalytics passes true
                // to the same helper.
                return SteelModelUtilities.IsAnyTaskInProgress(document, false);
            }

            public void OnCopyElements(Document sourceDoc, ISet<ElementId> arrIdsCopied, Guid cutId)
            {
                // The copy and paste callbacks forward to the CopyPasteManagerEx singleton, which
                // keys its state by cutId.
                CopyPasteManagerEx.Instance.OnCopyElements(sourceDoc, arrIdsCopied, cutId);
            }

            public void InitializeTargetDoc(Document targetDoc, Guid cutId)
            {
                CopyPasteManagerEx.Instance.BeforePasteElements(targetDoc, cutId);
            }

            public void OnPasteElements(Document targetDoc, Guid cutId, IDictionary<ElementId, ElementId> idsMap)
            {
                CopyPasteManagerEx.Instance.OnPasteElements(targetDoc, cutId, idsMap);
            }

            public void OnReplaceDummyParents(Document targetDoc, ElementId elemId, bool accepted, IDictionary<Guid, Guid> idsMap)
            {
                CopyPasteManagerEx.Instance.OnReplaceDummyParents(targetDoc, elemId, accepted, idsMap);
            }

            public void AfterReplaceDummyParents(Document targetDoc)
            {
                CopyPasteManagerEx.Instance.AfterReplaceDummyParents(targetDoc);
            }

            public void OnCutWillBeDestroyed(Guid cutId)
            {
                CopyPasteManagerEx.Instance.OnCutWillBeDestroyed(cutId);
            }

            public ElementId GetDefaultMaterialId(Document doc, GeomObjectType type)
            {
                // Only beam and plate fabrication have a default material here. Other types, or a
                // document without an attachment, give InvalidElementId.
                ElementId rvtMaterial = ElementId.InvalidElementId;

                SteelAttDocument? docSettings = SteelModelManager.Instance.GetAttachments(doc);
                if (docSettings != null) {
                    switch (type) {
                        case GeomObjectType.kBeamFabrication:
                            rvtMaterial = docSettings.DefProvider.GetDefaultMaterialId((int)FilerObject.eObjectType.kBeam, "Material");
                            break;
                        case GeomObjectType.kPlateFabrication:
                            rvtMaterial = docSettings.DefProvider.GetDefaultMaterialId((int)FilerObject.eObjectType.kPlate, "Material");
                            break;
                    }
                }

                return rvtMaterial;
            } // end-method: GetDefaultMaterialId

            public void OnUndo(Document document, Guid uid)
            {
                SteelAttDocument? pModelConf = SteelModelManager.Instance.GetAttachments(document);
                if (null != pModelConf) {
                    // Undo uses only the linked attachment. Redo below also falls back to the
                    // unlinked attachments.
                    pModelConf.GetUndoInfo().PerformUndoRedoStepOnDwg(document, uid, bRedo: false);
                } 
            } // end-method: OnUndo

            public void OnRedo(Document document, Guid uid)
            {
                // Redo first looks for the linked attachment and falls back to the unlinked
                // attachments when there is none.
                SteelAttDocument? pModelConf = SteelModelManager.Instance.GetAttachments(document);
                if (null == pModelConf) {
                    var unlinked = SteelModelManager.Instance.GetUnlinkedAttachments(document);
                    if (null != unlinked) {
                        pModelConf = unlinked;
                    }
                }

                if (null != pModelConf) {
                    pModelConf.GetUndoInfo().PerformUndoRedoStepOnDwg(document, uid, bRedo: true);
                } 
            } // end-method: OnRedo

            public bool CreateUndoItemForSteelElementsChanges(Document document, bool bCommitting, TransactionStatus status)
            {
                bool bRv = false;

                SteelAttDocument? pModelConf = SteelModelManager.Instance.GetAttachments(document);
                if (null != pModelConf) {
                    // An undo item is created only when there is a pending undo id for warnings,
                    // and the return value says whether one was made. Async changes are processed
                    // on every call that has an attachment.
                    Guid pendingUndoItemId = pModelConf.GetUndoInfo().GetUndoItemIdForWarnings(bCommitting);
                    if (pendingUndoItemId != Guid.Empty) {
                        // we have undo id for the warnings processed during this transaction
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().CreateSteelElementsUndoItem(document, pendingUndoItemId);

                        bRv = true;
                    }

                    pModelConf.GetUndoInfo().ProcessSteelElementsAsyncChangesOnEndOfTransaction(bCommitting, status);

                    SCAssert.Assert(!SteelDwgServices.Instance.Changes.AnyChanges(pModelConf.ExtModelId), "We should not have changes here !");
                }

                return bRv;
            } // end-method:

            public void GetSubelementInfo(Document document, Guid uid, out ElementId parendId, out int subelementKey)
            {
                // Outputs default to InvalidElementId and -1, which is what callers get for a null
                // document, an empty uid or no attachment.
                parendId = ElementId.InvalidElementId;
                subelementKey = -1;
                if (null == document) { return; }
                if (uid == Guid.Empty) { return; }
            

                SteelAttDocument? pModelConf = SteelModelManager.Instance.GetAttachments(document);
                if (null != pModelConf) {
                    using (new FabricationReadOnlyTransaction(document)) {
                        parendId = SteelModelUtilities.GetParentForSubelement(document, uid);
                        subelementKey = pModelConf.SubelementsInfo.GetRvtSubelementId(uid);
                    }
                }
            } // end-method

            public void ClearUndoItemInfo(Document document, Guid undoItemId)
            {
                SteelAttDocument? pModelConf = SteelModelManager.Instance.GetAttachments(document);
                if (null != pModelConf) {
                    pModelConf.GetUndoInfo().ClearUndoItemInfo(undoItemId); // Undo Redo container
                } 
            } // end-method: ClearUndoItemInfo

            public void StartPasteEditMode(Document doc)
            {
                // All queued tasks run before paste editing starts.
                SteelModelManager.Instance.ExecuteAllTasks(doc, true);
            } // end-method: StartPasteEditMode

            public void StartDragging(Document Doc)
            {
                SteelModelSyncState syncState = SteelModelSyncState.Instance(Doc);
                // The dragging flag lives on the document's sync state and is cleared again by
                // EndDragging.
                syncState.DuringDragging = true;
            } // end-method: StartDragging

            public void EndDragging(Document Doc)
            {
                SteelModelSyncState syncState = SteelModelSyncState.Instance(Doc);
                syncState.DuringDragging = false;
            } // end-method: EndDragging

            public void RequestSteelModelUpdateOnUpgrader(Document doc, Guid upgraderGuid)
            {
                if (null == doc) { return; }

                // Upgrader requests are recorded only while a document or linked project is
                // opening; at any other time they are ignored.
                if (SteelModelSyncState.DuringOpen || SteelModelSyncState.DuringLinkProjectOpen) {
                    SteelModelSyncState syncState = SteelModelSyncState.Instance(doc);
                    if (null != syncState) {
                        syncState.AddDwgUpgrader(doc, upgraderGuid);
                    }
                }
            } // end-method: RequestSteelModelUpdateOnUpgrader

            public static Autodesk.AdvanceSteel.ConstructionTypes.IFiler GetIFilerFromSCHType(Document doc, StructuralConnectionHandler connRvt)
            {
                // Null is returned for a null document or connection, a missing attachment, a type
                // that is not detailed, or a type with no stored parameters.
                IFiler fileToReturn = null;
                if (null == doc || null == connRvt) {
                    return fileToReturn;
                }

                SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
                if (null == att) {
                    return fileToReturn;
                }
                StructuralConnectionHandlerType connRvtType = doc.GetElement(connRvt.GetTypeId()) as StructuralConnectionHandlerType;
                if ((null != connRvtType) && (connRvtType.IsDetailed())) {
                    IntPtr dataBuffer = IntPtr.Zero;
                    int dataSize = connRvtType.GetDetailedParametersBufferSize();
                    if (dataSize == 0) {
                        return fileToReturn;
                    }

                    // A buffer of the reported size is filled by the type and deserialized into a
                    // filer. dataRead receives the number of bytes consumed but is not used
                    // afterwards.
                    using (MarshalBufferManager memoryHolder = new MarshalBufferManager(dataSize)) {   
                        connRvtType.GetDetailedParameters(memoryHolder.Buffer, dataSize);
                        int dataRead = 0;
                        fileToReturn = SteelModelUtilities.DeserializeFiler(memoryHolder.GetBytes(), ref dataRead);
                    }
                }
                return fileToReturn;

            } // end-method: GetIFilerFromSCHType

            private AcadDb.ObjectId GetAcadReprId(AcadDb.Database db, FilerObject fo) {

                var repId = DatabaseManager.GetReprId(fo);
                // The representation id's handle is a hex string. For example "1A3" converts to
                // 419, which becomes the AutoCAD Handle looked up in the database.
                var rep = System.Convert.ToInt64(repId.Handle, 16);
                var hand = new AcadDb.Handle(rep);
                var acadId = db.GetObjectId(false, hand, 0);
                return acadId;

            }

            public static List<ElementId> GetTemporarySections(Document document)
            {
                // A null document gives null. An unknown document gets a new empty list that is
                // not stored. A known document gets the stored list itself.
                if (null != document) {
                    if (dictTemporarySections.Keys.Contains(document)) {
                        return dictTemporarySections[document];
                    } else {
                        return new List<ElementId>();
                    }
                } else {
                    return null;
                }
            }

            public bool CreatePreviewDetailedConnection(Document document, Reference selection, out ISet<ElementId> tempElements)
            {
                // The out set is created first, so every early return hands back an empty set.
                tempElements = new HashSet<ElementId>();

                if (null == document) {
                    return false;
                }
                if (null == selection) {
                    return false;
                }
            
                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(document);
                if (null == modelConf) {
                    return false;
                }

                RvtExtLink rel = modelConf.RevitLink;
                if (null == rel) {
                    return false;
                }

                StructuralConnectionHandler scr = document.GetElement(selection.ElementId) as StructuralConnectionHandler;
                if (null == scr) {
                    return false;
                }

                StructuralConnectionHandlerType scrt = document.GetElement(scr.GetTypeId()) as StructuralConnectionHandlerType;
                if (scrt == null) {
                    return false;
                }

                List<ObjectId> jointAuxiliaries = new List<ObjectId>();
                AcadDb.ObjectIdCollection cloneObjects = new AcadDb.ObjectIdCollection();
                // All queued tasks run before cloning, so the preview is built from an up-to-date
                // AS database.
                SteelModelManager.Instance.ExecuteAllTasks(document, true);

                using (FabricationTransaction tx = new FabricationTransaction(document, false, "get connection object", true)) {

                    var db = AcadDb.HostApplicationServices.WorkingDatabase;

                    if (null != db) {
                        // The selection's fabrication id leads to its AS object by handle. Only a
                        // PassiveConstructionObject is previewed; anything else leaves the set
                        // empty.
                        Guid scrGuid = SteelElementProperties.GetFabricationUniqueID(document, selection);
                        var scr_asobj = FilerObject.GetFilerObjectByHandle(rel.GetExtHandle(scrGuid));

                        if (null != scr_asobj && scr_asobj is PassiveConstructionObject) {
                            bool userConn = false;
                            PassiveConstructionObject conn = scr_asobj as PassiveConstructionObject;
                            var inputs = conn.Drivers;
                            // Inputs that are user auto connection objects are not cloned, and
                            // only set userConn. Every other input is cloned through its AutoCAD
                            // representation id.
                            foreach (var input in inputs) {
                                var inpFo = FilerObject.GetFilerObject(input);
                                if (null != inpFo) {
                                    if(inpFo.IsKindOf(FilerObject.eObjectType.kUserAutoConnectObj)) { // a user connection input is rebuilt separately below
                                        userConn = true;
                                    } else {
                                        var inputAcadR = GetAcadReprId(db, inpFo);
                                        cloneObjects.Add(inputAcadR);
                                    }
                                }
                            }

                            var connId = GetAcadReprId(db, conn);

                            // The connection itself is cloned only when none of its inputs was a
                            // user connection object.
                            if (!userConn) {
                                cloneObjects.Add(connId);
                            }
                            
                            // clone those objects into ModelSpace
                            AcadDb.ObjectId modelSpace = AcadDb.SymbolUtilityServices.GetBlockModelSpaceId(db);
                            AcadDb.IdMapping pIdMapping = new AcadDb.IdMapping();
                            // DeepCloneObjects copies the collected objects into model space and
                            // records each source-to-clone pair in pIdMapping.
                            db.DeepCloneObjects(cloneObjects, modelSpace, pIdMapping, false);

                            using (var document_current = Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.GetCurrentDocument()) {
                                using (var odb = document_current.CurrentDatabase) {
                                    // For every cloned source, the id from the mapping is turned
                                    // into an AS ObjectId and reopened by handle. Construction
                                    // elements are translated along x by a fixed offset, and every
                                    // result is recorded as a preview auxiliary.
                                    foreach (AcadDb.ObjectId pcontId in cloneObjects) {
                                        AcadDb.IdPair connePair = pIdMapping[pcontId];
                                        Autodesk.AdvanceSteel.CADLink.Database.ObjectId origHandle = new Autodesk.AdvanceSteel.CADLink.Database.ObjectId(connePair.Value.OldIdPtr);
                                        Autodesk.AdvanceSteel.CADLink.Database.ObjectId clonConn = odb.getFilerObjectIdFromHandle(origHandle.Handle);

                                        ConstructionElement sharpshoter = Autodesk.AdvanceSteel.CADAccess.DatabaseManager.Open(clonConn) as ConstructionElement;
                                        if (null != sharpshoter) { // move the cloned objects aside along the x direction
                                            sharpshoter.TransformBy(Matrix3d.GetTranslation(new Vector3d(3048000.0, 0, 0)));
                                        }
                                        jointAuxiliaries.Add(clonConn);
                                    }

                                    // get the object for our detailed connection and set the connection type on it
                                    if (conn is UserDefinedConnectionInstance) {
                                        var insertedConn = new Autodesk.AdvanceSteel.CADLink.Database.ObjectId(pIdMapping[connId].Value.OldIdPtr);
                                        var openedInsertedConn = Autodesk.AdvanceSteel.CADAccess.FilerObject.GetFilerObject(Autodesk.AdvanceSteel.CADAccess.DatabaseManager.GetFilerObjectId(insertedConn));
                                        var connInstance = openedInsertedConn as UserDefinedConnectionInstance;
                                        SteelModelManager.SetTypeInCustomConnection(scrt, connInstance);
                                       
                                    }
                                }

                            }

                            // With a user connection input, a new joint with the same rule and
                            // saved parameters is built on the cloned objects, each paired with
                            // the origin. It is written and recorded too.
                            if (userConn && conn is UserAutoConstructionObject) {
                                UserAutoConstructionObject userconn = conn as UserAutoConstructionObject;
                                using (IFiler filerDetailedConnection = userconn.Save()) {
                                    if (null != filerDetailedConnection) {
                                        // the cloned objects become the inputs of a new joint built with the same parameters
                                        var newPoints = new List<Tuple<FilerObject, Point3d>>();
                                        foreach (ObjectId o in jointAuxiliaries) {
                                            var fo = FilerObject.GetFilerObject(o);
                                            newPoints.Add(Tuple.Create(fo, Point3d.kOrigin));
                                        }
                                        UserAutoConstructionObject created = new UserAutoConstructionObject(userconn.NewRuleTypeRunName, newPoints, filerDetailedConnection);
                                        if (null != created) {
                                            created.WriteToDb();
                                            jointAuxiliaries.Add(created.Id);
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // Framing and column family symbols are listed before and after the commit.
                    // Those that appeared are stored as this document's temporary sections; before
                    // {A, B} and after {A, B, C} store [C].
                    var connectors = new FilteredElementCollector(document).WherePasses(new ElementClassFilter(typeof(FamilySymbol))).WherePasses(new ElementMulticategoryFilter(new List<BuiltInCategory>() { BuiltInCategory.OST_StructuralColumns, BuiltInCategory.OST_StructuralFraming }));
                    var listSectionsBefore = connectors.Select(s => s.Id).ToList();

                    tx.Commit();

                    var connectorsAfter = new FilteredElementCollector(document).WherePasses(new ElementClassFilter(typeof(FamilySymbol))).WherePasses(new ElementMulticategoryFilter(new List<BuiltInCategory>() { BuiltInCategory.OST_StructuralColumns, BuiltInCategory.OST_StructuralFraming }));

                    dictTemporarySections[document] = connectorsAfter.Where(s => !listSectionsBefore.Contains(s.Id)).Select(s => s.Id).ToList();
                } // end-transaction

                // Every recorded AS handle is translated to a Revit id and returned as a temporary
                // element.
                foreach (ObjectId newChangedObj in jointAuxiliaries) {
                    tempElements.Add(rel.GetRevitId(newChangedObj.Handle));
                }

                return true;
            } // end-method: CreatePreviewDetailedConnection

            public bool ConnectionOverrideParametersChanged(Document doc, ElementId id)
            {
                using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                    if (doc == null || id == ElementId.InvalidElementId) {
                        return false;
                    }

                    try {
                        SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                        if (modelConf != null) {
                            StructuralConnectionHandler instParams = doc.GetElement(id) as StructuralConnectionHandler;
                            // A missing or failed connection returns false before anything is
                            // queued.
                            if (null == instParams || instParams.GetFailed()) {
                                return false;
                            }

                            // the integer UI trick parameter is used to mark the connection as changed
                            if (!instParams.OverrideTypeParams) {
                                // When the instance does not override type parameters, a property
                                // change setting CODEMIX_CUST_CONNECTION_SPARK to 0 is queued
                                // against the joint. Only when it registers are the value stored
                                // and the library updated.
                                RvtExtLink rvtExtLink = modelConf.RevitLink;
                                if (null != rvtExtLink) {
                                    // The joint's uid is resolved from the connection's external
                                    // handle. An empty result is asserted and nothing is queued.
                                    Guid connKey = modelConf.RevitLink.GetExtUniqueId(rvtExtLink.GetExtHandle(id));
                                    if (Guid.Empty != connKey) {
                                        IntegerParameterValue paramValue = new IntegerParameterValue(0);
                                        ParameterValue paramClone = paramValue.Copy();
                                        ChangeInfo_BasicChange changeTypeInfo = new ChangeInfo_PropertyChange(connKey, new ElementId(BuiltInParameter.CODEMIX_CUST_CONNECTION_SPARK), ref paramClone);
                                        if (modelConf.RevitChanges.RegisterChange(changeTypeInfo)) {
                                            modelConf.RevitChanges.StoreUiTrickParamValue(connKey, id, paramValue);
                                            SteelModelLibrary.Instance.UpdateUiTrickParamValues(doc, connKey, BuiltInParameter.CODEMIX_CUST_CONNECTION_SPARK, paramValue);
                                        }
                                    } else {
                                        SCAssert.Assert(false, "Asking to change as element that does not exist");
                                    }
                                }
                            } else {
                                // With overrides on, the instance's parameters are saved to the
                                // type only when the type has no stored parameters yet, that is
                                // size 0 or less.
                                StructuralConnectionHandlerType connRvtType = doc.GetElement(instParams.GetTypeId()) as StructuralConnectionHandlerType;
                                if (null != connRvtType) {
                                    int oldLen = connRvtType.GetDetailedParametersBufferSize();
                                    if (oldLen <= 0) {
                                        // the type has no parameters yet: store the instance ones on it
                                        SteelModelUtilities.SaveParametersToType(doc, instParams);
                                    }
                                }
                            }
                        }
                    } catch (Exception ex) {
                        SCAssert.Assert(false, ex);
                        return false;
                    }

                    HashSet<ElementId> elementsForGraphicalUpdate = RvtExtWarnings.FlushWarnings(doc);

                    // Request a redraw of the elements touched by the warnings.
                    if (elementsForGraphicalUpdate.Count > 0) {
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, elementsForGraphicalUpdate, new HashSet<ElementId>());
                    }
                }
                // true is also returned when the document has no attachment and nothing was done.
                return true;
            } // end-method: ConnectionOverrideParametersChanged

            public int GetDetailedParametersBuffer(Document doc, ElementId tempConnectionId, out IntPtr detailedData)
            {
                detailedData = IntPtr.Zero;
                // Invalid input or no attachment returns 0 with a zero pointer.
                if (null == doc || tempConnectionId == ElementId.InvalidElementId) {
                    return 0;
                }

                SteelAttDocument? modelConf = SteelModelManager.Instance.GetAttachments(doc);
                if (null == modelConf) {
                    return 0;
                }

                int docSize = 0;
                RvtExtLink rel = modelConf.RevitLink;
                if (null != rel) {
                    // The joint is read inside a FabricationTransaction that is committed whether
                    // or not a buffer was produced.
                    using (FabricationTransaction trans = new FabricationTransaction(doc, true, "get IFiler object")) {
                        var scr_asobj = FilerObject.GetFilerObjectByHandle(rel.GetExtHandle(tempConnectionId));
                        if (null != scr_asobj && scr_asobj is UserAutoConstructionObject) {
                            var userCon = scr_asobj as UserAutoConstructionObject;
                            using (IFiler filerDetailedConnection = userCon.Save()) {
                                if (null != filerDetailedConnection) {
                                    // The saved joint filer is serialized into a MemoryStream, and
                                    // its buffer is copied into memory from Marshal.AllocHGlobal.
                                    // The byte count is returned, or 0 when nothing was produced.
                                    var writer = new MemoryStream(20);
                                    SteelModelUtilities.SaveTo(filerDetailedConnection, writer);
                                    var result = writer.GetBuffer();
                                    if (null != result && result.Count() > 0) {
                                        docSize = result.Length;
                                        if (0 < docSize) {
                                            detailedData = Marshal.AllocHGlobal(docSize);
                                            Marshal.Copy(result, 0, detailedData, docSize);
                                        }
                                    }
                                }
                            }
                        }
                        trans.Commit();
                    }
                }
                return docSize;
            } // end-method: GetDetailedParametersBuffer

            public bool PropagateConnection(Document document, ElementId connectionId)
            {
                // true only for a valid document and connection id when PropagateJoint returns a
                // non-zero value.
                return (null != document) && (null != connectionId) && (ElementId.InvalidElementId != connectionId) && (0 != StructuralConnectionsProvider.PropagateJoint(document, connectionId));
            } // end-method: PropagateConnection


            public bool GetTaskData(Document doc, Guid taskId, out IntPtr taskData, out int nDataSize)
            {
                bool bRv = true;
                taskData = IntPtr.Zero;
                nDataSize = 0;
                SteelAttDocument? attachment = SteelModelManager.Instance.GetAttachments(doc);
                if (null != attachment) {
                    Tasks.IASTask specificTask = attachment.Tasks.GetTaskById(taskId);
                    if (null != specificTask) {
                        // Data is built only when the task before this one has executed. A task
                        // with no predecessor is expected to head the queue, which is asserted.
                        // With tasks T1 then T2, asking for T2 while T1 is pending returns false
                        // and logs a journal comment.
                        Tasks.IASTask previous = attachment.Tasks.GetTaskBeforeId(taskId);
                        if (null != previous) {
                            if (!previous.Executed) {
                                bRv = false;
                            }
                        } else if (attachment.Tasks.Peek() != specificTask) {
                            SCAssert.Assert(false, "error in tasks queue");
                        }
                        
                        if (bRv) {
                            Stopwatch sw = null;
                            // Timing is recorded only when auditing is enabled, and written to the
                            // journal after the data is built.
                            if (SteelDwgSettingsManager.Instance.EnableAudit) {
                                sw = Stopwatch.StartNew();
                            }

                            // BuildTaskData prepares the task. Binary data is copied to a buffer
                            // only when the task has a closure and the data is non-empty.
                            specificTask.BuildTaskData();
                            if (null != specificTask.Closure) {
                                byte[] data = specificTask.BinaryData;
                                nDataSize = data.Length;
                                if (0 < nDataSize) {
                                    taskData = MarshalBufferManager.Bytes2Buffer(data);
                                }
                            }

                            if (SteelDwgSettingsManager.Instance.EnableAudit) {
                                sw.Stop();
                                ApplicationUtilities.WriteJournalComment(string.Format("Cyborg: Closure calculation: {0} milliseconds", sw.ElapsedMilliseconds), true);
                            }
                        }
                        else {
                            Guid previousTaskId = Guid.Empty;
                            if (null != previous) {
                                previousTaskId = previous.Id;
                            }
                            ApplicationUtilities.WriteJournalComment(string.Format("Cyborg: Closure calculation for taskId = {0} denied due to previous task = {1} not applied", specificTask.Id, previousTaskId), true);
                        }
                    }
                }
                return bRv;
            } // end-method: GetClosureData

            public void ExecuteTask(Document docSource, Guid taskId, IntPtr taskData, int nDataSize, out IntPtr taskResult, out int nTaskResultSize)
            {
                Stopwatch sw = null;
                if (SteelDwgSettingsManager.Instance.EnableAudit) {
                    sw = Stopwatch.StartNew();
                }

                taskResult = IntPtr.Zero;
                nTaskResultSize = 0;

                // Cancellation is checked before starting and again at several stages below. Each
                // abandoned stage writes its own journal comment and leaves the result empty.
                if (!Autodesk.Revit.DB.WorkerProgressNotifier.IsCalculationCancelled()) {
                    if (0 < nDataSize) {
                        // StartBeating here pairs with StopBeating after the outer try/catch, so
                        // it is stopped even after a caught exception.
                        SteelHeart.Instance.StartBeating();
                        try {  
                            // The worker expects no attachment for the source document. It
                            // attaches an empty model, rebuilds it from the task data, executes,
                            // exports the result and closes the model.
                            SteelAttDocument? docsettings = SteelModelManager.Instance.GetAttachments(docSource);
                            if (null == docsettings) {
                                bool bAttached = SteelModelManager.Instance.AttachExternalModel(docSource, "");
                                if (bAttached) {
                                    try {
                                        docsettings = SteelModelManager.Instance.GetAttachments(docSource);
                                                                                                           
                                        // The task bytes are decoded into ChangesFromRvt. The
                                        // attachment's link is replaced by a frozen link built
                                        // from its association data, and the default steel
                                        // material is taken from it.
                                        ChangesFromRvt clsr = new ChangesFromRvt(docSource);
                                        clsr.BinaryData = MarshalBufferManager.Buffer2Bytes(taskData, nDataSize);
                                        docsettings.RevitLink = new RvtExtLink_Frozen(docSource, clsr.RvtExtAssoc);
                                        SCAssert.Assert(clsr.Closure != null, "SteelWorker: missing closure");
                                        docsettings.DefProvider.DefaultMaterial = clsr.DefaultSteelMaterial;
                                        docsettings.DefProvider.DefaultMaterialId = clsr.DefaultSteelMaterialId;
                                    
                                        // The closure is applied to the fresh model, then the AS
                                        // change set is cleared so that only the changes made by
                                        // Execute are exported.
                                        using (SteelModelChangesIncrement applyChanges = new SteelModelChangesIncrement(clsr.Closure)) {
                                            applyChanges.ApplyTo(docsettings);

                                            SteelDwgServices.Instance.Changes.ClearChanges(docsettings.ExtModelId);
                                            if (!Autodesk.Revit.DB.WorkerProgressNotifier.IsCalculationCancelled()) {

                                                // Warnings raised during Execute are gathered in
                                                // memory, attached to the exported result, and the
                                                // collector is reset to null afterwards.
                                                RvtExtWarnings.MemoryWarnings = new MemoryWarningsList();
                                                clsr.Execute(true);
                                                if (!Autodesk.Revit.DB.WorkerProgressNotifier.IsCalculationCancelled()) {
                                                    ChangesFromExt as2rvt_changes = SteelDwgServices.Instance.Changes;
                                                    // The updater collects the changed Revit elements,
                                                    // whose graphics cache is rebuilt further down.
                                                    var uptr = new Transactions.RevitUpdater(docSource);
                                                    uptr.CollectChangedElements();
                                                    byte[] taskResultArray = null;
                                                    SteelModelChanges changes = as2rvt_changes.GetChanges(docsettings.ExtModelId);
                                                    if (null != changes) {
                                                        System.Console.WriteLine(string.Format("\n steel task exec, with changes: {0}, {1}", clsr.Id, clsr.Description));
                                                        // The AS changes are resolved against the Revit
                                                        // document and serialized with the warnings as the
                                                        // task result, and the AS change set is cleared.
                                                        using (var xport = new SteelModelChangesIncrement2(changes)) {
                                                            xport.ResolveChanges(docsettings.RvtDoc, false);
                                                            as2rvt_changes.ClearChanges(docsettings.ExtModelId);
                                                            var warnings = RvtExtWarnings.MemoryWarnings;
                                                            if (null != warnings) {
                                                                // let the receiver of this data bundle know if any messages have been issued during calculation
                                                                xport.Warnings = new MemoryWarningsList(warnings);
                                                            } else {
                                                                xport.Warnings = null;
                                                            }

                                                            taskResultArray = xport.GetBinaryData();
                                                        }
                                                    } else {
                                                        System.Console.WriteLine(string.Format("\n steel task exec, no changes: {0}, {1}", clsr.Id, clsr.Description));
                                                        SCAssert.Assert(false, "why don't we have any changes? we need to always call TaskComplete");
                                                    }
                                                    // A non-empty result is copied to a buffer from
                                                    // MarshalBufferManager, and its size is reported
                                                    // through nTaskResultSize.
                                                    if (null != taskResultArray) {
                                                        nTaskResultSize = taskResultArray.Length;
                                                        if (0 < nTaskResultSize) {
                                                            taskResult = MarshalBufferManager.Bytes2Buffer(taskResultArray);
                                                        }
                                                    }

                                                    // when not cancelled, rebuild the graphics cache of the changed elements
                                                    if (!Autodesk.Revit.DB.WorkerProgressNotifier.IsCalculationCancelled()) {
                                                        // Changed Revit ids are mapped to their external
                                                        // uids, and the subelement graphics cache is rebuilt
                                                        // for them. An id with no external uid is asserted
                                                        // and skipped.
                                                        HashSet<ElementId> revitIds = uptr.GetChangedRvtIds();
                                                        if (null != revitIds && revitIds.Any()) {
                                                            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ClearSubElementsCacheForExternalEntities(docSource, new List<Guid>());
                                                            Dictionary<ElementId, Guid> ret = new Dictionary<ElementId, Guid>();
                                                            foreach (ElementId collected in revitIds) {
                                                                Guid item = docsettings.RevitLink.GetExtUniqueId(collected);
                                                                if (Guid.Empty != item) {
                                                                    ret.Add(collected, item);
                                                                } else {
                                                                    SCAssert.Assert(false, "Revit Steel Worker: missing external corresponfing id");
                                                                }
                                                            }
                                                            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RebuildSteelSubelementsGraphicsCache(docSource, ret);
                                                        }
                                                    } else {
                                                        ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled - abandoning before graphics calculation", true);
                                                    }
                                                } else {
                                                    ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled - abandoning after changes executed", true);
                                                }
                                                RvtExtWarnings.MemoryWarnings = null;
                                            } else {
                                                ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled - abandoning after work model setup", true);
                                            }
                                        } // end steel changes
                                    }
                                    catch (BackgroundTaskCancelledException) { // in case of cloud synch potentially cancelled when we are still running
                                        ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled by BackgroundTaskCancelledException", true);
                                    }
                                    catch (Exception) {
                                        ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled by generic exception", true);
                                    }
                                    // The attached model is closed after the inner try on both
                                    // normal and caught-exception paths.
                                    SteelModelManager.Instance.CloseAttachedModel(docSource); // deletes the db in the end
                                }
                                if (null == docsettings) {
                                    SCAssert.Assert(false, "SteelWorker: failed to attach AS dwg");
                                }
                            } else {
                                SCAssert.Assert(false, "SteelWorker: should not have attachment here");
                            }
                        }
                        catch (BackgroundTaskCancelledException) { // in case of cloud synch potentially cancelled when we are still running
                            // A cancellation escaping the inner handlers also closes the attached
                            // model before logging.
                            SteelModelManager.Instance.CloseAttachedModel(docSource);
                            ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled by BackgroundTaskCancelledException", true);
                        }
                        catch (Exception) {
                            ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled by generic exception", true);
                        }

                        SteelHeart.Instance.StopBeating();
                    } else {
                        SCAssert.Assert(false, "Cannot execute task with missing information!");
                    }
                } else {
                    ApplicationUtilities.WriteJournalComment("Cyborg: Task cancelled - abandoning before start", true);
                }

                if (SteelDwgSettingsManager.Instance.EnableAudit) {
                    sw.Stop();
                    ApplicationUtilities.WriteJournalComment(string.Format("Cyborg: Task execution: {0} milliseconds", sw.ElapsedMilliseconds), true);
                }
            } // end-method: ExecuteTask

            public void TaskExecuted(Document doc, Guid taskId, int nDataSize, IntPtr taskData,
                ISet<ElementId> rvtIdsForWhichGraphicsIsAlreadyUpdated, IList<SteelElementGeometryHistoryData> geomData)
            {
                // Apply runs in both cases, with an empty increment when no data came back from
                // the worker.
                SteelModelChangesIncrement2 warnings = null;
                    
                if (nDataSize > 0) {
                    warnings = new SteelModelChangesIncrement2(MarshalBufferManager.Buffer2Bytes(taskData, nDataSize));
                }
                else {
                    warnings = new SteelModelChangesIncrement2();
                }

                warnings.Apply(doc, taskId, rvtIdsForWhichGraphicsIsAlreadyUpdated, geomData);
            } // end-method: TaskExecuted

            public bool IsElementCalculating(Document doc, ElementId id)
            {
                bool bRes = false;
                SteelAttDocument? att = SteelModelManager.Instance.GetAttachments(doc);
                if (null != att) {
                    // Documents without an attachment report that no element is calculating.
                    bRes = att.IsElementCalculating(id);
                }

                return bRes;
            } // end-method: IsElementCalculating

            public bool IsElementAboutToBeCalculated(Document document, ElementId elemId)
            {
                // An element counts as pending when it is calculating now or has queued Revit
                // changes.
                bool elementPending = IsElementCalculating(document, elemId);
                if (!elementPending) {
                    SteelAttDocument? attach = SteelModelManager.Instance.GetAttachments(document);
                    if (null != attach) {
                        elementPending = attach.RevitChanges.ElementHasPendingChanges(elemId);
                    }
                }

                return elementPending;
            } // end-method: IsElementAboutToBeCalculated

            public bool TaskExists(Document doc, Guid taskId)
            {
                // true only when the document has an attachment with a task list that contains the
                // id.
                bool bRes = false;
                if (null != doc) {
                    SteelAttDocument? att = SteelModelManager.Instance.GetAttachments(doc);
                    if ((null != att) && (null != att.Tasks)) {
                        var specificTask = att.Tasks.GetTaskById(taskId);
                        bRes = null != specificTask;
                    }
                }
                return bRes;
            } // end-method: TaskExists

            public bool ModifyExternalObject(Document doc, Guid extId, GeomObjectType type,
                                              IList<Autodesk.Revit.DB.CurveLoop> crvLoop,
                                              XYZ normal)
            {
                bool bRv = false;
                // Only the first curve loop is used, and an empty list returns false before the
                // gatekeeper opens.
                if (null == doc || !crvLoop.Any()) {
                    return bRv;
                }

                using (new RvtExtWarnings.LazyFailureGatekeeper(doc)) {
                    try {

                        CurveArray curveArray = new CurveArray();
                        CurveLoop srcLoop = crvLoop.First();
                        foreach (Autodesk.Revit.DB.Curve curve in srcLoop) {
                            curveArray.Append(curve);
                        }

                        SteelAttDocument modelConf = SteelModelManager.Instance.GetAttachments(doc);
                        if (null != modelConf) {
                            HashSet<Guid> fabricationParentGuids = new HashSet<Guid>();

                            using (FabricationTransaction trans = new FabricationTransaction(doc, false, "modify fabrication object", true)) {

                                // The feature's owner is recorded before modification, because the
                                // modify helpers delete the old feature. Its uid is reported to
                                // SteelModelDynamicUpdater afterwards.
                                FilerObject currentAsObj = SteelModelManager.Instance.GetASObject(doc, extId);
                                if (null != currentAsObj) {
                                    FeatureObject currentFeature = currentAsObj as FeatureObject;
                                    if (null != currentFeature) {
                                        FilerObject currentParent = currentFeature.GetOwner();
                                        if (null != currentParent) {
                                            fabricationParentGuids.Add(currentParent.GetUniqueId());
                                        }
                                    }
                                }

                                // A beam contour notch is modified as a hole pattern. Types not
                                // listed leave bRv false, while the transaction still commits.
                                switch (type) {
                                    case GeomObjectType.kBeamContourNotch:
                                        bRv = (null != ModifyHolePattern(doc, curveArray, extId, normal));
                                        break;
                                    case GeomObjectType.kPlateMultiContourNotch:
                                        bRv = (null != ModifyPlateContourNotch(doc, curveArray, extId));
                                        break;
                                    case GeomObjectType.kBeamMultiContourNotch:
                                        bRv = (null != ModifyBeamMultiContourNotch(doc, curveArray, extId));
                                        break;
                                }

                                trans.Commit();
                            }

                            // The notification is sent after the transaction, with the owner's uid
                            // or an empty set.
                            SteelModelDynamicUpdater.FabricationElementWillBeCreated(doc, type, fabricationParentGuids);
                        }

                    } catch (Exception ex) {
                        SCAssert.Assert(false, "Revit model extension error: ModifyExternalObject error \n:" + ex.Message);
                        return false;
                    }
                }

                return bRv;
            } // end-method: ModifyExternalObject

            /// <summary>
            /// Swaps unique ids so the new object takes over the old one's persistent uid. The old
            /// object gets a fresh Guid, and the change tracker records the handle transfer. If the
            /// old object had uid U, the new object ends with U and the change set maps the old
            /// handle to the new one under U.
            /// </summary>
            static internal void TransferGuid(SteelAttDocument dwgAttach, ConstructionElement oldFo, ConstructionElement newFo)
            {
                if ((null == oldFo) || (null == newFo) || (null == dwgAttach)) {
                    return;
                }

                // Both handles are read before the uids change, and both are passed to
                // ItemTransferred.
                string oldHandle = oldFo.Handle;
                string newHandle = newFo.Handle;

                Guid persistentGuid = oldFo.GetUniqueId();
                Guid newGuid = Guid.NewGuid();
                oldFo.SetUniqueId(newGuid);
                newFo.SetUniqueId(persistentGuid);

                var changes = SteelDwgServices.Instance.Changes.GetChanges(dwgAttach.ExtModelId);
                if (null != changes) {
                    changes.ItemTransferred(oldHandle, newHandle, persistentGuid);
                }
            } // end-method: TransferGuid


            static internal void CollectModelDataAnalytics(Document doc) {
                if (null == doc) {
                    return;
                }

                try { 
                    // A true flag is passed to the task check here, unlike IsAnyTaskInProgress's
                    // false.
                    if(SteelModelUtilities.IsAnyTaskInProgress(doc, true)) {
                        // performing this operation while there are pending tasks might slow down significantly
                        // it also might change the content of the model
                        return;
                    }

                    SteelAttDocument modelPropagSettings = SteelModelManager.Instance.GetAttachments(doc);
                    if (null == modelPropagSettings) {
                        return;
                    }

                    // The analytics run inside a read-only transaction. Processing time and
                    // sending time are each measured and written to the journal.
                    using (new FabricationReadOnlyTransaction(doc)) {
                        Stopwatch sw = null;

                        sw = Stopwatch.StartNew();

                        SteelModelDataAnalytics modelAnalytics = new SteelModelDataAnalytics();
                        var modelStatistics = modelAnalytics.ProcessModelData(doc);

                        sw.Stop();
                        ApplicationUtilities.WriteJournalComment(string.Format("Cyborg: SteelModelAnalytics process analytics time: {0} milliseconds", sw.ElapsedMilliseconds), true);

                        sw = Stopwatch.StartNew();

                        string eventName = "ModelAnalytics";
                        // The statistics are sent under this fixed event name, with false as the
                        // third argument.
                        SteelADPAnalytics.Instance.CollectData(eventName, modelStatistics, false);

                        sw.Stop();
                        ApplicationUtilities.WriteJournalComment(string.Format("Cyborg: SteelModelAnalytics send to ADP time: {0} milliseconds", sw.ElapsedMilliseconds), true);
                    }
                } catch(Exception ex) {
                    // Any failure during analytics is asserted and does not propagate to the
                    // caller.
                    SCAssert.Assert(false, ex);
                }
            }
#endregion
    } // end-class: SteelModelCallback
}
