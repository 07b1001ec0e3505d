// The common library's geometry functions (REX.Common.Geometry), missing from its sources: changes of
// coordinate system, point-in-polygon, line intersections (plane and space), orientation, rotation and
// the area properties of a polygon. Points are double[3]; point lists are flat arrays x0,y0,z0,x1,...
using System;

namespace REX.Common.Geometry
{
    public static class REXGeometry
    {
        /// <summary>Length below which two points (or a vector and zero) are the same.</summary>
        public const double EpsilonLength = 1e-6;

        private static double Dot(double[] a, double[] b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }
        private static double[] Sub(double[] a, double[] b) { return new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] }; }

        /// <summary>Local vector → global: x·BasisX + y·BasisY + z·BasisZ.</summary>
        public static double[] TransformVector2Global(double[] v, TransformDbl t)
        {
            double[] r = new double[3];
            for (int i = 0; i < 3; i++) r[i] = v[0] * t.BasisX[i] + v[1] * t.BasisY[i] + v[2] * t.BasisZ[i];
            return r;
        }

        /// <summary>Local point → global: origin plus the local vector.</summary>
        public static double[] TransformSinglePt2Global(double[] pt, TransformDbl t)
        {
            double[] r = TransformVector2Global(pt, t);
            for (int i = 0; i < 3; i++) r[i] += t.Origin[i];
            return r;
        }

        /// <summary>Global vector → local: its components along the (orthonormal) axes.</summary>
        public static double[] TransformVector2Local(double[] v, TransformDbl t)
        {
            return new[] { Dot(v, t.BasisX), Dot(v, t.BasisY), Dot(v, t.BasisZ) };
        }

        /// <summary>Global point → local.</summary>
        public static double[] TransformSinglePt2Local(double[] pt, TransformDbl t)
        {
            return TransformVector2Local(Sub(pt, t.Origin), t);
        }

        /// <summary>Every point of a flat list → local.</summary>
        public static double[] TransformManyPt2Local(double[] pts, TransformDbl t)
        {
            double[] r = new double[pts.Length];
            for (int j = 0; j + 2 < pts.Length; j += 3)
            {
                double[] p = TransformSinglePt2Local(new[] { pts[j], pts[j + 1], pts[j + 2] }, t);
                Array.Copy(p, 0, r, j, 3);
            }
            return r;
        }

        /// <summary>True when the point lies inside the closed polygon (x, y of both; ray casting).</summary>
        public static bool InsideObjectXY(double[] contour, double[] pt)
        {
            int n = contour.Length / 3;
            bool inside = false;
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                double xi = contour[i * 3], yi = contour[i * 3 + 1], xj = contour[j * 3], yj = contour[j * 3 + 1];
                if ((yi > pt[1]) != (yj > pt[1]) && pt[0] < (xj - xi) * (pt[1] - yi) / (yj - yi) + xi)
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>
        /// Intersection of the lines p1-p2 and q1-q2 in the x-y plane; with segments only when it lies on both
        /// segments. The point's x, y go to result[0], result[1].
        /// </summary>
        public static bool IsIntersectionLine2D(double[] p1, double[] p2, double[] q1, double[] q2, bool segments, ref double[] result)
        {
            double rx = p2[0] - p1[0], ry = p2[1] - p1[1], sx = q2[0] - q1[0], sy = q2[1] - q1[1];
            double den = rx * sy - ry * sx;
            if (System.Math.Abs(den) < EpsilonLength * EpsilonLength) return false;
            double t = ((q1[0] - p1[0]) * sy - (q1[1] - p1[1]) * sx) / den;
            double u = ((q1[0] - p1[0]) * ry - (q1[1] - p1[1]) * rx) / den;
            if (segments && (t < -EpsilonLength || t > 1 + EpsilonLength || u < -EpsilonLength || u > 1 + EpsilonLength)) return false;
            if (result == null || result.Length < 2) result = new double[3];
            result[0] = p1[0] + t * rx;
            result[1] = p1[1] + t * ry;
            return true;
        }

        /// <summary>
        /// Intersection of the lines p1-p2 and q1-q2 in space: they meet when their nearest points are closer than
        /// the length tolerance (EpsilonLength, more for far-away points); with segments only on both segments.
        /// </summary>
        public static bool IsIntersectionLine3D(double[] p1, double[] p2, double[] q1, double[] q2, bool segments, out double[] result)
        {
            result = null;
            double[] d1 = Sub(p2, p1), d2 = Sub(q2, q1), w = Sub(p1, q1);
            double a = Dot(d1, d1), b = Dot(d1, d2), c = Dot(d2, d2), d = Dot(d1, w), e = Dot(d2, w);
            double den = a * c - b * b;
            if (System.Math.Abs(den) < EpsilonLength * EpsilonLength) return false;
            double s = (b * e - c * d) / den, t = (a * e - b * d) / den;
            if (segments && (s < -EpsilonLength || s > 1 + EpsilonLength || t < -EpsilonLength || t > 1 + EpsilonLength)) return false;
            double[] ps = { p1[0] + s * d1[0], p1[1] + s * d1[1], p1[2] + s * d1[2] };
            double[] qt = { q1[0] + t * d2[0], q1[1] + t * d2[1], q1[2] + t * d2[2] };
            double[] gap = Sub(ps, qt);
            if (System.Math.Sqrt(Dot(gap, gap)) > Tolerance(EpsilonLength, p1, p2, q1, q2)) return false;
            result = ps;
            return true;
        }

        /// <summary>
        /// The length tolerance for points of this size: EpsilonLength, or the rounding of doubles at the largest
        /// coordinate (64 units in the last place) when that is larger (far-away points, e.g. lines extended far).
        /// </summary>
        private static double Tolerance(double epsilon, params double[][] points)
        {
            double scale = 0;
            foreach (double[] p in points)
                foreach (double v in p) scale = System.Math.Max(scale, System.Math.Abs(v));
            return System.Math.Max(epsilon, 64 * 2.220446049250313e-16 * scale);
        }

        /// <summary>True when pt lies on the line st-end (with segment: between st and end).</summary>
        public static bool IsPointOnLine(double[] st, double[] end, double[] pt, bool segment)
        {
            double[] d = Sub(end, st), w = Sub(pt, st);
            double l2 = Dot(d, d);
            if (l2 < EpsilonLength * EpsilonLength) return System.Math.Sqrt(Dot(w, w)) < EpsilonLength;
            double t = Dot(w, d) / l2;
            double[] off = { w[0] - t * d[0], w[1] - t * d[1], w[2] - t * d[2] };
            if (System.Math.Sqrt(Dot(off, off)) > EpsilonLength) return false;
            return !segment || (t >= -EpsilonLength && t <= 1 + EpsilonLength);
        }

        /// <summary>True when the polygon runs clockwise in the x-y plane (negative signed area).</summary>
        public static bool IsClockwiseOrientation(double[] contour)
        {
            int n = contour.Length / 3;
            double area2 = 0;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                area2 += contour[i * 3] * contour[j * 3 + 1] - contour[j * 3] * contour[i * 3 + 1];
            }
            return area2 < 0;
        }

        /// <summary>Every point turned clockwise about the z axis by the angle (radians; a negative angle turns anticlockwise).</summary>
        public static double[] RotateXYClockwiseManyPoints(double[] pts, double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            double[] r = new double[pts.Length];
            for (int j = 0; j + 2 < pts.Length; j += 3)
            {
                r[j] = pts[j] * c + pts[j + 1] * s;
                r[j + 1] = -pts[j] * s + pts[j + 1] * c;
                r[j + 2] = pts[j + 2];
            }
            return r;
        }

        /// <summary>The point where the line p1-p2 meets the plane through planePoint with planeNormal (null when parallel).</summary>
        public static double[] IntersectionFaceAndLine(double[] planePoint, double[] planeNormal, double[] p1, double[] p2)
        {
            double[] d = Sub(p2, p1);
            double den = Dot(planeNormal, d);
            if (System.Math.Abs(den) < EpsilonLength * EpsilonLength) return null;
            double t = Dot(planeNormal, Sub(planePoint, p1)) / den;
            return new[] { p1[0] + t * d[0], p1[1] + t * d[1], p1[2] + t * d[2] };
        }

        /// <summary>
        /// Area properties of a closed polygon (x-y): area, static moments about x and y, centroid, second moments
        /// about the centroidal x and y axes and their product, perimeter.
        /// </summary>
        public static void CalculateParamGeometry(double[] contour, out double Area, out double Sx, out double Sy, out double Xc, out double Yc,
            out double Ix, out double Iy, out double Ixy, out double Perimeter)
        {
            int n = contour.Length / 3;
            double a = 0, sx = 0, sy = 0, ixx = 0, iyy = 0, ixy = 0, per = 0;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                double x0 = contour[i * 3], y0 = contour[i * 3 + 1], x1 = contour[j * 3], y1 = contour[j * 3 + 1];
                double cr = x0 * y1 - x1 * y0;
                a += cr;
                sy += (x0 + x1) * cr;
                sx += (y0 + y1) * cr;
                ixx += (y0 * y0 + y0 * y1 + y1 * y1) * cr;
                iyy += (x0 * x0 + x0 * x1 + x1 * x1) * cr;
                ixy += (x0 * y1 + 2 * x0 * y0 + 2 * x1 * y1 + x1 * y0) * cr;
                per += System.Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            }
            a /= 2; sx /= 6; sy /= 6; ixx /= 12; iyy /= 12; ixy /= 24;
            Area = System.Math.Abs(a);
            Sx = sx; Sy = sy;
            Xc = a == 0 ? 0 : sy / a;
            Yc = a == 0 ? 0 : sx / a;
            double sign = a < 0 ? -1 : 1;
            Ix = sign * ixx - Area * Yc * Yc;
            Iy = sign * iyy - Area * Xc * Xc;
            Ixy = sign * ixy - Area * Xc * Yc;
            Perimeter = per;
        }
    }
}
