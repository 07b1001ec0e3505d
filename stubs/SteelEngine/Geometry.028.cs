// Stands in for the steel engine's geometry operators and matrix services that the steel connections
// part (028) uses beyond the ones 053/062/068 needed: point differences, scaling, matrix products,
// translations, inverses, the raw matrix values and plane transforms. Real maths.
using System;

namespace Autodesk.AdvanceSteel.Geometry
{
    public partial class Point3d
    {
        /// <summary>
        /// Matrix product, translations, inverse and row access work directly on the 4x4 array, row
        /// by column, so transforming by a*b applies b first. GetInverse uses Gauss-Jordan
        /// elimination with partial pivoting, and throws InvalidOperationException when the best
        /// pivot is below 1e-15.
        /// </summary>
        public static Vector3d operator -(Point3d a, Point3d b) => a.Subtract(b);
        public static Point3d operator *(Point3d p, double f) => new Point3d(p.x * f, p.y * f, p.z * f);
    }

    public partial class Vector3d
    {
        public static Vector3d operator /(Vector3d v, double d) => new Vector3d(v.x / d, v.y / d, v.z / d);
    }

    public partial class Matrix3d
    {
        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new Matrix3d();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += a.m_m[i, k] * b.m_m[k, j];
                    r.m_m[i, j] = s;
                }
            return r;
        }

        public static Matrix3d GetTranslation(Vector3d v)
        {
            var r = new Matrix3d();
            r.m_m[0, 3] = v.x; r.m_m[1, 3] = v.y; r.m_m[2, 3] = v.z;
            return r;
        }

        public Matrix3d SetToTranslation(Vector3d v)
        {
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) m_m[i, j] = i == j ? 1.0 : 0.0;
            m_m[0, 3] = v.x; m_m[1, 3] = v.y; m_m[2, 3] = v.z;
            return this;
        }

        /// <summary>The rows of the matrix; setting them replaces the matrix's values.</summary>
        public double[][] Values
        {
            get
            {
                var rows = new double[4][];
                for (int i = 0; i < 4; i++) { rows[i] = new double[4]; for (int j = 0; j < 4; j++) rows[i][j] = m_m[i, j]; }
                return rows;
            }
            set { for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) m_m[i, j] = value[i][j]; }
        }

        public Matrix3d GetInverse()
        {
            var a = new double[4, 8];
            for (int i = 0; i < 4; i++) { for (int j = 0; j < 4; j++) a[i, j] = m_m[i, j]; a[i, 4 + i] = 1.0; }
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 4; r++) if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col])) pivot = r;
                if (Math.Abs(a[pivot, col]) < 1e-15) throw new InvalidOperationException("The matrix is singular.");
                for (int k = 0; k < 8; k++) { var t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t; }
                double d = a[col, col];
                for (int k = 0; k < 8; k++) a[col, k] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == col) continue;
                    double f = a[r, col];
                    for (int k = 0; k < 8; k++) a[r, k] -= f * a[col, k];
                }
            }
            var result = new Matrix3d();
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) result.m_m[i, j] = a[i, 4 + j];
            return result;
        }
    }

    public partial class Plane
    {
        /// <summary>Moves the plane by the matrix: its origin as a point, its normal as a direction.</summary>
        public void TransformBy(Matrix3d m)
        {
            Origin = Origin.TransformBy(m);
            Normal = Normal.TransformBy(m).Normalize();
        }
    }
}
