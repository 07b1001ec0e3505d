/*
 * Applies changes that come from Revit to the Advance Steel objects linked to a Revit document:
 * rigid transforms, beam profile updates, single parameter values, joint properties and design
 * data, and the replacement of a joint or custom joint whose type or inputs changed. Most entry
 * points get the document's SteelAttDocument from SteelModelManager, find the target object by its
 * Guid, and change it in place. Replacement is the longest path. When an old connection exists, it
 * moves the old connection and its user defined points to temporary ids and creates the new
 * connection under the old id. It then transfers linked items, history and points, restores ids if
 * the transfer fails, and deletes the old connection only if creation succeeded. Results come back
 * as bool, and design changes are also forwarded to ChangesFromRvt.CodeCheckUI when it is set.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB.Structure;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Contours;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using DB = Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// A static-only helper that keeps no state of its own; the internal methods are the entry
    /// points and the private ones handle driven transforms and the transfer of data from an old
    /// connection to its replacement.
    /// </summary>
    class ChangesFromRvtImpl
    {
        /// <summary>
        /// Applies a Revit transform to the object with asUid. Returns true whenever an eligible
        /// ConstructionElement is found, even when it is a joint and allowJointTransform is false
        /// so nothing moves. Returns false when the document has no attachments, the object is
        /// missing or is not a ConstructionElement, it has a driving passive construction object,
        /// or it is a FeatureObject.
        /// </summary>
        internal static bool TransformByImpl(DB.Document doc, Guid asUid, DB.Transform transform, bool allowJointTransform)
        {
            bool success = false;
            // Without attachments the document has no linked steel model, so no lookup is made and
            // false is returned.
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                FilerObject fObj = SteelModelManager.Instance.GetASObject(doc, asUid);
                if (null != fObj)
                {
                    ConstructionElement element = fObj as ConstructionElement;
                    // Elements with a driving passive construction object and FeatureObject
                    // instances are excluded, so this call never moves them directly.
                    if ((null != element) && !element.HasDrivingPassiveConstructionObject && !(fObj is FeatureObject))
                    {
                        // Set before the joint test, so a joint that is skipped because
                        // allowJointTransform is false still reports success.
                        success = true;
                        // The Revit transform is converted once, and the same matrix is applied to
                        // the element and, for joints, to every collected driven.
                        Matrix3d matTrf = transform.ToMatrix3d();

                        AutoConstructionObject joint = element as AutoConstructionObject;
                        if (joint != null)
                        {
                            if (allowJointTransform)
                            {
                                // The joint and the objects it drives receive the same matrix, so
                                // they keep their relative placement after the move.
                                element.TransformBy(matTrf);
                                TransformJointDrivens(doc, joint, matTrf);
                            }
                        }
                        else
                        {
                            // A non-joint element is moved alone; its own drivens are not walked
                            // here.
                            element.TransformBy(matTrf);
                        }
                    }
                }
                else
                {
                    //Object was deleted since we queued the transform, just skip it and trigger a ClearItemChange
                    ApplicationUtilities.WriteJournalComment("Cyborg: skipped transform of element that does not exist", true);
                }
            }

            return success;
        }

        /// <summary>
        /// Collects the objects a joint drives and moves each one by matTrf. For a user defined
        /// connection, a driven that is itself a joint is replaced by its own drivens, so two
        /// levels are walked and the nested joint object is not moved itself. For any other parent
        /// joint, or for a driven that is not a joint, the driven is taken directly. Every
        /// candidate is first filtered by ShouldTransformJointDriven.
        /// </summary>
        private static void TransformJointDrivens(DB.Document doc, AutoConstructionObject aco,
            Matrix3d matTrf)
        {
            // Candidates are gathered first and moved only after both levels have been walked, so
            // no TransformBy call runs while a Drivens collection is being enumerated.
            List<ConstructionElement> jDrivensToTransform = new List<ConstructionElement>();
            // Non-null only when the parent is a user defined connection, which is what enables
            // the second level below.
            UserDefinedConnectionInstance udci = aco as UserDefinedConnectionInstance;

            // go over first level of jDrivens
            foreach (ObjectId driven in aco.Drivens)
            {
                // Drivens that do not open as a ConstructionElement are skipped.
                ConstructionElement jDriven = DatabaseManager.Open(driven) as ConstructionElement;
                if (null != jDriven)
                {
                    AutoConstructionObject aco2 = jDriven as AutoConstructionObject;
                    // This is the direct path when the driven is not a joint or the parent is not
                    // a user defined connection, for example a plain element driven by any joint,
                    // or a nested joint under a standard parent.
                    if ((aco2 == null) || (udci == null))
                    {
                        if (ShouldTransformJointDriven(jDriven))
                        {
                            jDrivensToTransform.Add(jDriven);
                        }
                    }
                    else
                    {
                        //another level of drivens for user defined connections (ex. cointainter tied and cosntruct joint)
                        foreach (ObjectId driven2 in aco2.Drivens)
                        {
                            // Second-level drivens get the same filter as the first level; a third
                            // level is never walked.
                            ConstructionElement jDriven2 = DatabaseManager.Open(driven2) as ConstructionElement;
                            if ((null != jDriven2) && ShouldTransformJointDriven(jDriven2))
                            {
                                jDrivensToTransform.Add(jDriven2);
                            }
                        }
                    }
                }
            }
            foreach (var element in jDrivensToTransform)
            {
                element.TransformBy(matTrf);
            }
        }

        /// <summary>
        /// Returns false for FeatureObject, PlateFoldRelation and PlateFold, and true for every
        /// other ConstructionElement, so these three kinds are never moved along with a joint.
        /// </summary>
        private static bool ShouldTransformJointDriven(ConstructionElement ce)
        {
            bool transform = true;

            if ((ce is FeatureObject) || (ce is PlateFoldRelation) || (ce is PlateFold))
            {
                transform = false;
            }

            return transform;
        }

        /// <summary>
        /// Rebuilds the beam with asUid from FamilyProfile data through
        /// FamilyProfile.ASCreator.Update. With asynchronous propagation off, data flagged as
        /// concrete is skipped and false is returned; with it on, the update runs for any data. In
        /// both modes true is returned once the attempt is made, including when the object is
        /// missing or is not a Beam, which only raises a debug assertion.
        /// </summary>
        internal static bool UpdateFromImpl(DB.Document doc, Guid asUid, FamilyProfile.ObjectData data)
        {
            bool success = false;
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                // The synchronous and asynchronous branches differ only in the IsConcreteObject
                // filter.
                if (!SteelModelUtilities.IsAsyncChangesPropagationEnabled)
                {
                    // beams defintions are not handled asynchronously for now
                    if (!data.IsConcreteObject)
                    {
                        FilerObject fObj = SteelModelManager.Instance.GetASObject(doc, asUid);
                        // Only a Beam can take a FamilyProfile update; anything else, or no object
                        // at all, trips the debug assertion and is otherwise ignored.
                        if ((null != fObj) && (fObj is Beam))
                        {
                            FamilyProfile.ASCreator.Update(doc, data, fObj as Beam);
                        }
                        else
                        {
                            //This is a major error, brutely assert in debug
                            SCAssert.Assert(false, "Asking to update beam that does not exist");
                        }

                        // Success is reported after the assertion branch too, so the return value
                        // cannot tell a missing beam from an updated one.
                        success = true;
                    }
                }
                else
                {
                    FilerObject fObj = SteelModelManager.Instance.GetASObject(doc, asUid);
                    if ((null != fObj) && (fObj is Beam))
                    {
                        FamilyProfile.ASCreator.Update(doc, data, fObj as Beam);
                    }
                    else
                    {
                        //This is a major error, brutely assert in debug
                        SCAssert.Assert(false, "Asking to update beam that does not exist");
                    }
                    success = true;

                }
            }

            return success;
        }

        /// <summary>
        /// Writes one Revit parameter value into the linked steel object. It switches on the
        /// integer value of paramId, matched against SCParameter values, and tests the object's
        /// runtime type in each case. Lengths pass through GeometryConversion.ScaleToMM, enums and
        /// flags are cast from IntegerParameterValue, and texts come from StringParameterValue.
        /// Returns false only for a null value and true for every other call, including unknown
        /// ids, mismatched object types and exceptions. errId is set only when a beam shortening
        /// change leaves the owner beam with invalid extents.
        /// </summary>
        internal static bool SetParameterValueImpl(DB.Document doc, Guid asUid, DB.ElementId paramId, DB.ParameterValue value, out DB.FailureDefinitionId errId)
        {
            // errId is an out parameter, so it is assigned before any return; null means there is
            // no failure to report.
            errId = null;

            if (value == null)
                return false;
            // The try covers the lookup and the whole switch, so an exception from a cast, a
            // conversion or a setter skips the remaining steps and the method still returns true.
            try
            {

                SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
                if (attachments != null)
                {
                    FilerObject fObj = SteelModelManager.Instance.GetASObject(doc, asUid);
                    if (null != fObj)
                    {
                        int pid = paramId.IntegerValue;
                        // An id not listed below falls out of the switch with no change.
                        switch (pid)
                        {
                            //profile slected
                            case (int)SCParameter.SC_P_ASPROFILE:
                            case (int)SCParameter.SC_P_ASPROFILE_FLIP:
                            case (int)SCParameter.SC_P_ASPROFILE_HEIGHT:
                            case (int)SCParameter.SC_P_ASPROFILE_HEIGHV:
                            case (int)SCParameter.SC_P_ASPROFILE_KEY:
                            case (int)SCParameter.SC_P_ASPROFILE_LENGTH:
                            case (int)SCParameter.SC_P_ASPROFILE_LENGV:
                            case (int)SCParameter.SC_P_ASPROFILE_RADIUO:
                            case (int)SCParameter.SC_P_ASPROFILE_RADIUS:
                            case (int)SCParameter.SC_P_ASPROFILE_RADIUOV:
                            case (int)SCParameter.SC_P_ASPROFILE_RADIUSV:
                            case (int)SCParameter.SC_P_ASPROFILE_THICK:
                            case (int)SCParameter.SC_P_ASPROFILE_THICV:
                            case (int)SCParameter.SC_P_ASPROFILE_THICW:
                            case (int)SCParameter.SC_P_ASPROFILE_WETTA:
                            case (int)SCParameter.SC_P_ASPROFILE_WETTAV:
                            case (int)SCParameter.SC_P_ASPROFILE_WETTF:
                            case (int)SCParameter.SC_P_ASPROFILE_WETTFV:
                            case (int)SCParameter.SC_P_ASPROFILE_WIDTH:
                            case (int)SCParameter.SC_P_ASPROFILE_WIDTV:
                            case (int)SCParameter.SC_P_ASPROFILE_WIDTW:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFL:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFLV:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFLW:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFR:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFRV:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFRW:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFX:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFXV:
                            case (int)SCParameter.SC_P_ASPROFILE_WIEFXW:
                            case (int)SCParameter.SC_P_ASPROFILE_WITHA:
                            case (int)SCParameter.SC_P_ASPROFILE_WITHAV:
                            case (int)SCParameter.SC_P_ASPROFILE_WITHAW:
                            case (int)SCParameter.SC_P_ASPROFILE_WITHF:
                            case (int)SCParameter.SC_P_ASPROFILE_WITHFV:
                            case (int)SCParameter.SC_P_ASPROFILE_WITHFW:
                            case (int)SCParameter.SC_P_M_WIDTHRUE:
                                // Every profile parameter and SC_P_M_WIDTHRUE land on this break,
                                // leaving the object unchanged.
                                break;

                            //material
                            case (int)SCParameter.SC_P_MATERIAL:
                                // Material and coating apply to any AtomicElement, but only when
                                // the value is a string; any other value type is ignored.
                                if ((fObj is AtomicElement) && (value is DB.StringParameterValue))
                                {
                                    AtomicElement element = fObj as AtomicElement;
                                    element.Material = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //plate thickness
                            case (int)SCParameter.SC_P_PLATE_THICKNES:
                                // Both the Plate type and a DoubleParameterValue are checked, so a
                                // mismatched value never reaches the cast.
                                if ((fObj is Plate) && (value is DB.DoubleParameterValue))
                                {
                                    Plate element = fObj as Plate;
                                    // Thickness is a length, so it is converted with ScaleToMM
                                    // before being stored.
                                    element.Thickness = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //portioning
                            case (int)SCParameter.SC_P_BEAM_PORTION:
                                // Only the object type is checked here; the value is cast to
                                // DoubleParameterValue directly, and a different value type throws
                                // into the outer catch.
                                if (fObj is Plate)
                                {
                                    Plate element = fObj as Plate;
                                    double portioning = ((DB.DoubleParameterValue)value).Value;
                                    // Portioning is clamped to the range 0 to 1: -0.2 becomes 0,
                                    // 1.5 becomes 1 and 0.4 is kept.
                                    if (portioning < 0)
                                    {
                                        portioning = 0;
                                    }
                                    else if (portioning > 1)
                                    {
                                        portioning = 1;
                                    }
                                    element.Portioning = portioning;
                                }
                                break;
                            //coating
                            case (int)SCParameter.SC_P_COATING:
                                if ((fObj is AtomicElement) && (value is DB.StringParameterValue))
                                {
                                    AtomicElement element = fObj as AtomicElement;
                                    element.Coating = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //bolt standar
                            case (int)SCParameter.SC_P_BOLT_STANDARD:
                                // Bolt standard, grade and diameter apply only to ScrewBoltPattern
                                // objects and only for string values.
                                if ((fObj is ScrewBoltPattern) && (value is DB.StringParameterValue))
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.Standard = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //bolt grade
                            case (int)SCParameter.SC_P_BOLTGRADE:
                                if ((fObj is ScrewBoltPattern) && (value is DB.StringParameterValue))
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.Grade = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //screw diameter
                            case (int)SCParameter.SC_P_BOLT_DIAMETER:
                                if ((fObj is ScrewBoltPattern) && (value is DB.StringParameterValue))
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.ScrewDiameter = Convert.ToDouble(((DB.StringParameterValue)value).Value);
                                }
                                break;
                            //screw nx
                            case (int)SCParameter.SC_P_SCRW_ARR_NX:
                                // The count cases try the pattern types in a fixed order.
                                // CountableScrewBoltPattern and AnchorPattern take the value
                                // directly, while ConnectionHoleFeature and Connector store it on
                                // their Arranger. Only the first matching type is written.
                                if (fObj is CountableScrewBoltPattern)
                                {
                                    CountableScrewBoltPattern element = fObj as CountableScrewBoltPattern;
                                    // IntegerParameterValue already holds an int, so
                                    // Convert.ToInt32 returns it unchanged.
                                    element.Nx = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Nx = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Nx = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Nx = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                break;
                            //nY
                            case (int)SCParameter.SC_P_SCRW_ARR_NY:
                                // Same dispatch as SC_P_SCRW_ARR_NX, writing Ny instead of Nx.
                                if (fObj is CountableScrewBoltPattern)
                                {
                                    CountableScrewBoltPattern element = fObj as CountableScrewBoltPattern;
                                    element.Ny = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Ny = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Ny = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Ny = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                break;
                            //dx
                            case (int)SCParameter.SC_P_SCRW_ARR_LENGTH:
                                // This is the length of a finite rectangular pattern.
                                // AnchorPattern goes through SetArrangerLength instead of a
                                // property, and holes and connectors set their arranger's Length.
                                // CountableScrewBoltPattern is not handled for this id.
                                if (fObj is FinitRectScrewBoltPattern)
                                {
                                    FinitRectScrewBoltPattern element = fObj as FinitRectScrewBoltPattern;
                                    element.Length = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.SetArrangerLength(GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value)));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Length = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Length = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //dy
                            case (int)SCParameter.SC_P_SCRW_ARR_HEIGHT:
                                // Height follows the same dispatch as length, except that for
                                // ConnectionHoleFeature and Connector the value goes to the
                                // arranger's Width.
                                if (fObj is FinitRectScrewBoltPattern)
                                {
                                    FinitRectScrewBoltPattern element = fObj as FinitRectScrewBoltPattern;
                                    element.Height = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.SetArrangerHeight(GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value)));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Width = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Width = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //nDx
                            case (int)SCParameter.SC_P_SCRW_ARR_NDX:
                                // Spacings Dx and Dy are converted with ScaleToMM and tried on the
                                // same four types, in the same order, as the count cases.
                                if (fObj is CountableScrewBoltPattern)
                                {
                                    CountableScrewBoltPattern element = fObj as CountableScrewBoltPattern;
                                    element.Dx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Dx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Dx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Dx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //nDy
                            case (int)SCParameter.SC_P_SCRW_ARR_NYD:
                                if (fObj is CountableScrewBoltPattern)
                                {
                                    CountableScrewBoltPattern element = fObj as CountableScrewBoltPattern;
                                    element.Dy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Dy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Dy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Dy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //wX
                            case (int)SCParameter.SC_P_SCRW_ARR_WX:
                                // Wx and Wy also accept InfinitRectScrewBoltPattern, which is
                                // checked right after the finite rectangle type.
                                if (fObj is FinitRectScrewBoltPattern)
                                {
                                    FinitRectScrewBoltPattern element = fObj as FinitRectScrewBoltPattern;
                                    element.Wx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is InfinitRectScrewBoltPattern)
                                {
                                    InfinitRectScrewBoltPattern element = fObj as InfinitRectScrewBoltPattern;
                                    element.Wx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Wx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Wx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Wx = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //wY
                            case (int)SCParameter.SC_P_SCRW_ARR_WY:
                                if (fObj is FinitRectScrewBoltPattern)
                                {
                                    FinitRectScrewBoltPattern element = fObj as FinitRectScrewBoltPattern;
                                    element.Wy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is InfinitRectScrewBoltPattern)
                                {
                                    InfinitRectScrewBoltPattern element = fObj as InfinitRectScrewBoltPattern;
                                    element.Wy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Wy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Wy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Wy = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //radius
                            case (int)SCParameter.SC_P_SCRW_ARR_RADIUS:
                                // Radius of a circular arrangement, converted with ScaleToMM; only
                                // CircleScrewBoltPattern, AnchorPattern, ConnectionHoleFeature and
                                // Connector are handled.
                                if (fObj is CircleScrewBoltPattern)
                                {
                                    CircleScrewBoltPattern element = fObj as CircleScrewBoltPattern;
                                    element.Radius = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Radius = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.Radius = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.Radius = GeometryConversion.ScaleToMM(Convert.ToDouble(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //n radial
                            case (int)SCParameter.SC_P_SCRW_ARR_SCREWS_NUMB:
                                // Sets the element count of a circular arrangement: NumberOfScrews
                                // for circle patterns, SetNumberOfScrews for anchors, and
                                // NumberOfElements on the arranger for holes and connectors.
                                if (fObj is CircleScrewBoltPattern)
                                {
                                    CircleScrewBoltPattern element = fObj as CircleScrewBoltPattern;
                                    element.NumberOfScrews = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.SetNumberOfScrews(Convert.ToInt32(((DB.IntegerParameterValue)value).Value));
                                }
                                else if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    element.Arranger.NumberOfElements = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                else if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Arranger.NumberOfElements = Convert.ToInt32(((DB.IntegerParameterValue)value).Value);
                                }
                                break;

                            //bolt assembly
                            case (int)SCParameter.SC_P_BOLT_ASSEMBLY:
                                // Bolt assembly and the anchor string cases below check only the
                                // object type and cast the value directly, so a non-string value
                                // throws into the outer catch.
                                if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.BoltAssembly = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //anchor standard
                            case (int)SCParameter.SC_P_ANCHOR_STANDARD:
                                if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Standard = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //anchor grade
                            case (int)SCParameter.SC_P_ANCHOR_GRADE:
                                if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.Grade = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //anchor screw diameter
                            case (int)SCParameter.SC_P_ANCHOR_DIAMETER:
                                if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.ScrewDiameter = Convert.ToDouble(((DB.StringParameterValue)value).Value);
                                }
                                break;
                            //anchor bolt assembly
                            case (int)SCParameter.SC_P_ANCHOR_ASSEMBLY:
                                if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    element.BoltAssembly = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //orientation type
                            case (int)SCParameter.SC_P_ANCHOR_ORIENTATIO:
                                if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    // C# enum casts do not check range, so an integer outside
                                    // eOrientationType's defined values is stored as is.
                                    element.OrientationType = (AnchorPattern.eOrientationType)((DB.IntegerParameterValue)value).Value;
                                }
                                break;
                            //connector standard
                            case (int)SCParameter.SC_P_ATOMIC_STANDARD:
                                // Connector standard, grade, diameter, length and coating come
                                // from the SC_P_ATOMIC_ ids; the diameter is parsed from text,
                                // while the length is scaled with ScaleToMM.
                                if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Standard = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //connector grade
                            case (int)SCParameter.SC_P_ATOMIC_GRADE:
                                if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Grade = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //connector screw diameter
                            case (int)SCParameter.SC_P_ATOMIC_DIAMETER:
                                if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Diameter = Convert.ToDouble(((DB.StringParameterValue)value).Value);
                                }
                                break;
                            //connector length
                            case (int)SCParameter.SC_P_ATOMIC_LENGTH:
                                if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Length = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //connector coating
                            case (int)SCParameter.SC_P_ATOMIC_COATING:
                                // Under this id the coating also reaches ScrewBoltPattern when the
                                // object is not a Connector. This is separate from the
                                // SC_P_COATING path, which covers any AtomicElement.
                                if (fObj is Connector)
                                {
                                    Connector element = fObj as Connector;
                                    element.Coating = ((DB.StringParameterValue)value).Value;
                                }
                                else if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.Coating = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //anchor screw length
                            case (int)SCParameter.SC_P_ANCHOR_LENGTH:
                                // The anchor screw length arrives as text in the document's
                                // display units. UnitFormatUtils.TryParse, given the document
                                // units and the Length spec, turns it into an internal value,
                                // which is then scaled. When parsing fails nothing is written, so
                                // the -1 start value is never stored.
                                if (fObj is AnchorPattern)
                                {
                                    AnchorPattern element = fObj as AnchorPattern;
                                    double len = -1;
                                    if (DB.UnitFormatUtils.TryParse(doc.GetUnits(), DB.SpecTypeId.Length, ((DB.StringParameterValue)value).Value, out len))
                                    {
                                        element.ScrewLength = GeometryConversion.ScaleToMM(len);
                                    }
                                }
                                break;
                            //beam shortening length
                            case (int)SCParameter.SC_P_ATOMIC_XDIM:
                                // For BeamShortening the new insertion length is tried and undone
                                // if it breaks the beam; for PlateFeatShortening the value goes to
                                // Distance with no such check.
                                if (fObj is BeamShortening)
                                {
                                    var element = fObj as BeamShortening;
                                    // The old value is kept so it can be restored if the owner
                                    // beam becomes invalid.
                                    double lastDimension = element.InsLength;
                                    element.InsLength = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);

                                    //check if the result happens to be invalid beam
                                    Beam beam = element.GetOwner() as Beam;
                                    // Without an owning Beam there is nothing to validate, and the
                                    // new value stays.
                                    if (null != beam)
                                    {
                                        Extents extents = beam.GeomExtents;
                                        // Null or invalid extents after the change mark a broken
                                        // beam. errId is set to WrongModifier for the caller to
                                        // report, and the previous length is put back.
                                        if ((null == extents) || !extents.IsValid)
                                        {
                                            //the value set is invalid, modify it to be valid
                                            errId = RvtExtWarnings.WrongModifier;
                                            element.InsLength = lastDimension;
                                        }
                                    }
                                }
                                else if (fObj is PlateFeatShortening)
                                {
                                    PlateFeatShortening element = fObj as PlateFeatShortening;
                                    element.Distance = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //beam shortening angle on Y
                            case (int)SCParameter.SC_P_ATOMIC_SHORT_AY:
                                if (fObj is BeamShortening)
                                {
                                    var element = fObj as BeamShortening;
                                    double lastAngle = element.AngleOnY;
                                    // Angles are stored with neither ScaleToMM nor degree
                                    // conversion, unlike lengths; the same try-and-revert check as
                                    // for the insertion length follows.
                                    element.AngleOnY = ((DB.DoubleParameterValue)value).Value;

                                    //if the result produces something wrong, revert
                                    Beam beam = element.GetOwner() as Beam;
                                    if (null != beam)
                                    {
                                        Extents extents = beam.GeomExtents;
                                        if ((null == extents) || !extents.IsValid)
                                        {
                                            //the value set is invalid, modify it to be valid
                                            errId = RvtExtWarnings.WrongModifier;
                                            element.AngleOnY = lastAngle;
                                        }
                                    }
                                }
                                break;
                            //beam shortening angle on Z
                            case (int)SCParameter.SC_P_ATOMIC_SHORT_AZ:
                                if (fObj is BeamShortening)
                                {
                                    var element = fObj as BeamShortening;
                                    double lastAngle = element.AngleOnZ;
                                    element.AngleOnZ = ((DB.DoubleParameterValue)value).Value;

                                    //if the result produces something wrong, revert
                                    Beam beam = element.GetOwner() as Beam;
                                    if (null != beam)
                                    {
                                        Extents extents = beam.GeomExtents;
                                        if ((null == extents) || !extents.IsValid)
                                        {
                                            //the value set is invalid, modify it to be valid
                                            errId = RvtExtWarnings.WrongModifier;
                                            element.AngleOnZ = lastAngle;
                                        }
                                    }
                                }
                                break;
                            //plate shortening angle
                            case (int)SCParameter.SC_P_ATOMIC_SHORT_ANGLE:
                                // The plate shortening angle is passed through unchanged;
                                // SuctionDistance below is a length and is scaled.
                                if (fObj is PlateFeatShortening)
                                {
                                    PlateFeatShortening element = fObj as PlateFeatShortening;
                                    element.Angle = ((DB.DoubleParameterValue)value).Value;
                                }
                                break;
                            //plate suction distance
                            case (int)SCParameter.SC_P_ATOMIC_SHORT_OFFSET:
                                if (fObj is PlateFeatShortening)
                                {
                                    PlateFeatShortening element = fObj as PlateFeatShortening;
                                    element.SuctionDistance = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //isn cut straight
                            case (int)SCParameter.SC_P_ATOMIC_SHORT_STRAIGHT:
                                if (fObj is PlateFeatShortening)
                                {
                                    PlateFeatShortening element = fObj as PlateFeatShortening;
                                    // Only the integer 1 turns the flag on; 0, 2 or -1 all give
                                    // false.
                                    element.IsCutStraight = ((DB.IntegerParameterValue)value).Value == 1 ? true : false;
                                }
                                break;
                            //weld type for first (+) or second (-) seam
                            case (int)SCParameter.SC_P_WELD_TYPE_P:
                            case (int)SCParameter.SC_P_WELD_TYPE_M:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    // The _P id selects seam position 0 and the _M id selects 1,
                                    // so one case body serves both seams.
                                    WeldPattern.eSeamPosition seamPos = (WeldPattern.eSeamPosition)((pid == (int)SCParameter.SC_P_WELD_TYPE_P) ? 0 : 1);
                                    // The integer is cast to eWeldType without any range check.
                                    element.SetWeldType(seamPos, (WeldPattern.eWeldType)((DB.IntegerParameterValue)value).Value);
                                }
                                break;
                            //seam thickness for first(+) or second (-) seam
                            case (int)SCParameter.SC_P_SEAM_THICKNESS_P:
                            case (int)SCParameter.SC_P_SEAM_THICKNESS_M:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    WeldPattern.eSeamPosition seamPos = (WeldPattern.eSeamPosition)((pid == (int)SCParameter.SC_P_SEAM_THICKNESS_P) ? 0 : 1);
                                    element.SetSeamThickness(seamPos, GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value));
                                }
                                break;
                            //single seam length
                            case (int)SCParameter.SC_P_SINGLE_SEAM_LEN:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.SingleSeamLength = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //weld assembly position
                            case (int)SCParameter.SC_P_W_ASSEMBLY_LOCATION:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.AssemblyLocation = (AtomicElement.eAssemblyLocation)((DB.IntegerParameterValue)value).Value;
                                }
                                break;
                            //weld pitch
                            case (int)SCParameter.SC_P_P_WELD_PITCH:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    // Pitch is a length and is scaled; the weld texts are taken
                                    // verbatim.
                                    element.Pitch = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //first weld text
                            case (int)SCParameter.SC_P_P_WELD_TEXT:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.MainWeldText = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //face shape for firse (+) or second (-) seam
                            case (int)SCParameter.SC_P_FACE_SHAPE_P:
                            case (int)SCParameter.SC_P_FACE_SHAPE_M:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    WeldPattern.eSeamPosition seamPos = (WeldPattern.eSeamPosition)((pid == (int)SCParameter.SC_P_FACE_SHAPE_P) ? 0 : 1);
                                    element.SetFaceShape(seamPos, (WeldPattern.eWeldSurface)((DB.IntegerParameterValue)value).Value);
                                }
                                break;
                            //fisrt (+) root aperture
                            case (int)SCParameter.SC_P_ROOT_APERTURE_P:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    // Main fields hold the first (+) seam and Double fields the
                                    // second (-) seam; each is a length scaled with ScaleToMM.
                                    element.MainRootOpening = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //fisrt (+) effective throat
                            case (int)SCParameter.SC_P_EFFECTIVE_THROAT_P:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.MainEffectiveThroat = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //fisrt (+)preparation depth
                            case (int)SCParameter.SC_P_S_DEPTH_P:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.MainPreparationDepth = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //second (-) effective throat
                            case (int)SCParameter.SC_P_EFFECTIVE_THROAT_M:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.DoubleEffectiveThroat = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //second (-)preparation depth
                            case (int)SCParameter.SC_P_S_DEPTH_M:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.DoublePreparationDepth = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //second (-) root aperture
                            case (int)SCParameter.SC_P_ROOT_APERTURE_M:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.DoubleRootOpening = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //second (-) weld text
                            case (int)SCParameter.SC_P_M_WELD_TEXT:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.DoubleWeldText = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //execution process for first (+) or second (-) seam
                            case (int)SCParameter.SC_P_PROCESS_TYPE_P:
                            case (int)SCParameter.SC_P_PROCESS_TYPE_M:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    WeldPattern.eSeamPosition seamPos = (WeldPattern.eSeamPosition)((pid == (int)SCParameter.SC_P_PROCESS_TYPE_P) ? 0 : 1);
                                    element.SetSeamExecuting(seamPos, (WeldPattern.eExecType)((DB.IntegerParameterValue)value).Value);
                                }
                                break;
                            //closed weld
                            case (int)SCParameter.SC_P_WELD_CLOSED:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.IsClosed = ((DB.IntegerParameterValue)value).Value == 1 ? true : false;
                                }
                                break;
                            //bolt hole type
                            case (int)SCParameter.SC_P_ASHOLE_TYPE:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    // SetHoleType receives the integer cast to Hole.eHoleType; the
                                    // later hole cases read element.Hole, so the hole type decides
                                    // which of them take effect.
                                    element.SetHoleType((Hole.eHoleType)((DB.IntegerParameterValue)value).Value);
                                }
                                break;
                            //hole diameter
                            case (int)SCParameter.SC_P_HOLE_LENGTH:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    // The diameter is set on the Hole object held by the feature,
                                    // scaled with ScaleToMM.
                                    element.Hole.Diameter = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //hole orientation
                            case (int)SCParameter.SC_P_HOLE_ORIENTATION:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    // Under this id the value becomes the slot length, and only
                                    // for a slotted hole; other hole types ignore it. The enum
                                    // comparison converts both sides to int.
                                    if ((int)element.Hole.Type == (int)Hole.eHoleType.kSlotted)
                                    {
                                        ((SlottedHole)element.Hole).SlotLength = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                }
                                break;
                            //hole orientation
                            case (int)SCParameter.SC_P_HOLE_ALIGNMENT:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    if ((int)element.Hole.Type == (int)Hole.eHoleType.kSlotted)
                                    {
                                        // Value 0 selects kXDirection; every other integer, such
                                        // as 1 or 2, keeps kYDirection.
                                        SlottedHole.eDirection dir = SlottedHole.eDirection.kYDirection;
                                        if (((DB.IntegerParameterValue)value).Value == 0)
                                        {
                                            dir = SlottedHole.eDirection.kXDirection;
                                        }
                                        ((SlottedHole)element.Hole).SlotDirection = dir;
                                    }
                                }
                                break;
                            //hole depth
                            case (int)SCParameter.SC_P_HOLE_DEPTH:
                            // Both depth ids write SunkDepth. The hole is cast to ExtendedHole, so
                            // a hole of another class throws into the outer catch.
                            case (int)SCParameter.SC_P_SUNK_DEPTH:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    ((ExtendedHole)element.Hole).SunkDepth = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //hole countersink angle
                            case (int)SCParameter.SC_P_COUNTERSUNK_ALPHA:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    // The countersink angle goes through
                                    // GeometryConversion.ToDegrees before reaching Alpha_e.
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    ((ExtendedHole)element.Hole).Alpha_e = GeometryConversion.ToDegrees(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //hole counterbore depth
                            case (int)SCParameter.SC_P_COUNTERBORE_ALPHA:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    ((ExtendedHole)element.Hole).Alpha_e = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //hole application angle
                            case (int)SCParameter.SC_P_HOLE_APPLICATION:
                                {
                                    //The value is an index in drop down list
                                    if (fObj is ConnectionHoleFeature)
                                    {
                                        ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                        // The integer is a position in a drop-down list, not an
                                        // angle; GetHoleAngleValueFromKey maps it to the angle
                                        // written to Alpha_e.
                                        int index = ((DB.IntegerParameterValue)value).Value;
                                        // Starts at 0.0, which is what gets written if the lookup
                                        // leaves the ref argument untouched.
                                        double result = default(double);

                                        SteelModelLibrary.Instance.GetHoleAngleValueFromKey(index, ref result);
                                        ((ExtendedHole)element.Hole).Alpha_e = result;
                                    }
                                }
                                break;
                            //hole head diameter
                            case (int)SCParameter.SC_P_HOLE_HEAD_DIAMETER:
                            // Head diameter and sunk hole diameter both write HeadDiameter on the
                            // extended hole.
                            case (int)SCParameter.SC_P_SUNK_HOLE_DIAMETER:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    ((ExtendedHole)element.Hole).HeadDiameter = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            // direction flag
                            case (int)SCParameter.SC_P_TAPPING_RIGHT:
                                if (fObj is ConnectionHoleFeature)
                                {
                                    // Convert.ToBoolean on an int gives true for any nonzero
                                    // value, so 2 counts as on here, unlike the flags elsewhere
                                    // that compare with 1.
                                    ConnectionHoleFeature element = fObj as ConnectionHoleFeature;
                                    ((ExtendedHole)element.Hole).IsTappingRight = Convert.ToBoolean(((DB.IntegerParameterValue)value).Value);
                                }
                                break;
                            //seam interval
                            case (int)SCParameter.SC_P_SEAM_INTERVAL:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    // The seam interval text is stored in the weld's Prefix
                                    // property.
                                    element.Prefix = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //additional data
                            case (int)SCParameter.SC_P_ADDITIONAL_DATA:
                                if (fObj is WeldPattern)
                                {
                                    WeldPattern element = fObj as WeldPattern;
                                    element.AdditionalData = ((DB.StringParameterValue)value).Value;
                                }
                                break;
                            //contour clearance
                            case (int)SCParameter.SC_P_CONTOUR_GAP:
                                {
                                    // Gap applies to three contour types, tried in the order
                                    // PlateFeatContour, PlateContourNotch, BeamMultiContourNotch.
                                    if (fObj is PlateFeatContour)
                                    {
                                        PlateFeatContour element = fObj as PlateFeatContour;
                                        element.Gap = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                    else if (fObj is PlateContourNotch)
                                    {
                                        PlateContourNotch element = fObj as PlateContourNotch;
                                        element.Gap = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                    else if (fObj is BeamMultiContourNotch)
                                    {
                                        BeamMultiContourNotch element = fObj as BeamMultiContourNotch;
                                        element.Gap = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                }
                                break;
                            //upper clip
                            case (int)SCParameter.SC_P_CONN_NOTCH_UP_CLIP:
                                {
                                    if (fObj is PlateContourNotch)
                                    {
                                        PlateContourNotch element = fObj as PlateContourNotch;
                                        // Setting a clip length adds the clip with that length
                                        // through AddUpperClip or AddLowerClip.
                                        element.AddUpperClip(GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value));
                                    }
                                    else if (fObj is BeamMultiContourNotch)
                                    {
                                        BeamMultiContourNotch element = fObj as BeamMultiContourNotch;
                                        element.AddUpperClip(GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value));
                                    }
                                }
                                break;
                            //lower clip
                            case (int)SCParameter.SC_P_CONN_NOTCH_LO_CLIP:
                                {
                                    if (fObj is PlateContourNotch)
                                    {
                                        PlateContourNotch element = fObj as PlateContourNotch;
                                        element.AddLowerClip(GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value));
                                    }
                                    else if (fObj is BeamMultiContourNotch)
                                    {
                                        BeamMultiContourNotch element = fObj as BeamMultiContourNotch;
                                        element.AddLowerClip(GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value));
                                    }
                                }
                                break;
                            //fillet type
                            case (int)SCParameter.SC_P_CONN_NOTCH_FILLET_TYPE:
                                // The fillet type is an integer cast to FilerObject.eFilletTypes;
                                // Length1 and Length2 below are the upper and lower fillet
                                // lengths, both scaled.
                                if (fObj is PlateFeatVertFillet)
                                {
                                    PlateFeatVertFillet element = fObj as PlateFeatVertFillet;
                                    element.FilletType = (FilerObject.eFilletTypes)((DB.IntegerParameterValue)value).Value;
                                }
                                break;
                            //fillet upper length
                            case (int)SCParameter.SC_P_CONN_NOTCH_FILLED_UPPL:
                                if (fObj is PlateFeatVertFillet)
                                {
                                    PlateFeatVertFillet element = fObj as PlateFeatVertFillet;
                                    element.Length1 = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //fisllet lower length
                            case (int)SCParameter.SC_P_CONN_NOTCH_FILLED_LOL:
                                if (fObj is PlateFeatVertFillet)
                                {
                                    PlateFeatVertFillet element = fObj as PlateFeatVertFillet;
                                    element.Length2 = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //radius
                            case (int)SCParameter.SC_P_CONN_NOTCH_RADIUS:
                                {
                                    if (fObj is PlateFeatVertFillet)
                                    {
                                        PlateFeatVertFillet element = fObj as PlateFeatVertFillet;
                                        element.Radius = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                    else if (fObj is BeamNotch)
                                    {
                                        BeamNotch element = fObj as BeamNotch;
                                        // A BeamNotch radius goes through SetCorner. A rounded
                                        // corner stays rounded and any other corner type becomes
                                        // kChamfer, with the new radius in both cases.
                                        element.SetCorner(element.CornerType == BeamNotch.eBeamNotchCornerType.kRounded ?
                                            BeamNotch.eBeamNotchCornerType.kRounded : BeamNotch.eBeamNotchCornerType.kChamfer,
                                            GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value));
                                    }
                                    else if (fObj is PlateFeatContour)
                                    {
                                        PlateFeatContour element = fObj as PlateFeatContour;
                                        element.Radius = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                    else if (fObj is PlateContourNotch)
                                    {
                                        PlateContourNotch element = fObj as PlateContourNotch;
                                        element.Radius = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                    else if (fObj is BeamMultiContourNotch)
                                    {
                                        BeamMultiContourNotch element = fObj as BeamMultiContourNotch;
                                        element.Radius = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                    }
                                }
                                break;
                            //notch reference length
                            case (int)SCParameter.SC_P_CONN_NOTCH_REF_LENGTH:
                                if (fObj is BeamNotch)
                                {
                                    BeamNotch element = fObj as BeamNotch;
                                    element.ReferenceLength = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //notch reference depth
                            case (int)SCParameter.SC_P_CONN_NOTCH_REF_DEPTH:
                                if (fObj is BeamNotch)
                                {
                                    BeamNotch element = fObj as BeamNotch;
                                    element.ReferenceDepth = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //notch angle on X
                            case (int)SCParameter.SC_P_CONN_NOTCH_X_ANGLE:
                                // The notch angles on X, on Z and on the axis are stored without
                                // conversion.
                                if (fObj is BeamNotchEx)
                                {
                                    BeamNotchEx element = fObj as BeamNotchEx;
                                    element.XAngle = ((DB.DoubleParameterValue)value).Value;
                                }
                                break;
                            //notch rotation on X
                            case (int)SCParameter.SC_P_CONN_NOTCH_X_ROTATION:
                                if (fObj is BeamNotchEx)
                                {
                                    BeamNotchEx element = fObj as BeamNotchEx;
                                    // Only 1 maps to eXRotation value 1; every other integer maps
                                    // to 0.
                                    element.XRotation = (BeamNotchEx.eXRotation)((((DB.IntegerParameterValue)value).Value == 1) ? 1 : 0);
                                }
                                break;
                            //notch angle on Z
                            case (int)SCParameter.SC_P_CONN_NOTCH_Z_ANGLE:
                                if (fObj is BeamNotchEx)
                                {
                                    BeamNotchEx element = fObj as BeamNotchEx;
                                    element.ZAngle = ((DB.DoubleParameterValue)value).Value;
                                }
                                break;
                            //notch axis angle
                            case (int)SCParameter.SC_P_CONN_NOTCH_AXIS_ANGLE:
                                if (fObj is BeamNotchEx)
                                {
                                    BeamNotchEx element = fObj as BeamNotchEx;
                                    element.AxisAngle = ((DB.DoubleParameterValue)value).Value;
                                }
                                break;
                            //corner type
                            case (int)SCParameter.SC_P_CONN_NOTCH_CORNER_TYPE:
                                if (fObj is BeamNotch)
                                {
                                    BeamNotch element = fObj as BeamNotch;
                                    // For BeamNotch, 1 selects kRounded and anything else selects
                                    // kChamfer, keeping the current CornerRadius; for the contour
                                    // types the integer goes to BoringOut as is.
                                    element.SetCorner(((value as DB.IntegerParameterValue).Value == 1) ? BeamNotch.eBeamNotchCornerType.kRounded :
                                        BeamNotch.eBeamNotchCornerType.kChamfer, element.CornerRadius);
                                }
                                else if (fObj is PlateFeatContour)
                                {
                                    PlateFeatContour element = fObj as PlateFeatContour;
                                    element.BoringOut = (value as DB.IntegerParameterValue).Value;
                                }
                                else if (fObj is PlateContourNotch)
                                {
                                    PlateContourNotch element = fObj as PlateContourNotch;
                                    element.BoringOut = (value as DB.IntegerParameterValue).Value;
                                }
                                else if (fObj is BeamMultiContourNotch)
                                {
                                    BeamMultiContourNotch element = fObj as BeamMultiContourNotch;
                                    element.BoringOut = (value as DB.IntegerParameterValue).Value; ;
                                }
                                break;
                            //clip options
                            case (int)SCParameter.SC_P_CONN_NOTCH_CLIP_OPTION:
                                {
                                    // Options 0 to 3 mean none, upper, lower and both; any other
                                    // value changes nothing.
                                    int option = (value as DB.IntegerParameterValue).Value;
                                    if (fObj is PlateContourNotch)
                                    {
                                        PlateContourNotch element = fObj as PlateContourNotch;
                                        if (option == 0)
                                        {
                                            //CO_NONE
                                            element.DelUpperClip();
                                            element.DelLowerClip();
                                        }
                                        else if (option == 1)
                                        {
                                            //CO_UPPER
                                            element.DelLowerClip();
                                            // The lower clip is removed and the upper one is added
                                            // again with the value GetUpperClip returns, leaving
                                            // only the upper clip.
                                            element.AddUpperClip(element.GetUpperClip());
                                        }
                                        else if (option == 2)
                                        {
                                            //CO_LOWER
                                            element.DelUpperClip();
                                            element.AddLowerClip(element.GetLowerClip());
                                        }
                                        else if (option == 3)
                                        {
                                            //CO_BOTH
                                            element.DelUpperClip();
                                            // Both clips are removed and then added again, each
                                            // with the value its getter returns at that point.
                                            element.DelLowerClip();
                                            element.AddUpperClip(element.GetUpperClip());
                                            element.AddLowerClip(element.GetLowerClip());
                                        }
                                    }
                                    else if (fObj is BeamMultiContourNotch)
                                    {
                                        // BeamMultiContourNotch follows the same four options as
                                        // PlateContourNotch.
                                        BeamMultiContourNotch element = fObj as BeamMultiContourNotch;
                                        if (option == 0)
                                        {
                                            //CO_NONE
                                            element.DelUpperClip();
                                            element.DelLowerClip();
                                        }
                                        else if (option == 1)
                                        {
                                            //CO_UPPER
                                            element.DelLowerClip();
                                            element.AddUpperClip(element.GetUpperClip());
                                        }
                                        else if (option == 2)
                                        {
                                            //CO_LOWER
                                            element.DelUpperClip();
                                            element.AddLowerClip(element.GetLowerClip());
                                        }
                                        else if (option == 3)
                                        {
                                            //CO_BOTH
                                            element.DelUpperClip();
                                            element.DelLowerClip();
                                            element.AddUpperClip(element.GetUpperClip());
                                            element.AddLowerClip(element.GetLowerClip());
                                        }
                                    }
                                }
                                break;

                #region in new file changes

                            //screw length
                            case (int)SCParameter.SC_P_SCREW_LENGTH:
                                if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    // Screw and binding lengths are scaled with ScaleToMM; the
                                    // flags that follow are integers.
                                    element.ScrewLength = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //binding length
                            case (int)SCParameter.SC_P_BINDING_LENGTH:
                                if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.BindingLength = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //binding length addition
                            case (int)SCParameter.SC_P_BIND_LEN_ADDITION:
                                if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.BindingLengthAddition = GeometryConversion.ScaleToMM(((DB.DoubleParameterValue)value).Value);
                                }
                                break;
                            //is inverted
                            case (int)SCParameter.SC_P_SCREW_INVERTED:
                                if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    element.IsInverted = ((DB.IntegerParameterValue)value).Value == 1 ? true : false;
                                }
                                break;
                            // ignore user max
                            case (int)SCParameter.SC_P_USE_MAX_GAP:
                                if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    // The Revit parameter is the inverse of the stored flag: 0
                                    // sets IgnoreMaxGap to true, and any nonzero value, such as 1,
                                    // sets it to false.
                                    element.IgnoreMaxGap = !(((DB.IntegerParameterValue)value).Value != 0 ? true : false);
                                }
                                break;
                            //assembly location
                            case (int)SCParameter.SC_P_ASSEMBLY_LOCATION:
                                if (fObj is ScrewBoltPattern)
                                {
                                    ScrewBoltPattern element = fObj as ScrewBoltPattern;
                                    // The integer is cast to AtomicElement.eAssemblyLocation, the
                                    // same enum the weld assembly case uses.
                                    element.AssemblyLocation = (AtomicElement.eAssemblyLocation)((DB.IntegerParameterValue)value).Value;
                                }
                                break;
                            #endregion
                        }
                    }
                    else
                    {
                        //Corect behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                          SCAssert.Assert(false, "Asking to set property for element that does not exist");
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached for every non-null value, so true does not mean the parameter was applied.
            return true;
        }

        /// <summary>
        /// Loads a parameter filer into the user auto construction object with asUid, then rebuilds
        /// what it drives. A null filer or one with no items returns false; otherwise true is
        /// returned whether or not the connection exists. No attachments check is made before the
        /// lookup.
        /// </summary>
        internal static bool SetJointPropertiesImpl(DB.Document doc, Guid asUid, IFiler jointFiler)
        {
            if (jointFiler == null)
            {
                return false;
            }

            // A filer with no items has nothing to load, so the call is refused with false.
            if (jointFiler.GetItems().Count == 0)
            {
                return false;
            }

            UserAutoConstructionObject conn = SteelModelManager.Instance.GetASObject(doc, asUid) as UserAutoConstructionObject;
            if (null != conn)
            {
                // Parameters are loaded before UpdateDrivenConstruction so that the driven objects
                // are rebuilt from the new values.
                conn.Load(jointFiler);
                conn.UpdateDrivenConstruction();
            }
            else
            {
                //Correct behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                SCAssert.Assert(false, "Asking to set properties for connection that does not exist");
            }
            return true;
        }

        /// <summary>
        /// Sets UseDetailedTorsors on the connection from an integer flag and notifies the
        /// code-check UI. Only 1 turns it on; 0, 2 or -1 turn it off, while the UI receives the raw
        /// integer. Returns true only when attachments exist and the connection is found.
        /// </summary>
        internal static bool ChangeUseDetailedTorsorsImpl(DB.Document doc, Guid asUid, int useDatailedTorsors)
        {
            bool success = false;
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                UserAutoConstructionObject conn = SteelModelManager.Instance.GetASObject(doc, asUid) as UserAutoConstructionObject;
                if (null != conn)
                {
                    conn.UseDetailedTorsors = (useDatailedTorsors == 1);

                    // CodeCheckUI is optional; without it the model still changes and only the UI
                    // refresh is skipped.
                    if (ChangesFromRvt.CodeCheckUI != null)
                    {
                        ChangesFromRvt.CodeCheckUI.UpdateUIAfterUseDetailedTorsorsChanged(useDatailedTorsors);
                    }

                    success = true;
                }
                else
                {
                    //Correct behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                    SCAssert.Assert(false, "Asking to change connection that does not exist");
                }
            }

            return success;
        }

        /// <summary>
        /// Switches the connection's design module and refreshes the code-check UI with the new
        /// module's state. An empty string returns false at once, but a null string passes that
        /// check.
        /// </summary>
        internal static bool ChangeJointDesignModuleJointImpl(DB.Document doc, Guid asUid, string newModule)
        {

            if (newModule == "")
            {
                return false;
            }

            bool success = false;
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                UserAutoConstructionObject conn = SteelModelManager.Instance.GetASObject(doc, asUid) as UserAutoConstructionObject;
                if (null != conn)
                {
                    // Assigned before SaveNSAModuleFiler, so the filer and report names read below
                    // come from the connection after the switch.
                    conn.NSAModuleInternalName = newModule;

                    // The filer key is NSAModuleName followed directly by NSAModuleStandard, with
                    // no separator.
                    IFiler jointFiler = conn.SaveNSAModuleFiler(conn.NSAModuleName + conn.NSAModuleStandard);
                    bool useDetailedTorsors = conn.UseDetailedTorsors;
                    // false and true select the two report files that are passed on to the UI as
                    // the Revit and Advance Steel reports.
                    string rvtReportFile = conn.GetLastReportFilename(false);
                    string asReportFile = conn.GetLastReportFilename(true);
                    bool automaticValues = false;

                    //determine automatic values states and set detailed torsors status depending on this
                    if (jointFiler != null)
                    {
                        // AutomaticValues is optional in the filer; when it is absent, or the
                        // filer is null, automaticValues stays false and the torsor setting is
                        // kept.
                        var val = jointFiler.ReadItem("AutomaticValues");
                        if (val != null)
                        {
                            // Convert.ToBoolean turns the stored item into the flag; a value it
                            // cannot convert throws out of this method, which has no catch.
                            automaticValues = Convert.ToBoolean(val);
                        }
                    }

                    if (automaticValues)
                    {
                        // Automatic values rule out detailed torsors, so the flag is cleared both
                        // on the connection and in the copy passed to the UI.
                        useDetailedTorsors = false;
                        conn.UseDetailedTorsors = false;
                    }

                    if (ChangesFromRvt.CodeCheckUI != null)
                    {
                        ChangesFromRvt.CodeCheckUI.UpdateUIAfterDesignModuleChanged(automaticValues, useDetailedTorsors,
                            rvtReportFile, asReportFile);
                    }

                    success = true;
                }
                else
                {
                    //Correct behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                    SCAssert.Assert(false, "Asking to change design module for connection that does not exist");
                }
            }

            return success;
        }

        internal static bool ChangeJointDesignEffortsImpl(DB.Document doc, Guid asUid, Effort[] efforts, string moduleNormId)
        {
            // StringSplitOptions.None keeps empty parts, so @#@norm gives two parts with an empty
            // module name and still passes the length check.
            string[] nsaMNormData = moduleNormId.Split(new string[] { "@#@" }, StringSplitOptions.None);
            if (nsaMNormData.Length != 2)
            {
                return false;
            }

            string moduleName = nsaMNormData[0];
            string moduleNorm = nsaMNormData[1];

            bool success = false;
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                UserAutoConstructionObject conn = SteelModelManager.Instance.GetASObject(doc, asUid) as UserAutoConstructionObject;
                if (null != conn)
                {
                    // Existing efforts for this module and norm are removed first, so the array
                    // replaces them rather than adding to them; an empty array leaves none.
                    conn.RemoveNSAModuleEfforts(moduleName, moduleNorm);

                    for (int i = 0; i < efforts.Length; ++i)
                    {
                        conn.AddNSAModuleEffort(moduleName, moduleNorm, efforts[i]);
                    }

                    conn.markChanged(false); // this is set as asynchronous change

                    if (ChangesFromRvt.CodeCheckUI != null)
                    {
                        // The UI is refreshed with the connection's current torsor flag as 1 or 0,
                        // the same form ChangeUseDetailedTorsorsImpl receives.
                        ChangesFromRvt.CodeCheckUI.UpdateUIAfterUseDetailedTorsorsChanged(conn.UseDetailedTorsors ? 1 : 0);
                    }
                    success = true;
                }
                else
                {
                    //Correct behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                    SCAssert.Assert(false, "Asking to change design efforts for connection that does not exist");
                }
            }

            return success;
        }

        /// <summary>
        /// Runs a design check (bCheck true) or a presize (bCheck false) on the connection and
        /// passes the outcome to the code-check UI. The return value only says that the connection
        /// was found; the check result itself reaches the UI as isChecked.
        /// </summary>
        internal static bool CheckOrPresizeJointImpl(DB.Document doc, Guid asUid, bool bCheck, List<NodeData> nodesData)
        {
            bool success = false;
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                UserAutoConstructionObject conn = SteelModelManager.Instance.GetASObject(doc, asUid) as UserAutoConstructionObject;
                if (null != conn)
                {
                    // this allows creating reports for this document
                    string reportOutPath = "";
                    // PathName is empty for a document that was never saved, so File.Exists fails
                    // and no report path is set.
                    string fileName = doc.PathName;
                    if (File.Exists(fileName))
                    {
                        reportOutPath = Path.GetDirectoryName(fileName);
                        // The report folder is used only when it is an absolute path that exists,
                        // such as the folder of a saved model file.
                        if (Path.IsPathRooted(reportOutPath) && Directory.Exists(reportOutPath))
                        {
                            conn.SetOutputReportPath(reportOutPath);
                        }
                    }

                    // The Revit element linked to the connection's Guid is found through the
                    // document's RevitLink.
                    RvtExtLink rvtLink = attachments.RevitLink;
                    var rvtId = rvtLink.GetRevitId(asUid);
                    // The stress model joint is built only when the linked Revit element is a
                    // StructuralConnectionHandler; otherwise null is passed to CheckJoint or
                    // PresizeJoint.
                    StructuralConnectionHandler rvtConnHandler = doc.GetElement(rvtId) as StructuralConnectionHandler;

                    MemorySMJoint stressModuleJoint = null;
                    if (rvtConnHandler != null)
                    {
                        // Built from the connection, the document and nodesData, with null for the
                        // third argument.
                        stressModuleJoint = new MemorySMJoint(conn, doc, null, nodesData);
                    }
                    string outputMessage;
                    string outputReportFile;
                    // isChecked is true only for NodeStatus.kSuccess; any other status counts as a
                    // failed check or presize.
                    bool isChecked = bCheck ? ( conn.CheckJoint(stressModuleJoint, out outputMessage, out outputReportFile) == UserAutoConstructionObject.NodeStatus.kSuccess) : 
                                              ( conn.PresizeJoint(stressModuleJoint, out outputMessage, out outputReportFile) == UserAutoConstructionObject.NodeStatus.kSuccess);
                    if (ChangesFromRvt.CodeCheckUI != null)
                    {
                        ChangesFromRvt.CodeCheckUI.UpdateUIAfterCheckOrPresize(isChecked, outputMessage, outputReportFile);
                    }

                    success = true;
                }
                else
                {
                    //Correct behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                    SCAssert.Assert(false, "Asking to presize connection that does not exist");
                }
            }

            return success;
        }

        /// <summary>
        /// Loads design parameters for one module and norm from a filer into the connection and
        /// marks it changed. Returns false only for an empty moduleNormId or a null filer, and true
        /// otherwise, even when there are no attachments or no connection.
        /// </summary>
        internal static bool ChangeJointDesignParameterImpl(DB.Document doc, Guid asUid, IFiler jointDesignFiler, string moduleNormId)
        {
            if (moduleNormId == "" || jointDesignFiler == null)
            {
                return false;
            }


            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                UserAutoConstructionObject conn = SteelModelManager.Instance.GetASObject(doc, asUid) as UserAutoConstructionObject;
                if (null != conn)
                {
                    // Unlike ChangeJointDesignEffortsImpl, the combined moduleNormId is passed
                    // through without splitting.
                    conn.LoadNSAModuleFiler(moduleNormId, jointDesignFiler);
                    conn.markChanged(false); // this is set as asynchronous change
                }
                else
                {
                    //Correct behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                    SCAssert.Assert(false, "Asking to change design parameters for connection that does not exist");
                }

            }

            return true;
        }

        /// <summary>
        /// Replaces a standard joint after its type or inputs change in Revit; a thin wrapper that
        /// sets bJoint to true and leaves the custom template arguments null.
        /// </summary>
        internal static bool JointTypeOrInputChanged(DB.Document doc, DB.ElementId connectionId,
            string jointName, Guid oldASUid, List<Tuple<Guid, Point3d>> jointInputInformation,
            IFiler jointFilerFromType, bool bTypeChanged, bool bTryToOverrideFilerFromType,
            List<DB.Structure.ConnectionInputPoint> additionalInputPoints)
        {
            return ChangeTypeOrInputForJointOrCustomJoint(doc, connectionId, true, jointName, oldASUid, jointInputInformation,
                jointFilerFromType, null, null, null, bTypeChanged, bTryToOverrideFilerFromType, additionalInputPoints);
        }

        /// <summary>
        /// Replaces a custom joint built from a template. bJoint is false, no joint name or type
        /// filer is given, both type flags are false, and creation goes through CreateCustomJoint
        /// with the template name and file.
        /// </summary>
        internal static bool CustomJointTypeOrInputChanged(DB.Document doc, DB.ElementId connectionId,
            Guid oldASUid, List<Tuple<Guid, Point3d>> jointInputInformation, Point3d rvtSCHOrigin,
            string templateName, string templateDWDFullFilePath)
        {
            return ChangeTypeOrInputForJointOrCustomJoint(doc, connectionId, false, null, oldASUid, jointInputInformation,
                null, rvtSCHOrigin, templateName, templateDWDFullFilePath, false, false, null);
        }

        /// <summary>
        /// Builds a new connection for the Revit element connectionId and hands over everything
        /// linked to the old one. The old connection is found through the handle linked to
        /// connectionId, or by oldASUid when that finds nothing. Unless the type is unchanged, the
        /// method frees the old id and creates the new connection under it. It then transfers
        /// items, history and user defined points, and deletes the old connection only if creation
        /// succeeded. Returns the creation result; the same-type path returns false.
        /// </summary>
        private static bool ChangeTypeOrInputForJointOrCustomJoint(DB.Document doc, DB.ElementId connectionId, bool bJoint,
            string jointName, Guid oldASUid, List<Tuple<Guid, Point3d>> jointInputInformation, IFiler jointFilerFromType,
            Point3d rvtSCHOrigin, string templateName, string templateDWDFullFilePath, bool bTypeChanged,
            bool bTryToOverrideFilerFromType, List<DB.Structure.ConnectionInputPoint> additionalInputPoints)
        {
            // An invalid element id has no linked handle to look up, so nothing is attempted.
            if ((doc == null) || (DB.ElementId.InvalidElementId == connectionId))
            {
                return false;
            }

            bool ret = false;
            //retrieve the old connection if exist
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
            if (attachments != null)
            {
                RvtExtLink rvtLink = attachments.RevitLink;
                // The old connection is resolved through the handle linked to the Revit element,
                // not through oldASUid.
                string oldHandle = rvtLink.GetExtHandle(connectionId);
                FilerObject oldConn = FilerObject.GetFilerObjectByHandle(oldHandle);

                if (bTryToOverrideFilerFromType && (oldConn is UserAutoConstructionObject))
                {
                    //force the save version to be the current version 
                    UserAutoConstructionObject oldUserConn = oldConn as UserAutoConstructionObject;
                    // When requested, the old connection's own saved parameters replace the filer
                    // that came from the type.
                    jointFilerFromType = oldUserConn.Save();
                }

                // special case, type changed but we have the exact same type as the old connection
                bool typeNotChangedSameType = false;
                // This is the same-type shortcut. It applies when the type was reported as
                // changed, a non-empty filer came with it, this is a standard joint, and the old
                // connection already runs the same rule. Names are compared case-insensitively, so
                // "Clip" and "clip" match.
                if ((bTypeChanged && jointFilerFromType != null && jointFilerFromType.Length() > 0) && bJoint)
                {
                    if (oldConn is UserAutoConstructionObject)
                    {
                        var oldJoint = oldConn as UserAutoConstructionObject;
                        if (oldJoint.NewRuleTypeRunName.ToLower() == jointName.ToLower())
                        {
                            typeNotChangedSameType = true;
                        }
                    }
                }


                if (typeNotChangedSameType)
                {
                    // The existing connection is kept and only reloaded from the filer; ret is not
                    // assigned on this path, so false is returned.
                    SetJointPropertiesImpl(doc, oldASUid, jointFilerFromType);
                }
                else
                {
                    IFiler jointFilerToUsed = null;
                    string oldConnHandle = "";
                    // Defaults to the Guid supplied by the caller and is replaced by the old
                    // connection's own id when one is found.
                    Guid newConnUid = oldASUid;
                    // ObjectExists is checked first, so GetASObject is called only for an id the
                    // model knows.
                    if ((null == oldConn) && (true == SteelModelManager.Instance.ObjectExists(doc, oldASUid)))
                    {
                        //on connection creation path the old is not found, fallback to guid based UID 
                        oldConn = SteelModelManager.Instance.GetASObject(doc, oldASUid);
                    }

                    //used when dealing with constructed joining, following is for userdefined connections
                    List<UserDefinedPoint> oldUseDefinedPoints = new List<UserDefinedPoint>();
                    // Maps each temporary id given to an old user defined point back to the id it
                    // had before, so that id can be put back if the transfer fails.
                    Dictionary<Guid, Guid> oldUseDefinedPointsUIDS = new Dictionary<Guid, Guid>();

                    if (null != oldConn)
                    {
                        // The new connection will be created under the old connection's id.
                        newConnUid = oldConn.GetUniqueId();
                        AutoConstructionObject oldAsConn = oldConn as AutoConstructionObject;
                        if (null != oldAsConn)
                        {
                            // Kept for TransferItem, which later moves the old connection's items
                            // to the new handle.
                            oldConnHandle = (oldAsConn as FilerObject).Handle;
                            if (oldAsConn is UserAutoConstructionObject)
                            {
                                UserAutoConstructionObject oldUserConn = oldAsConn as UserAutoConstructionObject;

                                //grab the params from old connection if the type is not changed
                                if (!bTypeChanged)
                                {
                                    // With the type unchanged, the old connection's parameters are
                                    // saved for reuse; a non-empty type filer still overrides them
                                    // below.
                                    jointFilerToUsed = oldUserConn.Save();
                                }

                                // save additional poins UID in a sepeate list to be reassigned to the UserDefinedPoints from
                                // the new connection
                                foreach (var input in oldUserConn.InputObjects)
                                {
                                    UserDefinedPoint udp = input as UserDefinedPoint;
                                    if (udp != null)
                                    {
                                        // Points are kept in input order, and
                                        // TransferAdditionalUserDefinedPoints pairs them with the
                                        // new connection's points by that order.
                                        oldUseDefinedPoints.Add(udp);

                                        // reassigning points IDs will result in modified points, save old UID info aside
                                        Guid savedUID = Guid.NewGuid();
                                        // The key is the temporary id and the value the original:
                                        // a point with id A gets temporary id T, and the map holds
                                        // T to A.
                                        oldUseDefinedPointsUIDS.Add(savedUID, udp.GetUniqueId());
                                        udp.SetUniqueId(savedUID);

                                    }
                                }
                            }

                            Guid transientUID = Guid.NewGuid();
                            // The old connection also gets a throwaway id, moving it off
                            // newConnUid before the new connection is created under that id.
                            oldAsConn.SetUniqueId(transientUID);
                        }
                        else
                        {
                            oldConn = null;
                            //Correct behaviour, this happens with association inconsitensies (Pilots can be sent after the connection is deleted)
                            SCAssert.Assert(false, "We are trying to replace a connection but the old object is not a connection");
                            // An old object that is not an AutoConstructionObject cannot be
                            // replaced, so the method stops before creating anything; no ids have
                            // been changed at this point.
                            return false;
                        }
                    }

                    //if the asUid has uid-format, the change comes from an older version of the plug-in and/or the dwd
                    //didn't send the guid for asUid
                    if (Guid.Empty == newConnUid)
                    {
                        newConnUid = Guid.NewGuid();
                    }

                    //if the type was changed or the old connection is null use the filer from the type,
                    //otherwise reuse the old connection
                    if ((jointFilerFromType != null) && (jointFilerFromType.Length() > 0))
                    {
                        // A non-empty type filer always wins over parameters saved from the old
                        // connection. A null or empty one leaves the saved parameters, or null
                        // when none were saved.
                        jointFilerToUsed = jointFilerFromType;
                    }

                    string newConnHandle = null;
                    //create the new joint/custom joint
                    if (bJoint)
                    {
                        // Both creation paths use newConnUid, which is the old connection's id
                        // whenever an old connection was found.
                        ret = CreateJoint(doc, newConnUid, connectionId, jointName, jointFilerToUsed, jointInputInformation, additionalInputPoints);
                    }
                    else
                    {
                        ret = CreateCustomJoint(doc, newConnUid, connectionId, jointInputInformation, rvtSCHOrigin,
                            templateName, templateDWDFullFilePath);
                    }
                    // Looked up after creation; TransferItem below returns false when this handle
                    // is blank or equal to the old one.
                    newConnHandle = rvtLink.GetExtHandle(newConnUid);

                    if (null != oldConn)
                    {
                        //chack first if the old connection is an AutoConstructionObject
                        AutoConstructionObject oldAsConn = oldConn as AutoConstructionObject;
                        if (null != oldAsConn)
                        {
                            //now transfer all the persistent data form old connection to new connection
                            //items: newHandle -> oldHandle, exceptions list
                            //connection handle must be done first
                            bool transferSucceded = TransferItem(attachments, newConnUid, oldConnHandle, newConnHandle);

                            //now, if the new and the old handles are valid (transfer has succceded), transfer history
                            //and additional Udp if needed
                            if (transferSucceded)
                            {
                                // Cast to UserAutoConstructionObject; for any other connection
                                // class newConn is null, and TransferAdditionalUserDefinedPoints
                                // then returns false.
                                var newConn = FilerObject.GetFilerObjectByHandle(newConnHandle) as UserAutoConstructionObject;

                                // History moves before the user defined points; neither step
                                // affects whether the old connection is deleted.
                                TransferHistory(attachments, oldAsConn, newConn);

                                //transfer additional udp
                                transferSucceded = TransferAdditionalUserDefinedPoints(attachments, newConn, oldUseDefinedPoints);
                            } else
                            {
                                // create new connection succeeded but items transfer failed
                                // assign old connection UID to new connection
                                oldAsConn.SetUniqueId(newConnUid);
                            }

                            // restore the UID on the additional points if the transfer failed
                            // and the number of additional points is greater than 0
                            if (!transferSucceded && oldUseDefinedPoints.Count() > 0)
                            {
                                // Each point is looked up in the map by its current, temporary id
                                // and given back its original id; a point whose id is not in the
                                // map only raises an assertion.
                                foreach (var udp in oldUseDefinedPoints)
                                {
                                    Guid savedUID;
                                    if (oldUseDefinedPointsUIDS.TryGetValue(udp.GetUniqueId(), out savedUID))
                                    {
                                        udp.SetUniqueId(savedUID);
                                    }
                                    else
                                    {
                                        SCAssert.Assert(false, "Failed to restore UserDefinedPoint id");
                                    }
                                }
                            }
                        }
                        else
                        {
                            SCAssert.Assert(false, "Incorrect old joint type");
                        }
                        //delete old connection only when the new one was created
                        if (ret)
                        {
                            // Runs after all transfers and only when creation succeeded, so a
                            // failed creation leaves the old connection in the model.
                            oldConn.DelFromDb();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates a custom connection from a template through CustomConnectionUtils when asUid has
        /// no linked handle yet; an existing handle means nothing is created and false is returned.
        /// </summary>
        internal static bool CreateCustomJoint(DB.Document doc, Guid asUid, DB.ElementId handlerId, List<Tuple<Guid, Point3d>> jointInputInformation,
            Point3d rvtSCHOrigin, string templateName, string templateDWDFullFilePath)
        {
            bool success = false;
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);

            if (attachments != null)
            {
                RvtExtLink rvtLink = attachments.RevitLink;
                if (rvtLink != null)
                {
                    // A non-empty handle means a steel object is already linked to asUid, and this
                    // method only creates new connections.
                    string existingHandle = rvtLink.GetExtHandle(asUid);

                    //only create new connections
                    if (string.IsNullOrEmpty(existingHandle))
                    {
                        //this should not happen as it is treated above
                        SCAssert.Assert(string.IsNullOrEmpty(rvtLink.GetExtHandle(handlerId)), "Another detailed connection exists with the same ID");

                        success = CustomConnectionUtils.CreateASUserConnTemplateInstanceFromRvtSCH(doc, handlerId, attachments, asUid, jointInputInformation,
                            rvtSCHOrigin, templateName, templateDWDFullFilePath);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Creates a standard joint named jointName between the steel objects linked to the input
        /// Guids, using jointParams as its parameters. Returns true only when every input was found
        /// and no warning came up. Warnings for the handler element are cleared first. New ones are
        /// posted for missing inputs, for asynchronous creation warnings, or for a connection that
        /// kept fewer inputs than it was given. A connection created with warnings is deleted
        /// again, so success and a surviving connection go together.
        /// </summary>
        internal static bool CreateJoint(DB.Document doc, Guid asUid, DB.ElementId handlerId, string jointName, IFiler jointParams,
            List<Tuple<Guid, Point3d>> jointInputInformation, List<DB.Structure.ConnectionInputPoint> additionalInputPoints)
        {
            bool success = false;
            SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);

            if (attachments != null)
            {
                RvtExtLink rvtLink = attachments.RevitLink;
                if (rvtLink != null)
                {
                    string existingHandle = rvtLink.GetExtHandle(asUid);

                    //only create new connections
                    if (string.IsNullOrEmpty(existingHandle))
                    {
                        bool allInputsFound = true;

                        //Now create the default connection between the selected beams
                        List<Tuple<FilerObject, Point3d>> inputObjects = new List<Tuple<FilerObject, Point3d>>();

                        foreach (var input in jointInputInformation)
                        {
                            // Each input Guid goes through the Revit link to a handle and then to
                            // the steel object, and the paired point is kept with it.
                            FilerObject fObj = FilerObject.GetFilerObjectByHandle(rvtLink.GetExtHandle(input.Item1));
                            if (fObj != null)
                            {
                                inputObjects.Add(Tuple.Create(fObj, input.Item2));
                            }
                            else
                            {
                                // A missing input does not stop the loop, so every input is still
                                // tried; three inputs with one unresolved give allInputsFound
                                // false and no joint.
                                allInputsFound = false;
                            }
                        }

                        //The propagation order in code accounts for
                        //        1. the creation/retrieval of the structural connection handler
                        //        2. wait some time for the use to see the ui, select inputs 
                        //        3. press the create joint button on the settings panel (that invokes this function from code)
                        //        4. this function gets propagated besides the changes from
                        //              a. structural connection handler creation
                        //
                        //it is safe to clear asynchronous warnings here
                        RvtExtWarnings.ClearWarnings(doc, handlerId);
                        // Clearing and flushing here removes warnings left on this handler from
                        // earlier attempts before any new ones are posted.
                        RvtExtWarnings.FlushWarnings(doc,handlerId);

                        bool warningsPosted = false;
                        if (!allInputsFound)
                        {
                            RvtExtWarnings.PostWarning(doc, handlerId, RvtExtWarnings.ConnectionFailedWarning);
                        }
                        else
                        {
                            //scale in the joint conversion will be done on AR side
                            List<Point3d> additionalInputAsPoints = null;

                            // convert Revit Models to point with unit conversion
                            if (additionalInputPoints != null)
                            {
                                // Each extra input point is converted to a steel Point3d and
                                // passed through ScaleToMM, keeping the order of
                                // additionalInputPoints.
                                additionalInputAsPoints = additionalInputPoints
                                    .Select<DB.Structure.ConnectionInputPoint, Point3d>(x =>
                                    { return (x.Point.ToPoint().ScaleToMM()); }).ToList<Point3d>();
                            }

                            // Created directly under asUid; the constructor receives the resolved
                            // inputs, their points, the parameter filer and the converted extra
                            // points.
                            UserAutoConstructionObject newConn =
                                new UserAutoConstructionObject(jointName, inputObjects, jointParams, asUid, additionalInputAsPoints);

                            // read exceptions from the creation from the current stack and marshal them to REvit
                            if (RvtExtWarnings.CountOfAsyncWarnings(doc, handlerId, asUid) > 0)
                            {
                                // Any asynchronous warning recorded for this handler and uid
                                // during construction counts as a failure.
                                warningsPosted = true;
                            }

                            // make sure new connection has all inputs and output

                            var newConnOfficialInputs = new List<FilerObject>();
                            var newConnAdditionalInputs = new List<UserDefinedPoint>();
                            foreach (FilerObject fObj in newConn.InputObjects)
                            {
                                if (fObj is UserDefinedPoint)
                                {
                                    newConnAdditionalInputs.Add(fObj as UserDefinedPoint);
                                }
                                else
                                {
                                    newConnOfficialInputs.Add(fObj);
                                }
                            }

                            if (newConnAdditionalInputs.Count > 0)
                            {
                                // New points are matched to the Revit control points purely by
                                // position, so both lists must have the same length; when they
                                // differ, only the assertion fires and no ids are assigned.
                                SCAssert.Assert(newConnAdditionalInputs.Count == additionalInputPoints.Count,
                                    "Created user defined points don't match the input !");
                                if (newConnAdditionalInputs.Count == additionalInputPoints.Count)
                                {

                                    // assign the unique ids from Revit control points to
                                    // AS user defined points
                                    for (var idx = 0; idx < additionalInputPoints.Count; idx++)
                                    {
                                        // Each steel point takes the Id of its Revit control
                                        // point, which links the two.
                                        newConnAdditionalInputs[idx].SetUniqueId(additionalInputPoints[idx].Id);
                                    }
                                }
                            }

                            // Fewer official inputs than resolved inputs, for example two given
                            // and one kept, posts InvalidNoInputObjects and fails the creation.
                            if (newConnOfficialInputs.Count() < inputObjects.Count)
                            {
                                //We only post a warning about missing inputs as the Revit workflow for adding connectionsi
                                //and selecting inputs may be different and delayed in time
                                warningsPosted = true;
                                RvtExtWarnings.PostWarning(doc, handlerId, RvtExtWarnings.InvalidNoInputObjects);
                            }

                            if (warningsPosted)
                            {
                                // A connection with warnings is removed again right after
                                // construction.
                                newConn.DelFromDb();
                            }
                        }

                        // True only when every input resolved and no warning was counted.
                        success = allInputsFound && !warningsPosted;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Transfer all subelements from base element to target element.
        /// </summary>
        private static bool TransferItem(SteelAttDocument dwgAttach, Guid uid, string oldHandle, string newHandle)
        {
            // Succeeds only when newHandle is not blank, it differs from oldHandle, the old handle
            // opens as a ConstructionElement, and change tracking exists for the model. The old
            // element's id is still changed when only the last condition fails.
            bool ret = false;
            // CompareTo returns 0 for equal strings, so a new handle equal to the old one is
            // rejected.
            if (!string.IsNullOrWhiteSpace(newHandle) && newHandle.CompareTo(oldHandle) != 0)
            {
                //change the uid from the basic element on the new element, or unlink will not work 
                Guid guid = Guid.NewGuid();

                //set the key-value to new element
                var element = FilerObject.GetFilerObjectByHandle(oldHandle) as ConstructionElement;
                if (null != element)
                {
                    // The old element gets a fresh random id before the transfer, so it no longer
                    // shares an id with the new element.
                    element.SetUniqueId(guid);

                    //recursive transfer all items from old element to the new element
                    SteelModelChanges changes = SteelDwgServices.Instance.Changes.GetChanges(dwgAttach.ExtModelId);
                    if (changes != null)
                    {
                        // Records that everything tied to oldHandle now belongs to newHandle under
                        // uid.
                        changes.ItemTransferred(oldHandle, newHandle, uid);
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Transfer User Defined Points to input points of target element
        /// </summary>
        private static bool TransferAdditionalUserDefinedPoints(SteelAttDocument dwgAttach, UserAutoConstructionObject newConn, List<UserDefinedPoint> origAdditionalInputPoints)
        {
            // Returns false for null arguments, an empty list of old points, or a count mismatch
            // between old and new points.
            bool ret = false;

            if (dwgAttach == null || newConn == null || origAdditionalInputPoints.Count() == 0)
            {
                return ret;
            }

            // no need for a seprate loop, this does not take too long
            List<UserDefinedPoint> newAdititionalInputPoints = new List<UserDefinedPoint>();

            // New points are gathered in input order so they can be paired with the old list by
            // index.
            foreach (var input in newConn.InputObjects)
            {
                UserDefinedPoint udp = input as UserDefinedPoint;
                if (udp != null)
                {
                    newAdititionalInputPoints.Add(udp);
                }
            }

            if (origAdditionalInputPoints.Count() == newAdititionalInputPoints.Count())
            {
                ret = true;
                // all inputs must succeed transfer, break at first failure
                for (int idx = 0; idx < newAdititionalInputPoints.Count() && ret; idx++)
                {
                    string oldHandle = origAdditionalInputPoints[idx].Handle;
                    string newHandle = newAdititionalInputPoints[idx].Handle;
                    // The loop condition stops at the first failed transfer, so later pairs are
                    // not touched; with three pairs failing at the second, the third is skipped
                    // and false is returned.
                    ret = TransferItem(dwgAttach, newAdititionalInputPoints[idx].GetUniqueId(), oldHandle, newHandle) && ret;
                }
            }

            return ret;
        }

        /// <summary>
        /// Transfer History from oldConn to newConn. 
        /// </summary>
        /// <param name="oldConn">Old source connection</param>
        /// <param name="newConn">Target connection</param>
        private static void TransferHistory(SteelAttDocument dwgAttach, AutoConstructionObject oldConn, AutoConstructionObject newConn)
        {
            // History here is the subelement data saved for the old connection; it is copied to
            // the new one only when some was found.
            var subelementsInfo = AsyncRvtDataSerializer.LoadSubelementsData(oldConn);
            if (subelementsInfo != null)
            {
                AsyncRvtDataSerializer.SaveSubelementsData(newConn, subelementsInfo);
            }
        }
    }
}
