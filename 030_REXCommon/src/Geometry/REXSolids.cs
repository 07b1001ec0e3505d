// The common library's connection solids (REX.Common.Geometry), missing from its sources: a planar
// contour (lines, arcs, circles in the plane's own coordinates, placed by location and normal) and the
// solids a connection family is built from — extrusion, sweep, blend and a compound of solids, each
// with its material, a hole flag (cut from its parent) and the host element created for it.
using System;
using System.Collections.Generic;

namespace REX.Common.Geometry
{
    public enum EContElemType { Line, Arch, Circle }

    public abstract class ContourElem
    {
        public abstract EContElemType ElemType { get; }
        /// <summary>Scales the element's lengths.</summary>
        public abstract void Recalculate(double f);
    }

    public class ContourLine : ContourElem
    {
        public REXxyz Start = new REXxyz();
        public REXxyz End = new REXxyz();
        public ContourLine() { }
        public ContourLine(REXxyz start, REXxyz end) { Start = start; End = end; }
        public override EContElemType ElemType { get { return EContElemType.Line; } }
        public override void Recalculate(double f) { Start *= f; End *= f; }
    }

    public class ContourArc : ContourElem
    {
        public REXxyz Start = new REXxyz();
        public REXxyz End = new REXxyz();
        public REXxyz PointOnArc = new REXxyz();
        public override EContElemType ElemType { get { return EContElemType.Arch; } }
        public override void Recalculate(double f) { Start *= f; End *= f; PointOnArc *= f; }
    }

    /// <summary>A full circle: Start is its centre, R its radius.</summary>
    public class ContourCircle : ContourElem
    {
        public REXxyz Start = new REXxyz();
        public double R;
        public override EContElemType ElemType { get { return EContElemType.Circle; } }
        public override void Recalculate(double f) { Start *= f; R *= f; }
    }

    /// <summary>
    /// A planar contour: elements in the plane's coordinates (x, y in the plane, z along the normal); the plane
    /// is placed at Location with Normal, its x axis horizontal (normal × global z), or the global x axis for a
    /// horizontal plane.
    /// </summary>
    public class REXContour
    {
        public List<ContourElem> ElemList = new List<ContourElem>();
        public REXxyz Location = new REXxyz();
        public REXxyz Normal = new REXxyz(0, 0, 1);

        /// <summary>The contour plane's coordinate system in global coordinates.</summary>
        public TransformDbl GetTransform()
        {
            REXxyz z = Normal.GetUnitVector();
            REXxyz x = z * new REXxyz(0, 0, 1);
            if (x.GetLength() < REXGeometry.EpsilonLength) x = new REXxyz(1, 0, 0);
            x = x.GetUnitVector();
            REXxyz y = (z * x).GetUnitVector();
            return new TransformDbl { Origin = Location.getDblArray(), BasisX = x.getDblArray(), BasisY = y.getDblArray(), BasisZ = z.getDblArray() };
        }

        /// <summary>A point of the contour in global coordinates.</summary>
        public REXxyz GetGlobalPoint(REXxyz pt)
        {
            return new REXxyz(REXGeometry.TransformSinglePt2Global(pt.getDblArray(), GetTransform()));
        }

        /// <summary>Scales the contour's lengths (its elements and location).</summary>
        public void Recalculate(double f)
        {
            foreach (ContourElem e in ElemList) e.Recalculate(f);
            Location *= f;
        }
    }

    public enum ESolidType { Extrusion, Sweep, Blend, CompoundSolid }

    /// <summary>The two contours of a sweep: the profile (band) and the path.</summary>
    public enum ESweepElem { band, path }

    /// <summary>The two contours of a blend.</summary>
    public enum ESectionPosition { top, bottom }

    public abstract class REXSolid
    {
        public abstract ESolidType SolidType { get; }
        /// <summary>Material parameter name ("" for none).</summary>
        public string Material = "";
        /// <summary>A hole is cut from its parent solid's element.</summary>
        public bool Hole;
        public REXSolid Parent;
        /// <summary>The host element created for the solid (or the combination it was cut into).</summary>
        public object Element;

        /// <summary>Scales the solid's lengths by f (e.g. from interface to base units).</summary>
        public abstract void Recalculate(double f);
    }

    public class REXExtrusion : REXSolid
    {
        public REXContour Contour = new REXContour();
        public double Thickness;
        public override ESolidType SolidType { get { return ESolidType.Extrusion; } }
        public REXContour GetContour() { return Contour; }
        public override void Recalculate(double f) { Contour.Recalculate(f); Thickness *= f; }
    }

    public class REXSweep : REXSolid
    {
        public REXContour Band = new REXContour();
        public REXContour Path = new REXContour();
        public override ESolidType SolidType { get { return ESolidType.Sweep; } }
        public REXContour GetContour(ESweepElem elem) { return elem == ESweepElem.band ? Band : Path; }
        public override void Recalculate(double f) { Band.Recalculate(f); Path.Recalculate(f); }
    }

    public class REXBlend : REXSolid
    {
        public REXContour Top = new REXContour();
        public REXContour Bottom = new REXContour();
        public override ESolidType SolidType { get { return ESolidType.Blend; } }
        public REXContour GetContour(ESectionPosition position) { return position == ESectionPosition.top ? Top : Bottom; }
        public override void Recalculate(double f) { Top.Recalculate(f); Bottom.Recalculate(f); }
    }

    public class REXCompoundSolid : REXSolid
    {
        public List<REXSolid> Solids = new List<REXSolid>();
        public override ESolidType SolidType { get { return ESolidType.CompoundSolid; } }
        public override void Recalculate(double f) { foreach (REXSolid s in Solids) s.Recalculate(f); }
    }
}
