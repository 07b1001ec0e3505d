/*
 * Derives steel connection geometry for Revit family instances: member centre lines, section
 * contours in several coordinate systems, section rotation angles, faces picked by normal, and
 * parameter edits that lengthen columns or extend and cope beams. Every coordinate change goes
 * through TransformXYZ, which maps between global, connection and element systems. The connection
 * system lives in TransformObj, so SetConnectionLCS must run before any call that converts to or
 * from ELCS.connection, such as GetAngleOfEl or GetAngleOfCurveInConnection. The element system
 * comes from each REXElement's dblTransform. Angle analysis takes a contour in connection
 * coordinates, makes it clockwise, then rotates its vertex order until its edge lengths match the
 * section's dimensions.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;

namespace REX.Common.Revit.Steel.Connections;
using Math = System.Math;

public partial class RexRevitConnectionAnalyzer
{
    /// <summary>
    /// Reached only to get the active document, where level and material element ids are resolved.
    /// </summary>
    private readonly ExternalCommandData CommandData;
    /// <summary>
    /// Connection coordinate system read by TransformXYZ for every conversion involving
    /// ELCS.connection, and by FixLocationDue2Box when Zproject is set; it stays null until
    /// SetConnectionLCS is called.
    /// </summary>
    public TransformDbl TransformObj;

    public RexRevitConnectionAnalyzer(ExternalCommandData cd)
    {
        CommandData = cd;
    }

    /// <summary>
    /// Returns false for unsupported cases. A LocationCurve is tested before StructuralType, so any
    /// curve-located instance, column or not, takes the first branch, and only straight lines
    /// succeed there. Point-located columns take their Z range from levels and offsets. Footings
    /// use their element box. A point-located instance that is neither column nor footing returns
    /// false.
    /// </summary>
    public bool GetGlobalCenterLineLocationBased(FamilyInstance FamInstElement, REXElement el, out REXxyz ptStart,
        out REXxyz ptEnd, bool fixDue2Box, bool Zproject)
    {
        ptStart = new REXxyz();
        ptEnd = new REXxyz();

        if (FamInstElement.Location is LocationCurve lp)
        {
            if (lp.Curve is Line lineElement)
            {
                ptStart = null;
                ptEnd = null;

                if (lineElement == null)
                {
                    return false;
                }

                //linia srodkowa belki
                ptStart = GetREXxyz(lineElement.GetEndPoint(0));
                ptEnd = GetREXxyz(lineElement.GetEndPoint(1));

                // FixLocationDue2Box moves ptStart and ptEnd in place, so the caller sees the
                // shifted points. Its return value then decides the result.
                if (fixDue2Box)
                {
                    return FixLocationDue2Box(el, ptStart, ptEnd, Zproject);
                }

                return true;
            }

            return false;
        }

        if (FamInstElement.StructuralType == StructuralType.Column)
        {
            if (FamInstElement.Location is LocationPoint lpn)
            {
                Parameter PoziomStartowy =
                    FamInstElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                Parameter OffstStartowy =
                    FamInstElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                Parameter PoziomKoncowy =
                    FamInstElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                Parameter OffstKoncowy =
                    FamInstElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);

                var valueStart = PoziomStartowy.AsElementId();
                var valueEnd = PoziomKoncowy.AsElementId();

                // Each end height is the level's ProjectElevation plus its offset; for example, a
                // base level at 10.0 with offset 0.5 gives z0 = 10.5.
                var levelStart = CommandData.Application.ActiveUIDocument.Document.GetElement(valueStart) as Level;

                var z1 = (CommandData.Application.ActiveUIDocument.Document.GetElement(valueEnd) as Level)
                    .ProjectElevation + OffstKoncowy.AsDouble();
                var z0 = levelStart.ProjectElevation + OffstStartowy.AsDouble();

                ptStart = new REXxyz(lpn.Point.X, lpn.Point.Y, z0);
                ptEnd = new REXxyz(lpn.Point.X, lpn.Point.Y, z1);

                if (fixDue2Box)
                {
                    // Columns are always fixed against the box without projecting onto the
                    // connection XY plane.
                    return FixLocationDue2Box(el, ptStart, ptEnd, false);
                }

                return true;
            }
        }
        else if (FamInstElement.StructuralType == StructuralType.Footing)
        {
            // dblBox holds min x, y, z at indices 0..2 and max x, y, z at indices 3..5, in element
            // coordinates.
            var xrange = el.dblBox[0];
            var yrange = el.dblBox[1];
            var zmin = el.dblBox[2];
            var xrange2 = el.dblBox[3];
            var yrange2 = el.dblBox[4];
            var zmax = el.dblBox[5];

            var xmiddle = 0.5 * (xrange + xrange2);
            var ymiddle = 0.5 * (yrange + yrange2);

            // The footing axis runs vertically through the box centre, from zmin to zmax, and is
            // then moved to global coordinates.
            ptStart = TransformXYZ(el, new REXxyz(xmiddle, ymiddle, zmin), ELCS.element, ELCS.global);
            ptEnd = TransformXYZ(el, new REXxyz(xmiddle, ymiddle, zmax), ELCS.element, ELCS.global);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Stores the connection frame that later TransformXYZ calls use. The vectors are copied as
    /// arrays, so later changes to X, Y, Z or Origin do not affect it.
    /// </summary>
    public void SetConnectionLCS(REXxyz X, REXxyz Y, REXxyz Z, REXxyz Origin)
    {
        TransformObj = new TransformDbl
        {
            BasisX = X.getDblArray(),
            BasisY = Y.getDblArray(),
            BasisZ = Z.getDblArray(),
            Origin = Origin.getDblArray()
        };
    }

    /// <summary>
    /// Works in el's element coordinates, where the profile is placed in the XY plane. It returns
    /// false unless exactly one end of the segment ptElemInt→ptElemOut lies inside the profile. It
    /// then finds the first contour edge the segment crosses. Through that crossing it builds a
    /// line along el's axis that spans the axial coordinates of ptMainStart and ptMainEnd, and
    /// returns it through those refs in lcs.
    /// </summary>
    public bool GetLocLineOnProfInterWithEl(REXElement el, ref REXxyz ptElemInt, ref REXxyz ptElemOut, ref REXxyz ptMainStart,
        ref REXxyz ptMainEnd, ref bool reverse, ELCS lcs)
    {
        var pt1 = new REXxyz(ptMainStart);
        var pt2 = new REXxyz(ptMainEnd);

        pt1 = TransformXYZ(el, pt1, ELCS.global, ELCS.element);
        pt2 = TransformXYZ(el, pt2, ELCS.global, ELCS.element);

        var contAsRex = GetProfile(el, false, ELCS.element);
        var cont = GetDblArray(contAsRex);

        var ptElInt = TransformXYZ(el, ptElemInt.getDblArray(), ELCS.global, ELCS.element);
        var ptElOut = TransformXYZ(el, ptElemOut.getDblArray(), ELCS.global, ELCS.element);

        // Column contours lie in the element YZ plane, with the axis along X. The (x,y,z)→(y,z,x)
        // mapping moves them into XY, so the same 2D tests serve both member types.
        if (el.typeElement == REXElementType.Column)
        {
            for (var jj = 0; jj < contAsRex.Count; jj++)
            {
                var pnt = GetElementPointForXYOperation(REXElementType.Column, contAsRex[jj].getDblArray());
                cont[jj * 3] = pnt[0];
                cont[jj * 3 + 1] = pnt[1];
                cont[jj * 3 + 2] = pnt[2];
            }

            ptElInt = GetElementPointForXYOperation(REXElementType.Column, ptElInt);
            ptElOut = GetElementPointForXYOperation(REXElementType.Column, ptElOut);
        }

        // Dropping Z, which for columns now holds the axial coordinate, keeps both ends in the
        // profile plane.
        ptElInt[2] = 0;
        ptElOut[2] = 0;

        var inint = REXGeometry.InsideObjectXY(cont, ptElInt);
        var inOut = REXGeometry.InsideObjectXY(cont, ptElOut);


        // If both ends are inside, or both outside, no single boundary crossing is sought, and the
        // refs stay unchanged.
        if (inint && inOut || !inint && !inOut)
        {
            return false;
        }

        // The caller's points are swapped only when reverse is requested and the "out" end is the
        // inside one, so afterwards ptElemInt is the inside end. The local copies used below are
        // not swapped, but the segment they form is the same.
        if (inOut && reverse)
        {
            Replace(ref ptElemInt, ref ptElemOut);
        }

        // reverse stays false if it came in false. Otherwise it becomes true only when the swap
        // above happened.
        if (reverse)
        {
            reverse = inOut;
        }

        var find = false;

        var v1 = new double[3];
        for (var j = 0; j < contAsRex.Count; j++)
        {
            // The last vertex wraps to the first, so the closing edge of the contour is tested
            // too.
            var jj = j == contAsRex.Count - 1 ? 0 : j + 1;

            var p1 = new[] { cont[j * 3], cont[j * 3 + 1], cont[j * 3 + 2] };
            var p2 = new[] { cont[jj * 3], cont[jj * 3 + 1], cont[jj * 3 + 2] };

            // Stops at the first crossing in contour order; if the segment crosses more than one
            // edge, the later crossings are ignored.
            if (REXGeometry.IsIntersectionLine2D(p1, p2, ptElInt, ptElOut, true, ref v1))
            {
                find = true;
                break;
            }
        }

        if (!find)
        {
            return false;
        }

        if (el.typeElement == REXElementType.Beam)
        {
            // Beam profiles are in element XY and the axis is Z, so the crossing gives x and y,
            // and the main points give the two z values.
            ptMainStart = new REXxyz(v1[0], v1[1], pt1.z);
            ptMainEnd = new REXxyz(ptMainStart.x, ptMainStart.y, pt2.z);
        }
        else
        {
            // For columns the crossing's x and y map back to element y and z, and the axial x
            // comes from the main points.
            ptMainStart = new REXxyz(pt1.x, v1[0], v1[1]);
            ptMainEnd = new REXxyz(pt2.x, ptMainStart.y, ptMainStart.z);
        }

        ptMainStart = TransformXYZ(el, ptMainStart, ELCS.element, lcs);
        ptMainEnd = TransformXYZ(el, ptMainEnd, ELCS.element, lcs);

        return true;
    }

    /// <summary>
    /// Builds a line through the centre of el's box. For beams it runs along Z, with x and y at the
    /// box centre. For columns it runs along X, with y and z at the box centre. For any other type,
    /// x and z both span the box while y stays central. The result is converted to lcs.
    /// </summary>
    public void GetCenterBoxLine(REXElement el, out REXxyz pt_st, out REXxyz pt_end, ELCS lcs)
    {
        pt_st = new REXxyz();
        pt_end = new REXxyz();

        if (el.typeElement == REXElementType.Beam)
        {
            pt_st.x = (el.dblBox[0] + el.dblBox[3]) / 2;
            pt_end.x = pt_st.x;
        }
        else
        {
            pt_st.x = el.dblBox[0];
            pt_end.x = el.dblBox[3];
        }

        pt_st.y = (el.dblBox[1] + el.dblBox[4]) / 2;
        pt_end.y = pt_st.y;

        if (el.typeElement == REXElementType.Column)
        {
            pt_st.z = (el.dblBox[2] + el.dblBox[5]) / 2;
            pt_end.z = pt_st.z;
        }
        else
        {
            pt_st.z = el.dblBox[2];
            pt_end.z = el.dblBox[5];
        }

        pt_st = TransformXYZ(el, pt_st, ELCS.element, lcs);
        pt_end = TransformXYZ(el, pt_end, ELCS.element, lcs);
    }

    /// <summary>
    /// Swaps the ends unless the line points the same way as the pattern. Because IsLineOrientedAs
    /// only accepts a dot product near +1, lines perpendicular to the pattern are swapped as well.
    /// </summary>
    public void OrderLineDueToLine(ref REXxyz pt_st, ref REXxyz pt_end, REXxyz ptPatternSt, REXxyz ptPatternEnd)
    {
        if (!IsLineOrientedAs(pt_st, pt_end, ptPatternSt, ptPatternEnd))
        {
            var ptHelp = pt_st;
            pt_st = pt_end;
            pt_end = ptHelp;
        }
    }

    /// <summary>
    /// True only when the unit directions' dot product is within EpsilonLength of 1; an
    /// antiparallel line gives -1 and returns false.
    /// </summary>
    public bool IsLineOrientedAs(REXxyz pt_st, REXxyz pt_end, REXxyz ptPatternSt, REXxyz ptPatternEnd)
    {
        var ptPattern = ptPatternEnd.Subtract(ptPatternSt).GetUnitVector();

        if (Math.Abs(pt_end.Subtract(pt_st).GetUnitVector().DotProduct(ptPattern) - 1) >
            REXGeometry.EpsilonLength)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// With common false, both segments are stretched so that each endpoint moves 1e13 past the
    /// other along the line's direction. The test therefore behaves like one between infinite
    /// lines. Tiny direction components are zeroed and the vector re-normalised, so
    /// near-axis-aligned lines stay exactly aligned.
    /// </summary>
    public bool IsLineCrossingLine(REXxyz pt11, REXxyz pt12, REXxyz pt21, REXxyz pt22, bool common)
    {
        var ptB11 = new REXxyz(pt11);
        var ptB21 = new REXxyz(pt21);
        var ptB12 = new REXxyz(pt12);
        var ptB22 = new REXxyz(pt22);

        if (!common)
        {
            var ext = 1e13;

            var vec1 = pt12.Subtract(pt11).GetUnitVector() * ext;

            if (Math.Abs(vec1.x) < REXGeometry.EpsilonLength)
            {
                vec1.x = 0;
            }

            if (Math.Abs(vec1.y) < REXGeometry.EpsilonLength)
            {
                vec1.y = 0;
            }

            if (Math.Abs(vec1.z) < REXGeometry.EpsilonLength)
            {
                vec1.z = 0;
            }

            vec1 = vec1.GetUnitVector() * ext;

            ptB11 += vec1;
            ptB12 -= vec1;

            var vec2 = pt22.Subtract(pt21);

            if (Math.Abs(vec2.x) < REXGeometry.EpsilonLength)
            {
                vec2.x = 0;
            }

            if (Math.Abs(vec2.y) < REXGeometry.EpsilonLength)
            {
                vec2.y = 0;
            }

            if (Math.Abs(vec2.z) < REXGeometry.EpsilonLength)
            {
                vec2.z = 0;
            }

            vec2 = vec2.GetUnitVector() * ext;

            ptB21 += vec2;
            ptB22 -= vec2;
        }

        return REXGeometry.IsIntersectionLine3D(ptB11.getDblArray(), ptB12.getDblArray(),
            ptB21.getDblArray(), ptB22.getDblArray(), true, out _);
    }

    /// <summary>
    /// Offsets are measured along the local Z of a frame built on the first face's plane. Both
    /// running extremes start at 0, which is the first face's own offset. So nearest picks the face
    /// with the largest positive offset and otherwise the one with the most negative offset, and
    /// each falls back to the first face when no other face lies beyond it.
    /// </summary>
    public PlanarFace getFaceOfNormal(REXxyz normal, FamilyInstance fi, bool nearest)
    {
        var list = getFacesOfNormal(normal, fi);

        if (list.Count == 0)
        {
            return null;
        }

        var plf = list[0];
        var plfminal = list[0];

        var trs = REXGeometryRvt.GetAnyTransformOfPlane(plf.Origin, plf.FaceNormal);

        double ValZmax = 0, ValZmin = 0;
        for (var i = 0; i < list.Count; i++)
        {
            var pt = REXGeometryRvt.TransformSinglePt2Local(list[i].Origin, trs);

            if (pt.Z > ValZmax)
            {
                ValZmax = pt.Z;
                plf = list[i];
            }

            if (pt.Z < ValZmin)
            {
                ValZmin = pt.Z;
                plfminal = list[i];
            }
        }

        if (nearest)
        {
            return plf;
        }

        return plfminal;
    }

    public PlanarFace getFaceOfNormalAbs(REXxyz normal, FamilyInstance fi, bool nearest)
    {
        var list = getFacesOfNormal(normal, fi);
        // Faces with the opposite normal are added too, so either side counts. The measuring frame
        // still comes from whichever face is first in the combined list.
        list.AddRange(getFacesOfNormal(new REXxyz(-normal.x, -normal.y, -normal.z), fi));

        if (list.Count == 0)
        {
            return null;
        }

        var plf = list[0];
        var plfminal = list[0];

        var trs = REXGeometryRvt.GetAnyTransformOfPlane(plf.Origin, plf.FaceNormal);

        double ValZmax = 0, ValZmin = 0;
        for (var i = 0; i < list.Count; i++)
        {
            var pt = REXGeometryRvt.TransformSinglePt2Local(list[i].Origin, trs);

            if (pt.Z > ValZmax)
            {
                ValZmax = pt.Z;
                plf = list[i];
            }

            if (pt.Z < ValZmin)
            {
                ValZmin = pt.Z;
                plfminal = list[i];
            }
        }

        if (nearest)
        {
            return plf;
        }

        return plfminal;
    }

    /// <summary>
    /// Gives the direction from pt1 to pt2 with its Z part removed in trans's local frame, turned
    /// back into a global unit vector. For example, a local difference of (3,0,4) becomes (1,0,0)
    /// before the transform back. When trans is null the global XY plane is used.
    /// </summary>
    public REXxyz GetNormalProjectedOnXYPlane(REXxyz pt1, REXxyz pt2, TransformDbl trans)
    {
        var pt11 = pt1;
        var pt22 = pt2;

        if (trans != null)
        {
            pt11 = new REXxyz(REXGeometry.TransformSinglePt2Local(pt1.getDblArray(), trans));
            pt22 = new REXxyz(REXGeometry.TransformSinglePt2Local(pt2.getDblArray(), trans));
        }

        var normalXYZ = pt22.Subtract(pt11);
        normalXYZ.z = 0;
        normalXYZ = normalXYZ.GetUnitVector();

        if (trans != null)
        {
            normalXYZ =
                new REXxyz(REXGeometry.TransformVector2Global(normalXYZ.getDblArray(), trans));

            normalXYZ = normalXYZ.GetUnitVector();
        }

        return normalXYZ;
    }

    /// <summary>
    /// Returns the slope of the segment against the connection XY plane. Direction +Z gives -π/2,
    /// horizontal gives 0, and -Z gives +π/2. For instance, a vector (1,0,1) gives acos(0.707) -
    /// π/2 = -π/4. el is null because only the connection transform is needed.
    /// </summary>
    public double GetAngleOfCurveInConnection(REXxyz pt1, REXxyz pt2)
    {
        var p1 = TransformXYZ(null, pt1, ELCS.global, ELCS.connection);
        var p2 = TransformXYZ(null, pt2, ELCS.global, ELCS.connection);
        var vec = p2.Subtract(p1);

        var Z = vec.z;
        var L = vec.GetLength();

        return Math.Acos(Z / L) - 0.5 * Math.PI;
    }

    public double GetAngleOfEl(REXxyz ptStart, REXxyz ptEnd, REXElement el)
    {
        var contourConnectionCoord = GetProfileInLocalConnection(ptStart, ptEnd, el, true);
        return GetAngleOfSectionInLocal(contourConnectionCoord, el);
    }

    /// <summary>
    /// The member axis, in connection coordinates, has its x part removed so that Zord lies in the
    /// connection YZ plane. Rotating Zord a quarter turn in that plane gives Xord, and Yord is the
    /// normalised product of Xord and Zord. Yord and Xord are passed as the X and Y bases, in that
    /// order, to GetLocalContOfBaseInLocalCoord, which also shifts the contour to its reference
    /// point.
    /// </summary>
    public List<REXxyz> GetProfileInLocalConnection(REXxyz ptStart, REXxyz ptEnd, REXElement el, bool simplified)
    {
        var contourGlobalCoord = GetProfile(el, simplified, ELCS.global);
        var contourConnectionCoord = TransformXYZArray(el, contourGlobalCoord, ELCS.global, ELCS.connection);

        var pistConnection = TransformXYZ(el, ptStart, ELCS.global, ELCS.connection);
        var pistConnecionEnd = TransformXYZ(el, ptEnd, ELCS.global, ELCS.connection).Subtract(pistConnection);
        pistConnecionEnd = pistConnecionEnd.GetUnitVector();

        var Zord = pistConnecionEnd;
        Zord.x = 0;
        Zord = Zord.GetUnitVector();

        var pt = new[] { Zord.y, Zord.z, 0 };
        pt = REXGeometry.RotateXYClockwiseManyPoints(pt, -0.5 * Math.PI);

        var Xord = new REXxyz(0, pt[0], pt[1]);
        Xord = Xord.GetUnitVector();

        var Yord = Xord * Zord;
        Yord = Yord.GetUnitVector();

        return GetLocalContOfBaseInLocalCoord(pistConnection, Yord, Xord, Zord, contourConnectionCoord);
    }

    /// <summary>
    /// The simplified contour is the section's 2D Contour, with Z dropped, placed by transformSect.
    /// Otherwise the stored rvtContour is used. Column contours are then turned into the YZ plane.
    /// The result is returned in element coordinates, or moved by rvtTransform to global and, if
    /// needed, on to the connection system.
    /// </summary>
    public List<REXxyz> GetProfile(REXElement el, bool simplified, ELCS lcs)
    {
        XYZArray conturRvt;
        if (simplified)
        {
            conturRvt =
                REXGeometryRvt.TransformManyPt2Global(GetRvtArray(el.sectionBase.Contour),
                    el.sectionBase.transformSect);
        }
        else
        {
            conturRvt = el.sectionBase.rvtContour;
        }

        conturRvt = GetLocalArrayForElement(el.typeElement, conturRvt);

        if (lcs == ELCS.element)
        {
            return GetRexArray(conturRvt);
        }

        conturRvt = REXGeometryRvt.TransformManyPt2Global(conturRvt, el.rvtTransform);
        var contourGlobalCoord = GetRexArray(conturRvt);

        if (lcs == ELCS.global)
        {
            return contourGlobalCoord;
        }

        return TransformXYZArray(el, contourGlobalCoord, ELCS.global, lcs);
    }

    /// <summary>
    /// Returns the first material-typed parameter, in the order Parameters enumerates them, whose
    /// id resolves to a Material. It returns null if none does.
    /// </summary>
    public Material GetMaterial(FamilyInstance fi)
    {
        foreach (Parameter pr in fi.Parameters)
        {
            if (pr.Definition.GetDataType() == SpecTypeId.Reference.Material)
            {
                var elemID = pr.AsElementId();
                var elem = CommandData.Application.ActiveUIDocument.Document.GetElement(elemID);

                if (null != elem)
                {
                    if (elem is Material material)
                    {
                        return material;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// val is treated as a vector along the input system's Z, so no translation is applied. Only
    /// the magnitude of its global Z part is used. Up adds to the top offset and down subtracts
    /// from the base offset, so both lengthen the column. For example, refTop = -0.3 with a top
    /// offset of 1.0 sets 1.3. Setting a parameter needs an open Revit transaction, and a missing
    /// parameter leaves the column unchanged.
    /// </summary>
    public void ExtendColumn(bool up, double val, FamilyInstance column, REXElement el, ELCS inputLCS)
    {
        var point = new REXxyz(0, 0, val);
        point = TransformXYZ(el, point, inputLCS, ELCS.global, true);
        var refTop = point.z;

        var t = up ? BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM : BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM;
        var prTOP = column.get_Parameter(t);

        if (prTOP != null)
        {
            var z1 = prTOP.AsDouble();
            if (up)
            {
                z1 += Math.Abs(refTop);
            }
            else
            {
                z1 -= Math.Abs(refTop);
            }

            prTOP.Set(z1);
        }
    }

    public bool CopeAndExtendBeam(bool start, double extension, FamilyInstance beam, FamilyInstance cutElem)
    {
        BuiltInParameter tStart, tPozition;
        if (!start)
        {
            tStart = BuiltInParameter.END_EXTENSION;
            tPozition = BuiltInParameter.END_JOIN_CUTBACK;
        }
        else
        {
            tStart = BuiltInParameter.START_EXTENSION;
            tPozition = BuiltInParameter.START_JOIN_CUTBACK;
        }

        var reverseExt = false;

        var prSt = beam.get_Parameter(tStart);

        // When the extension parameter is read-only, the join cutback is used instead. The cutback
        // shortens the beam, so its value is negated before and after the extension is added. For
        // example, a cutback of 0.2 with an extension of 0.1 gives -0.2 + 0.1 = -0.1, which is set
        // as 0.1.
        if (prSt.IsReadOnly)
        {
            prSt = beam.get_Parameter(tPozition);
            reverseExt = true;
        }

        if (prSt != null)
        {
            if (prSt.Definition.GetDataType() == SpecTypeId.Length)
            {
                var ext = extension;

                // Extensions not above EpsilonLength leave the length as it is, but the coping is
                // still added.
                if (ext > REXGeometry.EpsilonLength)
                {
                    var ll = reverseExt ? -prSt.AsDouble() : prSt.AsDouble();
                    ll += ext;
                    if (reverseExt)
                    {
                        ll = -ll;
                    }

                    prSt.Set(ll);
                }

                beam.AddCoping(cutElem);

                return true;
            }
        }

        // Returns false when the chosen parameter is missing or is not a length, and in that case
        // no coping is added.
        return false;
    }

    /// <summary>
    /// Treats ptTab as packed x,y,z triples and converts each with the same from/to pair into a new
    /// array of equal length.
    /// </summary>
    public double[] TransformXYZArray(REXElement el, double[] ptTab, ELCS from, ELCS to)
    {
        var retTab = new double[ptTab.Length];

        for (var j = 0; j < ptTab.Length / 3; j++)
        {
            var ptFrom = new[] { ptTab[j * 3], ptTab[j * 3 + 1], ptTab[j * 3 + 2] };
            var ptTo = TransformXYZ(el, ptFrom, from, to);
            retTab[j * 3] = ptTo[0];
            retTab[j * 3 + 1] = ptTo[1];
            retTab[j * 3 + 2] = ptTo[2];
        }

        return retTab;
    }

    public List<REXxyz> TransformXYZArray(REXElement el, List<REXxyz> ptTab, ELCS from, ELCS to)
    {
        var retTab = new List<REXxyz>();

        foreach (var t in ptTab)
        {
            retTab.Add(TransformXYZ(el, t, from, to));
        }

        return retTab;
    }

    public REXxyz TransformXYZ(REXElement el, REXxyz pt, ELCS from, ELCS to)
    {
        return new REXxyz(TransformXYZ(el, pt.getDblArray(), from, to));
    }

    public REXxyz TransformXYZ(REXElement el, REXxyz pt, ELCS from, ELCS to, bool vector)
    {
        return new REXxyz(TransformXYZ(el, pt.getDblArray(), from, to, vector));
    }

    /// <summary>
    /// Direct pairs use TransformObj for the connection system and el.dblTransform for the element
    /// system, so el may be null only when the element system is not involved. Connection↔element
    /// goes through global in two calls. When from equals to, the input array itself is returned,
    /// not a copy. The vector flag selects the vector variants for directions.
    /// </summary>
    public double[] TransformXYZ(REXElement el, double[] pt, ELCS from, ELCS to, bool vector)
    {
        if (from == to)
        {
            return pt;
        }

        if (from == ELCS.global && to == ELCS.connection)
        {
            if (vector)
            {
                return REXGeometry.TransformVector2Local(pt, TransformObj);
            }
            else
            {
                return REXGeometry.TransformSinglePt2Local(pt, TransformObj);
            }
        }

        if (from == ELCS.connection && to == ELCS.global)
        {
            if (vector)
            {
                return REXGeometry.TransformVector2Global(pt, TransformObj);
            }
            else
            {
                return REXGeometry.TransformSinglePt2Global(pt, TransformObj);
            }
        }

        if (from == ELCS.global && to == ELCS.element)
        {
            if (vector)
            {
                return REXGeometry.TransformVector2Local(pt, el.dblTransform);
            }
            else
            {
                return REXGeometry.TransformSinglePt2Local(pt, el.dblTransform);
            }
        }

        if (from == ELCS.element && to == ELCS.global)
        {
            if (vector)
            {
                return REXGeometry.TransformVector2Global(pt, el.dblTransform);
            }
            else
            {
                return REXGeometry.TransformSinglePt2Global(pt, el.dblTransform);
            }
        }

        var toGlo = TransformXYZ(el, pt, from, ELCS.global, vector);
        return TransformXYZ(el, toGlo, ELCS.global, to, vector);
    }

    public double[] TransformXYZ(REXElement el, double[] pt, ELCS from, ELCS to)
    {
        return TransformXYZ(el, pt, from, to, false);
    }

    /// <summary>
    /// Shifts every point in place by the x and y values returned from CalculateParamGeometry and
    /// flattens z to 0.
    /// </summary>
    private void CenterProfile(List<REXxyz> l)
    {
        REXGeometry.CalculateParamGeometry(GetDblArray(l), out _, out _, out _, out var x, out var y, out _, out _,
            out _, out _);

        foreach (var t in l)
        {
            t.x = t.x - x;
            t.y = t.y - y;
            t.z = 0;
        }
    }

    /// <summary>
    /// Compares the location line with el's box centre line in global coordinates. If both box ends
    /// lie on the location line, the points are accepted unchanged. If the lines are parallel, the
    /// location line is cut by the plane through the box start whose normal is the box direction,
    /// or that direction flattened in the connection frame when Zproject is set. Both points then
    /// move by the offset from that cut to the box start. Non-parallel lines return false and move
    /// nothing.
    /// </summary>
    private bool FixLocationDue2Box(REXElement el, REXxyz ptStart, REXxyz ptEnd, bool Zproject)
    {
        GetCenterBoxLine(el, out var ptBoxStart, out var ptBoxEnd, ELCS.global);

        var st = ptStart.getDblArray();
        var end = ptEnd.getDblArray();

        var b1 = REXGeometry.IsPointOnLine(st, end, ptBoxStart.getDblArray(), false);
        var b2 = REXGeometry.IsPointOnLine(st, end, ptBoxEnd.getDblArray(), false);

        if (b1 && b2)
        {
            return true;
        }

        var ptBService = ptBoxEnd.Subtract(ptBoxStart).GetUnitVector();
        var ptSService = ptEnd.Subtract(ptStart).GetUnitVector();

        // Parallel here means the absolute dot product of the unit directions is within
        // EpsilonLength of 1, so opposite directions also count.
        if (Math.Abs(Math.Abs(ptBService.DotProduct(ptSService)) - 1) < REXGeometry.EpsilonLength)
        {
            REXxyz ptBoxDir;
            if (Zproject)
            {
                ptBoxDir = GetNormalProjectedOnXYPlane(ptBoxEnd, ptBoxStart, TransformObj);
            }
            else
            {
                ptBoxDir = ptBoxEnd.Subtract(ptBoxStart).GetUnitVector();
            }

            var intxyz = new REXxyz(REXGeometry.IntersectionFaceAndLine(ptBoxStart.getDblArray(), ptBoxDir.getDblArray(),
                ptStart.getDblArray(), ptEnd.getDblArray()));

            var vecOff = ptBoxStart - intxyz; //wektor przesuniecia
            ptStart.x += vecOff.x;
            ptStart.y += vecOff.y;
            ptStart.z += vecOff.z;

            ptEnd.x += vecOff.x;
            ptEnd.y += vecOff.y;
            ptEnd.z += vecOff.z;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Expresses the contour in the frame given by origin and the three bases, then shifts it with
    /// CenterProfile. The input list is left untouched.
    /// </summary>
    private List<REXxyz> GetLocalContOfBaseInLocalCoord(REXxyz origin, REXxyz X, REXxyz Y, REXxyz Z, List<REXxyz> globalCont)
    {
        var ell = new TransformDbl
        {
            BasisX = X.getDblArray(),
            BasisY = Y.getDblArray(),
            BasisZ = Z.getDblArray(),
            Origin = origin.getDblArray()
        };

        var ret = GetRexArray(REXGeometry.TransformManyPt2Local(GetDblArray(globalCont), ell));

        CenterProfile(ret);

        return ret;
    }

    /// <summary>
    /// Beam contours are returned as they are. Any other type gets each (x,y) placed at (0,x,y),
    /// which moves the profile into the YZ plane.
    /// </summary>
    private XYZArray GetLocalArrayForElement(REXElementType typ, XYZArray ar)
    {
        if (typ == REXElementType.Beam)
        {
            return ar;
        }

        var l = new XYZArray();
        foreach (XYZ n in ar)
        {
            l.Append(new XYZ(0, n.X, n.Y));
        }

        return l;
    }

    /// <summary>
    /// Non-beam points are cycled (x,y,z)→(y,z,x). This undoes GetLocalArrayForElement's placement,
    /// so the profile is back in XY.
    /// </summary>
    private double[] GetElementPointForXYOperation(REXElementType typ, double[] pt)
    {
        if (typ == REXElementType.Beam)
        {
            return pt;
        }

        return new[] { pt[1], pt[2], pt[0] };
    }

    /// <summary>
    /// Reverses the caller's list in place when it is not clockwise, so both analyses walk the
    /// contour in one direction. Section types other than the two handled return 0.
    /// </summary>
    private double GetAngleOfSectionInLocal(List<REXxyz> ContourConnCoord, REXElement el)
    {
        if (!REXGeometry.IsClockwiseOrientation(GetDblArray(ContourConnCoord)))
        {
            ContourConnCoord.Reverse();
        }


        if (el.sectionBase.type == REXSectionType.DWUTEOWNIK)
        {
            return AnalyzeAngleOfISection(ContourConnCoord, el);
        }

        if (el.sectionBase.type == REXSectionType.RURA)
        {
            return AnalyzeAngleOfRSection(ContourConnCoord, el);
        }

        return 0;
    }


    /// <summary>
    /// Expected edge lengths around the outline, starting with the bf2 edge: bf2, tf2, (bf2 -
    /// tw)/2, h - tf - tf2, (bf - tw)/2, tf, bf, and then back up the other side in mirror order,
    /// 12 in all. Once the vertices match these lengths, the angle of the first edge is the
    /// section's rotation; for example, a bf2 edge from (0,0) to (0,0.2) gives π/2.
    /// </summary>
    private double AnalyzeAngleOfISection(List<REXxyz> cont, REXElement el)
    {
        var zW = el.sectionBase.Dimens.bf2;
        var wW = el.sectionBase.Dimens.tf2;
        var xW = (zW - el.sectionBase.Dimens.tw) / 2;
        var yW = el.sectionBase.Dimens.h - el.sectionBase.Dimens.tf - el.sectionBase.Dimens.tf2;

        var xD = (el.sectionBase.Dimens.bf - el.sectionBase.Dimens.tw) / 2;
        var yD = el.sectionBase.Dimens.tf;
        var zD = el.sectionBase.Dimens.bf;

        var l = new List<double>
        {
            zW, wW, xW, yW, xD, yD, zD, yD, xD, yW, xW, wW
        };

        if (OrderNodesDue2Length(cont, l))
        {
            var sub = cont[1] - cont[0];
            return Math.Atan2(sub.y, sub.x);
        }

        return 0;
    }

    /// <summary>
    /// A rectangle outline with alternating edge lengths b, h, b, h. When b equals h, the first
    /// order already matches, so the angle is that of whatever edge comes first.
    /// </summary>
    private double AnalyzeAngleOfRSection(List<REXxyz> cont, REXElement el)
    {
        var zW = el.sectionBase.Dimens.b;
        var wW = el.sectionBase.Dimens.h;
        var xW = el.sectionBase.Dimens.b;
        var yW = el.sectionBase.Dimens.h;

        var l = new List<double>
        {
            zW, wW, xW, yW
        };

        if (OrderNodesDue2Length(cont, l))
        {
            var sub = cont[1] - cont[0];
            return Math.Atan2(sub.y, sub.x);
        }

        return 0;
    }

    /// <summary>
    /// Tries each cyclic start: edge i runs from vertex i to i+1, wrapping at the end, and must
    /// match length[i] within EpsilonLength. Failing that, the first vertex is moved to the end and
    /// the check is tried again, up to Count times. The list is changed in place. After a full
    /// failed cycle it is back in its original order, and a count mismatch returns false without
    /// changes. For example, lengths [a,b,a,b] against edges [b,a,b,a] match after one rotation.
    /// </summary>
    private bool OrderNodesDue2Length(List<REXxyz> l, List<double> length)
    {
        if (l.Count != length.Count)
        {
            return false;
        }

        for (var iteration = 0; iteration < l.Count; iteration++)
        {
            var found = true;

            double Ln;
            for (var i = 0; i < l.Count; i++)
            {
                var j = i == l.Count - 1 ? 0 : i + 1;
                Ln = l[i].Subtract(l[j]).GetLength();
                if (Math.Abs(length[i] - Ln) > REXGeometry.EpsilonLength)
                {
                    found = false;
                    break;
                }
            }

            if (found)
            {
                return true;
            }

            //przesuniecie
            var pp = l[0];
            l.Remove(pp);
            l.Add(pp);
        }

        return false;
    }

    /// <summary>
    /// Z is dropped; every output point lies in the XY plane.
    /// </summary>
    public static XYZArray GetRvtArray(List<REXxyz> l)
    {
        var ar = new XYZArray();
        foreach (var pt in l)
        {
            ar.Append(new XYZ(pt.x, pt.y, 0));
        }

        return ar;
    }

    public static List<REXxyz> GetRexArray(XYZArray l)
    {
        var ar = new List<REXxyz>();
        foreach (XYZ pt in l)
        {
            ar.Add(new REXxyz(pt.X, pt.Y, pt.Z));
        }

        return ar;
    }

    /// <summary>
    /// Reads packed triples; values past the last full triple are ignored.
    /// </summary>
    public static List<REXxyz> GetRexArray(double[] l)
    {
        var ar = new List<REXxyz>();
        for (var iteration = 0; iteration < l.Length / 3; iteration++)
        {
            ar.Add(new REXxyz(l[iteration * 3 + 0], l[iteration * 3 + 1], l[iteration * 3 + 2]));
        }

        return ar;
    }

    public static double[] GetDblArray(List<REXxyz> l)
    {
        var ar = new List<double>();
        foreach (var pt in l)
        {
            ar.AddRange(pt.getDblArray());
        }

        return ar.ToArray();
    }

    public static double[] GetDblXYZ(XYZ pt)
    {
        return new[] { pt.X, pt.Y, pt.Z };
    }

    public static REXxyz GetREXxyz(XYZ pt)
    {
        return new REXxyz(pt.X, pt.Y, pt.Z);
    }

    public static XYZ GetRvtXYZ(double[] pt)
    {
        return new XYZ(pt[0], pt[1], pt[2]);
    }

    public static XYZ GetRvtXYZ(REXxyz pt)
    {
        return new XYZ(pt.x, pt.y, pt.z);
    }

    /// <summary>
    /// Swaps the two variables; for reference types only the references are exchanged.
    /// </summary>
    public static void Replace<T>(ref T o1, ref T o2)
    {
        var h = o1;
        o1 = o2;
        o2 = h;
    }

    /// <summary>
    /// The three coordinate systems TransformXYZ converts between.
    /// </summary>
    public enum ELCS
    {
        global,
        connection,
        element
    }
}
