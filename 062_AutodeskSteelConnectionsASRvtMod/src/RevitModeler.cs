using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modeler;
using Autodesk.Revit.DB;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using ASPoint3d = Autodesk.AdvanceSteel.Geometry.Point3d;
using Plane = Autodesk.AdvanceSteel.Geometry.Plane;

namespace Autodesk.SteelConnections.ASRvtModeler
{
  /// <summary>
  /// Revit solid modeler. Implements IModeler, an interface to generic Advance Steel solid modeler
  /// </summary>
  [ComVisible(true)]
  [Guid("9C70926D-30DD-4E0B-A8AB-32BCCF0BD707")]
  public class RevitModeler : IModeler, IDisposable
  {
    static bool m_bUnstableBodyGeneration = false;
    static int  m_nModelerType   = -1;
    bool _disposed;

    /// <summary>
    /// Solid body wrapped by this instance
    /// </summary>
    Autodesk.Revit.DB.Solid m_body;
    /// <summary>
    /// Tell if a new solid tag has been reserved while the body cache is in use
    /// </summary>
    public static bool UnstableBodyGeneration
    {
      get => m_bUnstableBodyGeneration;
      set => m_bUnstableBodyGeneration = value;
    }

    /// <summary>
    /// Delegate used to notify modeling is about to take place.
    /// </summary>
    public delegate void ModelerProcessing();

    /// <summary>
    /// Event to notify modeling is about to start.
    /// </summary>
    public static event ModelerProcessing OnModelerProcessing;

    /// <summary>
    /// Type of modeler used
    /// </summary>
    public static int ModelerType
    {
      get => m_nModelerType;
      set => m_nModelerType = value;
    }

    /// <summary>
    /// Determine if the body cache is used; reserving a new solid tag then marks the body generation as unstable
    /// </summary>
    public static bool ShouldUseBodyCache
    {
      get => m_bShouldUseBodyCache;
      set => m_bShouldUseBodyCache = value;
    }

    static bool m_bShouldUseBodyCache = false;
    static int m_nNextSolidTag = 0;

    static Dictionary<SolidBodyGenerationData, int> m_solidTags = new Dictionary<SolidBodyGenerationData, int>();
    /// <summary>
    /// Solid body identifiers, keyed by body generation data
    /// </summary>
    public static Dictionary<SolidBodyGenerationData, int> SolidTags
    {
      get => m_solidTags;
      set => m_solidTags = value;
    }

    /// <summary>
    /// Next solid body identifier.
    /// This allows meaningful keeping persistency between solids generated and used at different stage of the modeling process
    /// </summary>
    public static int NextSolidTag
    {
      get => m_nNextSolidTag;
      set => m_nNextSolidTag = value;
    }

    /// <summary>
    /// A value of -1 means no tag has been reserved. It is still passed as the history key, so
    /// untagged bodies are built with key -1.
    /// </summary>
    int m_nSolidReservedTag;

    /// <summary>
    /// Completely independent from the static exposed SolidTags and NextSolidTags that are generic on-going body generation, this index is specific to one solid.
    /// It is used as the face and edge history key of the geometry operations performed on this body
    /// </summary>
    public int solidReservedTag
    {
      get => m_nSolidReservedTag;
      set => m_nSolidReservedTag = value;
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    /// Initializes a new instance of the <see cref="RevitModeler"/> class.
    public RevitModeler()
    {
      m_body = null;
      m_nSolidReservedTag = -1;
      // Constructing any instance clears the static UnstableBodyGeneration flag shared by all
      // modelers, so a flag raised by an earlier tag reservation is lost as soon as another
      // modeler is created.
      m_bUnstableBodyGeneration = false;
      _disposed = false;
    }

    /// <summary>
    /// Finalizer
    /// </summary>
    /// Finalizes an instance of the <see cref="RevitModeler"/> class.
    ~RevitModeler()
    {
      Dispose(false);
    }

    /// <summary>
    /// IDisposable implementation
    /// </summary>
    /// Empty reference members
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// IDisposable implementation
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (_disposed)
      {
        return;
      }

      // The Revit solid is disposed only on an explicit Dispose. From the finalizer it may already
      // be finalized, so only the reference is dropped.
      if (disposing)
      {
        if (m_body != null)
          m_body.Dispose();
      }
      m_body = null;

      _disposed = true;
    }

    /// <summary>
    /// Creates an extrusion
    /// </summary>
    /// <param name="polyline">Polygonal contour</param>
    /// <param name="normal">Contour normal</param>
    /// <param name="extrusionVector">Extrusion vector</param>
    /// <returns>Result</returns>
    /// Use the given contour, normal and extrude on the specified vector
    public ErrorCode CreateExtrusion(Polyline3d polyline, Vector3d normal, Vector3d extrusionVector)
    {
      OnModelerProcessing?.Invoke();

      if (polyline == null || normal == null || extrusionVector == null)
        return ErrorCode.InvalidInput;

      try
      {
        // A contour whose conversion yields null is dropped rather than failing the call. A body
        // is built from whatever loops remain.
        List<CurveLoop> loops = new List<CurveLoop>();
        var curveLoop = GeometryConversion.ToCurveLoop(polyline);
        if (curveLoop != null)
          loops.Add(curveLoop);

        if (loops.Count > 0)
        {
          var extrusionVec = GeometryConversion.ToXYZ(extrusionVector);
          // Only the direction of extrusionVec is used. The distance is its length converted from
          // millimetres to feet, so a vector of length 304.8 gives 1 ft.
          double height = GeometryConversion.ScaleToFeet(extrusionVec.GetLength());

          SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
          options.ExtraFaceAndEdgeHistoryKey = m_nSolidReservedTag;

          m_body = GeometryCreationUtilities.CreateExtrusionGeometry(loops, extrusionVec, height, options);
          return ErrorCode.NoError;
        }
      }
      catch (Exception ex)
      {
      }
      
      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Creates an extrusion with holes
    /// </summary>
    /// <param name="outerContour">Contour (outer)</param>
    /// <param name="innerContours">Contours (inner)</param>
    /// <param name="normal">Contour normal</param>
    /// <param name="extrusionVector">Extrusion vector</param>
    /// <returns>Result</returns>
    public ErrorCode CreateExtrusion(Polyline3d outerContour, Polyline3d[] innerContours, Vector3d normal,
      Vector3d extrusionVector)
    {
      OnModelerProcessing?.Invoke();

      if (outerContour == null || innerContours == null || normal == null || extrusionVector == null)
        return ErrorCode.InvalidInput;

      try
      {
        // The outer loop is added first and the holes after it. Holes that fail to convert are
        // skipped.
        List<CurveLoop> loops = new List<CurveLoop>();
        var outerCurveLoop = GeometryConversion.ToCurveLoop(outerContour);
        if (outerCurveLoop != null)
          loops.Add(outerCurveLoop);

        for (int i = 0; i < innerContours.Length; ++i)
        {
          var loop = GeometryConversion.ToCurveLoop(innerContours[i]);
          if (loop != null)
            loops.Add(loop);
        }

        if (loops.Count > 0)
        {
          var extrusionVec = GeometryConversion.ToXYZ(extrusionVector);
          double height = GeometryConversion.ScaleToFeet(extrusionVec.GetLength());

          SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
          options.ExtraFaceAndEdgeHistoryKey = m_nSolidReservedTag;

          m_body = GeometryCreationUtilities.CreateExtrusionGeometry(loops, extrusionVec, height, options);
          return ErrorCode.NoError;
        }

      }
      catch (Exception ex)
      {
      }

      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Creates an extrusion
    /// </summary>
    /// <param name="outerContour">Base contour (closed polygon)</param>
    /// <param name="extrusionPath">Extrusion path</param>
    /// <param name="normal">Outer contour's normal</param>
    /// <returns>Result</returns>
    /// Use the given contour, normal and extrude along the given curve
    public ErrorCode CreateExtrusion(Polyline3d outerContour, Polyline3d extrusionPath, Vector3d normal)
    {
      OnModelerProcessing?.Invoke();

      if (outerContour == null || extrusionPath == null || normal == null)
        return ErrorCode.InvalidInput;
      
      try
      {
        // Outer loop
        List<CurveLoop> loops = new List<CurveLoop>();

        var outCurveLoop = GeometryConversion.ToCurveLoop(outerContour);
        if (outCurveLoop != null)
          loops.Add(outCurveLoop);

        if (loops.Count > 0)
        {
          // Path
          var pathCurveLoop = GeometryConversion.ToCurveLoop(extrusionPath);
          if (pathCurveLoop != null)
          {
            // The profile loops are attached to curve 0 of the path, at that curve's end
            // parameter.
            double end = pathCurveLoop.First().GetEndParameter(0);
            m_body = GeometryCreationUtilities.CreateSweptGeometry(pathCurveLoop, 0, end, loops);
            return ErrorCode.NoError;
          }
        }
      }
      catch (Exception ex)
      {
      }

      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Creates an extrusion
    /// </summary>
    /// <param name="startContour">Base contour (closed polygon) start</param>
    /// <param name="endContour">Base contour (closed polygon) end</param>
    /// <param name="extrusionPath">Extrusion path</param>
    /// <returns>Result</returns>
    public ErrorCode CreateExtrusion(Polyline3d startContour, Polyline3d endContour, Polyline3d extrusionPath)
    {
      OnModelerProcessing?.Invoke();

      if (startContour == null || endContour == null || extrusionPath == null)
        return ErrorCode.InvalidInput;

      try
      {
        // Vertices
        List<CurveLoop> loops = new List<CurveLoop>();

        var startCurveLoop = GeometryConversion.ToCurveLoop(startContour);
        if (startCurveLoop != null)
          loops.Add(startCurveLoop);

        var endCurveLoop = GeometryConversion.ToCurveLoop(endContour);
        if (endCurveLoop != null)
          loops.Add(endCurveLoop);

        if (loops.Count > 0)
        {
          // Path
          var pathCurveLoop = GeometryConversion.ToCurveLoop(extrusionPath);
          if (pathCurveLoop != null)
          {
            double end = pathCurveLoop.First().GetEndParameter(0);
            m_body = GeometryCreationUtilities.CreateSweptGeometry(pathCurveLoop, 0, end, loops);
            return ErrorCode.NoError;
          }
        }
      }
      catch (Exception ex)
      {
      }
      
      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Creates an extrusion
    /// </summary>
    /// <param name="polygon">Polygon base contour</param>
    /// <param name="innerContours">Polygon base inner contours (holes)</param>
    /// <param name="extrusionPath">Polyline designing the path the polygon is swept on</param>
    /// <param name="polygonNormal">Polygon normal</param>
    /// <returns>Result</returns>
    /// Use the given contour, normal and extrude along the given path
    public ErrorCode CreateExtrusion(Polyline3d polygon, Polyline3d[] innerContours, Polyline3d extrusionPath, Vector3d polygonNormal)
    {
      OnModelerProcessing?.Invoke();

      if (polygon == null || innerContours == null || polygonNormal == null || extrusionPath == null)
        return ErrorCode.InvalidInput;

      try
      {
        // Outer + Inner loops
        List<CurveLoop> loops = new List<CurveLoop>();

        var outCurveLoop = GeometryConversion.ToCurveLoop(polygon);
        if (outCurveLoop != null)
          loops.Add(outCurveLoop);

        for (int i = 0; i < innerContours.Length; ++i)
        {
          var c2 = GeometryConversion.ToCurveLoop(innerContours[i]);
          if (c2 != null)
            loops.Add(c2);
        }

        if (loops.Count > 0)
        {
          // Path
          var pathCurveLoop = GeometryConversion.ToCurveLoop(extrusionPath);
          // Unlike the other sweep overloads, this one does not check for a null path loop.
          // First() then throws on a null source, and the catch returns InvalidInput.
          double end = pathCurveLoop.First().GetEndParameter(0);
          m_body = GeometryCreationUtilities.CreateSweptGeometry(pathCurveLoop, 0, end, loops);
          return ErrorCode.NoError;
        }
      }
      catch (Exception ex)
      {
      }

      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Creates a revolution
    /// </summary>
    /// <param name="contour">Contour to revolve</param>
    /// <param name="axisPoint">A point on the axis</param>
    /// <param name="axisDirection">A vector indicating the axis direction</param>
    /// <param name="dAngle">Angle of revolution</param>
    /// <param name="nNumSegmentForFullCircleApprox">Number of segments for a full circle.</param>
    /// <returns>Result</returns>
    /// Create a revolved body around the given axis
    public ErrorCode CreateRevolution(Polyline3d contour, Point3d axisPoint, Vector3d axisDirection, double dAngle,
      int nNumSegmentForFullCircleApprox)
    {
      OnModelerProcessing?.Invoke();

      if (contour == null || axisPoint == null || axisDirection == null)
        return ErrorCode.InvalidInput;

      try
      {
        // Compute the revolution vector to have an axis system
        var y = GeometryConversion.ToXYZ(contour.Normal).Negate();
        var z = GeometryConversion.ToXYZ(axisDirection.Normalize());
        // Builds the frame from y, the negated contour normal, and z, the unit axis. With x = y ×
        // z, a normal of (0,-1,0) and an axis of (0,0,1) give y = (0,1,0) and x = (1,0,0). The
        // frame is orthonormal only when the contour normal is a unit vector perpendicular to the
        // axis.
        var x = y.CrossProduct(z);
        var frame = new Frame(GeometryConversion.ToXYZ(GeometryConversion.ScaleToFeet(axisPoint)), x, y, z);

        var loops = new List<CurveLoop>();
        loops.Add(GeometryConversion.ToCurveLoop(contour));

        // The revolution runs from angle 0 to dAngle about the frame's z axis. dAngle is passed
        // unchanged.
        m_body = GeometryCreationUtilities.CreateRevolvedGeometry(frame, loops, 0.0, dAngle);
        return ErrorCode.NoError;
      }
      catch (Exception ex)
      {
      }

      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Slices the current body by the given plane
    /// </summary>
    /// <param name="plane">Cut plane</param>
    /// <returns>Result</returns>
    /// Removes all solid part situated above the given plane.
    /// If the plane intersects the body, a volume-reducing cut is made and the body is capped by a face.
    /// If the plane does not intersect the body, then the given body is completely removed.
    public ErrorCode Slice(Plane plane)
    {
      OnModelerProcessing?.Invoke();

      try
      {
        if (m_body == null)
          return ErrorCode.InvalidInput;
        
        Autodesk.Revit.DB.Plane p = plane.ToRevitPlane();

        SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
        options.ExtraFaceAndEdgeHistoryKey = m_nSolidReservedTag;
        // When the plane does not convert, the body is left unchanged and NoError is returned.
        if (p != null)
          BooleanOperationsUtils.CutWithHalfSpaceModifyingOriginalSolidInternal(m_body, p, options);
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }
      return ErrorCode.NoError;
    }

    /// <summary>
    /// Subtracts the other body passed from this body.  This body will be modified, the parameter
    /// other is unaffected and the caller will be responsible to dispose it.
    /// </summary>
    /// <param name="other">A solid modeler which must be a RevitModeler and will be removed from this body</param>
    /// <returns>Result</returns>
    public ErrorCode Subtract(IModeler other)
    {
      OnModelerProcessing?.Invoke();

      if (other == null || !(other is RevitModeler) || m_body == null)
        return ErrorCode.InvalidInput;

      try
      {
        var rev = (RevitModeler)other;

        // An empty tool removes nothing, so this counts as success.
        if (rev.m_body == null)
          return ErrorCode.NoError;

        SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
        // The history key is taken from the other modeler's tag, not this one's, so faces that the
        // tool body contributes to the result are recorded under the tool's tag.
        options.ExtraFaceAndEdgeHistoryKey = rev.m_nSolidReservedTag;
        BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolidInternal(m_body, rev.m_body, BooleanOperationsType.Difference,options);
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }
      return ErrorCode.NoError;
    }

    /// <summary>
    /// Adds the other body passed to this body replacing the internal body content of this body.
    /// </summary>
    /// <param name="other">A solid modeler which must be a RevitModeler and will be added to this body</param>
    /// <returns>Result</returns>
    public ErrorCode Add(IModeler other)
    {
      OnModelerProcessing?.Invoke();

      if (other == null || !(other is RevitModeler))
      {
        return ErrorCode.InvalidInput;
      }

      var rev = (RevitModeler)other;

      // if this is null, just replace the body with the other one and return.
      if (null == m_body && null != rev.m_body)
      {
        // The other body is cloned, so the other modeler keeps and still disposes its own solid.
        m_body = SolidUtils.Clone(rev.m_body);
        return ErrorCode.NoError;
      }

      try
      {
        SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
        // As in Subtract, the union records history under the added body's tag.
        options.ExtraFaceAndEdgeHistoryKey = rev.m_nSolidReservedTag;
        BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolidInternal(m_body, rev.m_body, BooleanOperationsType.Union,options);
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }
      return ErrorCode.NoError;
    }

    /// <summary>
    /// Create a cylinder in the current solid modeler
    /// </summary>
    /// <param name="axisStart">Axis start point</param>
    /// <param name="axisEnd">Axis end point</param>
    /// <param name="radius">Cylinder radius</param>
    /// <param name="approx">Number of segments approximating the circle</param>
    /// <returns>Result</returns>
    /// Overrides generic cylinder to create a more compact and optimized body
    public ErrorCode CreateCylinder(Point3d axisStart, Point3d axisEnd, double radius, int approx)
    {
      OnModelerProcessing?.Invoke();

      if (axisStart == null || axisEnd == null)
        return ErrorCode.InvalidInput;

      try
      {
        Autodesk.Revit.DB.CurveLoop loop = new CurveLoop();

        Vector3d axis = axisEnd.Subtract(axisStart);
        // The length must be taken before the axis is replaced by its normalized copy. It is in
        // millimetres and is converted to feet only at extrusion.
        double height = axis.GetLength();

        axis = axis.Normalize();
        var curveArray = GeometryConversion.CreateCircleLoopFrom(axisStart, axis, radius);
        foreach (Autodesk.Revit.DB.Curve c in curveArray)
          loop.Append(c);

        if (loop != null)
        {
          List<CurveLoop> lls = new List<CurveLoop>();
          lls.Add(loop);
          
          SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
          options.ExtraFaceAndEdgeHistoryKey = m_nSolidReservedTag;


          m_body = GeometryCreationUtilities.CreateExtrusionGeometry(lls,
            GeometryConversion.ToXYZ(axis),
            GeometryConversion.ScaleToFeet(height),
            options);

          if (m_body != null)
            return ErrorCode.NoError;
        }
      }
      catch (Exception ex)
      {
      }
      
      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Create a cylinder in the current solid modeler where the base circle is contained in a plane with a different normal than the axis of the cylinder
    /// </summary>
    /// <param name="axisStart">Axis start point</param>
    /// <param name="axisEnd">Axis end point</param>
    /// <param name="baseNormal">Normal to the plane the base circle of the cylinder is contained in</param>
    /// <param name="radius">Cylinder radius</param>
    /// <param name="approx">Number of segments approximating the circle</param>
    /// <returns>Result</returns>
    public ErrorCode CreateCylinder(Point3d axisStart, Point3d axisEnd, Vector3d baseNormal, double radius, int approx)
    {
      OnModelerProcessing?.Invoke();

      if (axisStart == null || axisEnd == null)
        return ErrorCode.InvalidInput;

      try
      {
        Autodesk.Revit.DB.CurveLoop loop = new CurveLoop();

        Vector3d axis = axisEnd.Subtract(axisStart);
        Vector3d circleNormal = baseNormal == null ? axis : baseNormal;
        // The base normal is flipped into the axis half-space so that the extrusion heads toward
        // axisEnd. A null base normal falls back to the axis itself.
        if (circleNormal.DotProduct(axis) < 0)
        {
          circleNormal = -circleNormal;
        }

        circleNormal = circleNormal.Normalize();
        var curveArray = GeometryConversion.CreateCircleLoopFrom(axisStart, circleNormal, radius);
        foreach (Autodesk.Revit.DB.Curve c in curveArray)
          loop.Append(c);

        if (loop != null)
        {
          List<CurveLoop> lls = new List<CurveLoop>();
          lls.Add(loop);

          
          double height = axis.GetLength();

          SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
          options.ExtraFaceAndEdgeHistoryKey = m_nSolidReservedTag;

          // The body is extruded along circleNormal by the full axis length.
          m_body = GeometryCreationUtilities.CreateExtrusionGeometry(lls,
            GeometryConversion.ToXYZ(circleNormal),
            GeometryConversion.ScaleToFeet(height),
            options);

          if (m_body != null)
            return ErrorCode.NoError;
        }
      }
      catch (Exception ex)
      {
      }
      return ErrorCode.InvalidInput;
    }

    /// <summary>
    /// Computes the intersection points of the given 3d line with the body internally represented.  The internal body is
    /// not modified.  The line is bounded by the projections onto it of the body's extreme vertices along its direction.
    /// </summary>
    /// <param name="line">Object line against which the modeler will be tested</param>
    /// <param name="intersections">Array of intersection points</param>
    /// <returns>Result</returns>
    public ErrorCode IntersectWith(Line3d line, out Point3d[] intersections)
    {
      OnModelerProcessing?.Invoke();
      intersections = null;

      if (m_body == null)
        return ErrorCode.InvalidInput;

      try
      {
        // Revit intersects solids only with bound curves, so the infinite line is clipped to the
        // body's span along its direction. It runs between the projections of the first and last
        // vertices after sorting along the direction. No hit can lie outside that span.
        var mySort = new List<ASPoint3d>(Vertices);
        mySort.Sort(new SortPointsByDir(line.Direction));

        var startPnt = line.GetClosestPointTo(mySort.FirstOrDefault());
        var endPnt = line.GetClosestPointTo(mySort.LastOrDefault());

        var lineBound = Autodesk.Revit.DB.Line.CreateBound(startPnt
                                                                     .ScaleToFeet()
                                                                     .ToXYZ(),
                                                           endPnt
                                                                     .ScaleToFeet()
                                                                     .ToXYZ());
        
        SolidCurveIntersectionOptions options = new SolidCurveIntersectionOptions();
        // Repeated intersection points are merged before returning.
        var list = SolidIntersectionHelper.IntersectWith(m_body, lineBound, options).Distinct(new Point3dComparer());

        intersections = list.ToArray();
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }

      return ErrorCode.NoError;
    }

    /// <summary>
    /// Computes the intersection points of the given 3d arc with the body internally represented.  The internal body is
    /// not modified.
    /// </summary>
    /// <param name="arc">Object arc against which the modeler will be tested</param>
    /// <param name="intersections">Array of intersection points</param>
    /// <returns>Result</returns>
    public ErrorCode IntersectWith(CircArc3d arc, out Point3d[] intersections)
    {
      OnModelerProcessing?.Invoke();
      intersections = null;
      if (m_body == null)
        return ErrorCode.InvalidInput;

      try
      {
        XYZ pt0 = arc.StartPoint.ScaleToFeet()
                               .ToXYZ();
        XYZ pt1 = arc.EndPoint.ScaleToFeet()
                             .ToXYZ();
        XYZ pt2 = arc.MidPoint.ScaleToFeet()
                              .ToXYZ();

        // Revit's three-point arc takes both ends first and a point on the arc last, hence the
        // midpoint in third place.
        var arcBound = Autodesk.Revit.DB.Arc.Create(pt0, pt1, pt2);
        
        SolidCurveIntersectionOptions options = new SolidCurveIntersectionOptions();
        var list = SolidIntersectionHelper.IntersectWith(m_body, arcBound, options).Distinct(new Point3dComparer());

        intersections = list.ToArray();
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }

      return ErrorCode.NoError;
    }

    /// <summary>
    /// Intersect this body with another.  This theModel will be modified.  The supplied model is unmodified.
    /// </summary>
    /// <param name="other">A solid modeler which must be a RevitModeler and is intersected with this body</param>
    /// <returns>Result</returns>
    public ErrorCode Intersect(IModeler other)
    {
      OnModelerProcessing?.Invoke();
      if (m_body == null || other == null || !(other is RevitModeler))
        return ErrorCode.InvalidInput;

      try
      {
        RevitModeler revit = other as RevitModeler;

        SolidOptions options = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
        // As in Subtract and Add, history is recorded under the other body's tag.
        options.ExtraFaceAndEdgeHistoryKey = revit.m_nSolidReservedTag;
        BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolidInternal(m_body, revit.m_body, BooleanOperationsType.Intersect,options);
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }

      return ErrorCode.NoError;
    }

    /// <summary>
    /// Cuts the body with the Plane passed, keeping the part on one side of it.
    /// </summary>
    /// <param name="cutPlane">A plane against witch the body will be cut</param>
    /// <returns>Result</returns>
    public ErrorCode SectionAt(Plane cutPlane)
    {
      OnModelerProcessing?.Invoke();

      if (m_body == null || cutPlane == null)
        return ErrorCode.InvalidInput;

      try
      {
        Autodesk.Revit.DB.Plane p = cutPlane.ToRevitPlane();
        if (cutPlane != null)
        {
          // Unlike Slice, no SolidOptions are passed, so this cut records no history key for the
          // tag.
          BooleanOperationsUtils.CutWithHalfSpaceModifyingOriginalSolid(m_body, p);
        }
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }

      return ErrorCode.NoError;
    }

    /// <summary>
    /// Return true if this Modeler is Null.
    /// </summary>
    /// <returns>Result is null</returns>
    public bool IsNull()
    {
      OnModelerProcessing?.Invoke();
      return m_body == null;
    }

    /// <summary>
    /// Get the number of faces of this body.
    /// </summary>
    /// <returns>Face count</returns>
    public int FaceCount
    {
      get
      {
        if (m_body == null)
          return 0;
        return m_body.Faces.OfType<Autodesk.Revit.DB.Face>().Count();
      }
    }

    /// <summary>
    /// Get the number of vertices in this body, computed from its tessellated edges.
    /// </summary>
    /// <returns>Vertex count</returns>
    public int VertexCount
    {
      get { return Vertices.Length; }
    }

    /// <summary>
    /// Get the vertices of this body, computed from its tessellated edges
    /// </summary>
    /// <returns>Array of vertices</returns>
    public Point3d[] Vertices
    {
      get
      {
        if (m_body == null)
          return new Point3d[0];
        
        var results = new List<Point3d>();

        EdgeArray edges = m_body.Edges;
        // The points come from tessellating every edge, so shared corners repeat and curved edges
        // add interior points. A box has 12 line edges of 2 points each, which gives 24 points,
        // not 8. VertexCount, extents and extreme vertices all rebuild this list on each access.
        foreach (Edge edge in edges)
        {
          if (edge != null)
          {
            results.AddRange(edge.Tessellate()
                             .Select(x => x.ScaleToMM()
                                      .ToPoint()));
          }
        }

        return results.ToArray();
      }
    }

    /// <summary>
    /// Get the volume of this body.
    /// </summary>
    /// <returns>Solid volume</returns>
    public double Volume
    {
      get
      {
        if (m_body == null)
          return 0.0;
        // Converted from Revit's cubic feet to cubic millimetres, like the point results.
        return m_body.Volume.ScaleToCubicMM();
      }
    }

    /// <summary>
    /// Get the computed gravity center of the body
    /// </summary>
    /// <returns>Gravity center</returns>
    public ASPoint3d GravityCenter
    {
      get
      {
        // An empty modeler reports the origin, which cannot be told apart from a body whose
        // centroid is at the origin.
        if (m_body == null)
          return ASPoint3d.kOrigin;
        return m_body.ComputeCentroid()
                     .ScaleToMM()
                     .ToPoint();
      }
    }

    /// <summary>
    /// Make a clone of this object with all the data copied from the current state and return.
    /// </summary>
    /// <returns>Cloned modeler</returns>
    public IModeler Copy()
    {
      OnModelerProcessing?.Invoke();
      RevitModeler clone = new RevitModeler();

      if (m_body != null)
      {
        try
        {
          // The clone owns its own copy of the solid and keeps the same reserved tag, so later
          // operations on it record history under that tag.
          clone.AcquireBody(SolidUtils.Clone(m_body));
          clone.solidReservedTag = m_nSolidReservedTag;
        }
        catch (Exception ex)
        {
          // On failure the clone is returned without a body, so IsNull on it is true.
          return clone;
        }
      }
      return clone;
    }

    /// <summary>
    /// Make a clone of this object with a new unique id and return
    /// </summary>
    /// <param name="uid">ID of the copy</param>
    /// <returns>Cloned modeler</returns>
    public IModeler Copy(System.Guid uid)
    {
      OnModelerProcessing?.Invoke();
      RevitModeler clone = new RevitModeler();

      if (m_body != null)
      {
        try
        {
          // The clone is constructed before the tag is reserved, so the unstable flag that this
          // reservation may raise is not cleared by the clone's constructor. Body index 0 is
          // always used, so every copy made with the same uid shares one tag. The tag stays
          // reserved even if cloning fails below.
          int slotTag = getAndAppendSolidTag(uid, 0);
          SolidGeometryOptions cloneGeometryOptions = new SolidGeometryOptions(slotTag);

          clone.AcquireBody(SolidUtils.Clone(m_body, cloneGeometryOptions));
          clone.solidReservedTag = slotTag;
        }
        catch (Exception ex)
        {
          return clone;
        }
      }

      return clone;
    }

    /// <summary>
    /// Move the internal body by matrix specified and return
    /// </summary>
    /// <param name="matrix">Move matrix</param>
    /// <returns>Result</returns>
    public ErrorCode TransformBy(Matrix3d matrix)
    {
      OnModelerProcessing?.Invoke();

      if (m_body == null)
        return ErrorCode.InvalidInput;
      try
      {
        Transform m = matrix.ToTransform();
        SolidUtils.TransformSolid(m_body, m);
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }
      return ErrorCode.NoError;
    }

    /// <summary>
    /// Release and return the underlying Revit body
    /// </summary>
    /// <returns>Revit body</returns>
    public Solid RelinquishBody()
    {
      // Ownership passes to the caller. Clearing the field stops Dispose from disposing the
      // returned solid.
      Solid body = m_body;
      m_body = null;
      return body;
    }

    /// <summary>
    /// Attach a body to the current RevitModeler and make it responsible to dispose it
    /// </summary>
    /// <param name="sld">Revit body to attach</param>
    public void AcquireBody(Solid sld)
    {
      m_body = sld;
    }

    /// <summary>
    /// Get the GeometricExtents of this body.
    /// </summary>
    /// <param name="extents">Rectangular extents</param>
    /// <returns>Result</returns>
    public ErrorCode GetGeomExtents(out Extents extents)
    {
      OnModelerProcessing?.Invoke();
      ErrorCode err = ErrorCode.InvalidInput;
      // With no vertices, the extents stay default and InvalidInput is returned.
      extents = new Extents();

      if (VertexCount != 0)
      {
        extents.Extend(Vertices);
        err = ErrorCode.NoError;
      }

      return err;
    }

    /// <summary>
    /// Get the extreme vertices of this body in the specified direction.
    /// </summary>
    /// <param name="dir">Direction</param>
    /// <param name="minPoint">Min point in the specified direction</param>
    /// <param name="maxPoint">Max point in the specified direction</param>
    /// <returns>Result</returns>
    public ErrorCode GetExtremeVertices(Vector3d dir, out Point3d minPoint, out Point3d maxPoint)
    {
      OnModelerProcessing?.Invoke();
      ErrorCode code = ErrorCode.InvalidInput;
      minPoint = null;
      maxPoint = null;
      if (VertexCount != 0)
      {
        var mySort = new List<Point3d>(Vertices);
        mySort.Sort(new SortPointsByDir(dir));

        minPoint = mySort.FirstOrDefault();
        maxPoint = mySort.LastOrDefault();

        code = ErrorCode.NoError;
      }

      return code;
    }

    /// <summary>
    /// Returns the contours of the planar faces of the body situated onto the given plane, ordered by descending area.
    /// </summary>
    /// <param name="plane">Plane to scan</param>
    /// <param name="polyContours">Contours found</param>
    /// <param name="tol">Tolerance object used for geometric comparisons</param>
    /// <param name="bCodir">Not used</param>
    /// <param name="dThickness">Not used</param>
    /// <param name="correlationRecommendedStart">Not used</param>
    /// <param name="bCheckWeldingPrep">Not used</param>
    /// <returns>Result</returns>
    public ErrorCode DetectOuterContoursOnPlane(Plane plane, out Polyline3d[] polyContours, Tol tol,
      bool bCodir, double dThickness,
      Point3d[] correlationRecommendedStart,
      bool bCheckWeldingPrep)
    {
      OnModelerProcessing?.Invoke();

      polyContours = null;
      var contoursList = new List<Polyline3d>();
      if (m_body == null)
        return ErrorCode.InvalidInput;

      XYZ normal = plane.Normal.ToXYZ();

      try
      {
        var faces = m_body.Faces;
        foreach (Autodesk.Revit.DB.Face face in faces)
        {
          if ((face == null) || !(face is PlanarFace))
          {
            continue;
          }

          var planarFace = face as PlanarFace;
          // Only planar faces parallel to the plane normal whose origin lies on the plane within
          // tolerance are kept. The origin is converted to millimetres first because the plane is
          // compared in millimetres.
          if ((planarFace.FaceNormal.IsParallelTo(normal, tol.EqualVector) == false) ||
            (plane.IsOn(planarFace.Origin.ScaleToMM()
                                  .ToPoint(), tol) == false))
          {
            continue;
          }

          var loops = planarFace.EdgeLoops;
          if (loops == null)
            continue;

          // Every loop of a matching face is returned, holes included, each as its own polyline.
          foreach (EdgeArray loop in loops)
          {
            CurveArray curveLoop = new CurveArray();
            foreach (Edge edge in loop)
            {
              // The curves are taken in the face's loop orientation, so consecutive curves join
              // end to start.
              Autodesk.Revit.DB.Curve c = edge.AsCurveFollowingFace(planarFace);
              if (c == null)
                continue;

              curveLoop.Append(c);
            }

            Polyline3d poly = curveLoop.ToPolyline(true);
            if ((poly != null) && poly.IsValid)
              contoursList.Add(poly);
          }
        }
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }

      // Sorted by descending area, so the largest contour comes first. An empty list still returns
      // NoError.
      var orderedList = contoursList.OrderByDescending(x => x.Area);
      polyContours = orderedList.ToArray();

      return ErrorCode.NoError;
    }

    /// <summary>
    /// From a given point, find the closest point on the faces of the body.
    /// When the projection onto a planar face fails, the closest point on its edge loops is used.
    /// </summary>
    /// <param name="pt">Given point</param>
    /// <param name="closestPoint">Resulting closest point</param>
    /// <returns>Result</returns>
    public ErrorCode GetClosestPointTo(Point3d pt, out Point3d closestPoint)
    {
      OnModelerProcessing?.Invoke();

      closestPoint = null;
      if (m_body == null)
        return ErrorCode.InvalidInput;

      double cumulatedDistance = double.MaxValue;
      Point3d ptFeet = pt.ScaleToFeet();
      XYZ revitPointCurrent = ptFeet.ToXYZ();
      XYZ revitPointToReturn = null;

      try
      {
        // Step 1. Compare point to every face
        var faces = m_body.Faces;
        foreach (Autodesk.Revit.DB.Face face in faces)
        {
          if (face is null)
          {
            continue;
          }

          // Face.Project returns null when the point does not project inside the face. Only planar
          // faces then fall back to their edge loops; other faces are skipped.
          IntersectionResult intersectionResult = face.Project(revitPointCurrent);
          if (intersectionResult != null
            && intersectionResult.Distance < cumulatedDistance)
          {
            cumulatedDistance = intersectionResult.Distance;
            revitPointToReturn = intersectionResult.XYZPoint;
          }
          else if (intersectionResult == null
            && (face is PlanarFace))
          {
            // Step 2. Compare point to every edge of the planar faces
            var planarFace = (PlanarFace)face;
            // The point is projected onto the face's plane before searching the loops, so the
            // boundary point nearest the projected foot is found.
            var faceOriginOrthoProject = ptFeet.OrthoProject(new Plane(planarFace.Origin.ToPoint(), planarFace.FaceNormal.ToVector()));
            var loops = planarFace.EdgeLoops;
            if (loops != default)
            {
              foreach (EdgeArray loop in loops)
              {
                CurveArray currentCurveArray = new CurveArray();
                foreach (Edge edge in loop)
                {
                  currentCurveArray.Append(edge.AsCurve());
                }

                Polyline3d poly = currentCurveArray.ToPolyline(true);
                if ((poly != null) && poly.IsValid)
                {
                  ASPoint3d polyclosestPoint = poly.GetClosestPointTo(faceOriginOrthoProject.ScaleToMM()).ScaleToFeet();
                  // The distance is measured from the original point, not its projection, so it
                  // can be compared with the distances from Project.
                  double polydistance = polyclosestPoint.DistanceTo(ptFeet);
                  if (polydistance < cumulatedDistance)
                  {
                    cumulatedDistance = polydistance;
                    revitPointToReturn = polyclosestPoint.ToXYZ();
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }

      // NoError with a null closestPoint means no face gave a candidate.
      if (revitPointToReturn != null)
        closestPoint = revitPointToReturn.ScaleToMM()
                                      .ToPoint();

      return ErrorCode.NoError;
    }

    /// <summary>
    /// Get all the faces oriented in the given normal and return the vertices of their boundary polygons.
    /// </summary>
    /// <param name="normal">Vector</param>
    /// <param name="pts">Array of arrays of points per face</param>
    /// <param name="tol">Tolerance to be used</param>
    /// <returns>Result</returns>
    public ErrorCode GetNormalFacesVertices(Vector3d normal, out Point3d[][] pts, Tol tol)
    {
      OnModelerProcessing?.Invoke();

      pts = null;
      if (m_body == null)
        return ErrorCode.InvalidInput;

      List<Point3d[]> ptsList = new List<Point3d[]>();
      try
      {
        var faces = m_body.Faces;
        foreach (Autodesk.Revit.DB.Face face in faces)
        {
          if ((face == null) || !(face is PlanarFace))
          {
            continue;
          }

          var planarFace = (PlanarFace) face;
          if (normal.IsParallelTo(planarFace.FaceNormal.ToVector(), tol) == false)
          {
            continue;
          }

          var loops = planarFace.EdgeLoops;
          if (loops == null)
            continue;

          // One plane may have several edge loops: outer contour + inner holes
          List<Point3d> ptShouldUseThisOne = new List<Point3d>();
          // The vertices of all loops of a face, outer and holes alike, are concatenated into one
          // array with no separator.
          foreach (EdgeArray loop in loops)
          {
            CurveArray curveLoop = new CurveArray();
            foreach (Edge edge in loop)
            {
              curveLoop.Append(edge.AsCurve());
            }

            Polyline3d poly = curveLoop.ToPolyline(true);
            if ((poly != null) && poly.IsValid)
            {
              ptShouldUseThisOne.AddRange(poly.Vertices);
            }
          }

          // A face whose loops all fail to convert still adds an empty array, so there is one
          // entry per matching face.
          ptsList.Add(ptShouldUseThisOne.ToArray());
        }
      }
      catch (Exception ex)
      {
        return ErrorCode.InvalidInput;
      }

      pts = ptsList.ToArray();
      return ErrorCode.NoError;
    }

    /// <summary>
    /// Sets a tag associated with this modeler.
    /// This allows to identify this modeler and any of the faces it contains.
    /// </summary>
    /// <param name="id">Tag Guid</param>
    /// <param name="bodyIndex">Local index of the body meant for distinct identification of current body whithin id's owner.</param>
    /// <returns>Result</returns>
    public ErrorCode SetTag(System.Guid id, int bodyIndex)
    {
      OnModelerProcessing?.Invoke();

      // Subscribers to OnModelerProcessing are notified twice here, once by SetTag and once by the
      // reservation helper.
      m_nSolidReservedTag = getAndAppendSolidTag(id, bodyIndex);

      return ErrorCode.NoError;
    }

    // Returns the tag already reserved for the given id and body index, or reserves a new one
    private int getAndAppendSolidTag(System.Guid uid, int bodyIndex)
    {
      OnModelerProcessing?.Invoke();

      // A negative body index reserves nothing and returns -1, the same value as an untagged
      // modeler.
      if (bodyIndex < 0)
        return -1;

      int reservedTag = -1;
      var key = new SolidBodyGenerationData(uid, bodyIndex);

      if (!m_solidTags.TryGetValue(key, out reservedTag))
      {
        // A tag is reserved for a new (id, body index) pair while the body cache is in use, so
        // bodies generated earlier under the cache may no longer match the new tags. The static
        // flag records this, and only a new RevitModeler resets it.
        if (m_bShouldUseBodyCache == true)
          m_bUnstableBodyGeneration = true;

        // Tags are handed out one after another from the shared counter. For example, with
        // NextSolidTag at 5, the first new key gets 5 and the next gets 6. A key already in
        // SolidTags always gets its earlier tag back, which keeps face and edge history keys
        // stable between modeling passes.
        reservedTag = m_nNextSolidTag;
        ++m_nNextSolidTag;
        m_solidTags.Add(key, reservedTag);
      }

      return reservedTag;
    }

    /// <summary>
    /// Finds the edge of the solid closest to a 3d point and retrieves the edge data
    /// Attention: curved edges are approximated by the closest segment of their tessellation
    /// </summary>
    /// <param name="pt">3d point on the edge (or not)</param>
    /// <param name="tol">Tolerance</param>
    /// <param name="edge">Computed 3d edge closest to the point</param>
    /// <param name="plMainFace">Plane of the first face the edge belongs to</param>
    /// <param name="plPartnerFace">Plane of the second face the edge belongs to</param>
    /// <returns>
    /// true : An edge has been found
    /// false : No edge has been found
    /// </returns>
    public bool getTopologicalInformationAt(ASPoint3d pt, Tol tol, out LineSeg3d edge, out Plane plMainFace, out Plane plPartnerFace)
    {
      OnModelerProcessing?.Invoke();

      bool bRet = false;
      bool bInit = true;
      // bInit makes the first edge win whatever its distance, because the running minimum starts
      // at 0. The result edge is created only then, so a non-null edge means at least one edge was
      // seen.
      double dClosestDistanceToEdge = 0.0;
      Edge closestEdge = null;

      edge = null;
      plMainFace = null;
      plPartnerFace = null;
      LineSeg3d pyEdge = new LineSeg3d();

      if (m_body == null)
        return bRet;

      foreach (Autodesk.Revit.DB.Face Rface in m_body.Faces)
      {
        if (Rface == null)
          continue;
        var edgeArrayArray = Rface.EdgeLoops;
        if (edgeArrayArray == null)
          continue;

        foreach (EdgeArray edgeArray in edgeArrayArray)
        {
          foreach (Edge edgeR in edgeArray)
          {
            Autodesk.Revit.DB.Curve curve = edgeR.AsCurve();
            if (curve is Line)
            {
              pyEdge.Set(curve.GetEndPoint(0).ToPoint().ScaleToMM(), curve.GetEndPoint(1).ToPoint().ScaleToMM());
            }
            else
            {
              var curvePts = curve.Tessellate().ToList();
              List<ASPoint3d> todo = new List<ASPoint3d>(curvePts.Count);
              foreach (var variable in curvePts)
              {
                todo.Add(variable.ToPoint().ScaleToMM());
              }

              // The tessellation must have at least two points so that iBestIndex + 1 is valid.
              // The first segment is kept unless a later one is strictly closer.
              int iBestIndex = 0;
              double dBestDistance = todo[0].DistanceTo(pt);
              LineSeg3d line = new LineSeg3d();
              for (int i = 0; i < todo.Count - 1; ++i)
              {
                line.Set(todo[i], todo[i + 1]);
                double dCurrentDistance = line.DistanceTo(pt);
                if (dCurrentDistance < dBestDistance)
                {
                  dBestDistance = dCurrentDistance;
                  iBestIndex = i;
                }
              }
              pyEdge.Set(todo[iBestIndex], todo[iBestIndex + 1]);
            }

            // Each edge is met once for each face loop it lies on. The strict comparison keeps the
            // first occurrence.
            double dCurrentDistance2Edge = pyEdge.DistanceTo(pt);
            if ((bInit == true) || (dCurrentDistance2Edge < dClosestDistanceToEdge))
            {
              if (bInit == true) edge = new LineSeg3d();
              bInit = false;
              dClosestDistanceToEdge = dCurrentDistance2Edge;
              closestEdge = edgeR;
              edge.Set(pyEdge.StartPoint, pyEdge.EndPoint);
            }
          }
        }
      }
      
      if (edge != null)
      {
        bRet = true;
        // Face 0 and face 1 of the closest edge give the main and partner planes. A planar face
        // uses its own origin and normal, with the origin converted to millimetres.
        Autodesk.Revit.DB.Face currentRFace = closestEdge.GetFace(0);
        if (currentRFace is PlanarFace)
        {
          PlanarFace currentRPlanarFace = (PlanarFace)currentRFace;
          plMainFace = new Plane(currentRPlanarFace.Origin.ToPoint()
                                           .ScaleToMM(),
                                 currentRPlanarFace.FaceNormal.ToVector());
        }
        else
        {
          var pyOrigin = closestEdge.AsCurve()
                                    .GetEndPoint(0)
                                    .ToPoint()
                                    .ScaleToMM();
          // For a curved face, the plane is the tangent plane at the edge's start point, evaluated
          // at edge parameter 0.
          Vector3d pyZAxis = currentRFace.ComputeNormal(closestEdge.EvaluateOnFace(0.0, currentRFace))
                                         .ToVector();
          plMainFace = new Plane(pyOrigin, pyZAxis);
        }

        currentRFace = closestEdge.GetFace(1);
        if (currentRFace is PlanarFace)
        {
          PlanarFace currentRPlanarFace = (PlanarFace)currentRFace;
          plPartnerFace = new Plane(currentRPlanarFace.Origin.ToPoint()
                                              .ScaleToMM(),
                                    currentRPlanarFace.FaceNormal.ToVector());
        }
        else
        {
          var pyOrigin = closestEdge.AsCurve()
                                    .GetEndPoint(0)
                                    .ToPoint()
                                    .ScaleToMM();
          Vector3d pyZAxis = currentRFace.ComputeNormal(closestEdge.EvaluateOnFace(0.0, currentRFace))
                                         .ToVector();
          plPartnerFace = new Plane(pyOrigin, pyZAxis);
        }
      }

      return bRet;
    }

  }
}
