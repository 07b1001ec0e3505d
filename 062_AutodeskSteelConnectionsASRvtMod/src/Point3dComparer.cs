/*
 * Compares points as equal when they match within a 0.0001 tolerance, for use in hashed
 * collections.
 */
using Autodesk.AdvanceSteel.Geometry;
using System.Collections.Generic;

namespace Autodesk.SteelConnections.ASRvtModeler
{
    public class Point3dComparer : IEqualityComparer<Point3d>
    {
        public bool Equals(Point3d x, Point3d y)
        {
            return x.IsEqualTo(y, new Tol(0.0001, 0.0001));
        }

        public int GetHashCode(Point3d obj)
        {
            // The constant hash puts every point in one bucket, so Equals alone decides matches.
            return 0;
        }
    }
}
