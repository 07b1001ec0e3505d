using System;
using System.Collections.Generic;
using System.Linq;
using SimulexNet;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using RouteAnalysisDB.Utilities;

namespace RouteAnalysisDB.Calculation
{
  /// <summary>
  /// Export context class for RouteAnalysis - collects 2D view-based geometry.
  /// </summary>
  class ExportContext2D : IExportContext2D
  {
    /// <summary>
    /// Transform of the last element link.
    /// </summary>
    private Transform m_linkTrf;

    /// <summary>
    /// Transform of the last group instance.
    /// </summary>
    private Transform m_instanceTrf;

    /// <summary>
    /// Application's short curve tolerance.
    /// </summary>
    private double m_shortCurveTolerance;

    /// <summary>
    /// Number of geometry objects protection of endless export.
    /// </summary>
    private static readonly int s_maxAllowedPoints = 400000;

    /// <summary>
    /// The view plan object being exported.
    /// </summary>
    private ViewPlan m_viewPlan;

    /// <summary>
    /// The count of elements exported.
    /// </summary>
    private int m_elementsCount;

    /// <summary>
    /// Have we already queried settings for large geometry export.
    /// </summary>
    private bool m_settingsQueried;

    /// <summary>
    /// Are we canceled from exporting too many points.
    /// </summary>
    private bool m_canceled;

    /// <summary>
    /// List of points forming the geometry for SimulEx analysis.
    /// </summary>
    private List<XYZ> m_points;

    /// <summary>
    /// Raw list of points forming all protruding elements, which shall not be processed until the 
    /// end of export.
    /// </summary>
    private List<IList<XYZ>> m_oneProtrudingElementPoints;

    /// <summary>
    /// The category being exported now.
    /// </summary>
    private ElementId m_oneElementCategory;

    /// <summary>
    /// Categories of elements to watch for when processing only solid linees hack.
    /// </summary>
    private static ICollection<ElementId> s_catsToProcessOnlySolidLines = new List<ElementId>()
      { ViewUtils.OST_CurtainWallPanelsId, ViewUtils.OST_DoorsId };

    /// <summary>
    /// The sub category being exported now.
    /// </summary>
    private ElementId m_oneElementSubCategory;

    /// <summary>
    /// Top end of calculation zone.
    /// </summary>
    private double m_analysisZoneTop;

    /// <summary>
    /// Bottom end of calculation zone.
    /// </summary>
    private double m_analysisZoneBottom;

    /// <summary>
    /// Plan view elevation.
    /// </summary>
    private double m_viewElevation;

    private readonly bool m_ignoreNonOrthogonalLinesForDoors = true;
    private readonly bool m_onlySolidLinesHack = true;
    private readonly bool m_preprocessProtrudingElements = true;

    /// <summary>
    /// SimulEx 2016 workaround - do not process floors when using import symbols.
    /// </summary>
    private bool m_ignoreImportInstances = false;

    /// <summary>
    /// SimulEx 2016 workaround - do not process floors when using import symbols or links - 
    /// list of segments forming one element being processed.
    /// </summary>
    private List<XYZ> m_oneElementPoints;

    /// <summary>
    /// SimulEx 2016 workaround - do not process floors when using import symbols or links - 
    /// list of XYZ pairs of segments forming floors and their floor elements.
    /// </summary>
    private List<Tuple<Element, List<XYZ>>> m_floors;

    /// <summary>
    /// SimulEx 2016 workaround - do not process floors when using import symbols or links - 
    /// list of XYZ pairs of segments forming floor face splitters and their bounding Floor ElementIds.
    /// </summary>
    private List<Tuple<ElementId, List<XYZ>>> m_floorFaceSplitters;

    /// <summary>
    /// Do we need some special preprocessing for protruding elements?
    /// </summary>
    private bool m_protrudingElementPreprocessing;

    /// <summary>
    /// Shall we force the protruding element to include, regardless of its location range;
    /// </summary>
    private bool m_forceIncludeProtrudingElement;

    /// <summary>
    /// Is this element a sizable family instance?
    /// </summary>
    private bool m_sizableFamilyInstance;

    private readonly bool m_ignoreShortSegmentsInFamilyInstance = true;

    /// <summary>
    /// Short lines from for family instance optimization.
    /// </summary>
    private List<XYZ> m_oneElementShortLines;

    /// <summary>
    /// Short lines' outline.
    /// </summary>
    private Outline m_oneElementShortLinesOutline;

    /// <summary>
    /// Min minimum number of short segments in a family instance to start optimization.
    /// </summary>
    private readonly int m_minNumberOfShortLinesToOptimize = 25;

    /// <summary>
    /// Sizable family instance dimensions in [ft].
    /// </summary>
    private readonly double m_sizableFamilyInstanceMinSize = 2;

    /// <summary>
    /// Sizable family instance dimensions in [ft].
    /// </summary>
    private readonly double m_sizableFamilyInstanceMaxSize = 6;

    /// <summary>
    /// SimulEx supported minimum line length.
    /// </summary>
    private readonly double m_shortestSegmentSqr = 1.0 / 36;

    /// <summary>
    /// SimulEx supported minimum line length - all shorter lines are just not exported.
    /// </summary>
    private readonly double m_shortestSegmentSqrMin = 1.0E-18;

    /// <summary>
    /// Is this element floor or a floor face splitter?
    /// </summary>
    private bool m_floorPreprocessing;

    /// <summary>
    /// Is any line/polyline segment only part of the curve boundary.
    /// </summary>
    private bool m_onlySolidLines;

    /// <summary>
    /// Normal to curve boundary of curtain wall panel or door.
    /// </summary>
    private XYZ m_doorNormal;

    /// <summary>
    /// Element with Route Analysis solid linestyle hack or door being exported now.
    /// </summary>
    private Element m_currentElement;

    /// <summary>
    /// Document of current element.
    /// </summary>
    private Document m_currentElementDoc;

    #region Filters
    /// <summary>
    /// The current ViewPlan Phase. Invalid if nothing selected / none existing.
    /// </summary>
    private ElementId m_viewPhase = ElementId.InvalidElementId;

    /// <summary>
    /// Categories that shall be ignored in calculation
    /// </summary>
    private HashSet<ElementId> m_catsToIgnore = new HashSet<ElementId>();
    #endregion

    #region CropBox
    /// <summary>
    /// View crop lines if view's crop box is active and the view is plan.
    /// </summary>
    private List<UV> m_viewCropLines;

    /// <summary>
    /// Does a segment intersect the current view plan crop region?
    /// </summary>
    private bool LineIntersectsCrop(XYZ p0, XYZ p1)
    {
      var uv0 = new UV(p0.X, p0.Y);
      var uv1 = new UV(p1.X, p1.Y);
      return GeomUtils.PntInsidePolygon(m_viewCropLines, uv0) || GeomUtils.PntInsidePolygon(m_viewCropLines, uv1) || GeomUtils.SegmentIntersectsPolygon(m_viewCropLines, uv0, uv1);
    }
    #endregion

    /// <summary>
    /// Adds raw points from list of elements.
    /// </summary>
    /// <param name="to">The result list of point lists.</param>
    /// <param name="list">The list to be added.</param>
    private static void AddRawPoints(List<IList<XYZ>> to, IList<XYZ> list)
    {
      to.Add(list);
    }

    /// <summary>
    /// Adds points from list of elements.
    /// </summary>
    /// <param name="to">The result list.</param>
    /// <param name="from">The list to be added.</param>
    /// <param name="topLimit">Z coordinate value shall not pass this.</param>
    /// <param name="bottomLimit">Z coordinate value shall not fall down this.</param>
    private void AddPoints(List<XYZ> to, IList<XYZ> from, double topLimit, double bottomLimit)
    {
      int numPoints = from.Count;
      for (int ii = 0; ii < numPoints - 1; ++ii)
      {
        XYZ p0 = from[ii];
        XYZ p1 = from[ii + 1];

        // Skip segments outside the view crop region
        if (m_viewCropLines != null && !LineIntersectsCrop(p0, p1)) continue;

        // Extremely short lines are not exported at all
        double distSqr = (p0.X - p1.X) * (p0.X - p1.X) + (p0.Y - p1.Y) * (p0.Y - p1.Y);
        // The 1e-18 threshold is compared against the squared plan length, so only segments
        // shorter than about 1e-9 ft are dropped. Vertical segments collapse to a zero plan length
        // and are dropped here as well.
        if (distSqr < m_shortestSegmentSqrMin) continue;

        // Whole segment at or above the top limit
        if (MathComparisonUtils.IsGreaterThanOrAlmostEqual(p0.Z, topLimit) && MathComparisonUtils.IsGreaterThanOrAlmostEqual(p1.Z, topLimit)) continue;
        // Whole segment at or below the bottom limit
        if (MathComparisonUtils.IsLessThanOrAlmostEqual(p0.Z, bottomLimit) && MathComparisonUtils.IsLessThanOrAlmostEqual(p1.Z, bottomLimit)) continue;

        // 1/36 is a squared length, so this collects segments shorter than 1/6 ft in plan, about 2
        // inches. These are deferred to ProcessShortLines instead of being exported.
        if (m_sizableFamilyInstance && distSqr < m_shortestSegmentSqr)
        {
          // With large number of short segments in one family instance we'll optimize it
          m_oneElementShortLines.Add(p0);
          m_oneElementShortLines.Add(p1);

          if (m_oneElementShortLinesOutline == null)
          {
            // The outline is seeded with the first point, because Outline needs initial corners
            // before AddPoint can extend it.
            m_oneElementShortLinesOutline = new Outline(p0, p0);
          }
          m_oneElementShortLinesOutline.AddPoint(p0);
          m_oneElementShortLinesOutline.AddPoint(p1);
          continue;
        }

        // Fix start/end vertical position
        if (!GeomUtils.AlmostEqual(p0.Z, p1.Z))
        {
          // Each end is clipped to the limit along the slope of the segment. The bottom is handled
          // first and the top after, so a segment spanning both limits gets one end moved to each.
          // Equal-Z segments skip this, since the whole-segment checks above already filtered
          // them.
          if (p0.Z < bottomLimit)
          {
            // Out of bottom => move over till the limit on a slope
            p0 = GetIntersectionPoint(p0, p1, bottomLimit);
          }
          else if (p1.Z < bottomLimit)
          {
            // Out of bottom => move over till the limit on a slope
            p1 = GetIntersectionPoint(p1, p0, bottomLimit);
          }
          if (p0.Z > topLimit)
          {
            // Out of top => move over till the limit on a slope
            p0 = GetIntersectionPoint(p0, p1, topLimit);
          }
          else if (p1.Z > topLimit)
          {
            // Out of top => move over till the limit on a slope
            p1 = GetIntersectionPoint(p1, p0, topLimit);
          }
        }
        // Once the point limit is exceeded and large geometry is not allowed, nothing more is
        // added. The traversal itself may still continue.
        if (IsCanceled()) return;
        // m_points always holds segment endpoint pairs, and export() relies on this even count
        // when it builds the LINE list.
        to.Add(p0);
        to.Add(p1);
      }
    }

    /// <summary>
    /// Find intersection point of segment with a horizontal plane.
    /// </summary>
    /// <param name="p0">The first point.</param>
    /// <param name="p1">The second point.</param>
    /// <param name="elev">The plane elevation.</param>
    /// <returns>Supposedly the XYZ.elev point on the segment.</returns>
    private XYZ GetIntersectionPoint(XYZ p0, XYZ p1, double elev)
    {
      // The plane passes through (0, 0, elev) with the view direction as its normal. For a plan
      // view that is a horizontal plane at the given elevation.
      Plane elevPlane = Plane.CreateByNormalAndOrigin(m_viewPlan.ViewDirection, new XYZ(0, 0, elev));

      // For points out of elevPlane do as-3D intersection
      XYZ p = p0;

      UV projP0;
      double distP0;
      elevPlane.Project(p0, out projP0, out distP0);
      UV projP1;
      double distP1;
      elevPlane.Project(p1, out projP1, out distP1);

      // Projected UVs are reused as X and Y. This matches world coordinates only when the plane's
      // UV axes are the world X and Y axes.
      XYZ q0 = new XYZ(projP0.U, projP0.V, elev);
      XYZ q1 = new XYZ(projP1.U, projP1.V, elev);

      // Line.CreateBound throws for curves below the short curve tolerance. In that case p0 is
      // returned unchanged as the fallback.
      if (p0.DistanceTo(p1) > m_shortCurveTolerance && q0.DistanceTo(q1) > m_shortCurveTolerance)
      {
        Line seg = Line.CreateBound(p0, p1);
        Line seq = Line.CreateBound(q0, q1);
        IntersectionResultArray results;
        SetComparisonResult result = seg.Intersect(seq, out results);
        if (result == SetComparisonResult.Overlap)
        {
          // First is always enough
          foreach (IntersectionResult ir in results)
          {
            p = ir.XYZPoint;
            break;
          }
        }
      }

      return p;
    }

    /// <summary>
    /// Process one protruding element - i.e. element stretching all the way down/up outside 
    /// the calculation zone.
    /// </summary>
    private void PreProcessProtrudingElement()
    {
      // Try to find at least one curve inside the zone (it may pass by foreground plane)
      bool inside = true;

      // Force some protruding elements in (relevant for Route Leveling...)
      if (!m_forceIncludeProtrudingElement)
      {
        for (int jj = 0; jj < m_oneProtrudingElementPoints.Count; ++jj)
        {
          for (int kk = 0; kk < m_oneProtrudingElementPoints[jj].Count; ++kk)
          {
            double evaluatedElev = m_oneProtrudingElementPoints[jj][kk].Z;
            // A point counts as outside when it is strictly between the bounds. The name is
            // inverted relative to its meaning: inside ends up false as soon as any point lies
            // strictly within the zone.
            if (!MathComparisonUtils.IsGreaterThanOrAlmostEqual(evaluatedElev, m_analysisZoneTop) && !MathComparisonUtils.IsLessThanOrAlmostEqual(evaluatedElev, m_analysisZoneBottom))
            {
              inside = false;
              break;
            }
          }
          if (!inside)
            break;
        }
      }

      // Elements lying completely outside the zone get widened limits
      double topLimit = m_analysisZoneTop + (inside ? 10000 : 0);
      double bottomLimit = m_analysisZoneBottom - (inside ? 10000 : 0);

      for (int ii = 0; ii < m_oneProtrudingElementPoints.Count; ++ii)
      {
        AddPoints(m_points, m_oneProtrudingElementPoints[ii], topLimit, bottomLimit);
      }
    }

    /// <summary>
    /// Process short lines in one family instance.
    /// </summary>
    private void ProcessShortLines()
    {
      List<XYZ> pointList = new List<XYZ>();
      // The flag is cleared first so that AddPoints exports these short segments instead of
      // collecting them again.
      m_sizableFamilyInstance = false;
      // The threshold is multiplied by 2 because the list holds two endpoints per segment. Fewer
      // than 25 short segments are exported one by one.
      if (m_oneElementShortLines.Count < m_minNumberOfShortLinesToOptimize * 2)
      {
        // Add the points as is
        for (int jj = 0; jj < m_oneElementShortLines.Count; ++jj)
        {
          pointList.Clear();
          pointList.Add(m_oneElementShortLines[jj]);
          // Points are stored in start/end pairs. The ++jj reads the partner, and the loop
          // increment then moves on to the next pair.
          pointList.Add(m_oneElementShortLines[++jj]);
          AddPoints(m_points, pointList, m_analysisZoneTop, m_analysisZoneBottom);
        }
      }
      else
      {
        // Many short segments are replaced by the closed rectangle of their plan outline: five
        // points, giving four segments.
        XYZ p0 = m_oneElementShortLinesOutline.MinimumPoint;
        XYZ p1 = m_oneElementShortLinesOutline.MaximumPoint;
        XYZ p00 = p0;
        XYZ p01 = new XYZ(p0.X, p1.Y, p0.Z);
        XYZ p11 = p1;
        XYZ p10 = new XYZ(p1.X, p0.Y, p1.Z);
        pointList.Add(p00);
        pointList.Add(p01);
        pointList.Add(p11);
        pointList.Add(p10);
        pointList.Add(p00);
        AddPoints(m_points, pointList, m_analysisZoneTop, m_analysisZoneBottom);
      }
    }

    /// <summary>
    /// Are any current element parts removed by link or group visibility or workset visibility?
    /// </summary>
    /// <param name="node">The element node being exported.</param>
    /// <returns>Skip for rejected elements, Proceed otherwise.</returns>
    private RenderNodeAction evaluateElement(ElementNode node)
    {
      ElementId elementId = node.ElementId;
      m_currentElementDoc = node.Document;
      m_forceIncludeProtrudingElement = false;
      m_oneElementShortLines = new List<XYZ>();
      m_sizableFamilyInstance = false;
      m_oneElementShortLinesOutline = null;

      m_onlySolidLines = false;
      m_floorPreprocessing = false;
      m_protrudingElementPreprocessing = false;
      m_doorNormal = null;
      m_currentElement = m_currentElementDoc.GetElement(elementId);
      // Inside a link the transform from OnLinkBegin is used. Otherwise it falls back to the
      // transform of the link instance stored on the node, if there is one.
      Transform link = m_linkTrf;
      if (link == null)
        if (node.LinkInstanceId != ElementId.InvalidElementId)
          if (((Element)m_viewPlan).Document.GetElement(node.LinkInstanceId) is RevitLinkInstance cachedLink)
            link = ((Instance)cachedLink).GetTransform();


      // Select and prepare elements to be processed -> it allows to continue with next element when the element is rejected 
      // in any of Views.QuickReject checks.
      if (ViewUtils.QuickReject(m_currentElement, m_ignoreImportInstances, m_catsToIgnore, m_viewPhase,
        m_analysisZoneTop, m_analysisZoneBottom, link, out m_oneElementCategory, out m_oneElementSubCategory, out BoundingBoxXYZ boundingBox))
        return RenderNodeAction.Skip;

      // Check for routeanalysis specific intentions what to process only solid line in all geometry
      if (m_onlySolidLinesHack)
      {
        if (s_catsToProcessOnlySolidLines.Contains(m_oneElementSubCategory) || s_catsToProcessOnlySolidLines.Contains(m_oneElementCategory))
        {
          m_onlySolidLines = true;
        }
      }

      // Doors are always forced in. Walls are forced in only when the given parameter holds a
      // nonzero value.
      m_forceIncludeProtrudingElement = m_oneElementCategory == ViewUtils.OST_DoorsId;
      if (!m_forceIncludeProtrudingElement)
        if (m_oneElementCategory == ViewUtils.OST_WallsId)
          m_forceIncludeProtrudingElement = m_currentElement.get_Parameter((BuiltInParameter)(-1019101)) is Parameter p && p.HasValue && !GeomUtils.AlmostEqual(0, p.AsDouble());

      if (m_currentElement is Floor)
      {
        // There are separate floors and floor face splitters, they use single ElementId to refer to their host 
        // (i.e. bounding) floor
        m_oneElementPoints = new List<XYZ>();
        m_floorPreprocessing = true;
        // Proceed is needed so that OnCurve and OnFaceEdge2D still receive the floor geometry.
        return RenderNodeAction.Proceed;
      }

      // FloorProcessing triggers only for floors and floor face splitters, but not their subcategories, i.e.
      // PreCut boundary and Pour region
      if (m_oneElementCategory == ViewUtils.OST_FloorsId)
        return RenderNodeAction.Skip;

      if (m_currentElement is FaceSplitter)
      {
        FaceSplitter fSplitter = m_currentElement as FaceSplitter;
        Element elem = m_currentElementDoc.GetElement(fSplitter.SplitElementId);
        if (elem != null && elem is Floor)
        {
          m_floorPreprocessing = true;
          // Floor splitters are skipped here because they are gathered later from the document by
          // doFloorProcessing.
          return RenderNodeAction.Skip;
        }
      }

      if (boundingBox != null)
      {
        FamilyInstance fi;
        if (m_ignoreShortSegmentsInFamilyInstance && m_oneElementCategory != ViewUtils.OST_DoorsId)
        {
          // Check for sizable family instance (particulary for 2D-style family instances)
          double oneElementWidth = boundingBox.Max.X - boundingBox.Min.X;
          double oneElementHeight = boundingBox.Max.Y - boundingBox.Min.Y;
          m_sizableFamilyInstance = m_currentElement is FamilyInstance
            && oneElementWidth > m_sizableFamilyInstanceMinSize
            && oneElementHeight > m_sizableFamilyInstanceMinSize
            && oneElementWidth < m_sizableFamilyInstanceMaxSize
            && oneElementHeight < m_sizableFamilyInstanceMaxSize;
        }

        // Check for protruding elements - schedule these to the end of geometry processing
        // Condition: Does, at least one, end of a boundary segment lay outside forground/background
        if (m_preprocessProtrudingElements)
        {
          // An element whose box reaches the zone top or bottom has its raw segments buffered.
          // They are decided at element end by PreProcessProtrudingElement.
          if (MathComparisonUtils.IsGreaterThanOrAlmostEqual(boundingBox.Max.Z, m_analysisZoneTop) || MathComparisonUtils.IsLessThanOrAlmostEqual(boundingBox.Min.Z, m_analysisZoneBottom))
          {
            m_oneProtrudingElementPoints = new List<IList<XYZ>>();
            m_protrudingElementPreprocessing = true;
          }
        }

        if (m_ignoreNonOrthogonalLinesForDoors && m_oneElementCategory == ViewUtils.OST_DoorsId && ((fi = m_currentElement as FamilyInstance) != null))
        {
          m_doorNormal = fi.FacingOrientation;
          if (m_linkTrf != null)
          {
            // The facing direction is mapped into host coordinates, because the segments being
            // compared against it are reported in the host view.
            m_doorNormal = m_linkTrf.OfVector(m_doorNormal);
          }
        }
      }
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// Add one curve and sub-segment endpoints.
    /// </summary>
    /// <param name="c">The curve to be added.</param>
    private void addCurveSegments(Curve c)
    {
      // Apply link transform if relevant
      if (m_linkTrf != null)
        c = c.CreateTransformed(m_linkTrf);

      // Apply instance transform if relevant
      if (m_instanceTrf != null)
        c = c.CreateTransformed(m_instanceTrf);

      IList<XYZ> pointsTmp = new List<XYZ>();
      if (c is Line l)
      {
        pointsTmp.Add(l.GetEndPoint(0));
        pointsTmp.Add(l.GetEndPoint(1));
      }
      else
      {
        pointsTmp = c.Tessellate();
      }

      // The bottom limit is put just below the plan level
      AddPoints(m_oneElementPoints, pointsTmp, m_analysisZoneTop, m_viewElevation - 1.0E-9);
    }

    /// <summary>
    /// Add processed geometry for all examined floors.
    /// </summary>
    /// <param name="points">The points to be added for examination.</param>
    private void AddElementSegmentsForFloorProcessing(List<XYZ> points)
    {
      if (m_currentElement is Floor floor)
      {
        m_floors.Add(new Tuple<Element, List<XYZ>>(m_currentElement, points));
      }
    }

    /// <summary>
    /// Initialize context2D with viewPlan.
    /// </summary>
    /// <param name="viewPlan">The viewPlan to be exported.</param>
    public ExportContext2D(ViewPlan viewPlan)
    {
      this.m_oneElementCategory = ElementId.InvalidElementId;
      this.m_oneElementSubCategory = ElementId.InvalidElementId;

      this.m_shortCurveTolerance = ((Element)viewPlan).Document.Application.ShortCurveTolerance;
      m_viewPlan = viewPlan;
      m_viewElevation = ((View)viewPlan).GenLevel.ProjectElevation;

      // Sync the actual phase selected for the ViewPlan to exclude Demolished elements from calculation if this was selected.
      m_viewPhase = ((Element)m_viewPlan).get_Parameter(BuiltInParameter.VIEW_PHASE).AsElementId();

      // Cache view crop lines that are used to clip exported segments if the view uses the crop box.
      m_viewCropLines = null;
      if (((View)m_viewPlan).CropBoxActive)
      {
        m_viewCropLines = ViewUtils.GetViewCropPolygon(m_viewPlan);
      }

      // Prepare analysis zone
      m_points = new List<XYZ>();

      // Prepare floors to be processed
      m_floors = new List<Tuple<Element, List<XYZ>>>();
      m_floorFaceSplitters = null;
      RouteAnalysisSettings currentSettings = RouteAnalysisSettings.GetRouteAnalysisSettings(((Element)m_viewPlan).Document);
      m_analysisZoneTop = currentSettings.AnalysisZoneTopOffset + m_viewElevation;
      m_analysisZoneBottom = currentSettings.AnalysisZoneBottomOffset + m_viewElevation;
      // An inverted or empty zone is reported, but the construction still continues with these
      // values.
      if (m_analysisZoneTop - m_analysisZoneBottom < 1.0E-9)
        ApplicationUtils.ReportException("ExportContext2D: The zone top offset must be larger than the zone bottom offset.");

      // Obtain category/import filters that shall be ignored in calculation using current view/document settings
      ViewUtils.GetIgnoredSettings(currentSettings, out m_catsToIgnore, out m_ignoreImportInstances);
    }

    /// <summary>
    /// Evaluate a view and collect only supported elements into the list of elements.
    /// </summary>
    /// <param name="view">The view to be evaluated.</param>
    public bool export(View view)
    {
      bool cacheAvailable = ExportedViewsCache.Contains(view.Document, view.Id);
      if (cacheAvailable)
      {
        ApplicationUtils.AddJournalComment("PoT cached export data used: " + ExportedViewsCache.GetCache(view.Document, view.Id).GetLines().Count + " lines", false);
      }
      else
      {
        // The exporter traverses the geometry of the view; the IExportContext2D 
        // interface methods capture the geometry.
        CustomExporter exporter = new CustomExporter(view.Document, this);
        exporter.IncludeGeometricObjects = true;
        exporter.ShouldStopOnError = true;
        exporter.Export2DForceDisplayStyle = DisplayStyle.Wireframe;
        exporter.Export(view);
        List<LINE> lines = new List<LINE>();
        Outline o = null;
        // With no points, o stays null and an empty line list is cached with a null outline.
        if (m_points.Count > 0)
          o = new Outline(m_points[0], m_points[0]);
        for (int ii = 0; ii < m_points.Count; ++ii)
        {
          XYZ p0 = m_points[ii];
          // m_points is read in pairs. AddPoints always appends both endpoints together, so the
          // count is even.
          XYZ p1 = m_points[++ii];
          o.AddPoint(p0);
          o.AddPoint(p1);
          lines.Add(GeomUtils.MakeLine(new UV(p0.X, p0.Y), new UV(p1.X, p1.Y)));
        }
        // Points are cleared after caching, so a second export of the same context starts from an
        // empty list.
        m_points.Clear();
        ExportedViewsCache.AddCache(view, new ExportedViewsCache(view, lines, o));
      }

      // Any saved calculation for this view is dropped only when fresh geometry was exported.
      if (!cacheAvailable)
        SimulexCache.RemoveCache(view.Document, view.Id); // Ignore saved simulex calculation for this view
      return cacheAvailable;
    }

    /// <summary>
    /// Retrieve with succesaful export, if any, from internal cache - view was not changed from last export.
    /// </summary>
    /// <param name="view">The view to retrieve export data for.</param>
    /// <returns></returns>
    public List<LINE> GetLines(View view)
    {
      if (!ExportedViewsCache.Contains(view.Document, view.Id)) return null;
      return ExportedViewsCache.GetCache(view.Document, view.Id).GetLines();
    }

    /// <summary>
    /// Retrieve with succesaful export, if any, from internal cache - view was not changed from last export.
    /// </summary>
    /// <param name="view">The view to retrieve export data for.</param>
    /// <returns></returns>
    public Outline GetOutline(View view)
    {
      if (!ExportedViewsCache.Contains(view.Document, view.Id)) return null;
      return ExportedViewsCache.GetCache(view.Document, view.Id).GetOutline();
    }

    /// <summary>
    /// IExportContext method implementation.
    /// </summary>
    /// <returns>Return true to start the export traversal, false to skip.</returns>
    public bool Start()
    {
      ApplicationUtils.AddJournalComment("PoT start 2D view export", false);
      return true;
    }

    /// <summary>
    /// IExportContext method implementation - Finish.
    /// </summary>
    public void Finish()
    {
      ApplicationUtils.AddJournalComment("PoT end 2D view export: " + (m_points.Count / 2) + " lines", false);
    }

    /// <summary>
    /// IExportContext method implementation.
    /// </summary>
    /// <returns>Return true to cancel the export traversal, false to proceed.</returns>
    public bool IsCanceled()
    {
      // Settings are read at most once, the first time the point count exceeds the limit. After
      // that the cached decision is returned.
      if (m_settingsQueried) return m_canceled;
      // The limit is 400000 points, which is 200000 segments.
      if (m_points.Count <= s_maxAllowedPoints) return false;

      RouteAnalysisSettings currentSettings = RouteAnalysisSettings.GetRouteAnalysisSettings(((Element)m_viewPlan).Document);
      m_settingsQueried = true;
      m_canceled = !currentSettings.IsLargeGeometryAllowed();
      return m_canceled;
    }

    /// <summary>
    /// Can we continue exporting the view?
    /// </summary>
    /// <returns></returns>
    public bool ExportCanceled()
    {
      return m_canceled;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnViewBegin.
    /// </summary>
    /// <param name="node">Ignored.</param>
    /// <returns>RenderNodeAction.Proceed to allow processing of the current view.</returns>
    public RenderNodeAction OnViewBegin(ViewNode node)
    {
      m_elementsCount = 0;
      ApplicationUtils.AddJournalComment("PoT export start pass", false);
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnViewEnd.
    /// </summary>
    /// <param name="elementId">Not important.</param>
    public void OnViewEnd(ElementId elementId)
    {
      // Process floors
      doFloorProcessing();
      ApplicationUtils.AddJournalComment("PoT export end pass: " + m_elementsCount + " elements", false);
    }

    /// <summary>
    /// IExportContext2D method implementation - OnInstanceBegin.
    /// </summary>
    /// <param name="node">Currently exported instance.</param>
    /// <returns>RenderNodeAction.Proceed to allow processing of the current instance.</returns>
    public RenderNodeAction OnInstanceBegin(InstanceNode node)
    {
      // The instance transform is only taken outside an element. Inside an element, geometry is
      // assumed to arrive already placed.
      if (m_currentElementDoc == null)
        m_instanceTrf = node.GetTransform();
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnInstanceEnd.
    /// </summary>
    /// <param name="node">Not important.</param>
    public void OnInstanceEnd(InstanceNode node)
    {
      m_instanceTrf = null;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnLinkBegin.
    /// </summary>
    /// <param name="node">Currently exported link.</param>
    /// <returns>RenderNodeAction.Proceed to allow processing of the current link.</returns>
    public RenderNodeAction OnLinkBegin(LinkNode node)
    {
      m_linkTrf = node.GetTransform();
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnLinkEnd.
    /// </summary>
    /// <param name="node">Not important.</param>
    public void OnLinkEnd(LinkNode node)
    {
      m_linkTrf = null;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnElementBegin.
    /// </summary>
    /// <param name="elementId">Ignored.</param>
    /// <returns>RenderNodeAction.Skip not to export the begin/end nodes for OnElement!</returns>
    public RenderNodeAction OnElementBegin(ElementId elementId)
    {
      // Skip here leaves element handling to OnElementBegin2D and the 2D callbacks.
      return RenderNodeAction.Skip;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnElementEnd.
    /// </summary>
    /// <param name="elementId">Not important.</param>
    public void OnElementEnd(ElementId elementId)
    {
    }

    /// <summary>
    /// IExportContext2D method implementation - OnElementBegin2D.
    /// </summary>
    /// <param name="node">The element node.</param>
    /// <returns>Decision to skip the element - if it's invisible due to separate geometry linking or workset hidden.</returns>
    public RenderNodeAction OnElementBegin2D(ElementNode node)
    {
      ++m_elementsCount;
      return evaluateElement(node);
    }

    /// <summary>
    /// IExportContext2D method implementation - OnElementEnd2D.
    /// </summary>
    /// <param name="node">Not important.</param>
    public void OnElementEnd2D(ElementNode node)
    {
      // There are separate floors and floor face splitters, they use single ElementId to refer to their host 
      // (i.e. bounding) floor
      if (m_floorPreprocessing)
      {
        // Floor geometry is stored together with the floor element and is only resolved after the
        // whole view has been traversed.
        AddElementSegmentsForFloorProcessing(m_oneElementPoints);
      }

      // Process protruding elements that were cached
      if (m_protrudingElementPreprocessing)
      {
        // The protruding element is decided and exported here, after all of its segments have been
        // buffered.
        PreProcessProtrudingElement();
      }

      // A non-null outline means at least one short segment was collected for this element.
      if (m_oneElementShortLinesOutline != null)
      {
        // Check if there are enough shrot segments for optimization to threshold
        ProcessShortLines();
      }

      // The element and document are reset so that OnInstanceBegin can tell when it is outside an
      // element.
      m_currentElement = null;
      m_currentElementDoc = null;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnFaceBegin.
    /// </summary>
    /// <param name="node">Ignored.</param>
    /// <returns>RenderNodeAction.Proceed to allow processing of the current face.</returns>
    public RenderNodeAction OnFaceBegin(FaceNode node)
    {
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnFaceEnd.
    /// </summary>
    /// <param name="node">Not important.</param>
    public void OnFaceEnd(FaceNode node)
    {
      // Empty
    }

    /// <summary>
    /// IExportContext2D method implementation - OnLight.
    /// </summary>
    /// <param name="node">Ignored.</param>
    public void OnLight(LightNode node)
    {
      // Empty
    }

    /// <summary>
    /// IExportContext2D method implementation - OnRPC.
    /// </summary>
    /// <param name="node">Ignored.</param>
    public void OnRPC(RPCNode node)
    {
      // Empty
    }

    /// <summary>
    /// IExportContext2D method implementation - OnMaterial.
    /// </summary>
    /// <param name="node">Ignored.</param>
    public void OnMaterial(MaterialNode node)
    {
      // Empty
    }

    /// <summary>
    /// IExportContext2D method implementation - OnPolymesh.
    /// </summary>
    /// <param name="node">Ignored.</param>
    public void OnPolymesh(PolymeshTopology node)
    {
      // Empty
    }

    /// <summary>
    /// IExportContext2D method implementation - OnCurve - collects curves of floors.
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public RenderNodeAction OnCurve(CurveNode node)
    {
      if (m_currentElement is Floor)
      {
        // Boundaries are processed as is, without the need for subdividing
        addCurveSegments(node.GetCurve());
        // Skip avoids also receiving the tessellated line segments of the same floor curve.
        return RenderNodeAction.Skip;
      }
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnFaceEdge2D.
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public RenderNodeAction OnFaceEdge2D(FaceEdgeNode node)
    {
      if (m_currentElement is Floor)
      {
        addCurveSegments(node.GetFaceEdge().AsCurve());
        return RenderNodeAction.Skip;
      }
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnFaceSilhouette2D.
    /// </summary>
    /// <param name="node">Ignored.</param>
    /// <returns>Proceed with this node.</returns>
    public RenderNodeAction OnFaceSilhouette2D(FaceSilhouetteNode node)
    {
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnPolyline.
    /// </summary>
    /// <param name="node"></param>
    public RenderNodeAction OnPolyline(PolylineNode node)
    {
      return RenderNodeAction.Proceed;
    }

    /// <summary>
    /// Ignore doors or curtain walls along with non-collider geometry.
    /// </summary>
    /// <param name="list">Geometry presented by twoc XYZ points.</param>
    /// <returns>True if this pair shall be ignored.</returns>
    private bool ignoreSomeDoorLines(IList<XYZ> list)
    {
      if (m_doorNormal != null)
      {
        for (int ii = 0; ii < list.Count - 1; ++ii)
        {
          // AngleTo returns a value in [0, π]. Segments that are neither parallel nor
          // perpendicular to the door facing, such as swing arcs, are dropped.
          double angle = (list[ii] - list[ii + 1]).AngleTo(m_doorNormal);
          if (!(GeomUtils.AlmostEqual(angle, Math.PI / 2)
          || GeomUtils.AlmostEqual(angle, 3 * Math.PI / 2)
          || GeomUtils.AlmostEqual(angle, Math.PI)
          || GeomUtils.AlmostEqual(angle, 2 * Math.PI)
          || GeomUtils.AlmostEqual(angle, 0)))
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// IExportContext2D method implementation - OnLineSegment.
    /// </summary>
    /// <param name="segment">The evaluated 2D line segment.</param>
    public void OnLineSegment(LineSegment segment)
    {
      if (m_floorPreprocessing)
      {
        // Floors are processed separately
        return;
      }

      ElementId pattern = segment.LineProperties.PatternId;
      // An invalid pattern id is treated as solid.
      if (m_onlySolidLines && pattern != ElementId.InvalidElementId && pattern != LinePatternElement.GetSolidPatternId())
      {
        // Not a solid line on a door or curtain panel element - ignore
        return;
      }

      List<XYZ> pointsTmp = new List<XYZ>();
      XYZ startPoint = segment.StartPoint;
      XYZ endPoint = segment.EndPoint;
      pointsTmp.Add(startPoint);
      pointsTmp.Add(endPoint);

      if (ignoreSomeDoorLines(pointsTmp)) return;

      if (m_protrudingElementPreprocessing)
      {
        // The point list is stored by reference, so each callback allocates or receives its own
        // list.
        AddRawPoints(m_oneProtrudingElementPoints, pointsTmp);
        return;
      }

      AddPoints(m_points, pointsTmp, m_analysisZoneTop, m_analysisZoneBottom);
    }

    /// <summary>
    /// IExportContext2D method implementation - OnPolylineSegments.
    /// </summary>
    /// <param name="segments">The evaluated 2D polyline segments.</param>
    public void OnPolylineSegments(PolylineSegments segments)
    {
      if (m_floorPreprocessing)
      {
        // Floors are processed separately
        return;
      }

      ElementId pattern = segments.LineProperties.PatternId;
      if (m_onlySolidLines && pattern != ElementId.InvalidElementId && pattern != LinePatternElement.GetSolidPatternId())
      {
        // Not a solid line on a door or curtain panel element - ignore
        return;
      }

      // For a polyline, a single off-axis edge drops the whole polyline for doors.
      IList<XYZ> pointsTmp = segments.GetVertices();
      if (ignoreSomeDoorLines(pointsTmp)) return;

      if (m_protrudingElementPreprocessing)
      {
        AddRawPoints(m_oneProtrudingElementPoints, pointsTmp);
        return;
      }

      AddPoints(m_points, pointsTmp, m_analysisZoneTop, m_analysisZoneBottom);
    }

    /// <summary>
    /// IExportContext2D method implementation - OnText.
    /// </summary>
    /// <param name="node">Ignored.</param>
    public void OnText(TextNode node) { /* This is a noop */ }

    /// <summary>
    /// Same segment regardless of endians.
    /// </summary>
    /// <param name="s1"></param>
    /// <param name="e1"></param>
    /// <param name="s2"></param>
    /// <param name="e2"></param>
    /// <returns></returns>
    private static bool SameSegment(XYZ s1, XYZ e1, XYZ s2, XYZ e2)
    {
        // Two segments are treated as equal when their ends match in either direction, within the
        // XYZ tolerance in 3D.
        return (s1.IsAlmostEqualTo(s2) && e1.IsAlmostEqualTo(e2)) || (s1.IsAlmostEqualTo(e2) && e1.IsAlmostEqualTo(s2));
    }

    private bool ExcludeFloorSegment(Element floor, XYZ pp0, XYZ pp1)
    {
      ElementId fId = floor.Id;
      foreach (Tuple<ElementId, List<XYZ>> tp in m_floorFaceSplitters)
      {
        if (fId == tp.Item1)
        {
          IList<XYZ> gSlab = tp.Item2;
          for (int jj = 0; jj < gSlab.Count - 1; ++jj)
          {
            XYZ p0 = gSlab[jj];
            XYZ p1 = gSlab[++jj];
            // Matching is done in plan (X, Y) only and in either direction, so a splitter edge at
            // a different elevation still cancels the coinciding floor edge.
            if ((GeomUtils.AlmostEqual(pp0.X, p0.X) && GeomUtils.AlmostEqual(pp0.Y, p0.Y) &&
              GeomUtils.AlmostEqual(pp1.X, p1.X) && GeomUtils.AlmostEqual(pp1.Y, p1.Y)) ||
              (GeomUtils.AlmostEqual(pp0.X, p1.X) && GeomUtils.AlmostEqual(pp0.Y, p1.Y) &&
              GeomUtils.AlmostEqual(pp1.X, p0.X) && GeomUtils.AlmostEqual(pp1.Y, p0.Y)))
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Do processing for all floors which were encountered and for FloorSplitters are created (if not yet).
    /// </summary>
    private void doFloorProcessing()
    {
      if (m_floors != null)
      {
        // Splitters are collected once per context and reused on later passes, because
        // doFloorProcessing runs at every OnViewEnd.
        if (m_floorFaceSplitters == null)
        {
          // Cache all floor face splitters 
          m_floorFaceSplitters = new List<Tuple<ElementId, List<XYZ>>>();

          // FloorFaceSplitter are invisible in RevitAPI - cannot be found by CategoryFilter
          // We need to inspect the whole element tree for FaceSplitters, which are linked to one valid Floor element
          FilteredElementCollector collector = new FilteredElementCollector(((Element)m_viewPlan).Document, ((Element)m_viewPlan).Id).OfClass(typeof(FaceSplitter));
          foreach (Element e in collector.ToElements())
          {
            FaceSplitter fSplitter = (FaceSplitter)e;
            ElementId splitIndicator = fSplitter.SplitElementId;
            Element elem = ((Element)m_viewPlan).Document.GetElement(fSplitter.SplitElementId);
            if (elem != null && elem is Floor)
            {
              // addCurveSegments appends to m_oneElementPoints, so the list is replaced before
              // each splitter to keep the splitter outlines separate.
              m_oneElementPoints = new List<XYZ>();
              IList<CurveLoop> lp = fSplitter.GetBoundaries();
              foreach (CurveLoop clp in lp)
              {
                CurveLoopIterator cli = clp.GetCurveLoopIterator();
                while (cli.MoveNext())
                {
                  Curve c = cli.Current;
                  // Splitter curves go through the same transforms and Z clipping as floor curves,
                  // so their edges can match floor edges later.
                  addCurveSegments(c);
                }
              }
              m_floorFaceSplitters.Add(new Tuple<ElementId, List<XYZ>>(splitIndicator, m_oneElementPoints));
            }
          }
        }

        // The name reads inverted: this flag is true when splitters exist, and only then are floor
        // segments filtered against splitter edges.
        bool noSplitters = m_floorFaceSplitters.Count() > 0;

        // Process all floors - even without floor splitters
        foreach (Tuple<Element, List<XYZ>> t in m_floors)
        {
          Floor floor = t.Item1 as Floor;
          List<XYZ> floorPoints = t.Item2;
          // Without splitters the floor's own list is passed on as is. RemoveFloorOuterLoops
          // clears and refills that list in place.
          List<XYZ> newPoints = noSplitters ? new List<XYZ>() : floorPoints;

          // If any floor splitters were available do pattern processing
          if (noSplitters)
          {
            // Points are consumed as pairs. The ++ii in the body plus the loop increment advance
            // by two per segment, and an odd trailing point is ignored.
            for (int ii = 0; ii < floorPoints.Count - 1; ++ii)
            {
              XYZ p0 = floorPoints[ii];
              XYZ p1 = floorPoints[++ii];
              if (!ExcludeFloorSegment(floor, p0, p1))
              {
                newPoints.Add(p0);
                newPoints.Add(p1);
              }
            }
          }
          RemoveFloorOuterLoops(m_points, newPoints, floor);
        }
      }
    }

    private void RemoveFloorOuterLoops(List<XYZ> points, List<XYZ> floorPoints, Floor floor)
    {
      // Number of points in the floor segment list
      int n = floorPoints.Count;
      // Fewer than two points means there is no segment to process.
      if (n <= 1) return;

      // Floor segments without the non-boundary slab shape creases
      List<XYZ> edgePoints = new List<XYZ>();
      // Edge points are only filled when the floor has a slab shape editor. If the editor is null,
      // edgePoints stays empty and the floor contributes nothing.
      if (floor.SlabShapeEditor != null)
      {
        List<XYZ> creasePoints = new List<XYZ>();
        foreach (SlabShapeCrease crease in floor.SlabShapeEditor.SlabShapeCreases)
        {
          if (crease.CreaseType != SlabShapeCreaseType.Boundary)
          {
            SlabShapeVertexArray creaseEnds = crease.EndPoints;
            // Only two-ended creases can be matched against the paired segment list. Anything else
            // would break the pairing of creasePoints.
            if (creaseEnds.Size == 2)
            {
              foreach (SlabShapeVertex vertex in creaseEnds)
              {
                creasePoints.Add(vertex.Position);
              }
            }
          }
        }

        List<int> creaseSegments = new List<int>();
        // Each crease is matched to the first floor segment equal to it in either direction. The
        // index stored is the even start index of that segment.
        for (int ii = 0; ii < creasePoints.Count - 1; ii += 2)
        {
          for (int jj = 0; jj < floorPoints.Count - 1; jj += 2)
          {
            if (SameSegment(creasePoints[ii], creasePoints[ii + 1], floorPoints[jj], floorPoints[jj + 1]))
            {
              creaseSegments.Add(jj);
              break;
            }
          }
        }

        for (int ii = 0; ii < floorPoints.Count - 1; ii += 2)
        {
          if (!creaseSegments.Contains(ii))
          {
            edgePoints.Add(floorPoints[ii]);
            edgePoints.Add(floorPoints[ii + 1]);
          }
        }
      }

      n = edgePoints.Count;
      if (n <= 1) return;

      // Floor main plane
      double zMax = edgePoints[0].Z;
      foreach (XYZ p in edgePoints)
      {
        if (p.Z > zMax)
          zMax = p.Z;
      }

      // Extract segments coinciding with floor top plane
      floorPoints.Clear();
      // Only segments lying wholly on the highest Z of the remaining edges are kept. This drops
      // the side and bottom edges of a slab, so only the top outline is looped.
      for (int ii = 0; ii < edgePoints.Count; ii+=2)
      {
        XYZ xyz0 = edgePoints[ii];
        XYZ xyz1 = edgePoints[ii + 1];
        if (GeomUtils.AlmostEqual(xyz0.Z, zMax) && GeomUtils.AlmostEqual(xyz1.Z, zMax))
        {
          floorPoints.Add(xyz0);
          floorPoints.Add(xyz1);
        }
      }
      n = floorPoints.Count;
      if (n <= 1) return;

      // Prepare list of closed boundaries made of the segments
      // Notice this function keeps holes 
      List<List<UV>> boundaries = new List<List<UV>>();
      // Boundary index of each segment endpoint, -1 when not used yet
      List<int> usedSegments = Enumerable.Repeat(-1, n).ToList();
      int iBoundary = 0;
      int s1 = 0, ss = 0, sx = 0;
      while (true)
      {
        // Find first not yet used segment endpoint
        ss = 0;
        int kk = s1;
        while (ss < n)
        {
          // The scan wraps around, so it starts just after the last boundary and still covers
          // every endpoint.
          if (kk >= n) kk = 0;
          if (usedSegments[kk] == -1)
          {
            s1 = kk;
            break;
          }
          ++ss;
          ++kk;
        }
        if (ss >= n)
          break;

        // Prepare new boundary set
        List<UV> boundary = new List<UV>();

        // Add first segment endpoints
        XYZ xyz0 = floorPoints[s1];
        boundary.Add(new UV(xyz0.X, xyz0.Y));
        usedSegments[s1] = iBoundary;

        // Endpoints are stored in pairs, so the partner of an even index is the next one and the
        // partner of an odd index is the previous one. For example, index 4 pairs with 5 and index
        // 7 pairs with 6.
        sx = s1 % 2 == 0 ? s1 + 1 : s1 - 1;
        // Go forward
        s1 = (s1 > sx ? s1 : sx) + 1;

        xyz0 = floorPoints[sx];
        boundary.Add(new UV(xyz0.X, xyz0.Y));
        usedSegments[sx] = iBoundary;

        // Used segment, find continuation
        ss = 0;
        do
        {
          int ii = s1;
          while (ss < n)
          {
            if (ii >= n) ii = 0;
            // Find free to use (not processed yet) segment
            if (usedSegments[ii] == -1 && xyz0.IsAlmostEqualTo(floorPoints[ii]))
            {
              sx = ii % 2 == 0 ? ii + 1 : ii - 1;
              s1 = (ii > sx ? ii : sx) + 1;
              usedSegments[ii] = iBoundary;
              usedSegments[sx] = iBoundary;
              xyz0 = floorPoints[sx];
              boundary.Add(new UV(xyz0.X, xyz0.Y));
              ss = 0;
              break;
            }
            ++ss;
            ++ii;
          }
        } while (ss < n);

        iBoundary++;

        // If the current boundary is not closed (i.e. First point != Last point), get out without stripping holes at all
        if (!GeomUtils.LoopIsClosed(boundary)) return;

        // Boundary finished here, take another one from left over segments
        boundaries.Add(boundary);
      }

      // Search for holes in the polygon (boundaries)
      List<int> holes = new List<int>();
      for (int ii = 0; ii < boundaries.Count; ++ii)
      {
        for (int jj = 0; jj < boundaries.Count; ++jj)
        {
          // Do not compare the boundary with itself
          if (ii != jj && GeomUtils.PntInsidePolygon(boundaries[jj], boundaries[ii][0]))
          {
            // ii-th boundary is inside jj-th boundary -> its a hole
            holes.Add(ii);
            break;
          }
        }
      }

      // Keep only the segments of the holes, the outer loops are removed
      for (int ii = 0; ii < n; ++ii)
      {
        if (holes.Contains(usedSegments[ii]))
          points.Add(floorPoints[ii]);
      }
    }
  }
}
