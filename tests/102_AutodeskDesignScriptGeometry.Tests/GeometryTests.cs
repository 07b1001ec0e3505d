/*
 * Checks geometry results against hand-worked numbers: point arithmetic and equality, arcs, curve
 * splitting and trimming, circles and bounding boxes, coordinate systems, the host scale factor
 * with its range warnings, and T-spline file checks. Floating comparisons go through Digits,
 * directly or through Near.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Geometry.TSpline;
using DynamoServices;
using Xunit;

namespace DesignScriptGeometryTests
{
    public class GeometryTests
    {
        private const int Digits = 9;

        private static void Near(Point p, double x, double y, double z)
        {
            Assert.Equal(x, p.X, Digits);
            Assert.Equal(y, p.Y, Digits);
            Assert.Equal(z, p.Z, Digits);
        }

        [Fact]
        public void Points_add_and_subtract_vectors_and_compare_by_coordinates()
        {
            Point p = Point.ByCoordinates(1, 2, 3);
            Point moved = p.Add(Point.ByCoordinates(0.5, -2, 1).AsVector());
            Near(moved, 1.5, 0, 4);
            Near(moved.Subtract(Point.ByCoordinates(0.5, -2, 1).AsVector()), 1, 2, 3);
            Assert.Equal("Point(X = 1.500, Y = 0.000, Z = 4.000)", moved.ToString());
            Assert.Equal(Point.ByCoordinates(1, 2, 3), p);
            Assert.Equal(Point.ByCoordinates(1, 2, 3).GetHashCode(), p.GetHashCode());
            // Equality is stricter than ToString's three decimals: a Z that differs by 1e-7 makes
            // the points unequal.
            Assert.NotEqual(Point.ByCoordinates(1, 2, 3.0000001), p);
            Near(Point.ByCoordinates(4, 5), 4, 5, 0);
        }

        [Fact]
        public void An_arc_through_three_points_has_their_circle_and_sweep()
        {
            // All three points lie on the unit circle, so the arc is its upper half: radius 1,
            // sweep 180, length π.
            Arc arc = Arc.ByThreePoints(Point.ByCoordinates(1, 0, 0), Point.ByCoordinates(0, 1, 0), Point.ByCoordinates(-1, 0, 0));
            Near(arc.CenterPoint, 0, 0, 0);
            Assert.Equal(1, arc.Radius, Digits);
            Assert.Equal(180, arc.SweepAngle, Digits);
            Assert.Equal(Math.PI, arc.Length, Digits);
            Near(arc.PointAtParameter(0.5), 0, 1, 0);
            Near(arc.PointAtSegmentLength(Math.PI / 4), Math.Sqrt(0.5), Math.Sqrt(0.5), 0);
            // (0, 5, 0) is off the arc but on the ray through its midpoint, so it maps to the same
            // parameter 0.5.
            Assert.Equal(0.5, arc.ParameterAtPoint(Point.ByCoordinates(0, 5, 0)), Digits);
            Vector tangent = arc.TangentAtParameter(0);
            Assert.Equal(1, tangent.Y, Digits);
            Near(arc.EndPoint, -1, 0, 0);
        }

        [Fact]
        public void Curves_split_trim_and_reverse_by_parameter()
        {
            // Radius 2 from 0 to 90 degrees about +Z: a quarter circle of length π.
            Arc quarter = Arc.ByCenterPointRadiusAngle(Point.ByCoordinates(0, 0, 0), 2, 0, 90, Vector.ByCoordinates(0, 0, 1));
            Curve[] halves = quarter.SplitByParameter(0.5);
            Assert.Equal(2, halves.Length);
            Assert.All(halves, h => Assert.IsType<Arc>(h));
            Assert.Equal(45, ((Arc)halves[1]).StartAngle, Digits);
            Assert.Equal(quarter.Length / 2, halves[0].Length, Digits);

            // The even pieces (first, third) are dropped.
            Curve[] kept = quarter.TrimSegmentsByParameter(new[] { 0.75, 0.25 }, true);
            // Though given as 0.75, 0.25, the cuts make pieces [0, 0.25], [0.25, 0.75] and [0.75,
            // 1]; the middle one is half the length and starts at 22.5 degrees, π/8.
            Assert.Single(kept);
            Assert.Equal(quarter.Length / 2, kept[0].Length, Digits);
            Near(kept[0].StartPoint, 2 * Math.Cos(Math.PI / 8), 2 * Math.Sin(Math.PI / 8), 0);

            Curve reversed = quarter.Reverse();
            Near(reversed.StartPoint, 0, 2, 0);
            Near(reversed.EndPoint, 2, 0, 0);
            Assert.Equal(quarter.Length, reversed.Length, Digits);
            // Four equal segments have three interior division points; the count shows the two end
            // points are not included.
            Assert.Equal(3, quarter.PointsAtEqualSegmentLength(4).Length);
        }

        [Fact]
        public void A_circle_is_closed_and_a_chord_maps_to_its_angle()
        {
            Circle circle = Circle.ByCenterPointRadius(Point.ByCoordinates(1, 1, 0), 3);
            Assert.True(circle.IsClosed);
            Assert.Equal(6 * Math.PI, circle.Length, Digits);
            // A chord of one radius spans 60 degrees.
            Assert.Equal(60.0 / 360, circle.ParameterAtChordLength(3, 0, true), Digits);
            Assert.Equal(5, ((Circle)circle.Offset(2)).Radius, Digits);

            // Radius 3 around centre (1, 1) gives a box from -2 to 4 in X and Y, with Z only at 0.
            BoundingBox box = BoundingBox.ByGeometry(circle);
            Near(box.MinPoint, -2, -2, 0);
            Near(box.MaxPoint, 4, 4, 0);
            Assert.True(box.Contains(Point.ByCoordinates(3.9, -1.9, 0)));
            Assert.False(box.Contains(Point.ByCoordinates(4.1, 0, 0)));
            // The corners are given largest first; this box spans 5 to 10 on every axis, while the
            // circle's box has Z only at 0, so they do not meet.
            BoundingBox apart = BoundingBox.ByCorners(Point.ByCoordinates(10, 10, 10), Point.ByCoordinates(5, 5, 5));
            Assert.False(box.Intersects(apart));
            Assert.True(box.Intersection(apart).IsEmpty());
        }

        [Fact]
        public void Coordinate_systems_rotate_invert_and_place_points()
        {
            // Turning 90 degrees about Z through its own origin leaves the origin at (1, 2, 3),
            // swings the X axis to +Y and the Y axis to -X.
            CoordinateSystem cs = CoordinateSystem.ByOrigin(1, 2, 3).Rotate(Point.ByCoordinates(1, 2, 3), Vector.ByCoordinates(0, 0, 1), 90);
            Near(cs.Origin, 1, 2, 3);
            Assert.Equal(1, cs.XAxis.Y, Digits);
            Assert.Equal(-1, cs.YAxis.X, Digits);
            Assert.True(cs.IsUniscaledOrtho);
            // Local (2, 0, 1) is origin + 2·(0, 1, 0) + 1·(0, 0, 1) = (1, 4, 4).
            Near(Point.ByCartesianCoordinates(cs, 2, 0, 1), 1, 4, 4);
            Assert.True(cs.PreMultiplyBy(cs.Inverse()).IsEqualTo(CoordinateSystem.Identity()));

            CoordinateSystem stretched = CoordinateSystem.Identity().Scale(2, 1, 1);
            Assert.True(stretched.IsScaledOrtho);
            Assert.False(stretched.IsUniscaledOrtho);
            Assert.Equal(2, stretched.Determinant, Digits);
            // By the expected (0, 2, 5), 90 is the angle, 5 the height along Z and 2 the radius.
            Near(Point.ByCylindricalCoordinates(CoordinateSystem.Identity(), 90, 5, 2), 0, 2, 5);
        }

        [Fact]
        public void Lengths_pass_through_the_scale_factor_and_large_values_warn()
        {
            var warnings = new List<string>();
            Action<string> log = warnings.Add;
            // The handler stays attached only inside the try; finally detaches it and puts
            // ScaleFactor back to 1, since HostFactory.Instance is shared by every later geometry
            // call.
            LogWarningMessageEvents.LogWarningMessage += log;
            try
            {
                Point.ByCoordinates(20000, 0, 0);
                Assert.Single(warnings);
                Assert.StartsWith("Outside allowable modeling range: Large", warnings[0]);

                HostFactory.Instance.ScaleFactor = 10;
                Circle circle = Circle.ByCenterPointRadius(Point.ByCoordinates(0, 0, 0), 20000);
                // At scale factor 10 the same 20000 adds no warning, and radius, length and start
                // point still come back in the units given.
                Assert.Single(warnings);
                Assert.Equal(20000, circle.Radius, Digits);
                Assert.Equal(40000 * Math.PI, circle.Length, 6);
                Near(circle.StartPoint, 20000, 0, 0);
            }
            finally
            {
                HostFactory.Instance.ScaleFactor = 1;
                LogWarningMessageEvents.LogWarningMessage -= log;
            }
        }

        [Fact]
        public void T_spline_files_are_checked_before_the_kernel_reads_or_writes_them()
        {
            // A blank path is rejected with ArgumentNullException naming filePath, and a missing
            // file with an ArgumentException whose message starts with the path.
            Assert.Equal("filePath", Assert.Throws<ArgumentNullException>(() => TSplineSurface.ImportFromTSM("  ")).ParamName);
            string missing = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".tss");
            var notFound = Assert.Throws<ArgumentException>(() => TSplineSurface.ImportFromTSS(missing));
            Assert.StartsWith("File not found: " + missing, notFound.Message);
            // An export of no surface fails before anything is written.
            string target = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Assert.Throws matches the exact type, so the export must throw System.Exception
            // itself, not a subclass; the path is given without an extension and the check looks
            // for it with .tss added.
            Assert.Throws<Exception>(() => TSplineSurface.ExportToTSS(new TSplineSurface[0], target));
            Assert.False(System.IO.File.Exists(target + ".tss"));
        }
    }
}
