// Stand-in for the geometry kernel's T-spline host interfaces (Autodesk.DesignScript.Interfaces): the T-spline
// surface entity and its parts, and the factory members that make and store T-spline surfaces. Only the
// members the geometry library calls.
namespace Autodesk.DesignScript.Interfaces
{
    public interface ILineEntity : ICurveEntity { }
    public interface IMeshEntity : IGeometryEntity { }
    /// <summary>
    /// The vertex, edge and face interfaces declare no members in this stub, while the kernel's
    /// interfaces for these parts carry queries such as index and valence.
    /// </summary>
    public interface ITSplineVertexEntity : IDesignScriptEntity { }
    public interface ITSplineEdgeEntity : IDesignScriptEntity { }
    public interface ITSplineFaceEntity : IDesignScriptEntity { }
    public interface ITSplineReflectionEntity : IDesignScriptEntity { }

    /// <summary>The symmetry a new T-spline surface starts with: mirrored across the axes that are set.</summary>
    public interface ITSplineInitialSymmetryEntity : IDesignScriptEntity
    {
        bool XAxis { get; }
        bool YAxis { get; }
        bool ZAxis { get; }
    }

    public interface ITSplineTopologyEntity : IGeometryEntity
    {
        int VerticesCount { get; }
        int EdgesCount { get; }
        int FacesCount { get; }
    }

    public interface ITSplineSurfaceEntity : ITSplineTopologyEntity
    {
        IGeometryEntity Repair();
        IMeshEntity ToMesh(int minSegments, double tolerance);
        ITSplineReflectionEntity[] Reflections { get; }
        ITSplineSurfaceEntity AddReflections(ITSplineReflectionEntity[] reflections, bool weldSymmetricPortions, double weldTolerance);
        ITSplineSurfaceEntity BevelEdges(ITSplineEdgeEntity[] edges, double percentage, int segments, bool keepOnFace, double roundness);
        ITSplineSurfaceEntity BridgeEdgesToEdges(ITSplineEdgeEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spansCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignmentFlags);
        ITSplineSurfaceEntity BridgeEdgesToFaces(ITSplineEdgeEntity[] firstGroup, ITSplineFaceEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spansCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignmentFlags);
        ITSplineSurfaceEntity BridgeFacesToEdges(ITSplineFaceEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spansCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignmentFlags);
        ITSplineSurfaceEntity BridgeFacesToFaces(ITSplineFaceEntity[] firstGroup, ITSplineFaceEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spansCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignmentFlags);
        ITSplineSurfaceEntity CompressIndexes();
        ITSplineSurfaceEntity CreaseEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity CreaseVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, ICurveEntity[] curves, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double scale, bool flipSourceTargetAlignment);
        ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, ICurveEntity[] curves, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double tangentScale, double curvParamWeight, bool flipSourceTargetAlignment);
        ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, IEdgeEntity[] brepEdges, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double scale, bool flipSourceTargetAlignment);
        ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, IEdgeEntity[] brepEdges, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double tangentScale, double curvParamWeight, bool flipSourceTargetAlignment);
        ITSplineSurfaceEntity DeleteEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity DeleteFaces(ITSplineFaceEntity[] faces);
        ITSplineSurfaceEntity DeleteVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity DuplicateFaces(ITSplineFaceEntity[] faces);
        ITSplineSurfaceEntity EnableSmoothMode(bool enable);
        ITSplineSurfaceEntity ExtrudeEdges(ITSplineEdgeEntity[] edges, IVectorEntity direction, int spans);
        ITSplineSurfaceEntity ExtrudeEdgesAlongCurve(ITSplineEdgeEntity[] edges, ICurveEntity curve, int spans);
        ITSplineSurfaceEntity ExtrudeFaces(ITSplineFaceEntity[] faces, IVectorEntity direction, int spans);
        ITSplineSurfaceEntity ExtrudeFacesAlongCurve(ITSplineFaceEntity[] faces, ICurveEntity curve, int spans);
        ITSplineSurfaceEntity FillHole(ITSplineEdgeEntity[] edges, int fillMethod, bool keepSubdCreases);
        ITSplineSurfaceEntity FlattenVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity FlattenVertices(ITSplineVertexEntity[] vertices, IPlaneEntity parallelPlane);
        ITSplineSurfaceEntity FlipNormals();
        ITSplineSurfaceEntity Interpolate(bool reverse);
        ITSplineSurfaceEntity MakeUniform();
        ITSplineSurfaceEntity MergeEdges(ITSplineEdgeEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, bool insertCreases);
        ITSplineSurfaceEntity MoveVertices(ITSplineVertexEntity[] vertices, IVectorEntity vector, bool onSurface);
        ITSplineSurfaceEntity PullVertices(ITSplineVertexEntity[] vertices, IGeometryEntity[] geometries, bool surfacePoints);
        ITSplineSurfaceEntity RemoveReflections();
        ITSplineSurfaceEntity SlideEdges(ITSplineEdgeEntity[] edges, double amount, double roundness);
        ITSplineSurfaceEntity Standardize();
        ITSplineSurfaceEntity SubdivideFaces(ITSplineFaceEntity[] faces, bool exact);
        ITSplineSurfaceEntity Thicken(IVectorEntity vector, bool softEdges);
        ITSplineSurfaceEntity Thicken(double distance, bool softEdges);
        ITSplineSurfaceEntity UncreaseEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity UncreaseVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity UnweldEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity UnweldVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity WeldCoincidentVertices(double tolerance);
        ITSplineSurfaceEntity WeldVertices(ITSplineVertexEntity[] firstGroup, ITSplineVertexEntity[] secondGroup, bool keepSubdCreases);
        ITSplineSurfaceEntity WeldVertices(ITSplineVertexEntity[] vertices, IPointEntity newPos, bool keepSubdCreases);
        ITopologyEntity[] ToBRep(bool matchTopology);
        bool IsClosed { get; }
        bool IsExtractable { get; }
        bool IsInBoxMode { get; }
        bool IsStandard { get; }
        bool IsWaterTight { get; }
    }

    public partial interface IGeometryFactory
    {
        ITSplineInitialSymmetryEntity TSplineInitialSymmetryByAxial(bool xAxis, bool yAxis, bool zAxis);
        ITSplineSurfaceEntity DeserializeFromTSM(string content, double scaleFactor, bool inSmoothMode);
        ITSplineSurfaceEntity LoadTSM(string filePath, double scaleFactor, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceBuildFromLines(ICurveEntity[] lines, int maxFaceValence, double snappingTolerance, bool creaseOuterVertices, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceBuildPipes(ICurveEntity[] curves, double defaultRadius, double snappingTolerance, int[] segmentsCount, bool autoHandleStart, bool autoHandleEnd, double[] startRotations, double[] endRotations, double[] startRadii, double[] endRadii, double[] startPositions, double[] endPositions, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceBuildPipes(ICurveEntity[] curves, double defaultRadius, double snappingTolerance, int[] segmentsCount, double[] endRotations, double[] endRadii, double[] endPercentage, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByBoxCorners(IPointEntity lowPoint, IPointEntity highPoint, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByBoxLengths(ICoordinateSystemEntity cs, double width, double length, double height, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByBoxLengths(IPointEntity origin, double width, double length, double height, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByBoxLengths(double width, double length, double height, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByCombinedTSplineSurfaces(ITSplineSurfaceEntity[] tSplineSurfaces);
        ITSplineSurfaceEntity TSplineSurfaceByConeCoordinateSystemHeightRadii(ICoordinateSystemEntity cs, double height, double startRadius, double endRadius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByConeCoordinateSystemHeightRadius(ICoordinateSystemEntity cs, double height, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByConePointsRadii(IPointEntity startPoint, IPointEntity endPoint, double startRadius, double endRadius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByConePointsRadius(IPointEntity startPoint, IPointEntity endPoint, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByCylinderPointsRadius(IPointEntity startPoint, IPointEntity endPoint, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByCylinderRadiusHeight(ICoordinateSystemEntity cs, double radius, double height, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByExtrude(ICurveEntity curve, IVectorEntity direction, double frontDistance, double backDistance, int frontSpans, int backSpans, int profileSpans, bool uniform, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByNurbsSurfaceCurvature(INurbsSurfaceEntity nurbsSurface, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByNurbsSurfaceUniform(INurbsSurfaceEntity nurbsSurface, int uSpans, int vSpans, bool uUseArcLen, bool vUseArcLen, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByPlaneBestFitThroughPoints(IPointEntity[] points, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByPlaneLineAndPoint(ILineEntity line, IPointEntity point, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByPlaneOriginNormal(IPointEntity origin, IVectorEntity normal, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByPlaneOriginNormalXAxis(IPointEntity origin, IVectorEntity normal, IVectorEntity xAxis, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByPlaneOriginXAxisYAxis(IPointEntity origin, IVectorEntity xAxis, IVectorEntity yAxis, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByPlaneThreePoints(IPointEntity p1, IPointEntity p2, IPointEntity p3, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByQuadballCenterRadius(IPointEntity center, double radius, int spans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByQuadballCoordinateSystemRadius(ICoordinateSystemEntity cs, double radius, int spans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByRevolve(ICurveEntity profile, IPointEntity axisOrigin, IVectorEntity axisDirection, double startAngle, double sweepAngle, int radialSpans, int axialSpans, bool uniform, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceBySphereBestFit(IPointEntity[] points, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceBySphereCenterPointRadius(IPointEntity centerPoint, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceBySphereFourPoints(IPointEntity[] points, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceBySweep(ICurveEntity profile, ICurveEntity path, bool parallel, int pathSpans, int profileSpans, bool pathUniform, bool profileUniform, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByTorusCenterRadii(IPointEntity center, double innerRadius, double outerRadius, int innerRadiusSpans, int outerRadiusSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity TSplineSurfaceByTorusCoordinateSystemRadii(ICoordinateSystemEntity cs, double innerRadius, double outerRadius, int innerRadiusSpans, int outerRadiusSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode);
        ITSplineSurfaceEntity[] LoadTSS(string fileName, double scaleFactor, bool inSmoothMode);
        string SaveTSM(ITSplineSurfaceEntity tSplineSurface, string filePath, double scaleFactor);
        string SaveTSS(ITSplineSurfaceEntity[] tSplineSurfaces, string filePath, double scaleFactor);
        string SerializeAsTSM(ITSplineSurfaceEntity tSplineSurface, double scaleFactor);
    }
}
