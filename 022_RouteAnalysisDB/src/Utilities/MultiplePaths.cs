using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using RouteAnalysisDB.Calculation;
using RouteAnalysisDB.Defaults;
using SimulexNet;

namespace RouteAnalysisDB.Utilities
{
  /// <summary>
  /// Identifies per-distinct-path metadata encoded within Route - PathOfTravel - ELEMENT data retrieval.
  /// </summary>
  public class MultiplePaths
  {
    /// <summary>
    /// Ids of the paths that GetPathObstacles turns into obstacles; null until GetExistingPaths
    /// runs and again after Cleanup, and while null no obstacles are produced.
    /// </summary>
    private static List<ElementId> s_existingPaths = null;

    static readonly double s_endGap = 6.0; //skips starting and destination overlap region

    /// <summary>
    /// Determines whether MultiPaths detection is enabled.
    /// </summary>
    public static bool Enabled { get; set; } = false;

    /// <summary>
    /// Trims up to s_endGap from each end of the path, then adds, for every remaining segment, two
    /// side lines offset by the side gap, end caps at the first and last segment, and joins between
    /// neighbouring segments. Every curve is cast to Line, so a non-linear path curve gives null
    /// and throws on Length.
    /// </summary>
    private static void GetObstaclesAroundPath(View view, PathOfTravel path, List<LINE> obstacles)
    {
      List<Line> pathCurves = new List<Line>();

      double fWalkingLength = s_endGap;
      double fTotalPathLength = 0.0f;
      foreach (Curve curve in path.GetCurves())
      {
        Line line = curve as Line;
        fTotalPathLength += line.Length;
      }

      //While for shorts gaps, 6 feet never make sense.
      if (fTotalPathLength < fWalkingLength * 2 + 0.5) //with tolerance 
        fWalkingLength = fTotalPathLength / 3;

      //Get central walking valid path.
      double fUntiWalkCovered = fWalkingLength;
      foreach (Curve curve in path.GetCurves())
      {
        Line line = curve as Line;
        // Once the trimmed length has been used up, the remaining segments are kept whole.
        if (fUntiWalkCovered < 0)
        {
          pathCurves.Add(Line.CreateBound(line.GetEndPoint(0), line.GetEndPoint(1)));
        }
        else
        {
          //Middle segment
          fUntiWalkCovered -= line.Length;
          // A segment that ends inside the trimmed start, or exactly at its end, contributes
          // nothing.
          if (fUntiWalkCovered > 0 || GeomUtils.AlmostEqual(fUntiWalkCovered, 0.0))
            ;//nothing 
          else if (fUntiWalkCovered < 0) //last segment
          {
            // fUntiWalkCovered is negative here, so Length + fUntiWalkCovered is the part of this
            // segment still inside the trimmed start; the kept piece begins there.
            XYZ secondBreak = line.GetEndPoint(0) + line.Direction * (line.Length + fUntiWalkCovered); //coming to remaining dist on reverse direction (i.e. adding)
            pathCurves.Add(Line.CreateBound(secondBreak, line.GetEndPoint(1)));
          }
        }
      }

      //Check from backend as well
      fUntiWalkCovered = fWalkingLength;
      // Same trim from the destination end, walking the kept segments backwards; fully covered
      // segments are removed, and the one crossing the boundary is shortened and replaces itself.
      for (int idx = pathCurves.Count - 1; idx >= 0; idx--)
      {
        Line line = pathCurves[idx];
        fUntiWalkCovered -= line.Length;
        if (fUntiWalkCovered > 0 || GeomUtils.AlmostEqual(fUntiWalkCovered, 0.0))
          pathCurves.RemoveAt(idx);
        else if (fUntiWalkCovered < 0) //last segment
        {
          XYZ firstBreak = line.GetEndPoint(1) - line.Direction * (line.Length + fUntiWalkCovered); //coming to remaining dist on reverse direction (i.e. adding)
          pathCurves.Insert(idx, Line.CreateBound(line.GetEndPoint(0), firstBreak));
          pathCurves.RemoveAt(idx + 1);
          break;
        }
        else
          break;
      }

      //Prepare sides.
      XYZ viewDir = view.ViewDirection;
      XYZ lastEndLeft = null;
      XYZ lastEndRight = null;
      double sideGap = MultiplePaths.GetSideGap(view.Document);
      for (int idx = 0; idx < pathCurves.Count; idx++)
      {
        Line line = pathCurves[idx];
        // The cross product with the view direction is perpendicular to the segment in the view
        // plane, so the sides run parallel to the path.
        XYZ wallDir = line.Direction.CrossProduct(viewDir);
        XYZ pt0 = line.GetEndPoint(0);
        XYZ pt1 = line.GetEndPoint(1);

        // With no side gap the centre line itself becomes the obstacle, and no caps or joins are
        // added.
        if (GeomUtils.AlmostEqual(sideGap, 0.0))
        {
          obstacles.Add(GeomUtils.MakeLine(new UV(pt0.X, pt0.Y), new UV(pt1.X, pt1.Y)));
          continue;
        }

        XYZ pt0_left = pt0 + sideGap * wallDir;
        XYZ pt1_left = pt1 + sideGap * wallDir;
        obstacles.Add(GeomUtils.MakeLine(new UV(pt0_left.X, pt0_left.Y), new UV(pt1_left.X, pt1_left.Y)));

        XYZ pt0_right = pt0 - sideGap * wallDir;
        XYZ pt1_right = pt1 - sideGap * wallDir;
        obstacles.Add(GeomUtils.MakeLine(new UV(pt0_right.X, pt0_right.Y), new UV(pt1_right.X, pt1_right.Y)));

        //terminating nodes : start, end
        if (idx == 0)
          obstacles.Add(GeomUtils.MakeLine(new UV(pt0_left.X, pt0_left.Y), new UV(pt0_right.X, pt0_right.Y)));
        // Caps on the first and last kept segments close the corridor so later routes cannot enter
        // at its ends.
        if (idx == pathCurves.Count - 1)
          obstacles.Add(GeomUtils.MakeLine(new UV(pt1_left.X, pt1_left.Y), new UV(pt1_right.X, pt1_right.Y)));

        //joint, side and center
        if (lastEndLeft != null)
        {
          // Joins the previous segment's side ends to this segment's starts so no gap opens at
          // bends.
          obstacles.Add(GeomUtils.MakeLine(new UV(pt0_left.X, pt0_left.Y), new UV(lastEndLeft.X, lastEndLeft.Y)));
          obstacles.Add(GeomUtils.MakeLine(new UV(pt0_right.X, pt0_right.Y), new UV(lastEndRight.X, lastEndRight.Y)));
        }
        lastEndLeft = pt1_left;
        lastEndRight = pt1_right;

      }
    }

    /// <summary>
    /// Common method to get sidegap.
    /// </summary>
    /// <param name="doc"></param>
    /// <returns></returns>
    public static double GetSideGap(Document doc)
    {
      // The default spacing minus 0.82 is cached separately per display unit system on first use;
      // SetSideGap replaces the cached value.
      double value = PeopleFlowConstants.GetPeopleFlowDefaultSpacing(doc.DisplayUnitSystem) - 0.82;
      //For now just go with default value only.
      if (doc.DisplayUnitSystem == DisplayUnit.IMPERIAL)
      {
        if (s_sideGap_Imperial < 0) //important for single events
          s_sideGap_Imperial = value;
        return s_sideGap_Imperial;
      }
      else
      {
        if (s_sideGap_Metric < 0) //important for single events
          s_sideGap_Metric = value;
        return s_sideGap_Metric;
      }
    }

    /// <summary>
    /// Common method to set sidegap.
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="value"></param>
    public static void SetSideGap(Document doc, double value)
    {
      //For now just go with default value only.
      if (doc.DisplayUnitSystem == DisplayUnit.IMPERIAL)
      {
        s_sideGap_Imperial = value;
        return;
      }
      else
      {
        s_sideGap_Metric = value;
        return;
      }
    }

    /// <summary>
    /// Negative means not yet set; GetSideGap fills it from the default spacing.
    /// </summary>
    private static double s_sideGap_Imperial = -1.0;
    private static double s_sideGap_Metric = -1.0;

    private static List<LINE> GetPathObstacles(View view)
    {
      //not supporting a path near or on start/end node.

      if (Enabled && s_existingPaths != null)
      {
        List<LINE> obstacles = new List<LINE>();
        foreach (var pathId in s_existingPaths)
        {
          // Assumes each stored id still resolves to a PathOfTravel in the view's document.
          PathOfTravel path = view.Document.GetElement(pathId) as PathOfTravel;
          GetObstaclesAroundPath(view, path, obstacles);
        }
        return obstacles;
      }
      return null;
    }

    internal static void AddPathObstacles(View view)
    {
      if (Enabled)
      {
        var lines = GetPathObstacles(view);
        if (lines != null && lines.Count > 0)
          Simulex.AddLinesToMovePlaneBuf(lines.ToArray(), lines.Count, 0f, 0f, 1); //master obstacles.
      }
    }


    /// <summary>
    /// Replaces the contents of points with the obstacle endpoints converted to feet at Z 0, two
    /// points per line; points stays as it was when the feature is off or there are no existing
    /// paths.
    /// </summary>
    internal static void AddPathObstacles(View view, List<XYZ> points)
    {
      if (Enabled)
      {
        var lines = GetPathObstacles(view); //master obstacles

        if (lines != null)
        {
          points.Clear();
          foreach (var line in lines)
          {
            points.Add(new XYZ(Util.GetValInFeet(line.x1), Util.GetValInFeet(line.y1), 0.0));
            points.Add(new XYZ(Util.GetValInFeet(line.x2), Util.GetValInFeet(line.y2), 0.0));
          }
        }
      }
    }

    static bool IsAlmostEqualXY(XYZ p1, XYZ p2)
    {
      return GeomUtils.AlmostEqual(p1.X, p2.X) && GeomUtils.AlmostEqual(p1.Y, p2.Y);
    }

    /// <summary>
    /// With no start and end every path in the view is kept; with only start, paths starting at it;
    /// with both, paths matching both ends in XY. An end without a start matches nothing. The
    /// view's Simulex cache is cleared first.
    /// </summary>
    internal static void GetExistingPaths(View view, XYZ start = null, XYZ end = null)
    {
      ///verifyMP - for more than 200ft rendering BB is required. when hiding/unhiding underlay need re-render. so this code is only partially reliable.
      if (Enabled)
      {
        bool getAll = (start == null && end == null);
        bool startONly = (start != null && end == null);
        bool getBoth = (start != null && end != null);
        SimulexCache.RemoveCache(view.Document, view.Id);
        s_existingPaths = new List<ElementId>();
        FilteredElementCollector collector = new FilteredElementCollector(view.Document, view.Id);
        collector.OfClass(typeof(PathOfTravel));
        foreach (PathOfTravel path in collector.ToElements())
        {
          if (getAll || (startONly && IsAlmostEqualXY(start, path.PathStart)) ||
          (getBoth && (IsAlmostEqualXY(start, path.PathStart) && IsAlmostEqualXY(end, path.PathEnd))))
          {
            s_existingPaths.Add(path.Id);
          }
        }
      }
    }

    internal static void Cleanup(View view)
    {
      if (Enabled)
      {
        s_existingPaths = null;
        SimulexCache.RemoveCache(view.Document, view.Id); // This is not great.
      }
    }
  }
} 
