/*
 * Checks the modeler that RevitModelerFactory creates, using plate bodies built by Plate as
 * extruded rectangles in millimetres. Each test measures, combines, slices, queries or transforms
 * those bodies, or asks for shapes the modeler must refuse. Every expected number follows from the
 * plate sizes, so changing a size means recomputing the asserted values. One test switches on the
 * static body cache and resets it in finally, because the flag is shared by every modeler in the
 * process.
 */
using System;
using System.Linq;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modeler;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnections.ASRvtModeler;
using Xunit;

namespace ASRvtModeler.Tests
{
    public class RevitModelerTests
    {
        /// <summary>
        /// Point tolerance in mm, passed as both values of the Tol that Near builds.
        /// </summary>
        private const double MmTol = 1e-6;

        /// <summary>A plate x 0..sx, y 0..sy, z 0..sz (mm), made as the engine asks: a rectangle extruded along Z.</summary>
        private static IModeler Plate(double sx, double sy, double sz, double x0 = 0)
        {
            // Corners run counter-clockwise seen from +Z, starting at (x0,0,0). x0 shifts the
            // plate along X, so sx=20, x0=40 gives a plate spanning x 40..60, which the boolean
            // tests use as a slot.
            var rect = new Polyline3d(true);
            rect.Append(new Point3d(x0, 0, 0));
            rect.Append(new Point3d(x0 + sx, 0, 0));
            rect.Append(new Point3d(x0 + sx, sy, 0));
            rect.Append(new Point3d(x0, sy, 0));
            IModeler modeler = new RevitModelerFactory().newModeler();
            // Extruding by (0,0,sz) gives z 0..sz. The assert stops the test here if the modeler
            // refuses, so callers can rely on getting a body.
            Assert.Equal(ErrorCode.NoError, modeler.CreateExtrusion(rect, Vector3d.kZAxis, new Vector3d(0, 0, sz)));
            return modeler;
        }

        /// <summary>
        /// The message carries both points so a failure shows which one differed.
        /// </summary>
        private static void Near(Point3d expected, Point3d actual) => Assert.True(expected.IsEqualTo(actual, new Tol(MmTol, MmTol)), expected + " != " + actual);

        [Fact]
        public void ExtrusionGivesABoxBodyWithItsMeasures()
        {
            IModeler plate = Plate(100, 50, 200);

            Assert.False(plate.IsNull());
            // 24 vertices matches 6 faces × 4 corners, not the box's 8 shared corners. The volume
            // is 100×50×200 = 1e6 mm³, and the centre is half of each size.
            Assert.Equal(6, plate.FaceCount);
            Assert.Equal(24, plate.VertexCount);
            Assert.Equal(1e6, plate.Volume, 1);
            Near(new Point3d(50, 25, 100), plate.GravityCenter);
            Assert.Equal(ErrorCode.NoError, plate.GetGeomExtents(out Extents extents));
            Near(new Point3d(100, 50, 200), extents.MaxPoint);
            Assert.Equal(ErrorCode.NoError, plate.GetExtremeVertices(new Vector3d(1, 0, 0), out Point3d min, out Point3d max));
            Assert.Equal(0, min.x, 6);
            Assert.Equal(100, max.x, 6);
        }

        [Fact]
        public void BooleansWorkOnTheBodies()
        {
            IModeler plate = Plate(100, 50, 200);
            // Removing the slot at x 40..60 takes away 20×50×200 = 200000, leaving 800000. The
            // slot is centred on x=50, so the gravity centre does not move.
            Assert.Equal(ErrorCode.NoError, plate.Subtract(Plate(20, 50, 200, x0: 40)));
            Assert.Equal(800000, plate.Volume, 1);
            Near(new Point3d(50, 25, 100), plate.GravityCenter);

            // Union of the slotted plate (x 0..40 and 60..100) with a plate at x 50..150: 800000 +
            // 1e6 − the 40×50×200 overlap at 60..100 = 1.4e6.
            IModeler empty = new RevitModelerFactory().newModeler();
            Assert.Equal(ErrorCode.NoError, empty.Add(plate));
            Assert.Equal(ErrorCode.NoError, empty.Add(Plate(100, 50, 200, x0: 50)));
            Assert.Equal(1.4e6, empty.Volume, 1);

            // The slab at x 95..105 lies wholly inside the union, so 10×50×200 = 1e5 remains. The
            // plate passed to Add keeps its own 800000.
            Assert.Equal(ErrorCode.NoError, empty.Intersect(Plate(10, 50, 200, x0: 95)));
            Assert.Equal(1e5, empty.Volume, 1);
            Assert.Equal(800000, plate.Volume, 1);

            // A null argument is reported as InvalidInput rather than thrown.
            Assert.Equal(ErrorCode.InvalidInput, plate.Subtract(null));
        }

        [Fact]
        public void SliceKeepsThePartTheNormalPointsToAndAPlaneBeyondRemovesAll()
        {
            IModeler plate = Plate(100, 50, 200);
            // The part above z=50, where the normal points, stays: 100×50×150 = 750000.
            Assert.Equal(ErrorCode.NoError, plate.Slice(new Plane(new Point3d(0, 0, 50), Vector3d.kZAxis)));
            Assert.Equal(750000, plate.Volume, 1);
            plate.GetGeomExtents(out Extents extents);
            Assert.Equal(50, extents.MinPoint.z, 6);

            // A plane above the top keeps nothing; the result is an empty body, not an error code.
            Assert.Equal(ErrorCode.NoError, plate.Slice(new Plane(new Point3d(0, 0, 300), Vector3d.kZAxis)));
            Assert.Equal(0, plate.Volume);
            Assert.Equal(0, plate.FaceCount);
        }

        [Fact]
        public void LineMeetsTheBodyWhereItEntersAndLeaves()
        {
            IModeler plate = Plate(100, 50, 200);
            plate.Subtract(Plate(20, 50, 200, x0: 40));

            // The line at y=25, z=100 crosses the slotted plate at x 0, 40, 60 and 100. The hits
            // are rounded and sorted because only their set is checked, not their order.
            Assert.Equal(ErrorCode.NoError, plate.IntersectWith(new Line3d(new Point3d(-500, 25, 100), new Vector3d(1, 0, 0)), out Point3d[] hits));

            double[] xs = hits.Select(p => Math.Round(p.x, 6)).OrderBy(x => x).ToArray();
            Assert.Equal(new double[] { 0, 40, 60, 100 }, xs);
        }

        [Fact]
        public void FacesOnAPlaneGiveTheirContoursAndVertices()
        {
            IModeler plate = Plate(100, 50, 200);
            var tol = new Tol(0.01, 1e-6);

            // The top face lies on z=200, and its single contour has area 100×50 = 5000.
            Assert.Equal(ErrorCode.NoError, plate.DetectOuterContoursOnPlane(new Plane(new Point3d(0, 0, 200), Vector3d.kZAxis), out Polyline3d[] contours, tol, true, 0, null, false));
            Polyline3d top = Assert.Single(contours);
            Assert.Equal(5000, top.Area, 3);
            Assert.All(top.Vertices, v => Assert.Equal(200, v.z, 6));

            // The top and bottom faces both count, so opposite normals match the axis.
            Assert.Equal(ErrorCode.NoError, plate.GetNormalFacesVertices(Vector3d.kZAxis, out Point3d[][] pts, tol));
            Assert.Equal(2, pts.Length);

            // The point above the top face drops straight onto it at (30,20,200).
            Assert.Equal(ErrorCode.NoError, plate.GetClosestPointTo(new Point3d(30, 20, 260), out Point3d closest));
            Near(new Point3d(30, 20, 200), closest);
            // off a corner no face holds the foot of the point: the corner is found on the faces' edges
            Assert.Equal(ErrorCode.NoError, plate.GetClosestPointTo(new Point3d(-10, -10, 250), out closest));
            Near(new Point3d(0, 0, 200), closest);

            // A point just past the edge at x=100, z=200 finds that edge. Its two planes are the
            // side and top faces, one on each side of the edge, in either order.
            Assert.True(plate.getTopologicalInformationAt(new Point3d(101, 25, 201), tol, out LineSeg3d edge, out Plane main, out Plane partner));
            Assert.Equal(0, edge.DistanceTo(new Point3d(100, 25, 200)), 6);
            Assert.True(main.Normal.IsParallelTo(Vector3d.kXAxis, tol) ^ main.Normal.IsParallelTo(Vector3d.kZAxis, tol));
            Assert.False(main.Normal.IsParallelTo(partner.Normal, tol));
        }

        [Fact]
        public void TransformMovesTheBodyAndTagsStayWithTheirOwner()
        {
            IModeler plate = Plate(100, 50, 200);
            var m = new Matrix3d();
            // Local X becomes world (0,1,0) and local Y becomes (−1,0,0), with the origin at
            // x=1000. So (x,y,z) maps to (1000−y, x, z), and the box's extents become
            // (950,0,0)..(1000,100,200).
            m.SetCoordSystem(new Point3d(1000, 0, 0), new Vector3d(0, 1, 0), new Vector3d(-1, 0, 0), Vector3d.kZAxis);
            Assert.Equal(ErrorCode.NoError, plate.TransformBy(m));
            plate.GetGeomExtents(out Extents extents);
            Near(new Point3d(950, 0, 0), extents.MinPoint);
            Near(new Point3d(1000, 100, 200), extents.MaxPoint);

            Guid owner = Guid.NewGuid();
            RevitModeler.ShouldUseBodyCache = true;
            try
            {
                // With the cache on, two copies for the same owner share one reserved tag, which
                // is recorded under (owner, 0).
                var first = (RevitModeler)plate.Copy(owner);
                Assert.True(RevitModeler.UnstableBodyGeneration);
                var again = (RevitModeler)plate.Copy(owner);
                Assert.Equal(first.solidReservedTag, again.solidReservedTag);
                Assert.Equal(RevitModeler.SolidTags[new SolidBodyGenerationData(owner, 0)], first.solidReservedTag);
                Assert.Equal(plate.Volume, again.Volume, 9);
            }
            finally
            {
                // Reset here because the static flag would otherwise carry into other tests.
                RevitModeler.ShouldUseBodyCache = false;
            }
        }

        [Fact]
        public void SweepWithHolesWhoseContoursAllFailIsRefused()
        {
            // All four vertices are the same point, so the contour has no area. It is also the
            // only hole, so every hole contour fails.
            var point = new Polyline3d(true);
            for (int i = 0; i < 4; i++)
                point.Append(new Point3d(10, 10, 0));
            var path = new Polyline3d(false);
            path.Append(new Point3d(0, 0, 0));
            path.Append(new Point3d(0, 0, 200));
            IModeler modeler = new RevitModelerFactory().newModeler();

            // The refused sweep leaves the modeler null, with no partial body.
            Assert.Equal(ErrorCode.InvalidInput, modeler.CreateExtrusion(point, new[] { point }, path, Vector3d.kZAxis));
            Assert.True(modeler.IsNull());
        }

        [Fact]
        public void ShapesTheBoxKernelCannotMakeAreRefused()
        {
            IModeler modeler = new RevitModelerFactory().newModeler();
            // The cylinder is refused with InvalidInput and also leaves the modeler null.
            Assert.Equal(ErrorCode.InvalidInput, modeler.CreateCylinder(new Point3d(0, 0, 0), new Point3d(0, 0, 100), 20, 16));
            Assert.True(modeler.IsNull());
        }
    }
}
