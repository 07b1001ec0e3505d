/*
 * Planar geometry helpers for route analysis. They compare numbers, SimulexNet points, lines and
 * lists within the absolute tolerance DOUBLE_EPS. They also test UV polygons for closure, point
 * containment and segment crossing, and turn UV edges into SimulexNet LINE values through Util.
 * SegmentIntersectsPolygon is built on the orientation test, and the list comparisons are built on
 * the point and line overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using SimulexNet;

namespace RouteAnalysisDB.Utilities
{
    public class GeomUtils
    {
        internal const double DOUBLE_EPS = 1e-9;

        internal static bool AlmostEqual(float val1, float val2)
        {
            return Math.Abs(val1 - val2) <= DOUBLE_EPS;
        }
        internal static bool AlmostEqual(FPOINT3D p1, FPOINT3D p2)
        {
            return AlmostEqual(p1.X, p2.X) && AlmostEqual(p1.Y, p2.Y) && AlmostEqual(p1.Z, p2.Z);
        }
        internal static bool PointsAreTooClose(FPOINT3D p1, FPOINT3D p2, Document doc, double tolerance)
        {
            // The comparison happens only in plan: each coordinate is converted with
            // Util.GetValInFeet and Z is set to 0 before the settings-based tolerance test.
            return Autodesk.Revit.DB.Analysis.RouteAnalysisSettings.PathPointsAreTooClose(
                new XYZ(Util.GetValInFeet(p1.X), Util.GetValInFeet(p1.Y), 0),
                new XYZ(Util.GetValInFeet(p2.X), Util.GetValInFeet(p2.Y), 0),
                doc, tolerance);
        }
        internal static bool AlmostEqual(LINE l1, LINE l2)
        {
            // Lines match in either direction, so (0,0)-(1,1) equals (1,1)-(0,0).
            return (AlmostEqual(l1.x1, l2.x1) && AlmostEqual(l1.y1, l2.y1) && AlmostEqual(l1.x2, l2.x2) && AlmostEqual(l1.y2, l2.y2)) ||
                (AlmostEqual(l1.x1, l2.x2) && AlmostEqual(l1.y1, l2.y2) && AlmostEqual(l1.x2, l2.x1) && AlmostEqual(l1.y2, l2.y1));
        }

        internal static bool AlmostEqual(double val1, double val2)
        {
            return Math.Abs(val1 - val2) <= DOUBLE_EPS;
        }

        internal static bool LoopIsClosed(List<UV> polygon)
        {
            int count = polygon.Count;
            // A loop needs at least three points, and its last point must almost equal its first.
            return (count >= 3 && polygon[0].IsAlmostEqualTo(polygon[count - 1]));
        }

        internal static bool PntInsidePolygon(List<UV> polyNodes, UV pnt)
        {
            int count = polyNodes.Count;
            int odd_nodes = 0;
            int j;
            for (int i = 0; i < count; ++i)
            {
                j = (i + 1) % count;
                if ((polyNodes[i].V < pnt.V && polyNodes[j].V >= pnt.V)
                    || (polyNodes[j].V < pnt.V && polyNodes[i].V >= pnt.V))
                {
                    // The test casts a ray toward smaller U and counts crossed edges. For the
                    // square (0,0),(2,0),(2,2),(0,2) and point (1,1), only the edge at U=0 lies
                    // left of U=1, so the count is 1, which is odd, and the point is inside. Edges
                    // with equal V never pass the test above, so the division never sees zero.
                    if ((pnt.V - polyNodes[i].V) * (polyNodes[i].U - polyNodes[j].U) / (polyNodes[i].V - polyNodes[j].V) + polyNodes[i].U < pnt.U)
                        odd_nodes++;
                }
            }
            if (odd_nodes % 2 == 0)
                return false;
            else
                return true; 
        }

        // outerPolygon is the collection of corners into the outer polygon.  Last node is supposed to be a duplicate of the first.
        internal static bool SegmentIntersectsPolygon(IList<UV> outerPolygon, UV p0, UV p1)
        {
            int count = outerPolygon.Count;
            // Only consecutive pairs are checked, so the closing edge is tested only when the last
            // node repeats the first.
            for (int i = 0; i < count - 1; ++i)
            {
                if (SegmentsIntersect(p0, p1, outerPolygon[i], outerPolygon[i + 1]))
                    return true;
            }

            return false;
        }

        private static int PntOrientationOfSegment(UV a, UV b, UV c)
        {
            // Determinant
            double val = (b.V - a.V) * (c.U - b.U) - (b.U - a.U) * (c.V - b.V);

            if (AlmostEqual(val, 0.0))
                return 0;  //colear

            // Nearly zero determinants count as collinear. Otherwise the sign picks between -1 and
            // 1.
            return (val > 0) ? -1 : 1; //clock or counterclock wise
        }

        private static bool SegmentsIntersect(UV p1, UV p2, UV p3, UV p4)
        {
            // Four direction for two lines and points of other line
            int dir1 = PntOrientationOfSegment(p1, p2, p3);
            int dir2 = PntOrientationOfSegment(p1, p2, p4);
            int dir3 = PntOrientationOfSegment(p3, p4, p1);
            int dir4 = PntOrientationOfSegment(p3, p4, p2);

            // Equal orientations mean both ends lie on one side. Two zeros also compare equal, so
            // fully collinear segments report no intersection.
            if (dir1 == dir2)
                return false; //No intersection
            if (dir3 == dir4)
                return false; //No intersection

            //Otherwise they intersect
            return true;
        }

        internal static LINE MakeLine(UV end1, UV end2)
        {
            return new LINE(Util.GetValInMeters(end1.U), Util.GetValInMeters(end1.V), Util.GetValInMeters(end2.U), Util.GetValInMeters(end2.V));
        }

        internal static double DistanceSqr(FPOINT3D p0, FPOINT3D p1)
        {
            // This is the squared distance in X and Y only; Z is ignored. For example, (0,0) and
            // (3,4) give 25.
            return Math.Abs(p0.X - p1.X) * Math.Abs(p0.X - p1.X) + Math.Abs(p0.Y - p1.Y) * Math.Abs(p0.Y - p1.Y);
        }

        internal static bool ListsAreEqual(List<FPOINT3D> list1, List<FPOINT3D> list2)
        {
            if (list1.Count != list2.Count)
                return false;
            foreach (FPOINT3D l1 in list1)
            {
                // Each point only needs a near match somewhere in list2, so duplicates aren't
                // paired one to one: [a,a,b] and [a,b,b] compare equal.
                if(!list2.Any(x => AlmostEqual(x, l1)))
                    return false;
            }
            return true;
        }

        internal static bool ListsAreEqual(List<LINE> list1, List<LINE> list2)
        {
            if (list1.Count != list2.Count)
                return false;
            foreach (LINE l1 in list1)
            {
                // Lines are matched the same way, with either direction accepted by the LINE
                // overload of AlmostEqual.
                if (!list2.Any(x => AlmostEqual(x, l1)))
                    return false;
            }
            return true;
        }
    }
}
