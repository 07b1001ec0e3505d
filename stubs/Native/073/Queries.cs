// Stand-in for the native halves of the alignment queries of part 073 that the alignments DB add-in (058)
// calls: the infra JSON reader (InfraMapper), stationing, distance/point/station queries of Alignment3d,
// the horizontal path and curves, the curve end points. They run in the native engine, which is not in this
// repository: the reader makes no alignment (null), the other queries answer with nothing (default values,
// empty lists). Two are plain arithmetic and done here: the perpendicular of a tangent in the plan, and the
// insertion of a distance into a sorted distance list (refused when closer than the minimum to one there).
using System;
using System.Collections.Generic;

namespace Gardenia.AlignmentCLR
{
    public static class InfraMapper
    {
        /// <summary>Reads an alignment from infra JSON; null without the native engine.</summary>
        public static Alignment3d FromInfraJSON(string json, out double scale, out string geometryUnits)
        {
            scale = 1.0;
            geometryUnits = string.Empty;
            return null;
        }
    }

    public static class Stationing
    {
        public static StatusCode GetMajorMinorStations(Alignment3d alignment, double majorIncrement, ref Dictionary<double, double> majorStations,
            double minorIncrement, ref Dictionary<double, double> minorStations) => StatusCode.NotImplemented;
    }

    public unsafe partial class Alignment3d
    {
        public double GetDistanceAtStation(double station) => 0.0;
        public StatusCode GetPointAtDistance(double distance, Vec3d point) => StatusCode.NotImplemented;
        public StatusCode GetPointAtDistance(double distance, Vec3d point, Vec3d tangent) => StatusCode.NotImplemented;
        public StatusCode GetDistanceAtPoint(Vec2d point, out double distance, Vec3d pointOnAlignment) { distance = 0.0; return StatusCode.NotImplemented; }
        public StatusCode GetDistanceAtPoint(Vec2d point, out double distance, Vec3d pointOnAlignment, Vec3d tangent) { distance = 0.0; return StatusCode.NotImplemented; }
        public void Scale(double factor, Vec3d origin) { }

        /// <summary>The tangent turned a quarter to the left in the plan: (-y, x, 0).</summary>
        public static Vec3d GetPerpendicular(Vec3d tangent) => new Vec3d { X = -tangent.Y, Y = tangent.X, Z = 0.0 };
    }

    public unsafe partial class HAlignment
    {
        public IList<Vec2d> getPath(IList<double> distances) => new List<Vec2d>();
        public List<HCurve> GetCurves(double startDistance, double endDistance) => new List<HCurve>();
    }

    public unsafe partial class HCurve
    {
        public Vec2d StartPoint => new Vec2d();
        public Vec2d EndPoint => new Vec2d();
    }

    public unsafe partial class TessellationOptions
    {
        /// <summary>Inserts the distance in order; refused (InvalidInput) when one is closer than minDistance.</summary>
        public static StatusCode InsertDistance(double distance, double minDistance, IList<double> distances)
        {
            int i = 0;
            while (i < distances.Count && distances[i] < distance) i++;
            if ((i < distances.Count && distances[i] - distance < minDistance) || (i > 0 && distance - distances[i - 1] < minDistance))
                return StatusCode.InvalidInput;
            distances.Insert(i, distance);
            return StatusCode.Success;
        }
    }
}

namespace Gardenia.AlignmentCLR
{
    public unsafe partial class VCurve
    {
        /// <summary>An empty curve for a query to fill (no native curve without the engine).</summary>
        public VCurve() : this((Gardenia.Alignment.VCurve*)null) { }

        public bool GetParamAtPoint(Vec2d point, ref double param) => false;
        public bool GetTangent(double param, Vec2d tangent) => false;
        public bool GetNormal(double param, Vec2d normal) => false;
    }
}
