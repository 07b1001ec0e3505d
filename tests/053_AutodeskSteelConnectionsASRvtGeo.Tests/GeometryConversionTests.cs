/*
 * Tests the extension methods that convert between Revit geometry in feet and Advance Steel
 * geometry in millimetres: plain numbers, points, polylines with arc data on their vertices, and
 * transforms. The tests chain one conversion into its inverse and expect the starting values back.
 * ToCurveLoop takes a polyline in millimetres and gives curves in feet; it drops segments below a
 * length tolerance and still keeps each remaining arc on the vertex that carries it. The last test
 * checks the angle, parallel and rotation helpers on XYZ.
 */
using System;
using System.Linq;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.Revit.DB;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Xunit;

namespace ASRvtGeomConversions.Tests
{
    public class GeometryConversionTests
    {
        /// <summary>
        /// Assert.Equal with a precision of 6 rounds both values to six decimal places before
        /// comparing them.
        /// </summary>
        private static void Near(double expected, double actual) => Assert.Equal(expected, actual, 6);

        [Fact]
        public void FeetAndMillimetresRoundTrip()
        {
            // One foot is exactly 304.8 mm.
            Near(304.8, 1.0.ScaleToMM());
            Near(2.5, 2.5.ScaleToMM().ScaleToFeet());
            // 304.8³ = 28316846.592 mm³, which is one cubic foot.
            Near(1.0, 28316846.592.ScaleToCubicFeet());

            XYZ xyz = new XYZ(1, -2, 0.5);
            // Point to millimetres, across to Point3d and back to XYZ, then to feet: the result
            // must equal the start to within 1e-9.
            XYZ back = xyz.ScaleToMM().ToPoint().ToXYZ().ScaleToFeet();
            Assert.True(back.IsAlmostEqualTo(xyz, 1e-9));

            // The true argument makes the polyline closed, as IsClosed confirms after scaling.
            var poly = new Polyline3d(true);
            poly.Append(new Point3d(0, 0, 0));
            poly.Append(new Point3d(1, 0, 0));
            poly.Append(new Point3d(1, 2, 0));
            Polyline3d mm = poly.ScaleToMM();
            // The vertex (1,2,0) ft has y = 2 × 304.8 = 609.6 mm.
            Near(304.8 * 2, mm.Vertices[2].y);
            Assert.True(mm.IsClosed);
            Polyline3d feet = mm.ScaleToFeet();
            Assert.Equal(3, feet.Vertices.Length);
            Near(2, feet.Vertices[2].y);
        }

        [Fact]
        public void ClosedPolylineWithAnArcScalesToFeetWhole()
        {
            var poly = new Polyline3d(true);
            // The first vertex has radius 100 about the origin with normal +Z, so the segment from
            // (100,0) to (0,100) is a quarter arc.
            poly.Append(new Point3d(100, 0, 0), new VertexInfo(100, new Point3d(0, 0, 0), Vector3d.kZAxis), false);
            poly.Append(new Point3d(0, 100, 0));
            poly.Append(new Point3d(0, 0, 0));

            Polyline3d feet = poly.ScaleToFeet();

            Assert.True(feet.IsClosed);
            // Both the radius and the centre are scaled; the centre's x of 0 stays 0.
            Near(100.0.ScaleToFeet(), feet.VertexInformation[0].Radius);
            Near(0, feet.VertexInformation[0].Center.x);
            // The polyline goes back to millimetres first because ToCurveLoop expects millimetres;
            // the quarter arc is π/2 × 100 mm long, about 0.515 ft.
            Arc arc = Assert.IsType<Arc>(feet.ScaleToMM().ToCurveLoop().First());
            Near(Math.PI / 2 * 100.0.ScaleToFeet(), arc.Length);
        }

        [Fact]
        public void CurveLoopKeepsVertexInfoOfTheVerticesLeftAfterTwoShortSegments()
        {
            // the second and third vertices lie within 0.6 mm of (100,0) but 1 mm apart; then a
            // quarter arc about (0,100) from (100,100) to (0,200) and straight back to the start
            var points = new[]
            {
                new Point3d(0, 0, 0), new Point3d(100, 0, 0), new Point3d(100.5, 0, 0), new Point3d(99.5, 0.3, 0),
                new Point3d(100, 100, 0), new Point3d(0, 200, 0),
            };
            // Default VertexInfo means a straight segment; index 4 belongs to vertex (100,100),
            // where the arc starts.
            VertexInfo[] infos = points.Select(p => new VertexInfo()).ToArray();
            infos[4] = new VertexInfo(100, new Point3d(0, 100, 0), Vector3d.kZAxis);

            // Six vertices on a closed polyline make six segments; the 0.5 mm step and the roughly
            // 1.04 mm step are both dropped, which leaves 4 curves, with the arc third.
            CurveLoop loop = new Polyline3d(points, infos, true, false).ToCurveLoop();

            Assert.Equal(4, loop.Count());
            Assert.IsType<Arc>(loop.ElementAt(2));
            Assert.IsType<Line>(loop.ElementAt(3));
        }

        [Fact]
        public void TransformAndMatrixRoundTripScalesOnlyTheOrigin()
        {
            var t = Transform.Identity;
            t.Origin = new XYZ(1, 2, 3);
            // A basis turned 90° about Z, with its origin at (1,2,3) ft.
            t.BasisX = new XYZ(0, 1, 0);
            t.BasisY = new XYZ(-1, 0, 0);

            Matrix3d m = t.ToMatrix3d();
            m.GetCoordSystem(out Point3d origin, out Vector3d x, out _, out _);
            // The origin's y of 2 ft becomes 609.6 mm; the basis direction keeps its unit length
            // of 1, with no scaling.
            Near(609.6, origin.y);
            Near(1, x.y);

            Transform back = m.ToTransform();
            Assert.True(back.Origin.IsAlmostEqualTo(t.Origin, 1e-9));
            Assert.True(back.BasisX.IsAlmostEqualTo(t.BasisX, 1e-12));
            Assert.True(back.BasisY.IsAlmostEqualTo(t.BasisY, 1e-12));
            // BasisZ was never set; X (0,1,0) crossed with Y (−1,0,0) gives (0,0,1), so the
            // transform stays right-handed and Z comes back unchanged.
            Assert.True(back.BasisZ.IsAlmostEqualTo(XYZ.BasisZ, 1e-12));
        }

        [Fact]
        public void CurveLoopDropsASegmentShorterThanTheTolerance()
        {
            // 0.5 mm step (about 0.0016 ft) between the second and third vertices
            var poly = new Polyline3d(new[]
            {
                new Point3d(0, 0, 0), new Point3d(100, 0, 0), new Point3d(100, 0.5, 0), new Point3d(100, 100, 0), new Point3d(0, 100, 0),
            }, new VertexInfo[5], true, false);

            CurveLoop loop = poly.ToCurveLoop();

            Assert.Equal(4, loop.Count());
            Assert.All(loop, c => Assert.IsType<Line>(c));
            // The second curve runs straight from (100,0) to (100,100) mm, so the short segment's
            // end vertex (100,0.5) no longer appears as an endpoint.
            Assert.True(loop.ElementAt(1).GetEndPoint(0).IsAlmostEqualTo(new XYZ(100, 0, 0).ScaleToFeet(), 1e-9));
            Assert.True(loop.ElementAt(1).GetEndPoint(1).IsAlmostEqualTo(new XYZ(100, 100, 0).ScaleToFeet(), 1e-9));
        }

        [Fact]
        public void SingleVertexCircleBecomesTwoHalfArcs()
        {
            var poly = new Polyline3d(true);
            // A single vertex at (150,0) with radius 50 about (100,0) closes on itself, making a
            // full circle.
            poly.Append(new Point3d(150, 0, 0), new VertexInfo(50, new Point3d(100, 0, 0), Vector3d.kZAxis), false);

            CurveLoop loop = poly.ToCurveLoop();

            // The circle comes back as two arcs, each half the circumference: π × 50 mm.
            Assert.Equal(2, loop.Count());
            foreach (Arc arc in loop.Cast<Arc>())
            {
                Near(50.0.ScaleToFeet(), arc.Radius);
                Near(Math.PI * 50.0.ScaleToFeet(), arc.Length);
                Assert.True(arc.Center.IsAlmostEqualTo(new XYZ(100, 0, 0).ScaleToFeet(), 1e-9));
            }
        }

        [Fact]
        public void ArcSegmentKeepsItsTurningSide()
        {
            // a quarter arc about (0,0) from (100,0) to (0,100), then straight back through the centre
            var poly = new Polyline3d(true);
            // With normal +Z the arc turns counterclockwise from (100,0) to (0,100) through the
            // first quadrant.
            poly.Append(new Point3d(100, 0, 0), new VertexInfo(100, new Point3d(0, 0, 0), Vector3d.kZAxis), false);
            poly.Append(new Point3d(0, 100, 0));
            poly.Append(new Point3d(0, 0, 0));

            Arc arc = Assert.IsType<Arc>(poly.ToCurveLoop().First());

            Near(Math.PI / 2 * 100.0.ScaleToFeet(), arc.Length);
            // A point in the middle of the tessellated arc has positive x and y, which rules out
            // the three-quarter arc through the other quadrants.
            XYZ mid = arc.Tessellate()[arc.Tessellate().Count / 2];
            Assert.True(mid.X > 0 && mid.Y > 0);
        }

        [Fact]
        public void AngleWithReferenceRunsCounterClockwiseAboutTheReference()
        {
            // The angle from X to Y about Z is π/2, while from Y to X it is 3π/2, so the result
            // runs from 0 up to 2π rather than being signed.
            Near(Math.PI / 2, XYZ.BasisX.GetAngleWithReference(XYZ.BasisY, XYZ.BasisZ));
            Near(3 * Math.PI / 2, XYZ.BasisY.GetAngleWithReference(XYZ.BasisX, XYZ.BasisZ));
            // Opposite directions count as parallel but not as codirectional.
            Assert.True(new XYZ(0, 0, 2).IsParallelTo(new XYZ(0, 0, -1), 1e-9));
            Assert.False(new XYZ(0, 0, 2).IsCodirectionalTo(new XYZ(0, 0, -1)));
            // Turning X by π/2 about Z follows the right-hand rule and gives Y.
            Assert.True(XYZ.BasisX.RotateBy(XYZ.BasisZ, Math.PI / 2).IsAlmostEqualTo(XYZ.BasisY, 1e-12));
        }
    }
}
