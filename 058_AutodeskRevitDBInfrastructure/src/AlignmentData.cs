/*
 * Keeps alignment data in Revit extensible storage and turns it into display geometry.
 * AlignmentData holds the JSON text and a displayed distance range with optional offsets.
 * RevitAlignmentData takes a document and an AlignmentData and parses the JSON into an alignment
 * scaled to feet. It moves the displayed range back onto the alignment, collects tessellation
 * distances and marker points, and builds 2d and 3d line segments and points in project
 * coordinates, then centres the 3d result vertically. AlignmentSchema reads and writes the JSON,
 * GUID and stationing-unit strings on an element through one vendor-level schema, which it creates
 * on the first write.
 */
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArgumentNullException = Autodesk.Revit.Exceptions.ArgumentNullException;
using InvalidOperationException = Autodesk.Revit.Exceptions.InvalidOperationException;

namespace Autodesk.Revit.DB.Infrastructure
{
    /// <summary>
    /// Alignment data, stored in Revit extensible storage.
    /// </summary>
    internal class AlignmentData
    {
        /// <summary>
        /// The alignment data in JSON.
        /// </summary>
        internal string JSON { get; set; } = string.Empty;

        /// <summary>
        /// Displayed start range value stored in Revit extensible storage.
        /// </summary>
        internal double DisplayedStartDistance { get; set; }

        /// <summary>
        /// Displayed end range value stored in Revit extensible storage.
        /// </summary>
        internal double DisplayedEndDistance { get; set; }

        /// <summary>
        /// Max positive offset from unclipped DisplayedStartDistance to fit viewable intersection.
        /// </summary>
        internal double? MaxDisplayedStartOffset { get; set; }

        /// <summary>
        /// Max positive offset from unclipped DisplayedEndDistance to fit viewable intersection.
        /// </summary>
        internal double? MaxDisplayedEndOffset { get; set; }

        /// <summary>
        /// Compares the data to another object's.
        /// </summary>
        /// <param name="data">The other AlignmentData instance.</param>
        /// <returns>True if the objects' properties are the same, otherwise false.</returns>
        internal bool Equals(AlignmentData data)
        {
            // Distances are compared within the tolerance of MathComparisonUtils, so values that
            // differ only by rounding count as equal. The two optional offset properties take no
            // part in the comparison.
            if (!MathComparisonUtils.IsAlmostEqual(data.DisplayedStartDistance, this.DisplayedStartDistance))
            {
                return false;
            }

            if (!MathComparisonUtils.IsAlmostEqual(data.DisplayedEndDistance, this.DisplayedEndDistance))
            {
                return false;
            }

            // It's okay here to use JSON string comparison,
            // since alignment objects always have the same order and can't be reordered by the user.
            if (!this.JSON.Equals(data.JSON, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// The geometry data used to display an alignment: curves and points in 2d and 3d.
    /// </summary>
    internal class RevitAlignmentData
    {
        /// <summary>
        /// Spacing of major stations, given in the document's stationing units. The constructor
        /// converts it to feet before it asks for stations.
        /// </summary>
        private const double MajorStationDistanceIncrement = 100.0;
        private const double DefaultTessellationDistanceIncrement_Feet = 6.0; // use feet here for vertical curve tessellation. Actual curves don't depend on this.
        private const double MinimumTessellationDistanceIncrement_Feet = 0.005; // small value for more accurate start/end. 
        /// <summary>
        /// Step by which the constructor's range loop moves an out-of-range displayed start or end
        /// back toward the alignment.
        /// </summary>
        private const double MaxOffsetIncrement = 10.0;
        /// <summary>
        /// Point sizes also act as markers. The start and end points use the largest size so they
        /// stand out from the station and curve-end points.
        /// </summary>
        private const int DisplayedStartEndPointSize = 15;
        /// <summary>
        /// Points with this size are drawn only in 2d. The constructor leaves them out of Points3d
        /// by testing for this value.
        /// </summary>
        private const int HorizontalCurveEndPointSize = 10;
        private const int MajorStationPointSize = 6;

        /// <summary>
        /// Copied from AlignmentData and parsed again by GetScaledAlignment whenever geometry is
        /// built.
        /// </summary>
        internal string JSON { get; set; } = string.Empty;

        /// <summary>
        /// Points2d holds every marker flattened to Z = 0. Points3d holds the same markers at their
        /// real elevation, except horizontal curve ends, and is later shifted with the vertical
        /// centring.
        /// </summary>
        internal List<Point> Points2d { get; set; } = new List<Point>();
        internal List<Point> Points3d { get; set; } = new List<Point>();
        /// <summary>
        /// Consecutive tessellation points are joined as bounded lines. The 2d curves lie at Z = 0,
        /// and the 3d curves follow the profile until the constructor centres them.
        /// </summary>
        internal List<Curve> TypeCurves2d{ get; set; } = new List<Curve>();
        internal List<Curve> TypeCurves3d{ get; set; } = new List<Curve>();

        /// <summary>
        /// Starts as identity. The constructor multiplies it by the inverse of the vertical
        /// centring shift, so applying it to the centred geometry gives back the elevations the
        /// geometry had before centring.
        /// </summary>
        internal Transform InstanceTrf { get; set; } = Transform.Identity;

        internal string Name { get; set; }

        internal string Description { get; set; }

        internal string GUID { get; set; }

        internal double DisplayedStartDistance { get; set; }

        internal double DisplayedEndDistance { get; set; }
        /// <summary>
        /// Collects the horizontal curve boundaries whose distance lies in [startDistance,
        /// endDistance], with tolerance. Each tuple holds the distance along the alignment, the 3d
        /// point, the type of the curve before the boundary and the type of the curve after it. The
        /// value 0 stands in for a missing neighbour at the first start and the last end. Only the
        /// last curve adds its end point; every other boundary is reported through a curve start.
        /// </summary>
        internal static IList<Tuple<double, Gardenia.AlignmentCLR.Vec3d, Gardenia.AlignmentCLR.HCurveType, Gardenia.AlignmentCLR.HCurveType>> GetDisplayedHorizontalCurveEndsData(
                Gardenia.AlignmentCLR.Alignment3d alignment,
                double startDistance,
                double endDistance)
        {
            IList<Tuple<double, Gardenia.AlignmentCLR.Vec3d, Gardenia.AlignmentCLR.HCurveType, Gardenia.AlignmentCLR.HCurveType>> returnList = new List<Tuple<double, Gardenia.AlignmentCLR.Vec3d, Gardenia.AlignmentCLR.HCurveType, Gardenia.AlignmentCLR.HCurveType>>();

            // A curve is fetched for the range, but its start is still tested against the range
            // below, so a curve that begins before startDistance adds no start entry.
            List<Gardenia.AlignmentCLR.HCurve> hCurves = alignment.Horizontal.GetCurves(startDistance, endDistance);
            for (int i = 0, n = hCurves.Count; i < n; i++)
            {
                Gardenia.AlignmentCLR.HCurve hCurve = hCurves[i];
                if (null == hCurve)
                {
                    throw new InvalidOperationException("Internal error getting alignment curves.");
                }
                var curveType = hCurve.HCurveType;
                var startPoint = hCurve.StartPoint;
                double startDist = 0.0;
                Gardenia.AlignmentCLR.Vec3d startpoint3d = new Gardenia.AlignmentCLR.Vec3d();
                // The horizontal start point is projected back onto the alignment to get its
                // distance and 3d point. A failed status aborts the whole call with an exception.
                var statusCode = alignment.GetDistanceAtPoint(startPoint, out startDist, startpoint3d);
                if (!Utilities.Succeeded(statusCode, nameof(GetDisplayedHorizontalCurveEndsData) + "(startpoint)"))
                {
                    throw new InvalidOperationException("Internal error getting alignment data.");
                }

                // Example: with range 100 to 400, a curve starting at 250 is kept, while one
                // starting at 50 is skipped even though it was fetched.
                if (MathComparisonUtils.IsGreaterThanOrAlmostEqual(startDist, startDistance) && MathComparisonUtils.IsLessThanOrAlmostEqual(startDist, endDistance))
                {
                    // The first fetched curve has no earlier neighbour in the list, so 0 is used
                    // as its previous type.
                    Gardenia.AlignmentCLR.HCurveType prevCurveType = (i == 0) ? 0 : hCurves[i - 1].HCurveType;
                    returnList.Add(new Tuple<double, Gardenia.AlignmentCLR.Vec3d, Gardenia.AlignmentCLR.HCurveType, Gardenia.AlignmentCLR.HCurveType>(startDist, startpoint3d, prevCurveType, curveType));
                }

                // The end of the final curve is the only end point tested, because it has no
                // following curve whose start would report it.
                if (i == n - 1)
                {
                    var endPoint = hCurve.EndPoint;
                    double endDist = new double();
                    Gardenia.AlignmentCLR.Vec3d endPoint3d = new Gardenia.AlignmentCLR.Vec3d();
                    statusCode = alignment.GetDistanceAtPoint(endPoint, out endDist, endPoint3d);
                    if (!Utilities.Succeeded(statusCode, nameof(GetDisplayedHorizontalCurveEndsData) + "(endpoint)"))
                    {
                        throw new InvalidOperationException("Internal error getting alignment data.");
                    }
                    if (MathComparisonUtils.IsGreaterThanOrAlmostEqual(endDist, startDistance) && MathComparisonUtils.IsLessThanOrAlmostEqual(endDist, endDistance))
                    {
                        returnList.Add(new Tuple<double, Gardenia.AlignmentCLR.Vec3d, Gardenia.AlignmentCLR.HCurveType, Gardenia.AlignmentCLR.HCurveType>(endDist, endPoint3d, curveType, 0));
                    }

                }
            }
            return returnList;
        }
        /// <summary>
        /// Builds all display geometry from the stored data. The steps are: validate and shift the
        /// displayed range, collect tessellation distances and markers for the ends, major stations
        /// and horizontal curve ends, sample the path, then transform and centre the result. Any
        /// failed library status throws InvalidOperationException. An empty path returns early and
        /// leaves every geometry list empty.
        /// </summary>
        internal RevitAlignmentData(Document document, AlignmentData data)
        {
            this.JSON = data.JSON;
            // The using declaration disposes the parsed alignment when the constructor ends,
            // including on the early return and on any exception.
            using var alignment3d = GetScaledAlignment(this.JSON);
            if (null == alignment3d)
            {
                throw new InvalidOperationException("Internal error getting alignment.");
            }
            this.Name = alignment3d.Name;
            this.Description = alignment3d.Description;
            this.GUID = alignment3d.GUID;

            this.DisplayedStartDistance = data.DisplayedStartDistance;
            this.DisplayedEndDistance = data.DisplayedEndDistance;
            double alignmentLength = alignment3d.Length;
            // The stored range is checked before the offsets are added. Only the unshifted values
            // must lie within [0, length].
            if (MathComparisonUtils.IsLessThan(this.DisplayedStartDistance, 0.0) || MathComparisonUtils.IsGreaterThan(this.DisplayedEndDistance, alignmentLength))
            {
                // This can only happen if this.DisplayedDistances were not initialized correctly.
                throw new InvalidOperationException("Internal error: invalid alignment values.");
            }
            double offsetStartDistance = this.DisplayedStartDistance;
            double offsetEndDistance = this.DisplayedEndDistance;
            // The offsets are added after that check, so the shifted range may leave [0, length];
            // the loop below brings it back. Example: a start of 0 with an offset of -25 gives
            // -25.
            this.DisplayedStartDistance = offsetStartDistance + (data.MaxDisplayedStartOffset ?? 0.0);
            this.DisplayedEndDistance = offsetEndDistance + (data.MaxDisplayedEndOffset ?? 0.0);
            // A shifted range whose start passes its end is rejected rather than swapped.
            if (MathComparisonUtils.IsGreaterThan(this.DisplayedStartDistance, this.DisplayedEndDistance))
            {
                throw new InvalidOperationException("Internal error: invalid alignment values.");
            }

            // Values within tolerance of either end are snapped to exactly 0 or to the length.
            // Otherwise a tiny overshoot could still trip the strict tests of the loop below.
            if (MathComparisonUtils.IsAlmostEqual(this.DisplayedStartDistance, 0.0))
            {
                this.DisplayedStartDistance = 0.0;
            }

            if (MathComparisonUtils.IsAlmostEqual(this.DisplayedEndDistance, alignmentLength))
            {
                this.DisplayedEndDistance = alignmentLength;
            }

            // In some cases, the entire alignment can be outside the viewing range.
            // We need to still display it, in that case.
            while (MathComparisonUtils.IsLessThan(this.DisplayedStartDistance, 0.0)
                || MathComparisonUtils.IsGreaterThan(this.DisplayedStartDistance, alignmentLength)
                || MathComparisonUtils.IsLessThan(this.DisplayedEndDistance, 0.0)
                || MathComparisonUtils.IsGreaterThan(this.DisplayedEndDistance, alignmentLength))
            {
                // Each pass moves an out-of-range value by MaxOffsetIncrement toward the valid
                // range, never past the far end. Example: with length 500 and start -25, the
                // passes give -15, -5 and 5, and then the loop stops.
                if (MathComparisonUtils.IsLessThan(this.DisplayedStartDistance, 0.0))
                {
                    this.DisplayedStartDistance = Math.Min(this.DisplayedStartDistance + MaxOffsetIncrement, alignmentLength);
                }
                if (MathComparisonUtils.IsGreaterThan(this.DisplayedStartDistance, alignmentLength))
                {
                    this.DisplayedStartDistance = Math.Max(this.DisplayedStartDistance - MaxOffsetIncrement, 0.0);
                }

                if (MathComparisonUtils.IsLessThan(this.DisplayedEndDistance, 0.0))
                {
                    this.DisplayedEndDistance = Math.Min(this.DisplayedEndDistance + MaxOffsetIncrement, alignmentLength);
                }
                if (MathComparisonUtils.IsGreaterThan(this.DisplayedEndDistance, alignmentLength))
                {
                    this.DisplayedEndDistance = Math.Max(this.DisplayedEndDistance - MaxOffsetIncrement, 0.0);
                }
            }

            // tessellationDistances gathers every distance the path is sampled at, always through
            // InsertDistance with the minimum spacing. pointsMap maps marker positions in
            // alignment coordinates to their point size.
            List<double> tessellationDistances = new List<double>();
            Dictionary<XYZ, int> pointsMap = new Dictionary<XYZ, int>();

            Gardenia.AlignmentCLR.Vec3d start3d = new Gardenia.AlignmentCLR.Vec3d();
            Gardenia.AlignmentCLR.Vec3d end3d = new Gardenia.AlignmentCLR.Vec3d();

            // Both end points are looked up before anything is inserted, so a lookup failure
            // throws before any marker exists.
            var alignmentStatusCode = alignment3d.GetPointAtDistance(this.DisplayedStartDistance, start3d);
            if (!Utilities.Succeeded(alignmentStatusCode, $"{nameof(RevitAlignmentData)}(get start point)"))
            {
                throw new InvalidOperationException("Internal error getting alignment data.");
            }

            alignmentStatusCode = alignment3d.GetPointAtDistance(this.DisplayedEndDistance, end3d);
            if (!Utilities.Succeeded(alignmentStatusCode, $"{nameof(RevitAlignmentData)}(get end point)"))
            {
                throw new InvalidOperationException("Internal error getting alignment data.");
            }

            // A marker is recorded only when InsertDistance reports success, so a distance it
            // turns down gets no marker point either.
            alignmentStatusCode = Gardenia.AlignmentCLR.TessellationOptions.InsertDistance(this.DisplayedStartDistance, MinimumTessellationDistanceIncrement_Feet, tessellationDistances);
            if (Utilities.Succeeded(alignmentStatusCode, $"{nameof(RevitAlignmentData)}(insert start point)"))
            {
                pointsMap.Add(new XYZ(start3d.X, start3d.Y, start3d.Z), DisplayedStartEndPointSize);
            }

            alignmentStatusCode = Gardenia.AlignmentCLR.TessellationOptions.InsertDistance(this.DisplayedEndDistance, MinimumTessellationDistanceIncrement_Feet, tessellationDistances);
            if (Utilities.Succeeded(alignmentStatusCode, $"{nameof(RevitAlignmentData)}(insert end point)"))
            {
                pointsMap.Add(new XYZ(end3d.X, end3d.Y, end3d.Z), DisplayedStartEndPointSize);
            }

            Dictionary<double, double> majorStationDistances = new Dictionary<double, double>();
            Dictionary<double, double> minorStationDistances = new Dictionary<double, double>();

            // The station increment must be converted from alignment stationing units into feet.
            var majorIncrement = UnitUtils.Convert(MajorStationDistanceIncrement, Utilities.GetStationingUnitsType(document), UnitTypeId.Feet);

            // The same increment is passed for major and minor stations. Only the major results
            // are used below.
            alignmentStatusCode = Gardenia.AlignmentCLR.Stationing.GetMajorMinorStations(alignment3d, majorIncrement, ref majorStationDistances, majorIncrement, ref minorStationDistances);
            if (!Utilities.Succeeded(alignmentStatusCode, $"{nameof(RevitAlignmentData)}(GetMajorMinorStations)"))
            {
                throw new InvalidOperationException("Internal error getting alignment data.");
            }

            foreach (var pair in majorStationDistances)
            {
                double distance = pair.Key;
                // The strict comparisons leave out stations at the displayed ends, which already
                // carry the larger start and end markers.
                if (MathComparisonUtils.IsGreaterThan(distance, this.DisplayedStartDistance) && MathComparisonUtils.IsLessThan(distance, this.DisplayedEndDistance))
                {
                    Gardenia.AlignmentCLR.Vec3d majorStationPoint = new Gardenia.AlignmentCLR.Vec3d();
                    alignmentStatusCode = alignment3d.GetPointAtDistance(pair.Key, majorStationPoint);
                    if (!Utilities.Succeeded(alignmentStatusCode, $"{nameof(RevitAlignmentData)}(looping majorStations, GetPointAtDistance)"))
                    {
                        throw new InvalidOperationException("Internal error getting alignment data.");
                    }
                    var statusCode2 = Gardenia.AlignmentCLR.TessellationOptions.InsertDistance(distance, MinimumTessellationDistanceIncrement_Feet, tessellationDistances);
                    if (Utilities.Succeeded(statusCode2, $"{nameof(RevitAlignmentData)}(looping majorStations, InsertDistance)"))
                    {
                        pointsMap.Add(new XYZ(majorStationPoint.X, majorStationPoint.Y, majorStationPoint.Z), MajorStationPointSize);
                    }
                }
            }

            // Horizontal curve boundaries inside the displayed range get a sample distance and a
            // mid-sized marker, on the same success rule as the markers above.
            var horizontalCurveEndpoints = RevitAlignmentData.GetDisplayedHorizontalCurveEndsData(alignment3d, this.DisplayedStartDistance, this.DisplayedEndDistance);
            foreach(var endpointTuple in horizontalCurveEndpoints)
            {
                var endStationHCurve = endpointTuple.Item1;
                var endStationPoint = endpointTuple.Item2;
                var statusCode = Gardenia.AlignmentCLR.TessellationOptions.InsertDistance(endStationHCurve, MinimumTessellationDistanceIncrement_Feet, tessellationDistances);
                if (Utilities.Succeeded(statusCode, $"{nameof(RevitAlignmentData)}(looping horizontalCurveEndpoints, InsertDistance)"))
                {
                  
                    pointsMap.Add(new XYZ(endStationPoint.X, endStationPoint.Y, endStationPoint.Z), HorizontalCurveEndPointSize);
                }
            }
            
             // Get default vertical curve points (tessellation points). Additional points are added as needed.
            for (double distanceAlongAlignment = this.DisplayedStartDistance; distanceAlongAlignment < this.DisplayedEndDistance; distanceAlongAlignment += DefaultTessellationDistanceIncrement_Feet)
            {
                // Regular samples run every DefaultTessellationDistanceIncrement_Feet from the
                // start and stop before the end. Example: a range of 0 to 20 inserts 0, 6, 12 and
                // 18, and 20 is already present as the end point. The status of these calls is not
                // checked.
                Gardenia.AlignmentCLR.TessellationOptions.InsertDistance(distanceAlongAlignment, MinimumTessellationDistanceIncrement_Feet, tessellationDistances);
            };

            // The horizontal geometry gives a 2d point for each collected distance. Each of those
            // points is then projected back onto the alignment to get the matching 3d point, with
            // its elevation.
            IList<Gardenia.AlignmentCLR.Vec2d> path2d = alignment3d.Horizontal.getPath(tessellationDistances);
            IList<Gardenia.AlignmentCLR.Vec3d> path3d = new List<Gardenia.AlignmentCLR.Vec3d>();

            foreach (var path2dPoint in path2d)
            {
                double dist = 0.0;
                Gardenia.AlignmentCLR.Vec3d path3dPoint = new Gardenia.AlignmentCLR.Vec3d();
                alignmentStatusCode = alignment3d.GetDistanceAtPoint(path2dPoint, out dist, path3dPoint);
                if (!Utilities.Succeeded(alignmentStatusCode, $"{nameof(RevitAlignmentData)}(looping path2d)"))
                {
                    throw new InvalidOperationException("Internal error getting alignment data.");
                }
                path3d.Add(path3dPoint);
            }

            // With no sampled points there is nothing to draw. The lists stay empty and
            // InstanceTrf stays identity.
            if (0 == path2d.Count && 0 == path3d.Count)
            {
                return;
            }

            // The total transform of the active project location carries alignment coordinates
            // into the project's coordinates, and it is applied to all curves and points.
            Transform instanceTrf = document.ActiveProjectLocation.GetTotalTransform();

            List<XYZ> path3dPoints = path3d.Select(path3dPoint => new XYZ(path3dPoint.X, path3dPoint.Y, path3dPoint.Z)).ToList();
            // n sampled points give n - 1 line segments, each joining a point to the one after it.
            for (int i = 1; i < path3dPoints.Count; i++)
            {
                Line typeCurveLine = Line.CreateBound(path3dPoints[i - 1], path3dPoints[i]);
                this.TypeCurves3d.Add(typeCurveLine.CreateTransformed(instanceTrf));
            }

            // A copy of the project transform has its vertical translation dropped, so the
            // flattened curves stay at Z = 0 after they are transformed.
            Transform type2dTrf = new Transform(instanceTrf);
            type2dTrf.Origin = new XYZ(type2dTrf.Origin.X, type2dTrf.Origin.Y, 0);
            List<XYZ> path2dPoints = path2d.Select(path2dPoint => new XYZ(path2dPoint.X, path2dPoint.Y, 0)).ToList();
            for (int i = 1; i < path2dPoints.Count; i++)
            {
                Line typeCurveLine = Line.CreateBound(path2dPoints[i - 1], path2dPoints[i]);
                this.TypeCurves2d.Add(typeCurveLine.CreateTransformed(type2dTrf));
            }

            // Every marker is flattened into Points2d. Only markers whose size differs from
            // HorizontalCurveEndPointSize also go into Points3d.
            foreach (var kvp in pointsMap)
            {
                var size = kvp.Value;
                var coord = instanceTrf.OfPoint(kvp.Key);

                var point = Point.Create(new XYZ(coord.X, coord.Y, 0), ElementId.InvalidElementId, Visibility.Visible, size);
                this.Points2d.Add(point);
                if (size != HorizontalCurveEndPointSize)
                {
                    point = Point.Create(coord, ElementId.InvalidElementId, Visibility.Visible, size);
                    this.Points3d.Add(point);
                }
            }

            // The lowest and highest transformed elevations along the path give the midpoint used
            // to centre the 3d geometry. Example: elevations from 90 to 110 give a middle of 100.
            double middle = 0;
            double minElev = 0;
            double maxElev = 0;
            foreach (var path3dPoint in path3d)
            {
                var coord = instanceTrf.OfPoint(new XYZ(path3dPoint.X, path3dPoint.Y, path3dPoint.Z));
                if (0 == maxElev || coord.Z > maxElev)
                {
                    maxElev = coord.Z;
                }
                if (0 == minElev || coord.Z < minElev)
                {
                    minElev = coord.Z;
                }
            }
            middle = minElev + ((maxElev - minElev) / 2.0);
            Transform verticalOffsetTrf = Transform.Identity;
            // InstanceTrf is still identity here, so this shift moves only the Z value, by
            // -middle.
            verticalOffsetTrf.Origin = new XYZ(this.InstanceTrf.Origin.X, this.InstanceTrf.Origin.Y, -middle);
            this.TypeCurves3d = this.TypeCurves3d.Select(type3dCurve => type3dCurve.CreateTransformed(verticalOffsetTrf)).ToList();
            // Points are created again rather than moved, and each keeps its size.
            this.Points3d = this.Points3d.Select(point3d => Point.Create(verticalOffsetTrf.OfPoint(point3d.Coord), ElementId.InvalidElementId, Visibility.Visible, point3d.Size)).ToList();
            // Multiplying by the inverse shift records the +middle that the centring removed.
            this.InstanceTrf = this.InstanceTrf.Multiply(verticalOffsetTrf.Inverse);
        }

        /// <summary>
        /// Parses the JSON into an alignment and scales it into feet. It throws
        /// ArgumentNullException for null or empty text and InvalidOperationException when parsing
        /// returns null. The caller disposes the result, as the constructor does with using.
        /// </summary>
        internal static Gardenia.AlignmentCLR.Alignment3d GetScaledAlignment(string JSON)
        {
            if (string.IsNullOrEmpty(JSON))
            {
                throw new ArgumentNullException(nameof(JSON));
            }

            // The geometryUnits value is received but not used for scaling. Only the returned
            // scale and the fixed meter-to-foot factor are applied.
            var alignment3d = Gardenia.AlignmentCLR.InfraMapper.FromInfraJSON(JSON, out double scale, out string geometryUnits);
            if (null == alignment3d)
            {
                throw new InvalidOperationException("Internal error getting alignment.");
            }

            // Apply the scale that comes with the JSON data.
            if (scale != 1)
            {
                // The scale from the JSON is applied first. The conversion below then treats the
                // scaled geometry as meters.
                alignment3d.Scale(scale, null);
            }

            // Convert meters to feet.
            var scale2 = UnitUtils.Convert(1.0, UnitTypeId.Meters, UnitTypeId.Feet);
            // The meter-to-foot factor is never 1, so this branch always runs. Example: a 100 m
            // alignment becomes about 328.08 ft.
            if (scale2 != 1)
            {
                alignment3d.Scale(scale2, null);
            }

            return alignment3d;
        }
    }

    /// <summary>
    /// Reads and writes three string fields of one extensible storage schema on alignment elements.
    /// Every access runs inside a SchemaAccessOverride scope.
    /// </summary>
    internal class AlignmentSchema
    {
        // The schema ID should be the same on all our documents to not create unnecessary Schemas
        // never change the schema GUID, name, documentation or vendor Id, since the files can be saved and loaded in different versions
        private static readonly Guid GUID = new Guid("3FB8573D-8989-4DB1-A672-C136669CE05F");
        private static readonly string Name = "AlignmentElementSchema";
        private static readonly string Description = "Extensible storage schema for the Alignment element.";

        /// <summary>
        /// These names are the field names that CreateSchema defines. Entity.Get and Entity.Set
        /// look fields up by exactly these strings.
        /// </summary>
        private static readonly string FieldName_JSON = "AlignmentJSON";
        private static readonly string FieldName_GUID = "AlignmentGUID";
        private static readonly string FieldName_GeometryStationingUnits = "AlignmentGeometryStationingUnits";

        /// <summary>
        /// Builds the schema with the fixed GUID, name and documentation, three string fields and
        /// vendor-only read and write access. It is called only when Schema.Lookup finds nothing.
        /// </summary>
        private static Schema CreateSchema()
        {
            var builder = new SchemaBuilder(GUID);
            builder.SetSchemaName(Name);
            builder.SetDocumentation(Description);

            builder.AddSimpleField(FieldName_JSON, typeof(string));
            builder.AddSimpleField(FieldName_GUID, typeof(string));
            builder.AddSimpleField(FieldName_GeometryStationingUnits, typeof(string));

            builder.SetVendorId("JALRANIX");
            builder.SetReadAccessLevel(AccessLevel.Vendor);
            builder.SetWriteAccessLevel(AccessLevel.Vendor);

            return builder.Finish();
        }

        /// <summary>
        /// Returns an empty string when the schema is not registered or the element has no valid
        /// entity for it. It never creates a schema or an entity.
        /// </summary>
        private static string GetStringField(Element alignmentElement, string fieldName)
        {
            // Lookup and reading happen inside the override scope, which ends when the using block
            // disposes it.
            using (new SchemaAccessOverride(Guid.Empty, "JALRANIX"))
            {
                Schema schema = Schema.Lookup(GUID);
                if (null == schema)
                {
                    return string.Empty;
                }
                Entity entity = alignmentElement.GetEntity(schema);
                if (null == entity || !entity.IsValid())
                {
                    return string.Empty;
                }
                return entity.Get<string>(fieldName);
            }
        }


        /// <summary>
        /// Creates the schema on the first write and reuses the element's existing entity, so
        /// fields already set keep their values. SetEntity changes the element, so the caller needs
        /// an open transaction, as Revit requires for any model change.
        /// </summary>
        private static void SetStringField(Element alignmentElement, string fieldName, string value)
        {
            // Use Schema.Lookup() to find our schema; create it if it is not found.

            // Use Element.GetEntity() to get the entity. If its IsValid() returns false, create
            // a new entity for the schema.

            // Entity.Set to store the value in the entity.
            // Element.SetEntity to store the entity in the element.

            using (new SchemaAccessOverride(Guid.Empty, "JALRANIX"))
            {
                Schema schema = Schema.Lookup(GUID) ?? CreateSchema();

                Entity entity = alignmentElement.GetEntity(schema);
                if (null == entity || !entity.IsValid())
                {
                    // A new entity starts with its other fields unset. Writing one field to a
                    // fresh element stores only that field.
                    entity = new Entity(schema);
                }

                entity.Set(fieldName, value);
                alignmentElement.SetEntity(entity);
            }
        }

        /// <summary>
        /// Returns an empty string for an element that has never been written.
        /// </summary>
        internal static string GetJSON(Element alignmentElement)
        {
            return GetStringField(alignmentElement, AlignmentSchema.FieldName_JSON);
        }

        internal static string GetGUID(Element alignmentElement)
        {
            return GetStringField(alignmentElement, AlignmentSchema.FieldName_GUID);
        }

        internal static string GetGeometryStationingUnits(Element alignmentElement)
        {
            return GetStringField(alignmentElement, AlignmentSchema.FieldName_GeometryStationingUnits);
        }

        /// <summary>
        /// Overwrites only the JSON field. The GUID and stationing-unit fields on the element are
        /// left as they were.
        /// </summary>
        internal static void SetJSON(Element alignmentElement, string alignmentJSON)
        {
            SetStringField(alignmentElement, AlignmentSchema.FieldName_JSON, alignmentJSON);
        }

        internal static void SetGUID(Element alignmentElement, string alignmentGUID)
        {
            SetStringField(alignmentElement, AlignmentSchema.FieldName_GUID, alignmentGUID);
        }

        /// <summary>
        /// Stored as plain text. Nothing here checks the value against known unit names.
        /// </summary>
        internal static void SetGeometryStationingUnits(Element alignmentElement, string geometryUnits)
        {
            SetStringField(alignmentElement, AlignmentSchema.FieldName_GeometryStationingUnits, geometryUnits);
        }
    }
}
