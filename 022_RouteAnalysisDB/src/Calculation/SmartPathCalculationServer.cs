/*
 * Computes paths of travel in a Revit plan view for the platform's path-of-travel external
 * service. Calculate branches on the request type: each point-to-point leg goes through
 * CalculateOneLeg. That method calls CalculateDistanceMap to export the view's 2D lines, bound
 * them with crop or padded-outline border lines and get a Simulex distance map index from
 * SimulexCache. It then adjusts the start point and keeps the shortest route traced from that map.
 * Results go back through data as one status and one point list per requested path, and any common
 * failure on a leg overwrites every result with that status. Other request types save or restore
 * view modes, lock the exported-geometry cache, or scan the distance map to choose start or end
 * points.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.ExternalService;
using RouteAnalysisDB.Properties;
using RouteAnalysisDB.Utilities;
using SimulexNet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RouteAnalysisDB.Calculation
{
    /// <summary>
    /// Registered as a path-of-travel calculation server. It keeps no per-instance state, so every
    /// request depends only on data, the view and the static caches it reads.
    /// </summary>
    internal class SmartPathCalculationServer : IPathOfTravelCalculationServer
    {
        /// <summary>
        /// Computed once from Util.FloorTypeNumMP(0) and passed as the flag argument of every
        /// Simulex.CalcTestRouteVectorsFrom call made by CalculateTravelPoints.
        /// </summary>
        public static readonly ushort s_FlagTypeNumMP = Util.FloorTypeNumMP(0);

        /// <summary>
        /// SucceededButViewCropAffectedPath counts as success, so routes bounded by the crop
        /// polygon are still returned to the caller.
        /// </summary>
        public static bool IsStatusSuccess(PathOfTravelCalculationStatus status)
        {
            return status == PathOfTravelCalculationStatus.Succeeded || status == PathOfTravelCalculationStatus.SucceededButViewCropAffectedPath;
        }

        /// <summary>
        /// These statuses describe the view rather than one leg, so Calculate stops at the first
        /// one and copies it to every result slot.
        /// </summary>
        public static bool IsStatusCommonFailure(PathOfTravelCalculationStatus status)
        {
            return status == PathOfTravelCalculationStatus.Failed_ViewGeometryTooBig 
                || status == PathOfTravelCalculationStatus.Failed_ViewGeometryComplicated
                || status == PathOfTravelCalculationStatus.Failed_note3d;
        }

        /// <summary>
        /// Any other status, such as Failed, Cancelled or RequestedPointIsOutsideCropBox, fails
        /// only the current leg; the Waypoints branch stops that path but keeps processing the
        /// other paths.
        /// </summary>
        public static bool IsStatusFailure(PathOfTravelCalculationStatus status)
        {
            return !IsStatusSuccess(status) && !IsStatusCommonFailure(status);
        }

        /// <summary>
        /// Writes count copies of status and count empty point lists straight to data. Callers
        /// return immediately afterwards, so Calculate's final SetStatus never overwrites these
        /// results. Every slot references the same empty list instance.
        /// </summary>
        private void SetSameResultForAll(PathOfTravelCalculationStatus status, PathOfTravelCalculationServiceData data, int count)
        {
            List<PathOfTravelCalculationStatus> resultList = Enumerable.Repeat(status, count).ToList();
            List<IList<XYZ>> pathPoints = Enumerable.Repeat(new List<XYZ>() as IList<XYZ>, count).ToList();
            data.SetStatus(resultList);
            data.SetPathOfTravelPoints(pathPoints);
        }

        /// <summary>
        /// Sums the planar Euclidean lengths of consecutive segments and ignores Z. For example,
        /// (0,0), (3,4), (3,10) gives 5 + 6 = 11; an array with fewer than two points gives 0.
        /// </summary>
        private double CalculateRouteLength(PERSONVECTOR[] pvectVals)
        {
            double length = 0.0;
            for (int index = 1; index < pvectVals.Length; index++)
            {
                PERSONVECTOR pvectPrev = pvectVals[index - 1];
                PERSONVECTOR pvect = pvectVals[index];
                length += Math.Sqrt(Math.Pow(pvect.X - pvectPrev.X, 2.0) + Math.Pow(pvect.Y - pvectPrev.Y, 2.0));
            }
            return length;
        }

        /// <summary>
        /// Logs the status to the journal and passes it through, so every exit from CalculateOneLeg
        /// can be written as return ReportResult(...).
        /// </summary>
        private static PathOfTravelCalculationStatus ReportResult(PathOfTravelCalculationStatus result)
        {
            ApplicationUtils.AddJournalComment("PoT CalculateOneLeg result: " + result.ToString());
            return result;
        }

        /// <summary>
        /// Returns the candidate nearest by 3D DistanceTo and needs at least one entry, because
        /// index 0 is read unconditionally. The strict &lt; keeps the first of equally near
        /// candidates. From (0,0,0), the candidates (5,0,0) and (2,0,0) yield (2,0,0).
        /// </summary>
        private XYZ closestRequestedPoint(XYZ point, List<XYZ> requestedPoints)
        {
            XYZ chosen = requestedPoints[0];
            if (requestedPoints.Count > 1)
            {
                double minDist = -1.0;
                requestedPoints.ForEach(pt =>
                {
                    double dist = point.DistanceTo(pt);
                    if (minDist < 0.0 || dist < minDist)
                    {
                        minDist = dist;
                        chosen = pt;
                    }
                });
            }
            return chosen;
        }

        /// <summary>
        /// Each exported 2D line adds both of its endpoints, converted to feet at Z = 0, so n lines
        /// give 2n points. They are handed to MultiplePaths.AddPathObstacles before being returned.
        /// </summary>
        public static List<XYZ> GetObstacles(View view)
        {
            var export = new ExportContext2D(view as ViewPlan);
            export.export(view);

            var obstacles = new List<XYZ>();
            List<LINE> lines = export.GetLines(view);
            foreach (var line in lines)
            {
                obstacles.Add(new XYZ(Util.GetValInFeet(line.x1), Util.GetValInFeet(line.y1), 0.0));
                obstacles.Add(new XYZ(Util.GetValInFeet(line.x2), Util.GetValInFeet(line.y2), 0.0));
            }
            RouteAnalysisDB.Utilities.MultiplePaths.AddPathObstacles(view, obstacles);

            // A cancelled export drops the view's cache entry, but the points gathered so far are
            // still registered and returned.
            if (export.ExportCanceled())
            {
                ExportedViewsCache.RemoveCache(view.Document, view.Id);
            }

            return obstacles;
        }

        // Act on data
        public void Calculate(PathOfTravelCalculationServiceData data)
        {
            // Request types that never fill these lists, such as the mode toggles, end with only
            // the single status they add and no point lists.
            List<IList<XYZ>> PathPointsList = new List<IList<XYZ>>();
            List<PathOfTravelCalculationStatus> ResultsList = new List<PathOfTravelCalculationStatus>();

            ApplicationUtils.AddJournalComment("PoT Calculate: " + data.Request.ToString());

            switch (data.Request)
            {
                // Computes a leg for every start and end combination and fills one result slot per
                // pair.
                case PathOfTravelCalculationRequestType.PairOfPoints:
                    IList<XYZ> startPoints = data.GetStartPoints();
                    IList<XYZ> endPoints = data.GetEndPoints();
                    // For example, 2 start points and 3 end points give 6 slots, each preset to
                    // Failed with no points.
                    int handledCount = startPoints.Count * endPoints.Count;
                    ResultsList = Enumerable.Repeat(PathOfTravelCalculationStatus.Failed, handledCount).ToList();
                    PathPointsList = Enumerable.Repeat(new List<XYZ>() as IList<XYZ>, handledCount).ToList();

                    // The outer loop runs over end points, so slot = endIndex * startCount +
                    // startIndex. With 2 starts, end 1 paired with start 0 lands in slot 2.
                    int resIndex = -1;
                    foreach (XYZ endPoint in endPoints)
                    {
                        foreach (XYZ startPoint in startPoints)
                        {
                            resIndex++;
                            // When MultiplePaths is enabled, every leg is wrapped by
                            // GetExistingPaths before it and Cleanup after it; the same pattern
                            // repeats in the other point-to-point branches.
                            if (RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                                RouteAnalysisDB.Utilities.MultiplePaths.GetExistingPaths(data.View, startPoint, endPoint);
                            List<XYZ> travelPoints;
                            var status = CalculateOneLeg(data, out travelPoints, startPoint, new List<XYZ>() { endPoint });
                            if (RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                                RouteAnalysisDB.Utilities.MultiplePaths.Cleanup(data.View);

                            // A view-level failure aborts the whole request, and pairs that
                            // already succeeded are overwritten too.
                            if (IsStatusCommonFailure(status))
                            {
                                SetSameResultForAll(status, data, handledCount);
                                return;
                            }

                            ResultsList[resIndex] = status;
                            PathPointsList[resIndex] = travelPoints;
                        }
                    }
                    break;
                // Each requested path is a polyline of waypoints. Its legs are computed in order
                // and stitched into one point list per path.
                case PathOfTravelCalculationRequestType.Waypoints:
                    {
                        IList<IList<XYZ>> requestedPaths = data.GetPathOfTravelPoints();
                        ResultsList = Enumerable.Repeat(PathOfTravelCalculationStatus.Failed, requestedPaths.Count).ToList();
                        PathPointsList = Enumerable.Repeat(new List<XYZ>() as IList<XYZ>, requestedPaths.Count).ToList();
                        int pathIndex = -1;

                        foreach (List<XYZ> requestedPath in requestedPaths)
                        {
                            ++pathIndex;
                            XYZ prevLegEndPoint = null;
                            List<XYZ> originalAndIntermedateWps = new List<XYZ>();
                            var status = PathOfTravelCalculationStatus.Failed;
                            // The outline spans every waypoint of the path and is passed to every
                            // leg, so GetViewCropLines bounds each leg's distance map by the whole
                            // path instead of just that leg.
                            Outline requestedPathOutline = new Outline(requestedPath[0], requestedPath[0]);
                            requestedPath.ForEach(pt => { requestedPathOutline.AddPoint(pt); });
                            for (int wpIndex = 0; wpIndex < requestedPath.Count - 1; wpIndex++)
                            {
                                if (RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                                    RouteAnalysisDB.Utilities.MultiplePaths.GetExistingPaths(data.View, requestedPath[wpIndex], requestedPath[wpIndex + 1]);
                                // After the first leg, each leg starts from the previous leg's
                                // last computed point rather than the requested waypoint, so
                                // consecutive legs join.
                                var startPoint = (prevLegEndPoint == null) ? requestedPath[wpIndex] : prevLegEndPoint;
                                // For 4 waypoints there are legs 0, 1 and 2. Leg 0 has startIsWp
                                // false and endIsWp true, leg 1 has both true, and leg 2 has
                                // startIsWp true and endIsWp false.
                                bool startIsWp = wpIndex != 0;
                                bool endIsWp= wpIndex < (requestedPath.Count - 2);
                                List<XYZ> travelPoints;
                                status = CalculateOneLeg(data, out travelPoints, startPoint, new List<XYZ>() { requestedPath[wpIndex + 1] }, requestedPathOutline, startIsWp, endIsWp);
                                if (RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                                    RouteAnalysisDB.Utilities.MultiplePaths.Cleanup(data.View);

                                if (IsStatusCommonFailure(status))
                                {
                                    SetSameResultForAll(status, data, PathPointsList.Count);
                                    return;
                                }

                                // A leg failure ends this path. The failure status and the points
                                // stitched from the earlier legs are still stored below.
                                if (IsStatusFailure(status))
                                {
                                    break;
                                }

                                if (travelPoints.Count > 0)
                                {
                                    prevLegEndPoint = travelPoints[travelPoints.Count - 1];
                                }

                                for (int index = 0; index < travelPoints.Count; index++)
                                {
                                    // On a leg that starts at a waypoint, its first point
                                    // overwrites the previous leg's last point with the requested
                                    // waypoint itself. The joint therefore lands exactly on the
                                    // waypoint without being duplicated.
                                    if (startIsWp && index == 0)
                                    {
                                        // Point was already added in the previous leg
                                        originalAndIntermedateWps[originalAndIntermedateWps.Count - 1] = requestedPath[wpIndex];
                                    }
                                    else
                                    {
                                        originalAndIntermedateWps.Add(travelPoints[index]);
                                    }
                                }
                            }

                            // The stored status is the one from the last leg attempted, so one
                            // crop-affected leg followed by a plain success reports Succeeded.
                            ResultsList[pathIndex] = status;
                            PathPointsList[pathIndex] = originalAndIntermedateWps;
                        }

                        break;
                    }
                // Pairs start[i] with end[i] by index. The loop runs over the end points, so the
                // start list needs at least as many entries as the end list.
                case PathOfTravelCalculationRequestType.Undefined:
                    {
                        IList<XYZ> requestedStartPoints = data.GetStartPoints();
                        IList<XYZ> requestedEndPoints = data.GetEndPoints();
                        
                        ResultsList = Enumerable.Repeat(PathOfTravelCalculationStatus.Failed, requestedEndPoints.Count).ToList();
                        PathPointsList = Enumerable.Repeat(new List<XYZ>() as IList<XYZ>, requestedEndPoints.Count).ToList();
                        
                        for (int endPointIndex  = 0; endPointIndex < requestedEndPoints.Count; endPointIndex++)
                        {
                            if (RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                                RouteAnalysisDB.Utilities.MultiplePaths.GetExistingPaths(data.View, requestedStartPoints[endPointIndex], requestedEndPoints[endPointIndex]);
                            List<XYZ> travelPoints;
                            var status = CalculateOneLeg(data, out travelPoints, requestedStartPoints[endPointIndex], new List<XYZ>() { requestedEndPoints[endPointIndex] });
                            if (RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                                RouteAnalysisDB.Utilities.MultiplePaths.Cleanup(data.View);

                            if (IsStatusCommonFailure(status))
                            {
                                SetSameResultForAll(status, data, requestedStartPoints.Count);
                                return;
                            }

                            ResultsList[endPointIndex] = status;
                            PathPointsList[endPointIndex] = travelPoints;
                        }
                        break;
                    }

                case PathOfTravelCalculationRequestType.SetRevealObstacles:
                    {
                        // Stores the view's current reveal-obstacles mode in data.TemporaryMode so
                        // that a later RestoreRevealObstacles request can put it back.
                        data.TemporaryMode = Obstacles.getRevealObstaclesMode(data.View as ViewPlan);
                        ResultsList.Add(PathOfTravelCalculationStatus.Succeeded);
                    }
                    break;

                case PathOfTravelCalculationRequestType.RestoreRevealObstacles:
                    {
                        // Restores the mode saved by SetRevealObstacles, and the status from the
                        // restore becomes the only result.
                        var status = Obstacles.setRevealObsctaclesMode(data.View as ViewPlan, data.TemporaryMode);
                        ResultsList.Add(status);
                    }
                    break;

                case PathOfTravelCalculationRequestType.BeginCalculationUsingExportedGeometry:
                case PathOfTravelCalculationRequestType.EndCalculationUsingExportedGeometry:
                    // Begin sets ExportedViewsCache.Locked to true and End sets it back to false.
                    // Both requests report Succeeded.
                    ExportedViewsCache.Locked = data.Request == PathOfTravelCalculationRequestType.BeginCalculationUsingExportedGeometry;
                    ResultsList.Add(PathOfTravelCalculationStatus.Succeeded);
                    break;

                case PathOfTravelCalculationRequestType.SetDistanceMapMode:
                    {
                        // Saves the distance-map mode so that RestoreDistanceMapMode can reapply
                        // it later.
                        data.TemporaryMode = DistanceMap.getDistanceMapMode(data.View as ViewPlan);
                        ResultsList.Add(PathOfTravelCalculationStatus.Succeeded);
                    }
                    break;

                case PathOfTravelCalculationRequestType.RestoreDistanceMapMode:
                    {
                        // The request's end points are passed along with the saved mode when it is
                        // reapplied.
                        var status = DistanceMap.setDistanceMapMode(data.View as ViewPlan, data.TemporaryMode, data.GetEndPoints() as List<XYZ>);
                        ResultsList.Add(status);
                    }
                    break;

                // Only does work when MultiplePaths is enabled. It builds a distance map from the
                // end points and picks every in-room cell that has the largest positive map value
                // as a start point. When MultiplePaths is disabled, it reports Succeeded and
                // leaves the start points unchanged.
                case PathOfTravelCalculationRequestType.FindStartPointInTheBiggestArea:
                {
                    if (RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                    {
                        View view               = data.View;
                        Document doc            = view.Document;
                        List<XYZ>    srcPointList    = data.GetEndPoints() as List<XYZ>;

                        // The start points are cleared first, so every failure exit below leaves
                        // them empty.
                        data.SetStartPoints(new List<XYZ>());
                        // No start point is passed, so only the end points are checked against the
                        // crop region and included in the computed outline.
                        var status              = CalculateDistanceMap(view, null, srcPointList, null,
                            out int iMap,
                            out double viewArea,
                            out int lineCount,
                            out List<LINE> geometryLines,
                            out List<List<FPOINT3D>> allAdjustedExits);
                        if (!IsStatusSuccess(status))
                        {
                            SetSameResultForAll(status, data, 1);
                            return;
                        }

                        int floorWidth  = 0, floorHeight = 0;
                        float floorXMin = 0, floorYMin = 0, floorXMax = 0;
                        // Gets the cell count along each axis, the grid origin and the cell size
                        // for floor 0 of the map.
                        float floorCellSize = Simulex.GetFloorDistanceMapDims(0, ref floorWidth, ref floorHeight, ref floorXMin, ref floorYMin, ref floorXMax);
                        int numFloorGrid = floorWidth * floorHeight;
                        int[] floorMapVals = new int[numFloorGrid];
                        // Simulex fills the array starting at its first element, so the array has
                        // to hold exactly width * height values.
                        Simulex.GetFloorMapValues(0, iMap, numFloorGrid, ref floorMapVals[0]);

                        double dZ           = (view as ViewPlan).GenLevel.ProjectElevation;

                        List<XYZ> maxPositionsPtList    = null;
                        int maxPositionVal = -1;
                        // Both indices are mirrored, so the scan starts at the last cell and ends
                        // at cell (0,0). Cells are stored row-major: in a grid 10 cells wide, cell
                        // x = 3, y = 2 is at pos 3 + 2*10 = 23.
                        for (int i = 0; i < floorWidth; i++)
                            for (int j = 0; j < floorHeight; j++)
                        {
                            /* invert axies
                             * left to right, bottom to top, as it should be for distance map calculated */
                            int cellYIdx = floorHeight - 1 - j;
                            int cellXIdx = floorWidth  - 1 - i;

                            int pos      = cellXIdx + (cellYIdx * floorWidth);
                            int val      = floorMapVals[pos];

                            // Zero and negative values are never chosen. Using >= lets cells equal
                            // to the current maximum join the list instead of replacing it.
                            if (val > 0 && val >= maxPositionVal)
                            {
                                // The cell's corner is the grid origin plus index times cell size.
                                // It is converted to feet and placed at the level's elevation.
                                float fX    = floorXMin + (cellXIdx * floorCellSize);
                                float fY    = floorYMin + (cellYIdx * floorCellSize);

                                XYZ point = new XYZ(Util.GetValInFeet(fX), Util.GetValInFeet(fY), dZ);

                                // Cells outside any room are skipped before they can raise the
                                // maximum, so a larger value outside rooms never wins.
                                if (PathOfTravel.GetRoomForPoint(point, view) == null)
                                    continue;

                                if (val == maxPositionVal)
                                {
                                    maxPositionsPtList.Add(point);
                                }
                                else
                                {
                                    maxPositionVal = val;
                                    maxPositionsPtList = new List<XYZ>() { point };
                                }
                            }
                        }

                        // If no in-room cell has a positive value, the request fails and the start
                        // points stay empty.
                        if (maxPositionsPtList == null || maxPositionVal <= 0)
                        {
                            SetSameResultForAll(PathOfTravelCalculationStatus.Failed, data, 1);
                            return;
                        }

                        data.SetStartPoints(maxPositionsPtList);
                    }

                    ResultsList.Add(PathOfTravelCalculationStatus.Succeeded);
                    break;
                }
                case PathOfTravelCalculationRequestType.FindClosestEndPoint:
                {
                    /*
                     * 1. create distance map from all the endpoints
                     * 2. from each startpoint, search in the distance map the shortest distance and its line to an endpoint
                     * 3. from the distance map, leave only points of the closest endpoint lines
                     * 4. set these points into the EndPoints
                     */
                    View view = data.View;
                    Document doc = view.Document;
                    // The end points act as the sources of the distance map and as the candidate
                    // targets for every start point.
                    List<XYZ> srcPointsList = data.GetEndPoints() as List<XYZ>;

                    var startPointsList = data.GetStartPoints() as List<XYZ>;
                    // There is one result slot per start point. Each slot stays the shared empty
                    // list unless its leg succeeds.
                    PathPointsList = Enumerable.Repeat(new List<XYZ>() as IList<XYZ>, startPointsList.Count).ToList();

                    // The map is built once with no start point first, so a view that cannot be
                    // mapped fails before any per-start leg runs.
                    var status = CalculateDistanceMap(view, null, srcPointsList, null,
                        out int iMap,
                        out double viewArea,
                        out int lineCount,
                        out List<LINE> geometryLines,
                        out List<List<FPOINT3D>> allAdjustedExits);
                    if (!IsStatusSuccess(status))
                    {
                        SetSameResultForAll(status, data, 1);
                        return;
                    }

                    // Filter the closest end points
                    List<XYZ> filteredEndPointList = new List<XYZ>();
                    for (int startPoisiton = 0; startPoisiton < startPointsList.Count; startPoisiton++)
                    {
                        // Unlike the other branches, the existing-path lookup (with no end point)
                        // and the Cleanup call run here whether or not MultiplePaths is enabled.
                        RouteAnalysisDB.Utilities.MultiplePaths.GetExistingPaths(data.View, startPointsList[startPoisiton], null);
                        List<XYZ> travelPoints;
                        // All end points are given to one leg, and the route traced from the map
                        // ends at whichever end point it reaches.
                        var oneLegStatus = CalculateOneLeg(data, out travelPoints, startPointsList[startPoisiton], srcPointsList, null);
                        RouteAnalysisDB.Utilities.MultiplePaths.Cleanup(view);

                        if (IsStatusSuccess(oneLegStatus))
                        {
                            // endIsWaypoint is false, so CalculateOneLeg has already replaced the
                            // last point with the nearest requested end point. The filtered end is
                            // therefore one of the original end points.
                            filteredEndPointList.Add(travelPoints[travelPoints.Count - 1]);
                            PathPointsList[startPoisiton] = travelPoints;
                        }
                        else
                        {
                            // A failed start keeps its own position as its end. This keeps the
                            // filtered end list index-aligned with the start list.
                            filteredEndPointList.Add(startPointsList[startPoisiton]);
                        }
                    }
                    data.SetEndPoints(filteredEndPointList);

                    // A single Succeeded is reported whatever the individual legs returned; each
                    // leg's outcome shows only in its point list and filtered end.
                    ResultsList.Add(PathOfTravelCalculationStatus.Succeeded);
                    break;
                }
            }

            // Reached only by branches that did not return early; those branches already wrote
            // their results through SetSameResultForAll.
            data.SetStatus(ResultsList);
            data.SetPathOfTravelPoints(PathPointsList);
        }

        /// <summary>
        /// Performs one leg calculation task
        /// </summary>
        /// <param name="endPoints">A List of end points. Can only be multiple if endIsWaypoint is false, otherwise an error is reported</param>
        /// <param name="requestedPathOutline">Optional. Outline containing requested path. Needed to correctly adjust wps</param>
        private PathOfTravelCalculationStatus CalculateOneLeg(PathOfTravelCalculationServiceData data, out List<XYZ> travelPoints, XYZ startPoint, List<XYZ> endPoints, Outline requestedPathOutline = null, bool startIsWaypoint = false, bool endIsWaypoint = false)
        {
            // Starts empty, so every failure return hands the caller an empty list.
            travelPoints = new List<XYZ>();
            // The mismatch is only reported, and the calculation still continues with all the end
            // points.
            if (endIsWaypoint && endPoints.Count > 1)
            {
                ApplicationUtils.ReportException("CalculateOneLeg: multiple end points marked as waypoint.");
            }
            if (startPoint == null)
            {
                return ReportResult(PathOfTravelCalculationStatus.Failed);
            }

            View view = data.View;
            Document doc = view.Document;
            ApplicationUtils.AddJournalComment("PoT CalculateOneLeg: from " + startPoint.ToString());
            foreach (var endPoint in endPoints)
            {
                if (endPoint == null)
                {
                    return ReportResult(PathOfTravelCalculationStatus.Failed);
                }
                ApplicationUtils.AddJournalComment("PoT CalculateOneLeg: to " + endPoint.ToString());

                // Any end point within the 1e-09 tolerance of the start cancels the leg before any
                // geometry is exported.
                if (RouteAnalysisSettings.PathPointsAreTooClose(startPoint, endPoint, doc, 1e-09))
                {
                    return ReportResult(PathOfTravelCalculationStatus.Cancelled);
                }
            }

            var status = CalculateDistanceMap(view, startPoint, endPoints, requestedPathOutline, 
                out int iMap, 
                out double viewArea, 
                out int lineCount, 
                out List<LINE> geometryLines, 
                out List<List<FPOINT3D>> allAdjustedExits);
            if (!IsStatusSuccess(status))
            {
                return ReportResult(status);
            }

            // Written on every leg that gets this far, so after a multi-leg request data holds the
            // last leg's line count and area.
            data.LineCount = lineCount;
            data.OutlineArea = viewArea;

            // With no exported lines and MultiplePaths disabled, the route is just two points: the
            // start and the nearest requested end. This is also the outcome when the export
            // produced no outline.
            if (lineCount == 0 && !RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
            {
                travelPoints.Add(startPoint);
                travelPoints.Add(closestRequestedPoint(startPoint, endPoints));
                return ReportResult(PathOfTravelCalculationStatus.Succeeded);
            }

            // An empty candidate list means the start could not be adjusted against the geometry,
            // and the leg fails.
            List<FPOINT3D> adjustedStartPoints = CalculateAdjustedStartPoints(view, startPoint, startIsWaypoint, geometryLines);
            if (adjustedStartPoints.Count == 0)
            {
                return ReportResult(PathOfTravelCalculationStatus.Failed);
            }

            travelPoints = CalculateTravelPoints(view, iMap, adjustedStartPoints, allAdjustedExits);
            // A route with a single point, or no point at all, counts as a failure and is cleared.
            if (travelPoints.Count > 1)
            {
                // correct pot start and end point to the requested values
                if (!startIsWaypoint)
                {
                    // A waypoint start keeps its adjusted position, because the Waypoints branch
                    // overwrites the joint with the requested waypoint when it stitches the legs.
                    travelPoints[0] = startPoint;
                }
                if (!endIsWaypoint)
                {
                    // A waypoint end is left at its computed position because the next leg starts
                    // from it. Other ends snap to the nearest requested end point.
                    var pointBeforeRequested = travelPoints[travelPoints.Count - 1];
                    travelPoints[travelPoints.Count - 1] = closestRequestedPoint(pointBeforeRequested, endPoints);
                }
                // Returns the distance-map status, so SucceededButViewCropAffectedPath reaches the
                // caller unchanged.
                return ReportResult(status);
            }
            else
            {
                travelPoints.Clear();
                return ReportResult(PathOfTravelCalculationStatus.Failed);
            }
        }

        /// <summary>
        /// The start is converted to meters with Z set to 0. When isAdjusted is true (a leg
        /// starting at a waypoint, whose start comes from the previous leg), it is the only
        /// candidate. Otherwise, adjusted candidates are read from SimulexCache for this view and
        /// point, or computed with Adjustment.AdjustPoint and stored in the cache on a miss.
        /// </summary>
        private List<FPOINT3D> CalculateAdjustedStartPoints(View view, XYZ startPoint, bool isAdjusted, List<LINE> geometryLines)
        {
            List<FPOINT3D> adjustedStartPoints = new List<FPOINT3D>();
            FPOINT3D startPointMeters = new FPOINT3D(Util.GetValInMeters(startPoint.X), Util.GetValInMeters(startPoint.Y), 0.0f);
            if (isAdjusted)
            {
                adjustedStartPoints.Add(startPointMeters);
            }
            else
            {
                if (!SimulexCache.GetAdjustedPoints(view, startPointMeters, out adjustedStartPoints))
                {
                    adjustedStartPoints = Adjustment.AdjustPoint(startPointMeters, geometryLines, false);
                    SimulexCache.AddAdjustedPoints(view, startPointMeters, adjustedStartPoints);
                }
            }

            return adjustedStartPoints;
        }

        /// <summary>
        /// Traces a route from each adjusted start candidate through distance map iMap and keeps
        /// the shortest one by planar length. Among equally short routes, the first is kept. The
        /// result is empty if no candidate produced a route.
        /// </summary>
        private List<XYZ> CalculateTravelPoints(View view, int iMap, List<FPOINT3D> adjustedStartPoints, List<List<FPOINT3D>> allAdjustedExits)
        {
            List<XYZ> travelPoints = new List<XYZ>();
            PERSONVECTOR[] shortestPath = null;
            double minLength = double.MaxValue;
            foreach (FPOINT3D asp in adjustedStartPoints)
            {
                bool isColliding = false;
                foreach (FPOINT3D asp2 in adjustedStartPoints)
                {
                    foreach (var aee in allAdjustedExits)
                    {
                        // Only the current candidate (asp) is checked. A collision with any
                        // adjusted exit skips that candidate alone.
                        if (!(aee.TrueForAll(aep => !RouteAnalysisDB.Utilities.GeomUtils.PointsAreTooClose(asp, aep, view.Document, 1e-09))))
                        {
                            isColliding = true;
                            break;
                        }
                    }
                    if (isColliding)
                        break;
                }
                if (isColliding)  // Collision detected
                {
                    // A candidate lying on an adjusted exit is skipped without tracing a route
                    // from it.
                    continue;
                }

                // These three calls must run in this order. The route is traced, then its length
                // is read, then the positions are copied out into an array of exactly that length
                // through its first element.
                Simulex.CalcTestRouteVectorsFrom(asp.X, asp.Y, s_FlagTypeNumMP, iMap, 0);
                int numPathPoints = Simulex.GetNumTestRoutePositions();
                // A one-point route has length 0 and can win. CalculateOneLeg then rejects it
                // because it needs more than one point.
                if (numPathPoints >= 1)
                {
                    PERSONVECTOR[] pvectVals = new PERSONVECTOR[numPathPoints];
                    Simulex.GetAndEndTestRouteVectors(ref pvectVals[0], numPathPoints);
                    double length = CalculateRouteLength(pvectVals);
                    if (length < minLength)
                    {
                        shortestPath = pvectVals;
                        minLength = length;
                    }
                }
            }
            if (shortestPath != null)
            {
                for (int index = 0; index < shortestPath.Length; index++)
                {
                    PERSONVECTOR pv = shortestPath[index];
                    // All three coordinates, including Z, come from the Simulex route vector and
                    // are converted to feet.
                    double valInFeetX = Util.GetValInFeet(pv.X);
                    double valInFeetY = Util.GetValInFeet(pv.Y);
                    double valInFeetZ = Util.GetValInFeet(pv.Z);
                    travelPoints.Add(new XYZ(valInFeetX, valInFeetY, valInFeetZ));
                }
            }

            return travelPoints;
        }

        public static PathOfTravelCalculationStatus CalculateDistanceMap(View view, XYZ startPoint, List<XYZ> endPoints, Outline requestedPathOutline,
            out int iMap, out double viewArea, out int lineCount, out List<LINE> geometryLines, out List<List<FPOINT3D>> allAdjustedExits)
        {
            // Outputs are set first so every early return leaves iMap at -1, no geometry lines and
            // no exits.
            iMap = -1;
            viewArea = 0.0;
            lineCount = 0;
            geometryLines = null;
            allAdjustedExits = new List<List<FPOINT3D>>();

            bool isViewCropActive = view.CropBoxActive;
            if (isViewCropActive)
            {
                // A split crop returns Failed_note3d, which is a common failure, so the whole
                // request is aborted.
                if (view.GetCropRegionShapeManager().Split)
                {
                    // We currently do not support split crop boxes
                    return PathOfTravelCalculationStatus.Failed_note3d;
                }
                else
                {
                    var viewCropPolygon = ViewUtils.GetViewCropPolygon(view);
                    // The start point, when one is given, and every end point must lie inside the
                    // crop polygon.
                    if (startPoint != null
                        && !RouteAnalysisDB.Utilities.GeomUtils.PntInsidePolygon(viewCropPolygon, new UV(startPoint.X, startPoint.Y)))
                    {
                        return PathOfTravelCalculationStatus.RequestedPointIsOutsideCropBox;
                    }
                    foreach (var endPoint in endPoints)
                    {
                        if (!RouteAnalysisDB.Utilities.GeomUtils.PntInsidePolygon(viewCropPolygon, new UV(endPoint.X, endPoint.Y)))
                        {
                            return PathOfTravelCalculationStatus.RequestedPointIsOutsideCropBox;
                        }
                    }
                }
            }

            // This first area estimate uses the view outline scaled by view.Scale and is checked
            // before the export, so an oversized view fails without being exported.
            var outline = view.Outline;
            if (outline != null)
            {
                XYZ maxPoint = new XYZ(outline.Max.U, outline.Max.V, 0.0) * view.Scale;
                XYZ minPoint = new XYZ(outline.Min.U, outline.Min.V, 0.0) * view.Scale;
                Outline viewOutline = new Outline(maxPoint, maxPoint);
                viewOutline.AddPoint(minPoint);
                double area;
                bool viewCropAffectedPath;
                List<LINE> crossedPolygon = GetViewCropLines(view, viewOutline, requestedPathOutline, startPoint == null ? null : startPoint, endPoints, out area, out viewCropAffectedPath);
                ApplicationUtils.AddJournalComment("PoT roughly calculated area to be passed to Simulex, SF: " + area);
                viewArea = area;
                // Areas above 2e+06 fail unless the PathOfTravelAllowLargeGeometry debug mode is
                // set; the same check is repeated after the export.
                if (area > 2e+06 && !Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("PathOfTravelAllowLargeGeometry"))
                {
                    return PathOfTravelCalculationStatus.Failed_ViewGeometryTooBig;
                }
            }

            ExportContext2D export = new ExportContext2D(view as ViewPlan);
            export.export(view);

            // A cancelled export removes the view's cache entry and returns a common failure.
            if (export.ExportCanceled())
            {
                ExportedViewsCache.RemoveCache(view.Document, view.Id);
                return ReportResult(PathOfTravelCalculationStatus.Failed_ViewGeometryComplicated);
            }

            Outline viewOutline2 = null;
            if (export.GetOutline(view) != null)
            {
                viewOutline2 = new Outline(export.GetOutline(view));
            }
            // Without an outline, the export produced nothing. In that case the method returns
            // Succeeded with no lines and iMap at -1, and CalculateOneLeg then builds a straight
            // two-point route.
            if (viewOutline2 == null)
            {
                if (!RouteAnalysisDB.Utilities.MultiplePaths.Enabled)
                {
                    // Nothing to export
                    return PathOfTravelCalculationStatus.Succeeded;
                }

                // Handle the MultiplePaths case when there's nothing to export
                viewOutline2 = new Outline(endPoints[0], endPoints[0]);
                if (startPoint != null)
                {
                    viewOutline2.AddPoint(startPoint);
                }
                endPoints.ForEach(pt => { viewOutline2.AddPoint(pt); });
            }

            var maxPoint2 = viewOutline2.MaximumPoint;
            var minPoint2 = viewOutline2.MinimumPoint;
            // Z is flattened to 0 because the bounding lines and area are computed in the plan's
            // XY plane only.
            viewOutline2.MaximumPoint = new XYZ(maxPoint2.X, maxPoint2.Y, 0.0);
            viewOutline2.MinimumPoint = new XYZ(minPoint2.X, minPoint2.Y, 0.0);
            double area2;
            bool viewCropAffectedPath2;
            // These border lines bound the distance map and are passed with the geometry lines to
            // SimulexCache.
            List<LINE> crossedPolygon2 = GetViewCropLines(view, viewOutline2, requestedPathOutline, startPoint == null ? null : startPoint, endPoints, out area2, out viewCropAffectedPath2);
            ApplicationUtils.AddJournalComment("PoT area to be passed to Simulex, SF: " + area2);
            viewArea = area2;
            if (area2 > 2e+06 && !Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("PathOfTravelAllowLargeGeometry"))
            {
                return PathOfTravelCalculationStatus.Failed_ViewGeometryTooBig;
            }
            geometryLines = export.GetLines(view);
            lineCount = geometryLines.Count;
            // A negative index means no map was obtained. Otherwise the crop flag decides between
            // the two success statuses.
            iMap = SimulexCache.GetOrCalculateDistanceMap(view, geometryLines, crossedPolygon2, endPoints, out allAdjustedExits);
            if (iMap < 0)
            {
                return PathOfTravelCalculationStatus.Failed;
            }
            else if (viewCropAffectedPath2)
            {
                return PathOfTravelCalculationStatus.SucceededButViewCropAffectedPath;
            }
            return PathOfTravelCalculationStatus.Succeeded;
        }

        public string GetDescription()
        {
            return RouteAnalysisDB.Properties.Resources.SmartPathCalculationServerDescription;
        }

        public string GetName()
        {
            return RouteAnalysisDB.Properties.Resources.SmartPathCalculationServerName;
        }

        /// <summary>
        /// The server registers under the default path-of-travel server id and the built-in
        /// path-of-travel calculation service.
        /// </summary>
        public Guid GetServerId()
        {
            return PathOfTravelCalculationServerIds.DefaultPathOfTravelCalculationGUID;
        }

        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.PathOfTravelCalculationService;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }

        /// <summary>
        /// Grows computedViewOutline in place to cover the requested points or the whole requested
        /// path. It then returns the border lines that bound the map, the area they enclose, and
        /// whether the crop region was used as that border.
        /// </summary>
        private static List<LINE> GetViewCropLines(View view, Outline computedViewOutline, Outline requestedPathOutline, XYZ startPoint, List<XYZ> endPoints, out double area, out bool calculationsAffectedByCrop)
        {
            var lines = new List<LINE>();
            area = 0.0;
            calculationsAffectedByCrop = false;

            // Compute the needed part of the outline
            if (requestedPathOutline == null)
            {
                if (startPoint != null)
                {
                    computedViewOutline.AddPoint(startPoint);
                }
                endPoints.ForEach(pt => { computedViewOutline.AddPoint(pt); });
            }
            else
            {
                computedViewOutline.AddPoint(requestedPathOutline.MaximumPoint);
                computedViewOutline.AddPoint(requestedPathOutline.MinimumPoint);
            }

            if (computedViewOutline != null)
            {
                // Check if any crop box affects the calculations
                if (view.CropBoxActive)
                {
                    // A shaped crop is always treated as affecting the path, without testing
                    // containment.
                    if (view.GetCropRegionShapeManager().ShapeSet)
                    {
                        // Has view crop, crop is shaped
                        calculationsAffectedByCrop = true;
                    }
                    else
                    {
                        // Has view crop, crop is rect
                        // Check that the path outline is inside the crop polygon
                        var viewCropPolygon = ViewUtils.GetViewCropPolygon(view);
                        var outMax = new UV(computedViewOutline.MaximumPoint.X, computedViewOutline.MaximumPoint.Y);
                        var outTopRight = new UV(computedViewOutline.MaximumPoint.X, computedViewOutline.MinimumPoint.Y);
                        var outMin = new UV(computedViewOutline.MinimumPoint.X, computedViewOutline.MinimumPoint.Y);
                        var outTopLeft = new UV(computedViewOutline.MinimumPoint.X, computedViewOutline.MaximumPoint.Y);
                        // The crop counts as affecting the path when any corner of the computed
                        // outline lies outside the rectangular crop polygon.
                        if (!(RouteAnalysisDB.Utilities.GeomUtils.PntInsidePolygon(viewCropPolygon, outMax)
                            && RouteAnalysisDB.Utilities.GeomUtils.PntInsidePolygon(viewCropPolygon, outTopRight)
                            && RouteAnalysisDB.Utilities.GeomUtils.PntInsidePolygon(viewCropPolygon, outMin)
                            && RouteAnalysisDB.Utilities.GeomUtils.PntInsidePolygon(viewCropPolygon, outTopLeft)))
                        {
                            calculationsAffectedByCrop = true;
                        }
                    }
                }

                if (calculationsAffectedByCrop)
                {
                    // Calc area of the crop rect
                    var cropRectBorders = ViewUtils.GetViewCropRect(view);
                    // The area is the product of two adjacent side lengths of the crop rectangle.
                    area = cropRectBorders[0].DistanceTo(cropRectBorders[1]) * cropRectBorders[1].DistanceTo(cropRectBorders[2]); // assumed polygon is never < 3 points
                    // Add crop lines for imitating obstacle
                    var cropPolygon = ViewUtils.GetViewCropPolygon(view);
                    // The last edge wraps from the final vertex back to the first, so a polygon
                    // with 4 vertices gives 4 border lines.
                    for (int i = 0; i < cropPolygon.Count; ++i)
                    {
                        UV p1 = cropPolygon[i];
                        UV p2 = i + 1 == cropPolygon.Count ? cropPolygon[0] : cropPolygon[i + 1];
                        // Border LINE(p1, p2)
                        lines.Add(RouteAnalysisDB.Utilities.GeomUtils.MakeLine(p1, p2));
                    }
                }
                else
                {
                    var minPoint = computedViewOutline.MinimumPoint;
                    var maxPoint = computedViewOutline.MaximumPoint;
                    // Pad the outline on each side
                    minPoint = new XYZ(minPoint.X - 4.0, minPoint.Y - 4.0, 0.0);
                    maxPoint = new XYZ(maxPoint.X + 4.0, maxPoint.Y + 4.0, 0.0);
                    computedViewOutline.AddPoint(minPoint);
                    computedViewOutline.AddPoint(maxPoint);

                    area = Math.Abs(computedViewOutline.MaximumPoint.X - computedViewOutline.MinimumPoint.X) * Math.Abs(computedViewOutline.MaximumPoint.Y - computedViewOutline.MinimumPoint.Y);
                    // Border LINEs
                    lines.Add(RouteAnalysisDB.Utilities.GeomUtils.MakeLine(new UV(minPoint.X, minPoint.Y), new UV(maxPoint.X, minPoint.Y)));
                    lines.Add(RouteAnalysisDB.Utilities.GeomUtils.MakeLine(new UV(maxPoint.X, minPoint.Y), new UV(maxPoint.X, maxPoint.Y)));
                    lines.Add(RouteAnalysisDB.Utilities.GeomUtils.MakeLine(new UV(maxPoint.X, maxPoint.Y), new UV(minPoint.X, maxPoint.Y)));
                    lines.Add(RouteAnalysisDB.Utilities.GeomUtils.MakeLine(new UV(minPoint.X, maxPoint.Y), new UV(minPoint.X, minPoint.Y)));
                }
            }
            return lines;
        }
    }
}
