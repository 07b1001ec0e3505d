using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using System.Text.RegularExpressions;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Structure.StructuralSections;
using RevitAPISteel = Autodesk.Revit.DB.Steel;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Wall = Autodesk.Revit.DB.Wall;

using Autodesk.SteelConnections.ASRvtGeomConversions;

namespace Autodesk.SteelConnectionsDB
{
  /// <summary>
  /// Static helpers shared by the steel-connection add-in. Lengths from the Revit API are in feet,
  /// while Advance Steel geometry is scaled with ScaleToFeet or ScaleToMM at each crossing point.
  /// </summary>
  static class HelperMethods
  {
    /// <summary>
    /// Set once by SetAddinEnvironment so that its prepend to PATH happens only on the first call
    /// in the process.
    /// </summary>
    static bool bEnvSet = false;

    #region Point projection from RVT elements

    /// <summary>
    /// Gets the two end points of a member. A curve-driven member uses its location curve. A
    /// point-placed column takes its X and Y from the location point and its Z from the base and
    /// top level elevations plus their offsets. If the element, its location, the curve or either
    /// level is missing, both points stay at the origin.
    /// </summary>
    static internal void GetEndPoints(FamilyInstance element, Document doc, out XYZ startPoint, out XYZ endPoint)
    {
      startPoint = new XYZ();
      endPoint = new XYZ();

      if (element == null ||
        element.Location == null)
      {
        return;
      }

      Location locCurveBased = element.Location;
      if (locCurveBased is LocationCurve)
      {
        var curve = (locCurveBased as LocationCurve).Curve;
        if (curve != null)
        {
          startPoint = curve.GetEndPoint(0);
          endPoint = curve.GetEndPoint(1);
        }
      }
      else if (locCurveBased is LocationPoint)
      {
        var point = (locCurveBased as LocationPoint).Point;

        var levelBottom = element.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
        var levelTop = element.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);

        if (levelBottom != null && levelTop != null)
        {
          Element elementBottom = doc.GetElement(levelBottom.AsElementId());
          Element elementTop = doc.GetElement(levelTop.AsElementId());

          if (elementBottom != null && elementTop != null)
          {
            double offsetBottom = ParameterUtils.GetParameterValue<double>(element.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM));
            double offsetTop = ParameterUtils.GetParameterValue<double>(element.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM));

            // The Z is the level's ProjectElevation plus the offset. For example, with a base level
            // at 10 and an offset of 1, the start Z is 11.
            startPoint = new XYZ(point.X, point.Y, (elementBottom as Level).ProjectElevation + offsetBottom);
            endPoint = new XYZ(point.X, point.Y, (elementTop as Level).ProjectElevation + offsetTop);
          }
        }
      }
    }

    /// <summary>
    /// Returns the web or flange normal (second vector to be consistent with Steel's members understanding)
    /// for a I shape, meaning the X axis normal for web, respectively Y axis normal for flange
    /// </summary>
    /// <param name="element"></param>
    static internal XYZ GetNormalFromAngle(FamilyInstance element, Document doc, double angle)
    {
      XYZ startNode; XYZ endNode;
      GetEndPoints(element, doc, out startNode, out endNode);

      // build the local reference system
      XYZ axisX;
      // The member axis runs from end to start. Whichever way it points, the cross products below
      // still give a valid perpendicular, but its sign follows this choice.
      XYZ axisZ = startNode.Subtract(endNode).Normalize();
      Transform beamTransform = element.GetTransform();
      // For a vertical member the axis lies along the instance's basis Z, and crossing the two
      // would give a zero vector, so the instance's basis X is used instead.
      if (GeometryConversion.IsParallelTo(axisZ, beamTransform.BasisZ))
      {
        axisX = beamTransform.BasisX;
      }
      else
      {
        // The double cross product (Z x B) x Z projects the instance basis Z onto the plane
        // perpendicular to the member axis, which gives the section's up direction.
        axisX = axisZ.CrossProduct(beamTransform.BasisZ).CrossProduct(axisZ);
      }

      // and rotate it by the supplied angle
      axisX = GeometryConversion.RotateBy(axisX, axisZ, angle);

      // The rotated axis is normalized again so callers always get a unit vector.
      return axisX.Normalize();
    }

    #endregion

    #region Ref Axis and Justification conversions
    /// <summary>
    /// The tolerance is relative. It is widened by tol times |second|, so large values get a
    /// proportionally larger margin before first counts as smaller.
    /// </summary>
    internal static bool ISSMALLER(double first, double second, double tol = 0.00000001)
    {
      return first < second - (tol + tol * Math.Abs(second));
    }

    /// <summary>
    /// This compares the squared difference with tol, so the effective absolute tolerance is the
    /// square root of tol. With the default 0.0001, values count as equal when they differ by less
    /// than 0.01.
    /// </summary>
    internal static bool ISEQUAL(double first, double second, double tol = 0.0001)
    {
      return (first-second) * (first - second) < tol;  
    }

    /// <summary>
    /// Maps Revit's Y/Z justification to an Advance Steel reference axis. A mirrored member swaps
    /// left and right. Any combination not listed leaves eCenter.
    /// </summary>
    internal static GeomRefAxis ConvertToGeomRefAxis(bool isMirror, YJustification yjust, ZJustification zjust)
    {
      GeomRefAxis refAxis = GeomRefAxis.eCenter;
      switch (zjust)
      {
        case ZJustification.Top: // top
          if (yjust == YJustification.Left)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eTopRight;
            }
            else
            {
              refAxis = GeomRefAxis.eTopLeft;
            }
          }
          else if (yjust == YJustification.Center)
          {
            refAxis = GeomRefAxis.eTop;
          }
          else if (yjust == YJustification.Right)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eTopLeft;
            }
            else
            {
              refAxis = GeomRefAxis.eTopRight;
            }
          }
          else if (yjust == YJustification.Origin)
          {
            // Y Origin is treated as the centre along Y, so it maps the same way as Center.
            refAxis = GeomRefAxis.eTop;
          }
          break;
        case ZJustification.Center: // center
          if (yjust == YJustification.Left)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eMidRight;
            }
            else
            {
              refAxis = GeomRefAxis.eMidLeft;
            }
          }
          else if (yjust == YJustification.Center)
          {
            refAxis = GeomRefAxis.eCenter;
          }
          else if (yjust == YJustification.Right)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eMidLeft;
            }
            else
            {
              refAxis = GeomRefAxis.eMidRight;
            }
          }
          else if (yjust == YJustification.Origin)
          {
            refAxis = GeomRefAxis.eCenter;
          }
          break;
        // Z Origin behaves like Z Center, except that Origin/Origin maps to eContourCenter instead
        // of eCenter.
        case ZJustification.Origin: // origin
          if (yjust == YJustification.Left)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eMidRight;
            }
            else
            {
              refAxis = GeomRefAxis.eMidLeft;
            }
          }
          else if (yjust == YJustification.Center)
          {
            refAxis = GeomRefAxis.eCenter;
          }
          else if (yjust == YJustification.Origin)
          {
            refAxis = GeomRefAxis.eContourCenter;
          }
          else if (yjust == YJustification.Right)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eMidLeft;
            }
            else
            {
              refAxis = GeomRefAxis.eMidRight;
            }
          }
          break;
        case ZJustification.Bottom: // bottom
          if (yjust == YJustification.Left)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eBottomRight;
            }
            else
            {
              refAxis = GeomRefAxis.eBottomLeft;
            }
          }
          else if (yjust == YJustification.Center)
          {
            refAxis = GeomRefAxis.eBottom;
          }
          else if (yjust == YJustification.Right)
          {
            if (isMirror == true)
            {
              refAxis = GeomRefAxis.eBottomLeft;
            }
            else
            {
              refAxis = GeomRefAxis.eBottomRight;
            }
          }
          else if (yjust == YJustification.Origin)
          {
            refAxis = GeomRefAxis.eBottom;
          }
          break;
        default:
          break;
      }
      return refAxis;
    }

    /// <summary>
    /// This is the inverse of ConvertToGeomRefAxis. Because eCenter maps back to Center/Center, an
    /// Origin justification that was turned into eCenter or eTop does not round-trip to Origin.
    /// Only eContourCenter produces Origin/Origin.
    /// </summary>
    internal static void ConvertRefAxis2Justification(bool isMirror, GeomRefAxis refAxis, out YJustification yjust, out ZJustification zjust)
    {
      yjust = YJustification.Center;
      zjust = ZJustification.Center;
      switch (refAxis)
      {
        case GeomRefAxis.eContourCenter:
          {
            yjust = YJustification.Origin;
            zjust = ZJustification.Origin;
          }
          break;
        case GeomRefAxis.eTopLeft:
          {
            if (isMirror == true)
            {
              yjust = YJustification.Right;
            }
            else
            {
              yjust = YJustification.Left;
            }
            zjust = ZJustification.Top;
          }
          break;
        case GeomRefAxis.eTop:
          {
            zjust = ZJustification.Top;
            break;
          }
        case GeomRefAxis.eTopRight:
          {
            if (isMirror == true)
            {
              yjust = YJustification.Left;
            }
            else
            {
              yjust = YJustification.Right;
            }
            zjust = ZJustification.Top;
          }
          break;
        case GeomRefAxis.eMidLeft:
          {
            if (isMirror == true)
            {
              yjust = YJustification.Right;
            }
            else
            {
              yjust = YJustification.Left;
            }
          }
          break;
        case GeomRefAxis.eMidRight:
          {
            if (isMirror == true)
            {
              yjust = YJustification.Left;
            }
            else
            {
              yjust = YJustification.Right;
            }
          }
          break;
        case GeomRefAxis.eBottomLeft:
          {
            if (isMirror == true)
            {
              yjust = YJustification.Right;
            }
            else
            {
              yjust = YJustification.Left;
            }
            zjust = ZJustification.Bottom;
          }
          break;
        case GeomRefAxis.eBottom:
          {
            zjust = ZJustification.Bottom;
            break;
          }
        case GeomRefAxis.eBottomRight:
          {
            if (isMirror == true)
            {
              yjust = YJustification.Left;
            }
            else
            {
              yjust = YJustification.Right;
            }
            zjust = ZJustification.Bottom;
          }
          break;
        case GeomRefAxis.eCenter:
        default:
          break;
      }
    }

    /// <summary>
    /// Rotates the ref axis with an angle
    /// </summary>
    /// <param name="angle"></param>
    /// <param name="refAxis"></param>
    internal static void RotateReferenceAxis(double angle, ref GeomRefAxis refAxis)
    {
      // The angle is in degrees and is compared with a squared tolerance, so this matches 180
      // within about 0.01 degree.
      if (ISEQUAL(angle, 180, 0.0001))
      {
        // we do not rotate center or contour related reference axis
        if (refAxis == GeomRefAxis.eTopLeft)
        {
          refAxis = GeomRefAxis.eBottomLeft;
        }
        else if (refAxis == GeomRefAxis.eTopRight)
        {
          refAxis = GeomRefAxis.eBottomRight;
        }
        else if (refAxis == GeomRefAxis.eTop)
        {
          refAxis = GeomRefAxis.eBottom;
        }
        else if (refAxis == GeomRefAxis.eBottomLeft)
        {
          refAxis = GeomRefAxis.eTopLeft;
        }
        else if (refAxis == GeomRefAxis.eBottomRight)
        {
          refAxis = GeomRefAxis.eTopRight;
        }
        else if (refAxis == GeomRefAxis.eBottom)
        {
          refAxis = GeomRefAxis.eTop;
        }
      }
      else if (ISEQUAL(angle, 90, 0.0001))
      {
        // we do not rotate center or contour related reference axis
        if (refAxis == GeomRefAxis.eBottomRight)
        {
          refAxis = GeomRefAxis.eTopLeft;
        }
        else if (refAxis == GeomRefAxis.eBottom)
        {
          refAxis = GeomRefAxis.eMidLeft;
        }
        else if (refAxis == GeomRefAxis.eTopLeft)
        {
          refAxis = GeomRefAxis.eBottomRight;
        }
        else if (refAxis == GeomRefAxis.eTop)
        {
          refAxis = GeomRefAxis.eMidRight;
        }
        else if (refAxis == GeomRefAxis.eMidLeft)
        {
          refAxis = GeomRefAxis.eBottom;
        }
        else if (refAxis == GeomRefAxis.eMidRight)
        {
          refAxis = GeomRefAxis.eTop;
        }
      }
      else
      {
        // we do not rotate center or contour related reference axis
        if (refAxis == GeomRefAxis.eBottomRight)
        {
          refAxis = GeomRefAxis.eTopRight;
        }
        else if (refAxis == GeomRefAxis.eBottom)
        {
          refAxis = GeomRefAxis.eMidRight;
        }
        else if (refAxis == GeomRefAxis.eBottomLeft)
        {
          refAxis = GeomRefAxis.eBottomRight;
        }
        else if (refAxis == GeomRefAxis.eTopLeft)
        {
          refAxis = GeomRefAxis.eBottomLeft;
        }
        else if (refAxis == GeomRefAxis.eTop)
        {
          refAxis = GeomRefAxis.eMidLeft;
        }
        else if (refAxis == GeomRefAxis.eTopRight)
        {
          refAxis = GeomRefAxis.eTopLeft;
        }
        else if (refAxis == GeomRefAxis.eMidLeft)
        {
          refAxis = GeomRefAxis.eBottom;
        }
        else if (refAxis == GeomRefAxis.eMidRight)
        {
          refAxis = GeomRefAxis.eTop;
        }
      }
    }
    #endregion

    #region Rotation axis from Revit element (rotation logic)
    /// <summary>
    /// Returns the rotation for the specified column (for T and WF we need progressive rotation along element creation)
    /// </summary>
    /// <param name="element"></param>
    static internal double GetAngle(this FamilyInstance element)
    {
      // Non-columns return 0. For columns, tee-like shapes and Tapered_I return 90 and every other
      // section returns -90.
      double angle = 0;
      if (element.IsColumn())
      {
        string shape = string.Empty;
        var elementType = element.Symbol;
        if (elementType != null && elementType.CanHaveStructuralSection())
        {
          StructuralSectionShape profileShape = elementType.Family.StructuralSectionShape;
          if (profileShape == StructuralSectionShape.Tapered_I)
          {
            // The "W" and "T" strings are only tags used for the check below.
            shape = "W";
          }
          else if (profileShape == StructuralSectionShape.Tee || profileShape == StructuralSectionShape.Double_Tee)
          {
            shape = "T";
          }
        }

        if (shape == "W" || shape == "T")
        {
          angle = 90;
        }
        else
        {
          angle = -90;
        }
      }

      return angle;
    }
    #endregion

    #region Material lookup and mapping
    /// <summary>
    /// Registers a RVT material externally for a given element and returns its ID 
    /// </summary>
    /// <param name="materialGuid"></param>
    /// <param name="doc"></param>
    /// <returns></returns>
    internal static string RegisterMaterialForASElement(string materialGuid, Document doc)
    {
      // Resolves the material by unique id and always registers it if it is not already in the
      // external map. An unknown id passes InvalidElementId, which makes the result empty.
      ElementId materialElemId = ElementId.InvalidElementId;
      Material revitMaterial = doc.GetElement(materialGuid) as Material;
      if (revitMaterial != null)
      {
        materialElemId = revitMaterial.Id;
      }
      return GetMaterialForASElement(materialElemId, doc, true);
    }

    /// <summary>
    /// Returns the RVT element material (RVT Material) to be assigned to a AS element
    /// First, we take the element's material. If null, then the document material
    /// </summary>
    /// <param name="rvtMaterialId"></param>
    /// <param name="doc"></param>
    /// <param name="bRegisterIfNotFound"></param>
    /// <returns>material guid in string or empty is no material</returns>
    internal static string GetMaterialForASElement(ElementId rvtMaterialId, Document doc, bool bRegisterIfNotFound = false)
    {
      // The result is an empty string for an invalid id, for a missing material, or when the
      // material is unregistered and registration is not requested.
      string matGuid = string.Empty;
      if (rvtMaterialId == ElementId.InvalidElementId)
      {
        return matGuid;
      }

      string externalMat = RevitAPISteel.SteelElementProperties.GetExternalMaterial(doc, rvtMaterialId);

      // check if this material is registered
      var revitMaterial = doc.GetElement(rvtMaterialId) as Material;
      if (revitMaterial != null)
      {
        if (string.IsNullOrEmpty(externalMat) == true)
        {
          if (bRegisterIfNotFound == true)
          {
            RevitAPISteel.SteelElementProperties.RegisterMaterial(doc, rvtMaterialId, revitMaterial.UniqueId);
            // After registration the external id is the material's UniqueId, which is the same
            // value the mapped branch expects.
            matGuid = revitMaterial.UniqueId;
          }
          else
          {
            SCAssert.Assert(false, "AS material not registered in maps");
          }
        }
        else
        {
          SCAssert.Assert(externalMat == revitMaterial.UniqueId, "Material from maps differs from Revit one!");

          matGuid = externalMat;
        }
      }
      else
        SCAssert.Assert(false, "No Revit material!");

      return matGuid;
    }

    /// <summary>
    /// Returns the structural material only if it has a structural asset that resolves to a
    /// PropertySetElement. A material without physical properties yields null, as if no material
    /// were set.
    /// </summary>
    internal static Material GetStructuralMaterialParamValue(Element element, Document doc)
    {
      if (element == null)
      {
        return null;
      }

      var param = element.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_PARAM);
      if (param != null)
      {
        var paramElem = doc.GetElement(param.AsElementId());
        if (paramElem != null && paramElem is Material)
        {
          var revitMaterial = paramElem as Material;
          if (revitMaterial.StructuralAssetId != ElementId.InvalidElementId)
          {
            var revitAsset = doc.GetElement(revitMaterial.StructuralAssetId) as PropertySetElement;
            if (revitAsset != null)
            {
              return revitMaterial;
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Returns structural material of an element or element type
    /// </summary>
    /// <param name="element"></param>
    /// <param name="doc"></param>
    /// <param name="matId"></param>
    /// <returns>Material unique id as string</returns>
    internal static string GetMaterial(Element element, Document doc, out ElementId matId)
    {
      // The instance parameter is checked first and the type parameter second, so a material set
      // on the instance overrides the type's material.
      string materialId = string.Empty;
      matId = ElementId.InvalidElementId;

      Material revitMaterial = null;
      revitMaterial = GetStructuralMaterialParamValue(element, doc); //first try element
      if (revitMaterial == null)
      {
        // element is dereferenced here, so a null element throws instead of returning empty, even
        // though the helper above accepts null.
        Element elementType = doc.GetElement(element.GetTypeId());
        if (elementType != null)
        {
          revitMaterial = GetStructuralMaterialParamValue(elementType, doc); //try element type
        }
      }

      if (revitMaterial != null)
      {
        materialId = revitMaterial.UniqueId;
        matId = revitMaterial.Id;

        // The external map is consulted only when the UniqueId is empty.
        if (string.IsNullOrEmpty(materialId) == true)
        {
          materialId = RevitAPISteel.SteelElementProperties.GetExternalMaterial(doc, matId);
          SCAssert.Assert(string.IsNullOrEmpty(materialId) == false, "Material for AS element not registered in map!");
        }
      }

      return materialId;
    }
    #endregion

    #region Reference line / element footprint
    /// <summary>
    /// Builds the largest edge loop of a wall's exterior face or a floor's bottom face, projected
    /// onto the mid-plane of the element. The returned offset is minus half the thickness. Elements
    /// that are neither walls nor floors give an empty contour and offset 0.
    /// </summary>
    internal static void GetContourFromElement(Element element, out Polyline3d contour, out double offset)
    {
      contour = new Polyline3d();

      // the output value
      offset = 0;

      // nothing to do
      if (element == null)
      {
        return;
      }

      // the parameter that holds the offset value
      Parameter offsetParam = null;
      IList<Reference> planarRefs = null;

      // the logic for now will just grab the first available planar face (currently used by walls and floors)
      try
      {
        if (element is Wall)
        {
          planarRefs = HostObjectUtils.GetSideFaces(element as Wall, ShellLayerType.Exterior);

          // the wall offset param
          offsetParam = (element as Wall).WallType.get_Parameter(BuiltInParameter.WALL_ATTR_WIDTH_PARAM);
        }
        else if (element is Floor)
        {
          planarRefs = HostObjectUtils.GetBottomFaces(element as Floor);

          // the floor offset param
          offsetParam = (element as Floor).FloorType.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM);
        }

        if (planarRefs != null)
        {
          if (planarRefs.Count > 0)
          {
            GeometryObject geomObject = element.GetGeometryObjectFromReference(planarRefs[0]);
            if (geomObject != null)
            {
              if (geomObject is PlanarFace)
              {
                PlanarFace planarFace = geomObject as PlanarFace;

                // use any point on the planar face to calculate its normal
                BoundingBoxUV bbox = planarFace.GetBoundingBox();
                // The normal is sampled at the centre of the UV box. This is enough because a
                // planar face has the same normal everywhere.
                UV mid = bbox.Min + 0.5 * (bbox.Max - bbox.Min);
                Vector3d normal = planarFace.ComputeNormal(mid).ToVector().Normalize();

                // create the plane which will contin the contour
                Autodesk.AdvanceSteel.Geometry.Plane plane = new Autodesk.AdvanceSteel.Geometry.Plane(planarFace.Origin.ToPoint(), normal);

                // the total planar (contour) offset (need to move the plane half its value towards the other face, against its normal direction)
                double totalOffset = 0;
                if (offsetParam != null)
                {
                  totalOffset = offsetParam.AsDouble();
                }

                // move the plane to have the contour localized in the middle
                Matrix3d matrix = new Matrix3d();
                // The plane is moved by half the thickness against the face normal, from the outer
                // face toward the middle. For example, a wall width of 0.8 moves it by 0.4.
                matrix.SetToTranslation(-totalOffset / 2 * normal);
                plane.TransformBy(matrix);

                System.Collections.Generic.List<Polyline3d> polys = new System.Collections.Generic.List<Polyline3d>();

                // check all closed profile loops
                foreach (EdgeArray edgeArray in planarFace.EdgeLoops)
                {
                  // convert the edges into a CurveArray
                  CurveArray curveArray = new CurveArray();
                  foreach (Edge edge in edgeArray)
                  {
                    curveArray.Append(edge.AsCurve());
                  }

                  // convert the RVT profile into a Polyline3d
                  Polyline3d profile = curveArray.ToPolyline(false).ScaleToFeet();

                  // if all ok, project the line along the computed plane
                  if (profile != null)
                  {
                    profile.Project(plane, profile.Normal);

                    polys.Add(profile);
                  }
                }

                // keep only the profile with the max area (by using a simple linq query)
                polys = polys.OrderByDescending(x => x.Area).ToList();

                // get the first polyline (the one with the highest area)
                if (polys.Count > 0)
                {
                  contour = polys[0];
                }

                // The offset is set even when no loop produced a polyline. In that case the caller
                // gets an empty contour together with a nonzero offset.
                offset = -totalOffset / 2;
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

    /// <summary>
    /// Returns the contour from the family with the specified normal direction (needed because of symmetrical z/y directions)
    /// </summary>
    /// <param name="symbol"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    internal static Polyline3d GetContourByDirection(FamilySymbol symbol, XYZ direction)
    {
      // Returns the first outer loop of a symbol face whose normal matches the direction. If
      // several solids have a matching face, the last one found wins.
      if (symbol == null)
      {
        return null;
      }

      Polyline3d contour = null;

      try
      {
        Options geomOptions = new Options();
        geomOptions.DetailLevel = ViewDetailLevel.Fine;
        // Non-visible geometry is included so that solids hidden at this detail level are still
        // searched.
        geomOptions.IncludeNonVisibleObjects = true;

        GeometryElement geomElement = symbol.get_Geometry(geomOptions);
        if (geomElement != null)
        {
          IEnumerable<Solid> solids = geomElement.OfType<Solid>().Where(x => x != null && x.Faces.Size > 0 && x.Edges.Size > 0);
          foreach (Solid solid in solids)
          {
            // find the face we need
            Face faceToProcess = null;

            IEnumerable<Face> faces = solid.Faces.OfType<Face>();
            foreach (Face face in faces)
            {
              // get the normal
              BoundingBoxUV bbox = face.GetBoundingBox();
              UV mid = bbox.Min + 0.5 * (bbox.Max - bbox.Min);
              XYZ faceNormal = face.ComputeNormal(mid);

              if (Utils.Utils.IsXYZSame(faceNormal, direction))
              {
                faceToProcess = face;
                break;
              }
            }

            // construct the polyline
            if (faceToProcess != null)
            {
              // Only loop 0 is converted. It is treated as the outer boundary, so inner loops are
              // ignored.
              EdgeArray edgeArray = faceToProcess.EdgeLoops.get_Item(0);
              CurveArray curveArray = new CurveArray();
              foreach (Edge edge in edgeArray)
              {
                curveArray.Append(edge.AsCurve());
              }

              // create contour
              contour = GeometryConversion.ToPolyline(curveArray, false);
            }
          }
        }
      }
      catch (Exception e)
      {
        SCAssert.Assert(false, e);
      }

      return contour;
    }
    #endregion

    #region Elements solid GetPlanarFace
    /// <summary>
    /// Returns the highest horizontal face, or the lowest one when bTopFace is false. Faces facing
    /// up and faces facing down are both candidates. Returns null if there are no horizontal faces.
    /// </summary>
    static internal PlanarFace GetPlanarFace(Solid solid, bool bTopFace)
    {
      if (solid == null)
      {
        return null;
      }

      // the required face
      PlanarFace returnedFace = null;
      try
      {
        // get all faces
        var allFaces = solid.Faces.OfType<PlanarFace>().ToList();
        foreach (PlanarFace face in allFaces)
        {
          // face normal
          XYZ faceNormal = face.ComputeNormal(face.GetBoundingBox().Min.Add(face.GetBoundingBox().Max).Divide(2));
          if (faceNormal.IsAlmostEqualTo(XYZ.BasisZ) || faceNormal.Negate().IsAlmostEqualTo(XYZ.BasisZ))
          {
            if (returnedFace == null)
            {
              returnedFace = face;
            }
            else if (returnedFace != null)
            {
              // we grab the top or bottom face point
              if ((bTopFace == true && face.Origin.Z > returnedFace.Origin.Z) ||
                (bTopFace == false && face.Origin.Z < returnedFace.Origin.Z))
              {
                returnedFace = face;
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        SCAssert.Assert(false, e);
      }

      return returnedFace;
    }
    #endregion

    #region RC Elements
    /// <summary>
    /// Gets rectangular section size (height x width) for supported RC elements (floor/wall/column/beam).
    /// Values are internal revit units and you need to call <see cref="Autodesk.SteelConnections.ASRvtGeomConversions.GeometryConversion.ScaleToMM"/> to convert to mm 
    /// </summary>
    internal static bool GetConcreteSectionInformation(Element element, out double width, out double height)
    {
      // -1 marks a dimension as not yet found. Both values end up in mm, despite what the summary
      // says.
      height = width = -1;

      // Try rectangular elements first.
      // First we check text representation of the family. 
      string name = element.Name.ToUpperInvariant();

      // see if we can get some info from parameters
      var widthParam = element.LookupParameter("b");
      if (widthParam != null)
      {
        width = widthParam.GetParameterValue<double>().ScaleToMM();
      }

      var heightParam = element.LookupParameter("h");
      if (heightParam != null)
      {
        height = heightParam.GetParameterValue<double>().ScaleToMM();
      }
      else
      {
        heightParam = element.LookupParameter("d");
        if (heightParam != null)
        {
          height = heightParam.GetParameterValue<double>().ScaleToMM();
        }
        else
        {
          if (widthParam != null)
          {
            // if only width exists then we assume: HAVE TO use support text cases or some logic
            if (name.Contains("X"))
            {
              // dimensions of the section in mm
              height = widthParam.GetParameterValue<double>().ScaleToMM();
            }
            else
            {
              // always square if not dimensions found in string
              height = width;
            }
          }
        }
      }

      // fallback = string processing
      if (width == -1 || height == -1) // maybe need to allow only one null value
      {
        // Matches a leading "<number> x <number>" in the upper-cased name. For example, "12 X 24"
        // gives width 12 and height 24.
        Regex regex = new Regex(@"^(\d\d*)\s*[xX]\s*(\d\d*)\s*\w*");
        Match match = regex.Match(name);

        // Try square elements. They don't have all dimensions specified in name
        // so we need to read some other data
        if (match.Success == true)
        {
          int groupsCount = match.Groups.Count;
          // The pattern always has two groups, so on success this count is 3.
          if (groupsCount < 3)
          {
            return false;
          }

          // Width and height are in inches. Convert them to mm.
          Group groupWidth = match.Groups[1];
          Group groupHeight = match.Groups[2];
          Double.TryParse(groupWidth.ToString(), out width);
          Double.TryParse(groupHeight.ToString(), out height);

          if (width <= 0)
          {
            width = height;
          }
          else if (height <= 0)
          {
            height = width;
          }

          // The name values are read as inches. For example, 12 is 12 x 25.4 = 304.8 mm.
          width = width * 25.4;
          height = height * 25.4;
        }
      }

      // make sure values are positive
      if (width <= 0)
      {
        width = 200;
      }
      
      if (height <= 0)
      {
        height = 200;
      }

      return true;
    }
    #endregion

    #region MsgData
    static internal string ReadUPS_PRP(int promptNumber)
    {
      string uPromptText = string.Empty;
      try
      {
        uPromptText = Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess.AstCrtlDb.Instance.readUPS_PRP(promptNumber);
      }
      catch (Exception e)
      {
        SCAssert.Assert(false, e);
      }

      return uPromptText;
    }
    #endregion

    #region Serialization/deserialization
    /// <summary>
    /// Serializes a given class instance
    /// </summary>
    /// <typeparam name="T"></typeparam
    /// <param name="fileName"></param>
    /// <param name="inputObject"></param>
    static internal void Serialize<T>(string fileName, T inputObject)
    {
      // A null or empty file name does nothing. An existing file is overwritten.
      if (string.IsNullOrEmpty(fileName))
        return;
      XmlSerializer reader = new XmlSerializer(typeof(T));
      using (TextWriter writer = new StreamWriter(fileName))
      {
        reader.Serialize(writer, inputObject);
      }
    }

    /// <summary>
    /// Deserializes a given class instance
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="fileName"></param>
    static internal T Deserialize<T>(string fileName) where T : class
    {
      // A missing file returns null instead of throwing. A file that cannot be parsed still throws
      // from Deserialize.
      if (string.IsNullOrEmpty(fileName) || File.Exists(fileName) == false)
        return default(T);

      using (var stream = File.OpenRead(fileName))
      {
        XmlSerializer deserializer = new XmlSerializer(typeof(T));
        return deserializer.Deserialize(stream) as T;
      }
    }
    #endregion

    #region Environment variable for Steel Connections Addin
    static string GetAddinPath()
    {
      // The trailing ";" lets this string be prepended directly to PATH and also be found with
      // Contains.
      var envPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + ";";
      return envPath;
    }

    /// <summary>
    /// Prepends the add-in folder only if it is not already on PATH, so calling this repeatedly is
    /// harmless. The change affects this process only.
    /// </summary>
    static internal void EnsureAddinEnvironmentSet()
    {
      string prevPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
      string requiredPath = GetAddinPath();
      if (!prevPath.Contains(requiredPath))
      {
        Environment.SetEnvironmentVariable("PATH", requiredPath + prevPath, EnvironmentVariableTarget.Process);      
      }
    }
    
    // explicitly adds the current addin's path to the PATH environment variable for extended dependency resolution
    static internal void SetAddinEnvironment()
    {
      // Prepends on the first call only, without checking whether the folder is already present.
      if (bEnvSet == false)
      {
        bEnvSet = true;
        string prevPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
        string requiredPath = GetAddinPath();
        Environment.SetEnvironmentVariable("PATH", requiredPath + prevPath, EnvironmentVariableTarget.Process);
      }
    }
    #endregion

    #region Generic Swap
    static internal void SwapValues<T>(ref T first, ref T second)
    {
      T aux = first;
      first = second;
      second = aux;
    }
    #endregion

    static internal string GetOrCreateUserApplicationPath()
    {
      // The folder name is fixed and does not depend on the running Revit version.
      string uApplicationDataAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Autodesk\SteelConnections\2018";

      if (!Directory.Exists(uApplicationDataAppFolder))
      {
        Directory.CreateDirectory(uApplicationDataAppFolder);
      }

      return uApplicationDataAppFolder;
    }

    #region Connections Support
    /// <summary>
    /// Creates a user auto connection object from family connection type data 
    /// </summary>
    /// <param name="connTypeId"></param>
    /// <param name="connInput"></param>
    /// <returns></returns>
    internal static Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject CreateConnectionByType(Document doc,
      ElementId connTypeId,
      List<Tuple<Autodesk.AdvanceSteel.CADAccess.FilerObject, Point3d>> connInput)
    {
      // If the type is missing, or is neither detailed nor custom, the object is created with an
      // empty command and a null filer.
      Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject retObj = null;
      Autodesk.AdvanceSteel.ConstructionTypes.IFiler connFiler = null;

      string connTypeCmd = string.Empty;
      StructuralConnectionHandlerType connType = doc.GetElement(connTypeId) as StructuralConnectionHandlerType;
      if (connType != null)
      {
        // select connection family
        if (connType.IsDetailed() || connType.IsCustom())
        {
          connTypeCmd = ConnectionTypesContainer.Instance.GetConnectionByType(connType.ConnectionGuid).Command;

          // Get connection filer buffer
          int bufferSize = (connType as StructuralConnectionHandlerType).GetDetailedParametersBufferSize();
          // A zero buffer size means there are no saved parameters, and the filer stays null.
          if (bufferSize != 0)
          {
            using (Autodesk.SteelConnectionsDB.Utils.MarshalBufferManager bufferManager =
              new Autodesk.SteelConnectionsDB.Utils.MarshalBufferManager(bufferSize))
            {
              // Get filer serialized data
              connType.GetDetailedParameters(bufferManager.Buffer, bufferSize);

              // deserialize now
              int bufferOffset = 0;
              connFiler = Autodesk.SteelConnectionsDB.Utils.SteelModelUtilities.DeserializeFiler(bufferManager.GetBytes(), ref bufferOffset);
            }
          }
        }
      }

      // create connection
      retObj = new Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject(connTypeCmd, connInput, connFiler, null);
      return retObj;
    }

    /// <summary>
    /// Creates a user auto connection object from family connection type data 
    /// </summary>
    /// <param name="connTypeId"></param>
    /// <param name="connInput"></param>
    /// <returns></returns>
    internal static System.Guid CreateConnectionByType2(Document doc, 
      ElementId connTypeId,
      List<Tuple<System.Guid, Point3d>> connInput,
      bool bSync)
    {
      System.Guid retVal = System.Guid.Empty;

      StructuralConnectionHandler resultObj = null;

      SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
      if (attachments != null)
      {
        RvtExtLink rel = attachments.RevitLink;
        if (rel != null)
        {
          StructuralConnectionHandlerType connType = doc.GetElement(connTypeId) as StructuralConnectionHandlerType;
          if (connType != null)
          {
            // select connection family
            if (connType.IsDetailed() || connType.IsCustom())
            {
              List<ElementId> elemIds = new List<ElementId>();
              foreach (var element in connInput)
              {
                ElementId revitElemId = rel.GetRevitId(element.Item1);
                if (ElementId.InvalidElementId != revitElemId)
                {
                  elemIds.Add(revitElemId);
                }
              }

              // All input members must resolve. A partial set would connect the wrong members, so
              // no connection is created in that case.
              if (connInput.Count == elemIds.Count)
              {
                if (bSync == true)
                {
                  // force the sync to execute regardless of any other currently in progress tasks!
                  var modelSyncState = SteelModelSyncState.GetState(doc);
                  // If there is no sync state, nothing is created even though bSync was requested.
                  if (modelSyncState != null)
                  {
                    // ScopedReset sets ForceSyncExecution to true for the duration of the call and
                    // restores the previous value on dispose, even if an exception is thrown.
                    using (var reset = new ScopedReset<bool>(() => { return SteelModelSyncState.GetState(doc).ForceSyncExecution; },
                                                           (value) => { SteelModelSyncState.GetState(doc).ForceSyncExecution = value; },
                                                           true))
                    {
                      resultObj = CreateConnectionByTypeImpl(doc, elemIds, connTypeId, connInput);
                    }
                  }
                }
                else
                {
                  resultObj = CreateConnectionByTypeImpl(doc, elemIds, connTypeId, connInput);
                }
              }

              if (resultObj != null)
              {
                retVal = RevitAPISteel.SteelElementProperties.GetExternalId(doc, resultObj.Id);
              }
            }
          }
        }
      }

      return retVal;
    }

    /// <summary>
    /// elemIds must match connInput one-to-one and in the same order. Element 0 and connInput[0]
    /// are assumed to be the same member.
    /// </summary>
    private static StructuralConnectionHandler CreateConnectionByTypeImpl(Document doc,
      List<ElementId> elemIds,
      ElementId connTypeId,
      List<Tuple<System.Guid, Point3d>> connInput)
    {
      StructuralConnectionHandler connHandler = StructuralConnectionHandler.CreateGenericConnection(doc, elemIds);
      if (connHandler != null)
      {
        // for one element we need to set the start or end index
        if (connInput.Count == 1)
        {
          var singleElem = doc.GetElement(elemIds[0]) as FamilyInstance;
          XYZ startPoint, endPoint;
          GetEndPoints(singleElem, doc, out startPoint, out endPoint);

          Point3d start = startPoint.ToPoint();
          Point3d end = endPoint.ToPoint();

          // change scale!
          Point3d onTheElem = connInput[0].Item2.ScaleToFeet();

          // if the point where the user clicked us closer to end1 then assign index 0 else 1
          if (onTheElem.DistanceTo(start) < onTheElem.DistanceTo(end))
          {
            connHandler.SingleElementEndIndex = 0;
          }
          else
          {
            connHandler.SingleElementEndIndex = 1;
          }
        }

        // change type now
        connHandler.ChangeTypeId(connTypeId);
      }

      return connHandler;
    }
    #endregion

    #region Change type test
    /// <summary>
    /// check for element change type in the Revit Transactions History Stack
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="steelElemId"></param>
    /// <param name="changeType"></param>
    /// <returns></returns>
    static internal bool IsTaskOfTypeXInProgressForSteelElement(Document doc, Guid steelElemId, SteelElementChangeType changeType)
    {
      // Returns true if any queued ChangesFromRvt task holds a change of the given type that
      // targets this steel element.
      bool inProgress = false;

      SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(doc);
      Tasks.TasksQueue taskStack = attachments.Tasks;
      foreach (var taskItem in taskStack.Tasks)
      {
        ChangesFromRvt changesTask = taskItem as ChangesFromRvt;
        if (changesTask != null)
        {
          foreach (ChangeInfo_BasicChange changeInfo in changesTask.Changes)
          {
            if (changeInfo.ChangeType == changeType)
            {
              if (changeInfo.TargetSteelElementIds.Contains(steelElemId))
              {
                inProgress = true;
                // This break only leaves the inner loop, and the outer loop keeps scanning. The
                // result is still correct because inProgress is never reset.
                break;
              }
            }
          }
        }
      }

      return inProgress;
    }
    #endregion

    #region Profile processing
    /// <summary>
    /// Checks if a profile has the same fillet radius at all corners
    /// </summary>
    static internal bool HasIdenticalRadiusAtAllCorners(Polyline3d polyline, out double radius)
    {
      bool yesNo = true;
      radius = 0;

      VertexInfo[] vertInfos = polyline.VertexInformation;
      var vertInfosCount = vertInfos.Length;
      if (vertInfosCount > 0)
      {
        List<double> radiusList = new List<double>();
        List<Vector3d> v2NormList = new List<Vector3d>();
        List<double> lenBiggCurve = new List<double>();
        List<int> indexBiggCurve = new List<int>();
        for (int i = 0; i < vertInfosCount; i++)
        {
          if (vertInfos[i].Type == VertexInfo.VertexInfoType.FILLET_VERTEX)
          {
            indexBiggCurve.Add(i);
            radiusList.Add(vertInfos[i].Radius);
            v2NormList.Add(vertInfos[i].Normal.Normalize());
            // An arc length is only added if a curve exists at that index. A null curve would
            // shift lenBiggCurve against the other lists.
            Curve3d spTch = polyline.GetCurveAt(i);
            if (spTch != null)
            {
              lenBiggCurve.Add(spTch.GetLength());
            }
          }
        }

        int radiusListCount = radiusList.Count();
        if (radiusListCount > 0 && radiusListCount <= 2) // only one or two chamfer is not suported (yet)
        {
          yesNo = false;
        }
        else if (radiusListCount > 2)
        {
          for (int i = 0; i < radiusListCount; ++i)
          {
            // The index wraps around, so the last fillet is compared with the first.
            int indexNext = (i + 1 + radiusListCount) % radiusListCount;
            double dotVertexes = v2NormList[i].DotProduct(v2NormList[indexNext]);
            bool consecutives = (Math.Abs(indexBiggCurve[i] - indexBiggCurve[indexNext]) == 2)
              || (indexNext == 0 && Math.Abs(indexBiggCurve[i] - indexBiggCurve[indexNext]) == vertInfosCount - 2);

            //check if the dot product is 1 and if radius are same and if there are arcs between big curve using index
            if (consecutives == false || MathComparisonUtils.IsAlmostEqual(dotVertexes, 1) == false ||
              MathComparisonUtils.IsAlmostEqual(radiusList[i], radiusList[indexNext]) == false ||
              MathComparisonUtils.IsAlmostEqual(lenBiggCurve[i], lenBiggCurve[indexNext]) == false)
            {
              yesNo = false;
              break;
            }
          }

          if (yesNo == true)
          {
            radius = radiusList[0];
          }
        }
      }

      return yesNo;
    }
    #endregion

    #region Utils
    /// <summary>
    /// Collects the steel ids of the other members that share a connection with this element.
    /// Drivers whose handle is this element's own handle, or that have no mapped id, are skipped.
    /// </summary>
    static internal IEnumerable<Guid> GetConnectedObjects(RvtExtLink rel, Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement atomi)
    {
      List<Guid> retValues = new List<Guid>();

      if (null != atomi)
      {
        Autodesk.AdvanceSteel.Connection.Connection connect = atomi.GetConnection();

        if (null != connect)
        {
          string handleBeam = atomi.Handle;
          int numberOfDriven = connect.NumberOfDrivenConObj;
          for (int j = 0; j < numberOfDriven; j++)
          {
            Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject passiveCO = connect.GetDrivenConObj(j);
            if (null != passiveCO)
            {
              Autodesk.AdvanceSteel.ConstructionTypes.ConnectionConstructionObject connCO = passiveCO as Autodesk.AdvanceSteel.ConstructionTypes.ConnectionConstructionObject;
              if (null != connCO)
              {
                // in future we might check for BO derived types here
                IEnumerable<Autodesk.AdvanceSteel.CADLink.Database.ObjectId> drivers = connCO.Drivers;
                if (drivers != null && drivers.Any())
                {
                  // Each connection object is expected to have exactly two drivers, this element
                  // and the other member.
                  SCAssert.Assert(2 == drivers.Count(), "Wrong assumption about concon drivers?");
                  foreach (Autodesk.AdvanceSteel.CADLink.Database.ObjectId driver in drivers)
                  {
                    string handle = driver.Handle;
                    if (!string.Equals(handle, handleBeam))
                    {
                      Guid steelId = rel.GetExtUniqueId(handle);
                      if (Guid.Empty != steelId)
                      {
                        retValues.Add(steelId);
                      }
                    }
                  }
                }
              }
              else
              {
                SCAssert.Assert(false, "Wrong assumption here? What type of object is this?");
              }
            }
          }
        }
      }

      return retValues;
    }
    #endregion
  }
}
