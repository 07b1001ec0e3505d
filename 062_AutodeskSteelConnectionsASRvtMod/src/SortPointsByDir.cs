/*
 * Orders points by their projection onto a fixed direction.
 */
using Autodesk.AdvanceSteel.Geometry;
using System.Collections.Generic;

namespace Autodesk.SteelConnections.ASRvtModeler
{
    public class SortPointsByDir : IComparer<Point3d>
    {
        Vector3d _sortDir = Vector3d.kIdentity;
        public SortPointsByDir(Vector3d sortDirection)
        {
            _sortDir = sortDirection;
        }
        public int Compare(Point3d x, Point3d y)
        {
            // The sign of (x − y)·dir sets the order: x=(5,0,0), y=(2,0,0) and direction +X give
            // 3, so x sorts after y.
            var dist = (x.Subtract(y)).DotProduct(_sortDir);
            if (dist > 0)
                return 1;
            else if (dist < 0)
                return -1;
            else
                return 0;
        }
    }
}
