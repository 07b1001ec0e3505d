// Stand-in for the native halves of the alignment queries of part 073 that the alignments DB add-in (058)
// calls: the infra JSON reader (InfraMapper), stationing, distance/point/station queries of Alignment3d,
// the horizontal path and curves, the curve end points. The native engine is not in this repository: these
// answer from the stand-in's plain alignment of straight segments in plan (PlanAlignment.cs), read from a JSON
// of the stand-in's own:
//   { "name": "Main Road", "description": "", "guid": "<a GUID>", "startStation": 0, "units": "meters",
//     "points": [[x, y], [x, y, z], ...] }
// name, description, startStation (default 0) and units ("meters", the default, or "feet") may be left out; a
// point's z (elevation) defaults to 0. Anything else (not JSON, no GUID, fewer than two points, a point that
// is not two or three numbers, two points at one place in plan) reads no alignment (null). Arcs and spirals
// are not drawn; the vertical curve queries answer nothing. Two are plain arithmetic: the perpendicular of a
// tangent in the plan, and the insertion of a distance into a sorted distance list (refused when closer than
// the minimum to one there).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Script.Serialization;

namespace Gardenia.AlignmentCLR
{
    public static class InfraMapper
    {
        /// <summary>Reads an alignment from the stand-in's JSON; null when the text is not such JSON. The scale
        /// takes the units to meters.</summary>
        public static unsafe Alignment3d FromInfraJSON(string json, out double scale, out string geometryUnits)
        {
            scale = 1.0;
            geometryUnits = string.Empty;
            Dictionary<string, object> input;
            try { input = new JavaScriptSerializer().DeserializeObject(json) as Dictionary<string, object>; }
            catch (ArgumentException) { return null; }
            if (input == null || !(Text(input, "guid") is string text) || !Guid.TryParse(text, out Guid guid)) return null;
            string units = Text(input, "units") ?? "meters";
            if (units != "meters" && units != "feet") return null;
            if (!(Number(input, "startStation", 0.0) is double startStation)) return null;
            if (!input.TryGetValue("points", out object list) || !(list is object[] items) || items.Length < 2) return null;
            var points = new List<double[]>();
            foreach (object item in items)
            {
                if (!(item is object[] xyz) || xyz.Length < 2 || xyz.Length > 3) return null;
                var point = new double[3];
                for (int k = 0; k < xyz.Length; k++)
                {
                    if (!(xyz[k] is int || xyz[k] is long || xyz[k] is decimal || xyz[k] is double)) return null;
                    point[k] = Convert.ToDouble(xyz[k], CultureInfo.InvariantCulture);
                }
                if (points.Count > 0 && points[points.Count - 1][0] == point[0] && points[points.Count - 1][1] == point[1]) return null;
                points.Add(point);
            }
            scale = units == "feet" ? 0.3048 : 1.0;
            geometryUnits = units;
            var alignment = new Alignment3d((Gardenia.Alignment.Alignment3d*)PlanAlignment.Register(new PlanAlignment(points, startStation)));
            alignment.GUID = guid.ToString();
            alignment.Name = Text(input, "name") ?? string.Empty;
            alignment.Description = Text(input, "description") ?? string.Empty;
            return alignment;
        }

        private static string Text(Dictionary<string, object> input, string key) => input.TryGetValue(key, out object v) ? v as string : null;

        private static double? Number(Dictionary<string, object> input, string key, double missing)
        {
            if (!input.TryGetValue(key, out object v)) return missing;
            return v is int || v is long || v is decimal || v is double ? Convert.ToDouble(v, CultureInfo.InvariantCulture) : (double?)null;
        }
    }

    public static class Stationing
    {
        /// <summary>The stations at whole multiples of each increment along the alignment, by their distance; a
        /// station that is a major one is not a minor one too.</summary>
        public static unsafe StatusCode GetMajorMinorStations(Alignment3d alignment, double majorIncrement, ref Dictionary<double, double> majorStations,
            double minorIncrement, ref Dictionary<double, double> minorStations)
        {
            PlanAlignment plan = PlanAlignment.Of(alignment.NativePtr);
            if (plan == null || majorIncrement <= 0 || minorIncrement <= 0) return StatusCode.InvalidInput;
            double start = plan.StartStation, end = start + plan.Length;
            for (double station = System.Math.Ceiling(start / majorIncrement - 1e-9) * majorIncrement; station <= end + 1e-9; station += majorIncrement)
                majorStations[station - start] = station;
            for (double station = System.Math.Ceiling(start / minorIncrement - 1e-9) * minorIncrement; station <= end + 1e-9; station += minorIncrement)
                if (!majorStations.ContainsKey(station - start)) minorStations[station - start] = station;
            return StatusCode.Success;
        }
    }

    public unsafe partial class Alignment3d
    {
        private PlanAlignment Plan => PlanAlignment.Of(NativePtr);

        public double GetDistanceAtStation(double station) => station - Plan.StartStation;

        public StatusCode GetPointAtDistance(double distance, Vec3d point) => GetPointAtDistance(distance, point, new Vec3d());

        public StatusCode GetPointAtDistance(double distance, Vec3d point, Vec3d tangent)
        {
            if (!Plan.PointAt(distance, out double[] p, out double[] t)) return StatusCode.DistanceOutOfRange;
            Set(point, p);
            Set(tangent, t);
            return StatusCode.Success;
        }

        public StatusCode GetDistanceAtPoint(Vec2d point, out double distance, Vec3d pointOnAlignment) => GetDistanceAtPoint(point, out distance, pointOnAlignment, new Vec3d());

        public StatusCode GetDistanceAtPoint(Vec2d point, out double distance, Vec3d pointOnAlignment, Vec3d tangent)
        {
            distance = Plan.DistanceAtPoint(point.X, point.Y);
            return GetPointAtDistance(distance, pointOnAlignment, tangent);
        }

        /// <summary>Scales the alignment about the origin (null: about 0,0,0).</summary>
        public void Scale(double factor, Vec3d origin) => Plan.Scale(factor, origin == null ? new double[3] : new[] { origin.X, origin.Y, origin.Z });

        private static void Set(Vec3d target, double[] value)
        {
            target.X = value[0];
            target.Y = value[1];
            target.Z = value[2];
        }

        /// <summary>The tangent turned a quarter to the left in the plan: (-y, x, 0).</summary>
        public static Vec3d GetPerpendicular(Vec3d tangent) => new Vec3d { X = -tangent.Y, Y = tangent.X, Z = 0.0 };
    }

    public unsafe partial class HAlignment
    {
        /// <summary>The plan points at the distances (those on the alignment).</summary>
        public IList<Vec2d> getPath(IList<double> distances)
        {
            var path = new List<Vec2d>();
            foreach (double distance in distances)
                if (PlanAlignment.Of(NativePtr).PointAt(distance, out double[] p, out _)) path.Add(new Vec2d { X = p[0], Y = p[1] });
            return path;
        }

        /// <summary>The curves (one a segment) that lie at least partly between the two distances.</summary>
        public List<HCurve> GetCurves(double startDistance, double endDistance)
        {
            PlanAlignment plan = PlanAlignment.Of(NativePtr);
            var curves = new List<HCurve>();
            for (int i = 0; i < plan.SegmentCount; i++)
                if (plan.DistanceAt(i + 1) > startDistance && plan.DistanceAt(i) < endDistance)
                    curves.Add(new HCurve((Gardenia.Alignment.HCurve*)PlanAlignment.CurveAddress(NativePtr, i)));
            return curves;
        }
    }

    public unsafe partial class HCurve
    {
        public Vec2d StartPoint => End(0);
        public Vec2d EndPoint => End(1);

        private Vec2d End(int end)
        {
            double[] p = PlanAlignment.OfCurve(NativePtr, out int segment).Point(segment + end);
            return new Vec2d { X = p[0], Y = p[1] };
        }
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
