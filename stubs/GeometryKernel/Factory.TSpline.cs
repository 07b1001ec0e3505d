// Stand-in for the geometry kernel's T-spline factory members (part of the solid modeler that the geometry
// library hosts its entities in): the initial symmetry is plain data; making, reading or writing a T-spline
// surface needs the solid modeler and throws.
using Autodesk.DesignScript.Interfaces;

namespace GeometryKernel
{
    public sealed class TSplineInitialSymmetryEntity : Entity, ITSplineInitialSymmetryEntity
    {
        internal TSplineInitialSymmetryEntity(bool xAxis, bool yAxis, bool zAxis) { XAxis = xAxis; YAxis = yAxis; ZAxis = zAxis; }
        public bool XAxis { get; }
        public bool YAxis { get; }
        public bool ZAxis { get; }
    }

    public sealed partial class GeometryFactory
    {
        public ITSplineInitialSymmetryEntity TSplineInitialSymmetryByAxial(bool xAxis, bool yAxis, bool zAxis) { return new TSplineInitialSymmetryEntity(xAxis, yAxis, zAxis); }
        /// <summary>
        /// Reading a T-spline surface, from TSM text here or from a TSM file on the next line,
        /// throws in this stub, whereas the geometry library builds the surface from that content.
        /// </summary>
        public ITSplineSurfaceEntity DeserializeFromTSM(string content, double scaleFactor, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity LoadTSM(string filePath, double scaleFactor, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        /// <summary>
        /// Each T-spline builder from here on throws in this stub, whereas the geometry library
        /// returns a T-spline surface. This covers surfaces built from lines, pipes, boxes,
        /// combined surfaces, cones, cylinders, extrusions, nurbs surfaces, planes, quadballs,
        /// revolves, spheres, sweeps and tori.
        /// </summary>
        public ITSplineSurfaceEntity TSplineSurfaceBuildFromLines(ICurveEntity[] lines, int maxFaceValence, double snappingTolerance, bool creaseOuterVertices, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceBuildPipes(ICurveEntity[] curves, double defaultRadius, double snappingTolerance, int[] segmentsCount, bool autoHandleStart, bool autoHandleEnd, double[] startRotations, double[] endRotations, double[] startRadii, double[] endRadii, double[] startPositions, double[] endPositions, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceBuildPipes(ICurveEntity[] curves, double defaultRadius, double snappingTolerance, int[] segmentsCount, double[] endRotations, double[] endRadii, double[] endPercentage, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByBoxCorners(IPointEntity lowPoint, IPointEntity highPoint, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByBoxLengths(ICoordinateSystemEntity cs, double width, double length, double height, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByBoxLengths(IPointEntity origin, double width, double length, double height, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByBoxLengths(double width, double length, double height, int xSpans, int ySpans, int zSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByCombinedTSplineSurfaces(ITSplineSurfaceEntity[] tSplineSurfaces) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByConeCoordinateSystemHeightRadii(ICoordinateSystemEntity cs, double height, double startRadius, double endRadius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByConeCoordinateSystemHeightRadius(ICoordinateSystemEntity cs, double height, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByConePointsRadii(IPointEntity startPoint, IPointEntity endPoint, double startRadius, double endRadius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByConePointsRadius(IPointEntity startPoint, IPointEntity endPoint, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByCylinderPointsRadius(IPointEntity startPoint, IPointEntity endPoint, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByCylinderRadiusHeight(ICoordinateSystemEntity cs, double radius, double height, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByExtrude(ICurveEntity curve, IVectorEntity direction, double frontDistance, double backDistance, int frontSpans, int backSpans, int profileSpans, bool uniform, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByNurbsSurfaceCurvature(INurbsSurfaceEntity nurbsSurface, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByNurbsSurfaceUniform(INurbsSurfaceEntity nurbsSurface, int uSpans, int vSpans, bool uUseArcLen, bool vUseArcLen, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByPlaneBestFitThroughPoints(IPointEntity[] points, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByPlaneLineAndPoint(ILineEntity line, IPointEntity point, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByPlaneOriginNormal(IPointEntity origin, IVectorEntity normal, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByPlaneOriginNormalXAxis(IPointEntity origin, IVectorEntity normal, IVectorEntity xAxis, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByPlaneOriginXAxisYAxis(IPointEntity origin, IVectorEntity xAxis, IVectorEntity yAxis, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByPlaneThreePoints(IPointEntity p1, IPointEntity p2, IPointEntity p3, IPointEntity minCorner, IPointEntity maxCorner, int xSpans, int ySpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByQuadballCenterRadius(IPointEntity center, double radius, int spans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByQuadballCoordinateSystemRadius(ICoordinateSystemEntity cs, double radius, int spans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByRevolve(ICurveEntity profile, IPointEntity axisOrigin, IVectorEntity axisDirection, double startAngle, double sweepAngle, int radialSpans, int axialSpans, bool uniform, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceBySphereBestFit(IPointEntity[] points, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceBySphereCenterPointRadius(IPointEntity centerPoint, double radius, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceBySphereFourPoints(IPointEntity[] points, int radiusSpans, int heightSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceBySweep(ICurveEntity profile, ICurveEntity path, bool parallel, int pathSpans, int profileSpans, bool pathUniform, bool profileUniform, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByTorusCenterRadii(IPointEntity center, double innerRadius, double outerRadius, int innerRadiusSpans, int outerRadiusSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public ITSplineSurfaceEntity TSplineSurfaceByTorusCoordinateSystemRadii(ICoordinateSystemEntity cs, double innerRadius, double outerRadius, int innerRadiusSpans, int outerRadiusSpans, ITSplineInitialSymmetryEntity symmetry, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        /// <summary>
        /// Loading TSS files and saving or serializing to TSM or TSS also throw in this stub, while
        /// the geometry library reads and writes these formats.
        /// </summary>
        public ITSplineSurfaceEntity[] LoadTSS(string fileName, double scaleFactor, bool inSmoothMode) { throw Entity.NotModeled("A T-spline surface"); }
        public string SaveTSM(ITSplineSurfaceEntity tSplineSurface, string filePath, double scaleFactor) { throw Entity.NotModeled("A T-spline surface"); }
        public string SaveTSS(ITSplineSurfaceEntity[] tSplineSurfaces, string filePath, double scaleFactor) { throw Entity.NotModeled("A T-spline surface"); }
        public string SerializeAsTSM(ITSplineSurfaceEntity tSplineSurface, double scaleFactor) { throw Entity.NotModeled("A T-spline surface"); }
    }
}
