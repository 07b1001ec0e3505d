// Stand-in for more of the host API's geometry value types (Autodesk.Revit.DB.Transform, Plane, Frame, Arc,
// CurveLoop, CurveArray, and curve parameters/tessellation), with their maths. Lengths in feet.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract partial class Curve
    {
        /// <summary>Curves made by the stand-in are bound, except a full circle.</summary>
        public virtual bool IsBound => true;

        /// <summary>The end parameter: 0 at the start, the curve's length (a line) or end angle (an arc) at the end.</summary>
        public virtual double GetEndParameter(int index) => index == 0 ? 0.0 : Length;

        /// <summary>Points along the curve, its ends included.</summary>
        public virtual IList<XYZ> Tessellate() => new List<XYZ> { GetEndPoint(0), GetEndPoint(1) };
    }

    public partial class Arc : Curve
    {
        private readonly double m_start;
        private readonly double m_end;

        private Arc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            Center = center; Radius = radius; m_start = startAngle; m_end = endAngle;
            XDirection = xAxis.Normalize(); YDirection = yAxis.Normalize();
            Normal = XDirection.CrossProduct(YDirection).Normalize();
        }

        public XYZ Center { get; }
        public double Radius { get; }
        public XYZ XDirection { get; }
        public XYZ YDirection { get; }
        public XYZ Normal { get; }

        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            if (radius <= XYZ.Tolerance || endAngle <= startAngle) throw new Exceptions.ArgumentException("The radius or the angles are not valid.");
            return new Arc(center, radius, startAngle, endAngle, xAxis, yAxis);
        }

        /// <summary>The arc from end0 to end1 through pointOnArc.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ a = end0 - pointOnArc, b = end1 - pointOnArc;
            XYZ axb = a.CrossProduct(b);
            double d = 2 * axb.DotProduct(axb);
            if (d < 1e-18) throw new Exceptions.ArgumentException("The three points are on one line.");
            // circumcentre of the triangle, relative to pointOnArc
            XYZ center = pointOnArc + (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(axb) / d;
            XYZ normal = (pointOnArc - end0).CrossProduct(end1 - pointOnArc).Normalize();
            XYZ x = (end0 - center).Normalize();
            XYZ y = normal.CrossProduct(x);
            XYZ e = end1 - center;
            double end = Math.Atan2(e.DotProduct(y), e.DotProduct(x));
            if (end <= 0) end += 2 * Math.PI;
            return new Arc(center, end0.DistanceTo(center), 0, end, x, y);
        }

        private XYZ PointAt(double angle) => Center + (XDirection * Math.Cos(angle) + YDirection * Math.Sin(angle)) * Radius;

        public override XYZ GetEndPoint(int index) => index == 0 ? PointAt(m_start) : index == 1 ? PointAt(m_end) : throw new ArgumentOutOfRangeException(nameof(index));
        public override double Length => Radius * (m_end - m_start);
        public override double GetEndParameter(int index) => index == 0 ? m_start : m_end;

        public override IList<XYZ> Tessellate()
        {
            int n = Math.Max(2, (int)Math.Ceiling((m_end - m_start) / (Math.PI / 32)));
            var points = new List<XYZ>();
            for (int i = 0; i <= n; i++) points.Add(PointAt(m_start + (m_end - m_start) * i / n));
            return points;
        }
    }

    /// <summary>Curves joined end to start.</summary>
    public partial class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> m_curves = new List<Curve>();

        public void Append(Curve curve)
        {
            if (m_curves.Count > 0 && !m_curves[m_curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(0), 1e-6))
                throw new Exceptions.ArgumentException("The curve does not start where the loop ends.");
            m_curves.Add(curve);
        }

        public int NumberOfCurves() => m_curves.Count;
        public IEnumerator<Curve> GetEnumerator() => m_curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class CurveArray : IEnumerable
    {
        private readonly List<Curve> m_curves = new List<Curve>();

        public int Size => m_curves.Count;
        public bool IsEmpty => m_curves.Count == 0;
        public Curve this[int index] => m_curves[index];
        public void Append(Curve curve) => m_curves.Add(curve);
        public IEnumerator GetEnumerator() => m_curves.GetEnumerator();
    }

    public partial class Plane
    {
        private Plane(XYZ normal, XYZ origin)
        {
            Normal = normal.Normalize();
            Origin = origin;
            XYZ w = Math.Abs(Normal.X) < 1.0 / 64 && Math.Abs(Normal.Y) < 1.0 / 64 ? XYZ.BasisY : XYZ.BasisZ;
            XVec = w.CrossProduct(Normal).Normalize();
            YVec = Normal.CrossProduct(XVec);
        }

        public XYZ Normal { get; }
        public XYZ Origin { get; }
        public XYZ XVec { get; }
        public XYZ YVec { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            if (normal.IsZeroLength()) throw new Exceptions.ArgumentException("The normal has no length.");
            return new Plane(normal, origin);
        }

        internal double SignedDistanceTo(XYZ point) => (point - Origin).DotProduct(Normal);
    }

    /// <summary>An affine transform: basis vectors and origin.</summary>
    public partial class Transform
    {
        public Transform() { Origin = XYZ.Zero; BasisX = XYZ.BasisX; BasisY = XYZ.BasisY; BasisZ = XYZ.BasisZ; }
        public Transform(Transform source) { Origin = source.Origin; BasisX = source.BasisX; BasisY = source.BasisY; BasisZ = source.BasisZ; }

        public static Transform Identity => new Transform();

        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }

        public XYZ OfVector(XYZ v) => BasisX * v.X + BasisY * v.Y + BasisZ * v.Z;
        public XYZ OfPoint(XYZ p) => Origin + OfVector(p);
    }

    /// <summary>A coordinate frame: origin and three axes.</summary>
    public partial class Frame
    {
        public Frame() : this(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ) { }
        public Frame(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ) { Origin = origin; BasisX = basisX; BasisY = basisY; BasisZ = basisZ; }

        public XYZ Origin { get; }
        public XYZ BasisX { get; }
        public XYZ BasisY { get; }
        public XYZ BasisZ { get; }
    }
}
