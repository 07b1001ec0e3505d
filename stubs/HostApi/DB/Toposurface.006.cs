// Stand-in for the host API's toposurface (Autodesk.Revit.DB.TopographySurface) as the topography linker (006)
// exports it: an element of category OST_Site whose points the model file gives (location "points x,y,z ...");
// its geometry is one mesh, the points' triangulation in plan (Delaunay), as the host triangulates a surface.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class TopographySurface
    {
        /// <summary>The surface's points, in feet.</summary>
        internal List<XYZ> Points = new List<XYZ>();

        internal void SetPoints(IEnumerable<XYZ> points)
        {
            Points = new List<XYZ>(points);
            GeometryObjects.Clear();
            GeometryObjects.Add(new Mesh(Points, Triangulate(Points)));
        }

        /// <summary>
        /// Bowyer-Watson: each point in turn takes out the triangles whose circumcircle holds it and joins itself
        /// to the edges of the hole; the triangles on the corners of the first, enclosing triangle are dropped.
        /// </summary>
        private static List<int[]> Triangulate(List<XYZ> p)
        {
            int n = p.Count;
            double minX = p.Min(q => q.X), minY = p.Min(q => q.Y), d = 100 * (Math.Max(p.Max(q => q.X) - minX, p.Max(q => q.Y) - minY) + 1);
            List<XYZ> v = new List<XYZ>(p) { new XYZ(minX - d, minY - d, 0), new XYZ(minX + 2 * d, minY - d, 0), new XYZ(minX - d, minY + 2 * d, 0) };
            List<int[]> triangles = new List<int[]> { new[] { n, n + 1, n + 2 } };
            for (int i = 0; i < n; i++)
            {
                List<int[]> bad = triangles.Where(t => InCircle(v[t[0]], v[t[1]], v[t[2]], v[i])).ToList();
                List<int[]> edges = bad.SelectMany(t => new[] { new[] { t[0], t[1] }, new[] { t[1], t[2] }, new[] { t[2], t[0] } }).ToList();
                triangles.RemoveAll(bad.Contains);
                triangles.AddRange(edges.Where(e => !edges.Any(o => o[0] == e[1] && o[1] == e[0])).Select(e => new[] { e[0], e[1], i }));
            }
            return triangles.Where(t => t.All(k => k < n)).ToList();
        }

        /// <summary>True when d lies inside the circle through the counter-clockwise triangle a, b, c (in plan).</summary>
        private static bool InCircle(XYZ a, XYZ b, XYZ c, XYZ d)
        {
            double ax = a.X - d.X, ay = a.Y - d.Y, bx = b.X - d.X, by = b.Y - d.Y, cx = c.X - d.X, cy = c.Y - d.Y;
            return (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay) > 0;
        }
    }
}
