// The common library's geometry (REX.Common.Geometry), missing from its sources: a point/vector with
// the vector operations the connection code uses, and a coordinate system given by origin and axes.
using System;

namespace REX.Common.Geometry
{
    /// <summary>A point or vector; "*" of two vectors is their cross product.</summary>
    public class REXxyz
    {
        public double x;
        public double y;
        public double z;

        public REXxyz() { }
        public REXxyz(double X, double Y, double Z) { x = X; y = Y; z = Z; }
        public REXxyz(REXxyz pt) : this(pt.x, pt.y, pt.z) { }
        public REXxyz(double[] pt) : this(pt[0], pt[1], pt[2]) { }

        public double[] getDblArray() { return new[] { x, y, z }; }

        public REXxyz Subtract(REXxyz pt) { return new REXxyz(x - pt.x, y - pt.y, z - pt.z); }
        public double DotProduct(REXxyz v) { return x * v.x + y * v.y + z * v.z; }
        public double GetLength() { return System.Math.Sqrt(DotProduct(this)); }

        /// <summary>The vector scaled to length 1 (the zero vector stays zero).</summary>
        public REXxyz GetUnitVector()
        {
            double l = GetLength();
            return l < REXGeometry.EpsilonLength ? new REXxyz(this) : new REXxyz(x / l, y / l, z / l);
        }

        public static REXxyz operator +(REXxyz a, REXxyz b) { return new REXxyz(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static REXxyz operator -(REXxyz a, REXxyz b) { return a.Subtract(b); }
        public static REXxyz operator *(REXxyz a, double f) { return new REXxyz(a.x * f, a.y * f, a.z * f); }
        public static REXxyz operator *(REXxyz a, REXxyz b)
        {
            return new REXxyz(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    /// <summary>A coordinate system: origin and unit axes, in global coordinates.</summary>
    public class TransformDbl
    {
        public double[] Origin = { 0, 0, 0 };
        public double[] BasisX = { 1, 0, 0 };
        public double[] BasisY = { 0, 1, 0 };
        public double[] BasisZ = { 0, 0, 1 };
    }
}
