/*
 * Keeps the grid spacing chosen for each unit system and turns a room's boundary into a patterned
 * filled region in a plan view. CreateSpatialGridFromRoom works inside one transaction group. It
 * finds or builds a fill pattern and a filled region type, both keyed by the name
 * GetFillPatternName derives from pattern type and spacing. It then creates the region from the
 * room's boundary loops, sets the type's foreground pattern and assimilates everything into one
 * undo step. FillPatternUtils assembles the line families the hexagon pattern needs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using RouteAnalysisDB.Defaults;
using RouteAnalysisDB.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RouteAnalysisDB.Grid
{
    public class SpatialGrid
    {
        /// <summary>
        /// These are static, so every document in the process shares them. Both hold Revit internal
        /// units (feet), and the metric default of 2 m converts to about 6.56 ft.
        /// </summary>
        public static double GridSpacing_Metric { get; set; } = PeopleFlowConstants.GetPeopleFlowDefaultSpacing(DisplayUnit.METRIC);
        public static double GridSpacing_Imperial { get; set; } = PeopleFlowConstants.GetPeopleFlowDefaultSpacing(DisplayUnit.IMPERIAL);
        public static SpatialGridPatternType GridPatternType { get; set; } = SpatialGridPatternType.Square;

        /// <summary>
        /// Picks by the document's display unit system, so metric and imperial projects each keep
        /// their own spacing.
        /// </summary>
        public static double GetGridSpacing(Document doc)
        {
            return doc.DisplayUnitSystem == DisplayUnit.IMPERIAL ? GridSpacing_Imperial : GridSpacing_Metric;
        }

        public static void SetGridSpacing(Document doc, double value)
        {
            if (doc.DisplayUnitSystem == DisplayUnit.IMPERIAL)
                GridSpacing_Imperial = value;
            else
                GridSpacing_Metric = value;
        }

        /// <summary>
        /// Returns null when the room has no boundary. spacing is in internal units. Each step
        /// commits its own transaction inside the group.
        /// </summary>
        public static Element CreateSpatialGridFromRoom(View viewPlan, Room room, SpatialGridPatternType patternType, double spacing)
        {
            Document doc = room.Document;
            // Each inner list is one closed loop, the outer boundary or a hole, and becomes one
            // CurveLoop below.
            IList<IList<BoundarySegment>> boundaries = room.GetBoundarySegments(new SpatialElementBoundaryOptions());
            if (boundaries == null || boundaries.Count == 0)
            {
                return null;
            }

            using (TransactionGroup grp = new TransactionGroup(doc, "Create Spatial Grid"))
            {
                grp.Start();
                // -->Pattern
                FillPatternElement pattern;
                pattern = SpatialGrid.FindOrCreateFillPattern(doc, patternType, spacing);
                // The same name is used to look up the region type, so one type and spacing pair
                // maps to one pattern and one region type that later calls reuse.
                var patternName = GetFillPatternName(patternType, spacing, doc.DisplayUnitSystem);
                // <--Pattern

                // -->Filled Region Type
                var collector = new FilteredElementCollector(doc);
                // Matched by exact, case-sensitive name among all FilledRegionType elements.
                var filledRegionType = collector.OfClass(typeof(FilledRegionType)).Cast<FilledRegionType>().FirstOrDefault(x => x.Name.Equals(patternName));
                if (filledRegionType == null)
                {
                    using (Transaction t = new Transaction(doc, Resources.CreateFilledRegionType))
                    {
                        t.Start();
                        // A missing type is made by duplicating the document's default filled
                        // region type under the pattern name. IsMasking false leaves elements
                        // beneath the region visible.
                        var defaultFilledRegionType = doc.GetElement(doc.GetDefaultElementTypeId(ElementTypeGroup.FilledRegionType)) as FilledRegionType;
                        filledRegionType = defaultFilledRegionType.Duplicate(patternName) as FilledRegionType;
                        filledRegionType.IsMasking = false;
                        t.Commit();
                    }
                }
                // <--Filled Region Type


                IList<CurveLoop> curveLoops = new List<CurveLoop>();
                foreach (var boundarySegmentList in boundaries)
                {
                    int segmentCount = boundarySegmentList.Count;
                    // A new loop per boundary list, with curves appended in the order the room
                    // returns them. CurveLoop.Append expects each curve to continue from the
                    // previous one.
                    curveLoops.Add(new CurveLoop());
                    for (int i = 0; i < segmentCount; i++)
                    {
                        BoundarySegment boundarySegmenti = boundarySegmentList.ElementAt(i);
                        Curve boundaryCurve = boundarySegmenti.GetCurve();
                        curveLoops[curveLoops.Count - 1].Append(boundaryCurve);
                    }
                }

                    FilledRegion filledRegion = null;
                    using (Transaction t = new Transaction(doc, Resources.CreateFilledRegion))
                    {
                        t.Start();
                        filledRegion = FilledRegion.Create(doc, filledRegionType.Id, viewPlan.Id, curveLoops);
                        t.Commit();
                    }

                    using (Transaction tx = new Transaction(doc, Resources.SetForegroundPattern))
                    {
                        tx.Start();
                        // The pattern is set on the type, so it is reapplied on every call and
                        // affects every region of that type.
                        filledRegionType.ForegroundPatternId = pattern.Id;
                        tx.Commit();
                    }

                    // Merges the inner transactions into a single entry in the undo history.
                    grp.Assimilate();
                    return filledRegion;
            }

            return null;
        }

        public static string GetFillPatternName(SpatialGridPatternType patternType, double spacing, DisplayUnit displayUnit)
        {
            var prefix = Resources.SpatialGridNamePrefix;
            var patternName = patternType == SpatialGridPatternType.Square ? Resources.SpatialGridSquarePatternPrefix : Resources.SpatialGridHexagonPatternPrefix;
            // Example: 2 m held in internal units converts back to about 2, giving a name ending
            // in _2m. The number uses default double formatting, so slightly different spacings
            // give different names.
            var value = UnitUtils.ConvertFromInternalUnits(spacing, displayUnit == DisplayUnit.IMPERIAL ? UnitTypeId.Feet : UnitTypeId.Meters);
            var unit = displayUnit == DisplayUnit.IMPERIAL ? "ft" : "m";
            return $"{prefix}_{patternName}_{value}{unit}";
        }

        public static FillPatternElement FindOrCreateFillPattern(Document doc, SpatialGridPatternType option, double spacing)
        {
            var patternName = GetFillPatternName(option, spacing, doc.DisplayUnitSystem);
            var target = FillPatternTarget.Model;

            // An existing model pattern with this name is returned untouched, even if its grids
            // differ from what option and spacing would build.
            var fillPatternElem = FillPatternElement.GetFillPatternElementByName(doc, target, patternName);
            if (fillPatternElem == null)
            {
                using (Transaction t = new Transaction(doc, Resources.CreateFillPattern))
                {
                    t.Start();
                    FillPattern fillPattern = null;

                    if (option == SpatialGridPatternType.Square)
                    {
                        // Angle 0 with both spacing values equal, so the line sets repeat at the
                        // same distance in both directions.
                        fillPattern = new FillPattern(patternName, target, FillPatternHostOrientation.ToHost, 0, spacing, spacing);
                    }
                    else if (option == SpatialGridPatternType.Hexagon)
                    {
                        fillPattern = new FillPattern(patternName, target, FillPatternHostOrientation.ToHost);

                        // For spacing s: offset s/2 and shift s·√3/2, with dash s/√3 and gap
                        // 2s/√3, repeating every s·√3. The dash is the hexagon side, so a cell
                        // measures s across flats. Example: s = 2 gives 1, 1.732, 1.155 and 2.309.
                        double halfSpacing = spacing / 2.0;
                        UV origin = new UV(0, 0);
                        double displacement_h = halfSpacing * Math.Sqrt(3);
                        double displacement_v = halfSpacing;
                        double horizontal_dash = halfSpacing * 2 / Math.Sqrt(3);
                        double horizontal_gap = halfSpacing * 4 / Math.Sqrt(3);

                        // 0 degree fill grid
                        List<FillGrid> fillGridList = new List<FillGrid>();
                        fillGridList.Add(FillPatternUtils.CreateGrid(origin, 0, displacement_v, displacement_h, horizontal_dash, horizontal_gap, 0, 0));
                        // All three families at 0°, 60° and 120° share offset and shift. The 60°
                        // one opens with a zero-length dash and the gap, so its dashes start one
                        // gap length along the line.
                        fillGridList.Add(FillPatternUtils.CreateGrid(origin, Math.PI / 3.0, displacement_v, displacement_h, 0, horizontal_gap, horizontal_dash, 0));
                        fillGridList.Add(FillPatternUtils.CreateGrid(origin, Math.PI * 2.0 / 3.0, displacement_v, displacement_h, horizontal_dash, horizontal_gap, 0, 0));
                        fillPattern.SetFillGrids(fillGridList);
                    }

                    // Creating the element stores the pattern in the document; fillPattern alone
                    // is an in-memory definition.
                    fillPatternElem = FillPatternElement.Create(doc, fillPattern);

                    t.Commit();
                }
            }


            return fillPatternElem;
        }

    }

    /// <summary>
    /// Utilities class for Fill Pattern (part of FillPattern api is missing for Creating FillGrid)
    /// </summary>
    class FillPatternUtils
    {
        /// <summary>
        /// Create FillGrid
        /// </summary>
        /// <param name="origin">The origin of the fill grids. The u component of the UV is the distance in feet perpendicular to the grid skew angle. 
        /// The v component of the UV is the distance in feet perpendicular to the grid angle.</param>
        /// <param name="angle">The angle of the grid lines in radians.</param>
        /// <param name="offset">The vertical distance in feet between consecutive instances of this grid.</param>
        /// <param name="shift">The horizontal distance of offset in feet between consecutive instances of this grid.</param>
        /// <param name="segments">The length of dashes and spaces in feet. A positive value is a dash and a negative value is a space.</param>
        internal static FillGrid CreateGrid(UV origin, double angle, double offset, double shift, params double[] segments)
        {
            // Copies the params segments into a list for SetSegments, passing the values through
            // as given.
            FillGrid grid = new FillGrid();
            grid.Origin = origin;
            grid.Offset = offset;
            grid.Angle = angle;
            grid.Shift = shift;
            List<double> segs = new List<double>();
            foreach (double seg in segments)
                segs.Add(seg);
            grid.SetSegments(segs);

            return grid;
        }
    }
}
