// The common library's host geometry helpers (REX.Common.Revit.Geometry), missing from its sources: a
// host coordinate system and its conversion to the library's own, changes of coordinate system of host
// points, the elements of given classes, a material's structural class, and a connected member as the
// connection code sees it (type, bounding box and placement, section).
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using REX.Common.Geometry;

namespace REX.Common.Revit.Geometry
{
    /// <summary>A coordinate system in host points: origin and unit axes.</summary>
    public class TransformRvt
    {
        public XYZ Origin = XYZ.Zero;
        public XYZ BasisX = XYZ.BasisX;
        public XYZ BasisY = XYZ.BasisY;
        public XYZ BasisZ = XYZ.BasisZ;

        public TransformDbl GetTransformDbl()
        {
            return new TransformDbl
            {
                Origin = new[] { Origin.X, Origin.Y, Origin.Z },
                BasisX = new[] { BasisX.X, BasisX.Y, BasisX.Z },
                BasisY = new[] { BasisY.X, BasisY.Y, BasisY.Z },
                BasisZ = new[] { BasisZ.X, BasisZ.Y, BasisZ.Z }
            };
        }
    }

    public static class REXGeometryRvt
    {
        public static XYZ GetUnitVector(XYZ v)
        {
            return v.GetLength() < REXGeometry.EpsilonLength ? v : v.Normalize();
        }

        /// <summary>
        /// A coordinate system of the plane through origin with the normal as z axis; its x axis is horizontal
        /// (normal × global z), or the global x axis for a horizontal plane.
        /// </summary>
        public static TransformRvt GetAnyTransformOfPlane(XYZ origin, XYZ normal)
        {
            XYZ z = GetUnitVector(normal);
            XYZ x = z.CrossProduct(XYZ.BasisZ);
            x = x.GetLength() < REXGeometry.EpsilonLength ? XYZ.BasisX : x.Normalize();
            XYZ y = z.CrossProduct(x).Normalize();
            return new TransformRvt { Origin = origin, BasisX = x, BasisY = y, BasisZ = z };
        }

        public static XYZ TransformSinglePt2Local(XYZ pt, TransformRvt t)
        {
            XYZ d = pt - t.Origin;
            return new XYZ(d.DotProduct(t.BasisX), d.DotProduct(t.BasisY), d.DotProduct(t.BasisZ));
        }

        public static XYZ TransformSinglePt2Global(XYZ pt, TransformRvt t)
        {
            return t.Origin + t.BasisX * pt.X + t.BasisY * pt.Y + t.BasisZ * pt.Z;
        }

        /// <summary>Every point of the array from the coordinate system to global coordinates.</summary>
        public static XYZArray TransformManyPt2Global(XYZArray pts, TransformRvt t)
        {
            XYZArray r = new XYZArray();
            foreach (XYZ p in pts) r.Append(t == null ? p : TransformSinglePt2Global(p, t));
            return r;
        }

        /// <summary>The elements of the document of any of the given classes.</summary>
        public static List<Element> FilterElements(Document doc, Type[] types)
        {
            List<Element> r = new List<Element>();
            foreach (Type type in types)
                r.AddRange(new FilteredElementCollector(doc).OfClass(type).ToElements());
            return r;
        }

        /// <summary>The structural class of a material (its parameter "Structural Class"; Undefined when it has none).</summary>
        public static StructuralAssetClass GetStructuralMaterialType(Material material)
        {
            return material.StructuralAssetClass;
        }
    }

    public enum REXElementType { Beam, Column }

    /// <summary>Kinds of member sections the connection code tells apart (I-section, hollow rectangle).</summary>
    public enum REXSectionType { Other, DWUTEOWNIK, RURA }

    /// <summary>Section dimensions: height, width, flange widths and thicknesses (second flange: the upper), web thickness.</summary>
    public class REXSectionDimensions
    {
        public double h, b, bf, bf2, tf, tf2, tw;
    }

    /// <summary>The section of a member: its contour in section coordinates and as host points, its placement and kind.</summary>
    public class REXSection
    {
        public REXSectionType type = REXSectionType.Other;
        public REXSectionDimensions Dimens = new REXSectionDimensions();
        public List<REXxyz> Contour = new List<REXxyz>();
        public TransformRvt transformSect = new TransformRvt();
        public XYZArray rvtContour = new XYZArray();
    }

    /// <summary>
    /// A connected member: beam or column, its bounding box in its own coordinates (xmin, ymin, zmin, xmax, ymax,
    /// zmax), its coordinate system (library and host form) and its section.
    /// </summary>
    public class REXElement
    {
        public REXElementType typeElement;
        public double[] dblBox = new double[6];
        public TransformDbl dblTransform = new TransformDbl();
        public TransformRvt rvtTransform = new TransformRvt();
        public REXSection sectionBase = new REXSection();
    }
}
