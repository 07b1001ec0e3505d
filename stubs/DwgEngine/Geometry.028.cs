// Stands in for the DWG engine's geometry value types (points, vectors, 4x4 matrices, collections)
// with their real maths, as the steel connections part (028) uses them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        /// <summary>
        /// X, Y and Z can be set in this stub, unlike AutoCAD, whose Point3d is immutable with
        /// read-only coordinates, so a new point is built for each change.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public double DistanceTo(Point3d other) => (this - other).Length;
        public Point3d TransformBy(Matrix3d m) => m.Apply(X, Y, Z, 1.0, out var x, out var y, out var z) ? new Point3d(x, y, z) : this;
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
    }

    public partial struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public partial struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        /// <summary>
        /// The components can be set in this stub, unlike AutoCAD's Vector3d, whose X, Y and Z are
        /// read-only.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Vector3d GetNormal() { var l = Length; return l < 1e-12 ? this : new Vector3d(X / l, Y / l, Z / l); }
        public Vector3d MultiplyBy(double f) => new Vector3d(X * f, Y * f, Z * f);
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        public Vector3d GetPerpendicularVector() => Math.Abs(X) < 1.0 / 64 && Math.Abs(Y) < 1.0 / 64 ? new Vector3d(0, 1, 0).CrossProduct(this) : new Vector3d(0, 0, 1).CrossProduct(this);
        public Vector3d TransformBy(Matrix3d m) => m.Apply(X, Y, Z, 0.0, out var x, out var y, out var z) ? new Vector3d(x, y, z) : this;
        public Vector3d RotateBy(double angle, Vector3d axis) => TransformBy(Matrix3d.Rotation(angle, axis, Point3d.Origin));
        public Vector3d Negate() => MultiplyBy(-1.0);
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator *(Vector3d v, double f) => v.MultiplyBy(f);
        public static Vector3d operator *(double f, Vector3d v) => v.MultiplyBy(f);
        public static Vector3d operator /(Vector3d v, double f) => v.MultiplyBy(1.0 / f);
        public static Vector3d operator -(Vector3d v) => v.MultiplyBy(-1.0);
        public static implicit operator Point3d(Vector3d v) => new Point3d(v.X, v.Y, v.Z);
    }

    public partial struct Matrix3d
    {
        private double[] m_m;
        private double[] M { get { if (m_m == null) { m_m = new double[16]; m_m[0] = m_m[5] = m_m[10] = m_m[15] = 1.0; } return m_m; } }
        public double this[int row, int column] => M[row * 4 + column];
        public static Matrix3d Identity => new Matrix3d();

        internal bool Apply(double x, double y, double z, double w, out double rx, out double ry, out double rz)
        {
            var m = M;
            rx = m[0] * x + m[1] * y + m[2] * z + m[3] * w;
            ry = m[4] * x + m[5] * y + m[6] * z + m[7] * w;
            rz = m[8] * x + m[9] * y + m[10] * z + m[11] * w;
            return true;
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new Matrix3d(); var rm = r.M; var am = a.M; var bm = b.M;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += am[i * 4 + k] * bm[k * 4 + j];
                    rm[i * 4 + j] = s;
                }
            return r;
        }

        public static Matrix3d Scaling(double factor, Point3d center)
        {
            var r = new Matrix3d(); var m = r.M;
            m[0] = m[5] = m[10] = factor;
            m[3] = center.X * (1 - factor); m[7] = center.Y * (1 - factor); m[11] = center.Z * (1 - factor);
            return r;
        }

        public static Matrix3d Displacement(Vector3d v)
        {
            var r = new Matrix3d(); var m = r.M;
            m[3] = v.X; m[7] = v.Y; m[11] = v.Z;
            return r;
        }

        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            var a = axis.GetNormal(); double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new Matrix3d(); var m = r.M;
            m[0] = t * a.X * a.X + c; m[1] = t * a.X * a.Y - s * a.Z; m[2] = t * a.X * a.Z + s * a.Y;
            m[4] = t * a.X * a.Y + s * a.Z; m[5] = t * a.Y * a.Y + c; m[6] = t * a.Y * a.Z - s * a.X;
            m[8] = t * a.X * a.Z - s * a.Y; m[9] = t * a.Y * a.Z + s * a.X; m[10] = t * a.Z * a.Z + c;
            return Displacement(center - Point3d.Origin) * r * Displacement(Point3d.Origin - center);
        }

        /// <summary>The uniform scale of the matrix: the length its first column gives a unit vector.</summary>
        public double GetScale() => new Vector3d(M[0], M[4], M[8]).Length;

        public Matrix3d Inverse()
        {
            // general 4x4 inverse by Gauss-Jordan elimination
            var a = (double[])M.Clone(); var inv = new Matrix3d().M;
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 4; r++) if (Math.Abs(a[r * 4 + col]) > Math.Abs(a[pivot * 4 + col])) pivot = r;
                if (Math.Abs(a[pivot * 4 + col]) < 1e-15) throw new InvalidOperationException("The matrix is singular.");
                for (int k = 0; k < 4; k++) { (a[col * 4 + k], a[pivot * 4 + k]) = (a[pivot * 4 + k], a[col * 4 + k]); (inv[col * 4 + k], inv[pivot * 4 + k]) = (inv[pivot * 4 + k], inv[col * 4 + k]); }
                double d = a[col * 4 + col];
                for (int k = 0; k < 4; k++) { a[col * 4 + k] /= d; inv[col * 4 + k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == col) continue;
                    double f = a[r * 4 + col];
                    for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[col * 4 + k]; inv[r * 4 + k] -= f * inv[col * 4 + k]; }
                }
            }
            var result = new Matrix3d(); Array.Copy(inv, result.M, 16);
            return result;
        }
    }

    /// <summary>The circular arc through three points: its center, normal and radius.</summary>
    public partial class CircularArc3d
    {
        public CircularArc3d(Point3d startPoint, Point3d point, Point3d endPoint)
        {
            Vector3d u = point - startPoint, v = endPoint - startPoint, w = u.CrossProduct(v);
            double ww = w.DotProduct(w);
            if (ww < 1e-24) throw new ArgumentException("The points are collinear.");
            Vector3d toCenter = (v.CrossProduct(w) * u.DotProduct(u) + w.CrossProduct(u) * v.DotProduct(v)) / (2.0 * ww);
            Center = startPoint + toCenter;
            Normal = w.GetNormal();
            Radius = toCenter.Length;
        }
        public Point3d Center { get; }
        public Vector3d Normal { get; }
        public double Radius { get; }
    }

    public partial class Point3dCollection : IEnumerable<Point3d>
    {
        private readonly List<Point3d> m_points = new List<Point3d>();
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) { m_points.AddRange(points); }
        public int Count => m_points.Count;
        public int Add(Point3d p) { m_points.Add(p); return m_points.Count - 1; }
        public Point3d this[int index] { get => m_points[index]; set => m_points[index] = value; }
        public IEnumerator<Point3d> GetEnumerator() => m_points.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public partial class IntegerCollection : IEnumerable<int>
    {
        private readonly List<int> m_items = new List<int>();
        public int Count => m_items.Count;
        public int this[int index] => m_items[index];
        public void Add(int value) => m_items.Add(value);
        public IEnumerator<int> GetEnumerator() => m_items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
