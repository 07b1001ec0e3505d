// Stand-in for the steel engine's geometry value types (Autodesk.AdvanceSteel.Geometry): points, vectors,
// 4x4 matrices, tolerances and planes, with their maths. Lengths are in the caller's unit (mm in the engine).
using System;
using System.Globalization;

namespace Autodesk.AdvanceSteel.Geometry
{
    /// <summary>Tolerances: for points (distance) and for vectors (angle in radians).</summary>
    public partial class Tol
    {
        /// <summary>
        /// Points are immutable and vectors have setters. Matrix3d starts as identity, and Apply
        /// uses w=1 for points, so translation applies, and w=0 for vectors, so it does not; the
        /// fourth row is ignored. Normalize turns anything shorter than 1e-12 into the zero vector,
        /// so a Plane built with a zero normal measures every distance as zero. GetAngleTo takes
        /// atan2 of the cross length and the dot product to get 0..π, and the reference-axis form
        /// maps that to 0..2π: X to Y about −Z gives π/2, then 2π−π/2 = 3π/2.
        /// </summary>
        public Tol() : this(1e-6, 1e-6) { }
        public Tol(double equalPoint, double equalVector) { EqualPoint = equalPoint; EqualVector = equalVector; }
        public double EqualPoint { get; set; }
        public double EqualVector { get; set; }
    }

    public partial class Point3d
    {
        public Point3d() : this(0, 0, 0) { }
        public Point3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

        public double x { get; }
        public double y { get; }
        public double z { get; }

        public static Point3d kOrigin => new Point3d();

        public Vector3d Subtract(Point3d other) => new Vector3d(x - other.x, y - other.y, z - other.z);
        public Point3d Add(Vector3d v) => new Point3d(x + v.x, y + v.y, z + v.z);
        public double DistanceTo(Point3d other) => Subtract(other).GetLength();
        public bool IsEqualTo(Point3d other, Tol tol) => other != null && DistanceTo(other) <= tol.EqualPoint;
        public Point3d TransformBy(Matrix3d m) => m.Apply(x, y, z, 1.0, (a, b, c) => new Point3d(a, b, c));

        /// <summary>The foot of the perpendicular from this point on the plane.</summary>
        public Point3d OrthoProject(Plane plane) => Add(plane.Normal * -plane.SignedDistanceTo(this));

        public static Point3d operator +(Point3d p, Vector3d v) => p.Add(v);
        public static Point3d operator -(Point3d p, Vector3d v) => p.Add(-v);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    public partial class Vector3d
    {
        public Vector3d() : this(0, 0, 0) { }
        public Vector3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }

        /// <summary>The unit X vector (a default direction).</summary>
        public static Vector3d kIdentity => new Vector3d(1, 0, 0);
        public static Vector3d kXAxis => new Vector3d(1, 0, 0);
        public static Vector3d kYAxis => new Vector3d(0, 1, 0);
        public static Vector3d kZAxis => new Vector3d(0, 0, 1);

        public double GetLength() => Math.Sqrt(x * x + y * y + z * z);
        public double DotProduct(Vector3d v) => x * v.x + y * v.y + z * v.z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
        public bool IsZeroLength() => GetLength() < 1e-12;

        public Vector3d Normalize()
        {
            double l = GetLength();
            return l < 1e-12 ? new Vector3d() : new Vector3d(x / l, y / l, z / l);
        }

        /// <summary>Angle 0..pi between the two vectors.</summary>
        public double GetAngleTo(Vector3d v)
        {
            double l = GetLength() * v.GetLength();
            if (l < 1e-24) return 0;
            return Math.Atan2(CrossProduct(v).GetLength(), DotProduct(v));
        }

        /// <summary>Angle 0..2pi turning this vector onto v, counter-clockwise about the reference axis.</summary>
        public double GetAngleTo(Vector3d v, Vector3d refAxis)
        {
            double angle = GetAngleTo(v);
            if (CrossProduct(v).DotProduct(refAxis) < 0) angle = 2 * Math.PI - angle;
            return angle;
        }

        /// <summary>This vector turned by the angle about the axis (right hand rule).</summary>
        public Vector3d RotateBy(double angle, Vector3d axis) => TransformBy(Matrix3d.GetRotation(angle, axis));

        public Vector3d TransformBy(Matrix3d m) => m.Apply(x, y, z, 0.0, (a, b, c) => new Vector3d(a, b, c));

        /// <summary>A unit vector perpendicular to this one (the arbitrary axis rule).</summary>
        public Vector3d GetPerpVector()
        {
            Vector3d n = Normalize();
            Vector3d w = Math.Abs(n.x) < 1.0 / 64 && Math.Abs(n.y) < 1.0 / 64 ? kYAxis : kZAxis;
            return w.CrossProduct(n).Normalize();
        }

        /// <summary>True when the vectors are parallel, either way round, within the tolerance's angle.</summary>
        public bool IsParallelTo(Vector3d v, Tol tol)
        {
            if (IsZeroLength() || v.IsZeroLength()) return false;
            double angle = GetAngleTo(v);
            return Math.Min(angle, Math.PI - angle) <= tol.EqualVector;
        }

        public static Vector3d operator -(Vector3d v) => new Vector3d(-v.x, -v.y, -v.z);
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3d operator *(Vector3d v, double d) => new Vector3d(v.x * d, v.y * d, v.z * d);
        public static Vector3d operator *(double d, Vector3d v) => v * d;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "[{0}, {1}, {2}]", x, y, z);
    }

    /// <summary>A 4x4 affine matrix; columns 0..2 are the basis vectors, column 3 the origin.</summary>
    public partial class Matrix3d
    {
        private readonly double[,] m_m = new double[4, 4];

        public Matrix3d() { for (int i = 0; i < 4; i++) m_m[i, i] = 1.0; }

        public double this[int row, int column] => m_m[row, column];

        public void SetCoordSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        {
            Vector3d[] axes = { xAxis, yAxis, zAxis };
            for (int c = 0; c < 3; c++)
            {
                m_m[0, c] = axes[c].x; m_m[1, c] = axes[c].y; m_m[2, c] = axes[c].z; m_m[3, c] = 0;
            }
            m_m[0, 3] = origin.x; m_m[1, 3] = origin.y; m_m[2, 3] = origin.z; m_m[3, 3] = 1;
        }

        public void GetCoordSystem(out Point3d origin, out Vector3d xAxis, out Vector3d yAxis, out Vector3d zAxis)
        {
            origin = new Point3d(m_m[0, 3], m_m[1, 3], m_m[2, 3]);
            xAxis = new Vector3d(m_m[0, 0], m_m[1, 0], m_m[2, 0]);
            yAxis = new Vector3d(m_m[0, 1], m_m[1, 1], m_m[2, 1]);
            zAxis = new Vector3d(m_m[0, 2], m_m[1, 2], m_m[2, 2]);
        }

        /// <summary>The rotation by the angle (radians) about the axis through the origin (Rodrigues).</summary>
        public static Matrix3d GetRotation(double angle, Vector3d axis)
        {
            Vector3d u = axis.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new Matrix3d();
            r.m_m[0, 0] = t * u.x * u.x + c; r.m_m[0, 1] = t * u.x * u.y - s * u.z; r.m_m[0, 2] = t * u.x * u.z + s * u.y;
            r.m_m[1, 0] = t * u.x * u.y + s * u.z; r.m_m[1, 1] = t * u.y * u.y + c; r.m_m[1, 2] = t * u.y * u.z - s * u.x;
            r.m_m[2, 0] = t * u.x * u.z - s * u.y; r.m_m[2, 1] = t * u.y * u.z + s * u.x; r.m_m[2, 2] = t * u.z * u.z + c;
            return r;
        }

        internal T Apply<T>(double x, double y, double z, double w, Func<double, double, double, T> make) =>
            make(m_m[0, 0] * x + m_m[0, 1] * y + m_m[0, 2] * z + m_m[0, 3] * w,
                 m_m[1, 0] * x + m_m[1, 1] * y + m_m[1, 2] * z + m_m[1, 3] * w,
                 m_m[2, 0] * x + m_m[2, 1] * y + m_m[2, 2] * z + m_m[2, 3] * w);
    }

    public partial class Plane
    {
        public Plane() : this(new Point3d(), Vector3d.kZAxis) { }
        public Plane(Point3d origin, Vector3d normal) { Origin = origin; Normal = normal.Normalize(); }

        public Point3d Origin { get; private set; }
        public Vector3d Normal { get; private set; }

        internal double SignedDistanceTo(Point3d p) => p.Subtract(Origin).DotProduct(Normal);
        public double DistanceTo(Point3d p) => Math.Abs(SignedDistanceTo(p));
        public bool IsOn(Point3d p, Tol tol) => DistanceTo(p) <= tol.EqualPoint;
    }
}
