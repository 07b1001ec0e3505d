using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Steel;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Geometry;
using Plane = Autodesk.Revit.DB.Plane;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.AdvanceSteel.Profiles;
using System.Linq;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
    /// <summary>
    /// Creates/updates the Advance steel beams in Revit.
    /// </summary>
    internal static class RvtCreator
    {
        #region Beams

        /// <summary>
        /// Creates a Revit FamilyInstance representing the AdvanceSteel Beam.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="beam"></param>
        internal static Element CreateBeam(Document doc, Beam beam)
        {         
            Element instance = null;
            //Some beams are differently placed (stick to one end), and UCS rotated, because are driven by a plate.
            //Avoid creating them into Revit as they will be misplaced.
            var drivingPlate = beam.HasDrivingPassiveConstructionObject && beam.DrivingPassiveConstructionObject is UserAutoConstructionObject;
            // A member driven by a plate is placed relative to one end and has a rotated
            // coordinate system, so only a proxy is created for it, with no profile geometry.
            if (drivingPlate)
            {
                instance = SteelProxyElement.Create(doc, GeomObjectType.Beam);
            }
            else
            {
                //Create a corresponding Generic Profile
                ElementType symbol = SymbolsManager.GetOrCreateSymbol(doc, beam);
                // The symbol must be a FamilySymbol. Otherwise null is returned and nothing is
                // created.
                if (symbol != null && symbol is FamilySymbol)
                {
                    var familySymbol = symbol as FamilySymbol;
                    if (!familySymbol.IsActive)
                    {
                        // A symbol must be active before instances can be placed from it.
                        familySymbol.Activate();
                    }
                    instance = CreateFamilyInstance(beam, doc, familySymbol);
                }
            }
            return instance;
        }

        /// <summary>
        ///  Updates the Revit FamilyInstance representing the AdvanceSteel Beam.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="element"></param>
        /// <param name="beam"></param>
        /// <param name="symbolId">If the profile is changed, it will return the profile Id of the Revit family</param>
        internal static void UpdateBeam(Document doc, FamilyInstance element, Beam beam, out ElementId symbolId)
        {
            symbolId = ElementId.InvalidElementId;

            // With any argument null, the element is left untouched and symbolId stays invalid.
            if (doc == null || element == null || beam == null)
            {
                return;
            }

            ElementType symbol = SymbolsManager.GetOrCreateSymbol(doc, beam);
            if (symbol != null && symbol is FamilySymbol)
            {
                // symbolId reports the symbol that fits the current profile. This method does not
                // swap the instance's type itself.
                symbolId = symbol.Id;
                UpdateFamilyInstance(beam, doc, element);
            }
        }

        /// <summary>
        /// Creates a new FamilyInstance from a Generic profile symbol
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="doc"></param>
        /// <param name="symbol"></param>
        /// <returns>FamilyInstance representing AdvanceSteel beam</returns>
        private static FamilyInstance CreateFamilyInstance(Beam beam, Document doc, FamilySymbol symbol)
        {
            var isColumn = beam.Role.Contains("Column");
            var mirrored = beam.IsCrossSectionMirrored;
            Point3d startPoint = beam.GetPointAtStart();
            Point3d endPoint = beam.GetPointAtEnd();
            beam.PhysCSStart.GetCoordSystem(out var origin, out var xAxis, out var yAxis, out var zAxis);
            beam.GetLengthOffset(out var startOffset, out var endOffset);

            //For columns when the plane is flipped we need to flip points and offsets too
            if (isColumn)
            {
                // Column endpoints are taken from the physical coordinate-system origins instead
                // of the start and end points read above.
                beam.PhysCSStart.GetCoordSystem(out startPoint, out var _, out var _, out var _);
                beam.PhysCSEnd.GetCoordSystem(out endPoint, out var _, out var _, out var _);
                // A column running downward is stored bottom-up, so start and end points and their
                // length offsets are swapped. Flipping the direction also mirrors the section, so
                // the mirror flag is inverted with them.
                if (startPoint.z > endPoint.z)
                {
                    mirrored = !mirrored;
                    HelperMethods.SwapValues(ref startOffset, ref endOffset);
                    HelperMethods.SwapValues(ref startPoint, ref endPoint);
                }
            }

            var rvtStartPoint = startPoint.ScaleToFeet().ToXYZ();
            var rvtEndPoint = endPoint.ScaleToFeet().ToXYZ();

            // Justification has to be derived after the column flip, because it depends on the
            // final mirror flag.
            HelperMethods.ConvertRefAxis2Justification(mirrored, (GeomRefAxis)beam.RefAxis, out var yRefAxi, out var zRefAxi);

            Curve curve = null;
            if (beam is BentBeam || beam is ConcreteBentBeam)
            {
                // A bent beam becomes an arc through its start and end, with the center point
                // given as the third point. Straight members become a bound line. Both points are
                // in feet.
                curve = Arc.Create(rvtStartPoint, rvtEndPoint, beam.CenterPoint.ScaleToFeet().ToXYZ());
            }
            else
            {
                curve = Line.CreateBound(rvtStartPoint, rvtEndPoint);
            }

            Level level = doc.GetElementsFromModel<Level>().FirstOrDefault();
            FamilyInstance familyInstance = null;

            if (isColumn)
            {
                // A column is placed at a point first and then reshaped by assigning the curve to
                // its location, if that location is curve-based.
                familyInstance = doc.Create.NewFamilyInstance(rvtStartPoint, symbol, level, StructuralType.Column);
                Parameter param = familyInstance.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM);
                // The value 2 is written to the slanted column type parameter before the curve is
                // reassigned.
                param.SetParameterValue(2);
                if (familyInstance.Location != null && familyInstance.Location is LocationCurve curve1 && curve != null)
                {
                    curve1.Curve = curve;
                }
                //levels need to be recalculated for Columns as we flipped start and end points
                SetStructuralColumnLevels(familyInstance, rvtStartPoint, rvtEndPoint);
            }
            else
            {
                // Framing is created directly on the curve. The first level found in the model is
                // only a host for placement.
                familyInstance = doc.Create.NewFamilyInstance(curve, symbol, level, StructuralType.Beam);
                SetStructuralFramingLevels(familyInstance, rvtStartPoint, rvtEndPoint);
            }
            // The document is regenerated so the data read back below reflects the newly created
            // geometry.
            if (SymbolsManager.IsPSDynamic(beam.GetProfType().Type))
            {
                // Regeneration happens before the object data is read back and the angle is
                // computed from it.
                doc.Regenerate();
            }

            //Get or create a material and assign it to new family instance
            var profileMaterial = SteelElementProperties.GetRevitMaterialId(doc, beam.Material);
            //If material is not found on the document - Revit has internal conversion async task for this! 
            if (profileMaterial == ElementId.InvalidElementId)
            {
                profileMaterial = SteelModelManager.Instance.ExtModelCallback.GetDefaultMaterialId(doc, GeomObjectType.Beam);
            }
            Parameter materialParam = familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_PARAM);
            materialParam.SetParameterValue(profileMaterial);

            var angleAsStored = 0.0;
            var dataBeam = familyInstance.GetObjectData(doc) as BeamData;

            if (dataBeam != null)
            {
                //1. Check the vertical alignment:
                angleAsStored = zAxis.GetAngleTo(dataBeam.Normal, xAxis.Negate());
                mirrored = beam.IsCrossSectionMirrored ^ dataBeam.IsMirrored;
            }
            else
            {
                // Without object data the angle stays zero and the beam's own mirror flag is used.
                // The warning marks the element as possibly incorrect.
                RvtExtWarnings.PostWarning(doc, familyInstance.Id, RvtExtWarnings.FabricationDataMayBeIncorrect);
            }

            // Some work arounds to avoid ported dynamic block to rotate the beam randomly.
            var pi2 = 2.0 * Math.PI;

            // Keep the rotation to zero if the difference is inside 1.0E-05
            if (angleAsStored > pi2 - 1.0E-5)
                angleAsStored = 0.0;
            else if(angleAsStored < -pi2 + 1.0E-5)
                angleAsStored = 0.0;

            // The rotation is set before justification and mirroring, so those are applied to an
            // already rotated section.
            SetAngle(rvtStartPoint, rvtEndPoint, familyInstance, angleAsStored);

            // The steel x offset is negated to become the Y offset, and the steel y offset becomes
            // the Z offset. Both are converted to feet.
            SetJustifications(familyInstance, yRefAxi, zRefAxi, beam.Offsets.x.ScaleToFeet() * -1, beam.Offsets.y.ScaleToFeet());
            SetMirror(doc, mirrored, rvtStartPoint, rvtEndPoint, familyInstance, zAxis);

            //Set structural usage parameter
            // Values are not matching, Analytical is actual.
            Parameter param1 = familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL);
            // The enum's integer value is written directly into the structural usage parameter.
            param1.SetParameterValue((int)beam.StructuralMember);
            
            return familyInstance;
        }

        private static void UpdateFamilyInstance(Beam beam, Document doc, FamilyInstance element)
        {
            var isColumn = beam.Role.Contains("Column");
            var mirrored = beam.IsCrossSectionMirrored;
            Point3d startPoint = beam.GetPointAtStart();
            Point3d endPoint = beam.GetPointAtEnd();
            beam.PhysCSStart.GetCoordSystem(out var origin, out var xAxis, out var yAxis, out var zAxis);
            beam.GetLengthOffset(out var startOffset, out var endOffset);

            //For columns when the plane is flipped we need to flip points and offsets too
            if (isColumn)
            {
                beam.PhysCSStart.GetCoordSystem(out startPoint, out var _, out var _, out var _);
                beam.PhysCSEnd.GetCoordSystem(out endPoint, out var _, out var _, out var _);
                if (startPoint.z > endPoint.z)
                {
                    mirrored = !mirrored;
                    HelperMethods.SwapValues(ref startOffset, ref endOffset);
                    HelperMethods.SwapValues(ref startPoint, ref endPoint);
                }
            }

            var rvtStartPoint = startPoint.ScaleToFeet().ToXYZ();
            var rvtEndPoint = endPoint.ScaleToFeet().ToXYZ();

            HelperMethods.ConvertRefAxis2Justification(mirrored, (GeomRefAxis)beam.RefAxis, out var yRefAxi, out var zRefAxi);

            Curve curve = null;
            if (beam is BentBeam || beam is ConcreteBentBeam)
            {
                curve = Arc.Create(rvtStartPoint, rvtEndPoint, beam.CenterPoint.ScaleToFeet().ToXYZ());
            }
            else
            {
                curve = Line.CreateBound(rvtStartPoint, rvtEndPoint);
            }
            
            // On update the levels are reset before the curve is replaced, using the possibly
            // swapped endpoints.
            if (isColumn)
            {                
                //levels need to be recalculated for Columns as we flipped start and end points
                SetStructuralColumnLevels(element, rvtStartPoint, rvtEndPoint);
            }
            else
            {                
                SetStructuralFramingLevels(element, rvtStartPoint, rvtEndPoint);
            }

            LocationCurve location = element.Location as LocationCurve;
            if (element.Location != null && element.Location is LocationCurve && curve != null)
            {
                (element.Location as LocationCurve).Curve = curve;
            }

            var angleAsStored = 0.0;
            var dataBeam = element.GetObjectData(doc) as BeamData;

            if (dataBeam != null)
            {
                angleAsStored = zAxis.GetAngleTo(dataBeam.Normal, xAxis.Negate());

                if (beam is UnfoldedStraightBeam && !isColumn
                    && xAxis.IsParallelTo(Vector3d.kZAxis, new Tol(1e-08, 1e-08)) 
                    && rvtStartPoint.Z < rvtEndPoint.Z)
                {
                    // An unfolded straight beam that is not a column, whose x axis is vertical and
                    // which rises from start to end, comes back half a turn off from the stored
                    // normal. Subtracting pi brings it back.
                    angleAsStored -= Math.PI;
                }
                mirrored = beam.IsCrossSectionMirrored ^ dataBeam.IsMirrored;
            }
            else
            {
                RvtExtWarnings.PostWarning(doc, element.Id, RvtExtWarnings.FabricationDataMayBeIncorrect);
            }

            // Some work arounds to avoid ported dynamic block to rotate the beam randomly.
            var pi2 = 2.0 * Math.PI;

            // Keep the rotation to zero if the difference is inside 1.0E-05
            if (angleAsStored > pi2 - 1.0E-5)
                angleAsStored = 0.0;
            else if (angleAsStored < -pi2 + 1.0E-5)
                angleAsStored = 0.0;

            SetAngle(rvtStartPoint, rvtEndPoint, element, angleAsStored);

            SetJustifications(element, yRefAxi, zRefAxi, beam.Offsets.x.ScaleToFeet() * -1, beam.Offsets.y.ScaleToFeet());
            SetMirror(doc, mirrored, rvtStartPoint, rvtEndPoint, element, zAxis);

            Parameter param1 = element.get_Parameter(BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL);
            param1.SetParameterValue((int)beam.StructuralMember);
        }

        //We have a set structural placement points (start - end). We will mirror the element
        //by cutting it on middle, that way it will remains almost perpendicular (90ª) on its initial position.
        private static void SetMirror(Document doc, bool isMirrored, XYZ rvtStartPoint, XYZ rvtEndPoint, FamilyInstance element, Vector3d zAxis)
        {
            // Nothing is changed when no mirroring is wanted, so an update never undoes an earlier
            // mirror.
            if (!isMirrored)
                return;

            if (element.IsColumn())
            {
                // A column is mirrored across the plane that contains its axis and is
                // perpendicular to the section z axis. The member stays on its start-end line, and
                // only the section is reflected. The final false means no copy is made.
                var plane = Plane.CreateByNormalAndOrigin(
                    rvtStartPoint.Subtract(rvtEndPoint).CrossProduct(zAxis.ToXYZ()), rvtStartPoint);        
                ElementTransformUtils.MirrorElements(doc, new List<ElementId>() { element.Id }, plane, false);
            }
            else if(isMirrored && element.CanFlipFacing)
            {
                //Apply flip facing
                element.flipFacing();
            }            
        }

        //Set the angle by rotating the beam alongside the Axis (rvtStartPoint - rvtEndPoint).
        private static void SetAngle(XYZ rvtStartPoint, XYZ rvtEndPoint, FamilyInstance element, double rvtAngle)
        {
            Parameter param = null;

            //Family has a specific parameter for that
            if (element.IsBeam() || element.IsSlantedColumn)
            {
                param = element.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE);
                param.SetParameterValue(rvtAngle);
            }
            // For Columns; 
            // we cannot rely on param STRUCTURAL_BEND_DIR_ANGLE only for norm and slanted columns     
            else if (element.Location != null && element.Location is LocationPoint)
            {
                //Rotate the normal column - similar to AS               
                var locPoint = element.Location as LocationPoint;
                var axis = Line.CreateBound(rvtStartPoint, rvtEndPoint);
                if (axis != null)
                {
                    // Turns the column by the difference between the wanted angle and its current
                    // rotation, so repeated updates do not add up. The angle is negated to match
                    // the steel model's sense of rotation. The remainder keeps the step inside one
                    // full turn, for example -7.0 rad becomes about -0.717 rad.
                    locPoint.Rotate(axis, (rvtAngle * -1 - locPoint.Rotation) % (2.0 * Math.PI));
                }
            }
        }

        #region RefAx

        /// <summary>
        /// Sets the justifications for the given element.
        /// </summary>
        /// <param name="element">The element to modify.</param>
        private static void SetJustifications(FamilyInstance element, YJustification yJust, ZJustification zJust, double offsetOnY, double offsetOnZ)
        {            
            //Only Beams can be justified
            if (element == null || !element.IsBeam())
            {
                return;
            }
            
            Parameter param = null;
            param = element.get_Parameter(BuiltInParameter.YZ_JUSTIFICATION);
            // Zero selects uniform justification, so one Y and one Z value apply along the whole
            // member.
            param.SetParameterValue(0); // Uniform
            param = element.get_Parameter(BuiltInParameter.Y_JUSTIFICATION);
            param.SetParameterValue((int)yJust);

            param = element.get_Parameter(BuiltInParameter.Z_JUSTIFICATION);
            param.SetParameterValue((int)zJust);

            param = element.get_Parameter(BuiltInParameter.Y_OFFSET_VALUE);
            param.SetParameterValue(offsetOnY);

            param = element.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE);
            param.SetParameterValue(offsetOnZ);
        }
        #endregion

        #region StructuralLevels

        /// <summary>
        /// Updates structural level parameters for a STRUCTURAL_FRAMING_SYSTEM.
        /// </summary>
        /// <param name="element">The element being updated.</param>
        /// <param name="startPoint">The start point of the member.</param>
        /// <param name="endPoint">The end point of the member.</param>
        private static void SetStructuralFramingLevels(FamilyInstance element, XYZ startPoint, XYZ endPoint)
        {
            if (element == null || startPoint == null || endPoint == null || !element.IsBeam())
            {
                return;
            }

            Element level = null;
            if (level != null)
            {
                Parameter param = element.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                if (param != null)
                {
                    param.SetParameterValue(level.Id);
                    double rvtValue = 0;
                    // Elevations are stored relative to the level, for example a point at Z 12.0
                    // ft on a level at 10.0 ft gives 2.0 ft.
                    rvtValue = startPoint.Z - (level as Level).ProjectElevation;
                    Parameter param1 = element.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION);
                    param1.SetParameterValue(rvtValue);
                    rvtValue = endPoint.Z - (level as Level).ProjectElevation;
                    Parameter param2 = element.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION);
                    param2.SetParameterValue(rvtValue);
                }
            }
        }

        /// <summary>
        /// Updates structural level parameters for a STRUCTURAL_COLUMNS.
        /// </summary>
        /// <param name="element">The element being updated.</param>
        /// <param name="startPoint">The start point of the member.</param>
        /// <param name="endPoint">The end point of the member.</param>
        private static void SetStructuralColumnLevels(FamilyInstance element, XYZ startPoint, XYZ endPoint)
        {
            if (element == null || startPoint == null || endPoint == null || !element.IsColumn())
            {
                return;
            }

            double rvtValue = 0;
            Parameter param = null;

            Element level = null;
            if (level != null)
            {
                param = element.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                if (param != null)
                {
                    param.SetParameterValue(level.Id);
                    rvtValue = startPoint.Z - (level as Level).ProjectElevation;
                    param = element.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                    param.SetParameterValue(rvtValue);
                }
            }

            level = null;

            if (level != null)
            {
                param = element.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                if (param != null)
                {
                    param.SetParameterValue(level.Id);
                    rvtValue = endPoint.Z - (level as Level).ProjectElevation;
                    param = element.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                    param.SetParameterValue(rvtValue);
                }
            }
        }
        #endregion

        #endregion Beams
    }
}
