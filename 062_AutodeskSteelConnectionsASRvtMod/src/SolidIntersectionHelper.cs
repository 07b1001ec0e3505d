/*
 * Intersects a Revit solid with a bounded curve and returns the end points of each segment lying
 * inside the solid, converted to millimetres as Advance Steel points.
 */
namespace Autodesk.SteelConnections.ASRvtModeler
{
    using Autodesk.AdvanceSteel.Geometry;
    using Autodesk.Revit.DB;
    using Autodesk.SteelConnections.ASRvtGeomConversions;
    using System.Collections.Generic;

    public static class SolidIntersectionHelper
    {
        public static List<Point3d> IntersectWith(Solid body, Curve curve, SolidCurveIntersectionOptions options)
        {
            // Null inputs or an unbounded curve give an empty list without calling Revit.
            if (body == null || curve == null || !curve.IsBound || options is null)
                return new List<Point3d>();

            List<Point3d> result = new List<Point3d>();
            try
            {
                SolidCurveIntersection intersection = body.IntersectWithCurve(curve, options);
                if (intersection != null)
                {
                    // Each segment adds two points, start then end, in segment order, and no
                    // points are merged.
                    for (int i = 0; i < intersection.SegmentCount; i++)
                    {
                        var scrvSegment = intersection.GetCurveSegment(i);
                        if (scrvSegment != null)
                        {
                            var startPoint = scrvSegment.GetEndPoint(0);
                            if (startPoint != null)
                                result.Add(GeometryConversion.ToPoint(GeometryConversion.ScaleToMM(startPoint)));
                            var endPoint = scrvSegment.GetEndPoint(1);
                            if (endPoint != null)
                                result.Add(GeometryConversion.ToPoint(GeometryConversion.ScaleToMM(endPoint)));
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
            // If the intersection throws, the caller gets the points collected before the
            // exception, which may be none.
            return result;
        }
    }
}
