// Stand-in for the geometry kernel's host interfaces (Autodesk.DesignScript.Interfaces): the entity
// contracts the geometry library wraps and the factory that makes them. Only the members the library calls.
using System;

namespace Autodesk.DesignScript.Interfaces
{
    public interface IDesignScriptEntity : IDisposable
    {
        object Owner { get; }
        void SetOwner(object owner);
    }

    public interface IGeometryEntity : IDesignScriptEntity { }

    public interface IVectorEntity : IDesignScriptEntity
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
        double Length { get; }
        IVectorEntity Scale(double amount);
    }

    public interface IUVEntity : IDesignScriptEntity { }

    public interface IPointEntity : IGeometryEntity
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
        IVectorEntity AsVector();
        IPointEntity Add(IVectorEntity vector);
        IPointEntity Subtract(IVectorEntity vector);
        IGeometryEntity[] Project(IGeometryEntity baseGeometry, IVectorEntity projectionDirection);
    }

    public interface IPlaneEntity : IGeometryEntity
    {
        IPointEntity Origin { get; }
        IVectorEntity Normal { get; }
    }

    public interface ICoordinateSystemEntity : IDesignScriptEntity
    {
        bool IsSingular { get; }
        bool IsScaledOrtho { get; }
        bool IsUniscaledOrtho { get; }
        double Determinant { get; }
        IPointEntity Origin { get; }
        IVectorEntity XAxis { get; }
        IVectorEntity YAxis { get; }
        IVectorEntity ZAxis { get; }
        double XScaleFactor { get; }
        double YScaleFactor { get; }
        double ZScaleFactor { get; }
        IPlaneEntity XYPlane { get; }
        IPlaneEntity YZPlane { get; }
        IPlaneEntity ZXPlane { get; }
        ICoordinateSystemEntity Inverse();
        IDesignScriptEntity Mirror(IPlaneEntity mirrorPlane);
        ICoordinateSystemEntity PostMultiplyBy(ICoordinateSystemEntity other);
        ICoordinateSystemEntity PreMultiplyBy(ICoordinateSystemEntity other);
        IVectorEntity ScaleFactor();
        bool IsEqualTo(ICoordinateSystemEntity other);
        IDesignScriptEntity Translate(double x, double y, double z);
        IDesignScriptEntity Translate(IVectorEntity direction);
        IDesignScriptEntity Translate(IVectorEntity direction, double distance);
        IDesignScriptEntity Transform(ICoordinateSystemEntity coordinateSystem);
        IDesignScriptEntity TransformFromTo(ICoordinateSystemEntity from, ICoordinateSystemEntity to);
        IDesignScriptEntity Rotate(IPointEntity origin, IVectorEntity axis, double degrees);
        IDesignScriptEntity Rotate(IPlaneEntity plane, double degrees);
        IDesignScriptEntity Scale(double amount);
        IDesignScriptEntity Scale(double x, double y, double z);
        IDesignScriptEntity Scale(IPlaneEntity plane, double x, double y, double z);
        IDesignScriptEntity Scale(IPointEntity basePoint, IPointEntity from, IPointEntity to);
        IDesignScriptEntity Scale1D(IPointEntity basePoint, IPointEntity from, IPointEntity to);
        IDesignScriptEntity Scale2D(IPlaneEntity basePlane, IPointEntity from, IPointEntity to);
    }

    public interface IBoundingBoxEntity : IDesignScriptEntity
    {
        IPointEntity MinPoint { get; }
        IPointEntity MaxPoint { get; }
        ICoordinateSystemEntity ContextCoordinateSystem { get; }
        IBoundingBoxEntity Intersection(IBoundingBoxEntity other);
        bool Intersects(IBoundingBoxEntity other);
        bool IsEmpty();
        bool Contains(IPointEntity point);
        ICuboidEntity ToCuboid();
        IPolySurfaceEntity ToPolySurface();
    }

    public interface ICurveEntity : IGeometryEntity
    {
        double Length { get; }
        bool IsPlanar { get; }
        bool IsClosed { get; }
        IPointEntity StartPoint { get; }
        IPointEntity EndPoint { get; }
        IVectorEntity Normal { get; }
        IPointEntity PointAtParameter(double param);
        IVectorEntity TangentAtParameter(double param);
        IVectorEntity NormalAtParameter(double param);
        IVectorEntity NormalAtParameter(double param, bool side);
        ICoordinateSystemEntity CoordinateSystemAtParameter(double param);
        ICoordinateSystemEntity HorizontalFrameAtParameter(double param);
        IPlaneEntity PlaneAtParameter(double param);
        IPointEntity PointAtSegmentLength(double segmentLength);
        IPointEntity PointAtDistance(double segmentLength);
        IPointEntity[] PointsAtEqualSegmentLength(int divisions);
        IPointEntity[] PointsAtEqualChordLength(int divisions);
        IPointEntity PointAtChordLength(double chordLength, double parameterLocation, bool forward);
        IPointEntity[] PointsAtSegmentLengthFromPoint(IPointEntity point, double segmentLength);
        IPointEntity[] PointsAtChordLengthFromPoint(IPointEntity point, double chordLength);
        ICoordinateSystemEntity CoordinateSystemAtSegmentLength(double segmentLength);
        ICoordinateSystemEntity CoordinateSystemAtDistance(double segmentLength);
        IPlaneEntity PlaneAtSegmentLength(double segmentLength);
        IPlaneEntity PlaneAtDistance(double segmentLength);
        double SegmentLengthAtParameter(double parameter);
        double DistanceAtParameter(double param);
        double ParameterAtSegmentLength(double segmentLength);
        double ParameterAtDistance(double segmentLength);
        double ParameterAtChordLength(double chordLength, double parameter, bool forward);
        double StartParameter();
        double EndParameter();
        double SegmentLengthBetweenParameters(double startParam, double endParam);
        double LengthBetweenParameters(double startParam, double endParam);
        double ParameterAtPoint(IPointEntity point);
        ICurveEntity Reverse();
        ICurveEntity Offset(double distance);
        ICurveEntity[] OffsetMany(double signedDistance, IVectorEntity planeNormal);
        ICurveEntity PullOntoPlane(IPlaneEntity plane);
        ICurveEntity PullOntoSurface(ISurfaceEntity surface);
        ICurveEntity[] DivideEqually(int divisions);
        ICurveEntity[] DivideByDistance(int divisions);
        ICurveEntity[] DivideByLengthFromParameter(double length, double parameter);
        ICurveEntity[] DivideByDistanceFromParameter(double distance, double parameter);
        ICurveEntity TrimByStartParameter(double startParameter);
        ICurveEntity ParameterTrimStart(double startParameter);
        ICurveEntity TrimByEndParameter(double endParameter);
        ICurveEntity ParameterTrimEnd(double endParameter);
        ICurveEntity TrimByParameter(double startParameter, double endParameter);
        ICurveEntity ParameterTrim(double startParameter, double endParameter);
        ICurveEntity[] TrimInteriorByParameter(double startParameter, double endParameter);
        ICurveEntity[] ParameterTrimInterior(double startParameter, double endParameter);
        ICurveEntity[] TrimSegmentsByParameter(double[] parameters);
        ICurveEntity[] TrimSegmentsByParameter(double[] parameters, bool discardEvenSegments);
        ICurveEntity[] ParameterTrimSegments(double[] parameters);
        ICurveEntity[] SplitByParameter(double parameter);
        ICurveEntity[] SplitByParameter(double[] parameters);
        ICurveEntity[] ParameterSplit(double parameter);
        ICurveEntity[] ParameterSplit(double[] parameters);
        ICurveEntity[] SplitByPoints(IPointEntity[] points);
        IPolyCurveEntity Join(ICurveEntity[] curves);
        IPolyCurveEntity Join(ICurveEntity curve);
        ISurfaceEntity Extrude(double distance);
        ISurfaceEntity Extrude(IVectorEntity direction);
        ISurfaceEntity Extrude(IVectorEntity direction, double distance);
        ISolidEntity ExtrudeAsSolid(double distance);
        ISolidEntity ExtrudeAsSolid(IVectorEntity direction);
        ISolidEntity ExtrudeAsSolid(IVectorEntity direction, double distance);
        ICurveEntity Extend(double distance, IPointEntity pickSide);
        ICurveEntity ExtendStart(double distance);
        ICurveEntity ExtendEnd(double distance);
        ICurveEntity[] ApproximateWithArcAndLineSegments();
        INurbsCurveEntity ToNurbsCurve();
        ISurfaceEntity Patch();
        IGeometryEntity[] Project(IGeometryEntity baseGeometry, IVectorEntity projectionDirection);
        ISurfaceEntity SweepAsSurface(ICurveEntity path);
        ISolidEntity SweepAsSolid(ICurveEntity path);
        ISolidEntity SweepAsSolid(ICurveEntity path, bool cutEndOff);
        ICurveEntity Simplify(double tolerance);
    }


    public interface IArcEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        double Radius { get; }
        double StartAngle { get; }
        double SweepAngle { get; }
    }

    public interface ICircleEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        double Radius { get; }
    }

    public interface IEllipseEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        IVectorEntity MajorAxis { get; }
        IVectorEntity MinorAxis { get; }
    }

    public interface IEllipseArcEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        IVectorEntity MajorAxis { get; }
        IVectorEntity MinorAxis { get; }
        double StartAngle { get; }
        double SweepAngle { get; }
        IPlaneEntity Plane { get; }
    }

    public interface INurbsCurveEntity : ICurveEntity { }

    public interface IPolyCurveEntity : ICurveEntity
    {
        IPointEntity[] Points { get; }
        int NumberOfCurves { get; }
        ICurveEntity[] Curves();
        ICurveEntity CurveAtIndex(int index, bool endOrStart);
        IPlaneEntity BasePlane();
        IPolyCurveEntity ExtendWithEllipse(double length, double radius1, double radius2, double endEllipseParameter, bool endOrStart);
        IPolyCurveEntity ExtendWithArc(double length, double radius, bool endOrStart);
        IPolyCurveEntity CloseWithLine();
        IPolyCurveEntity CloseWithLineAndTangentArcs(double radiusAtStart, double radiusAtEnd);
        ICurveEntity Offset(double signedDistance, bool extendCircular);
        ICurveEntity[] OffsetMany(double signedDistance, bool extendCircular, IVectorEntity planeNormal);
        IPolyCurveEntity Fillet(double radius, bool clockwiseCorners);
        IPolyCurveEntity Heal(double trimLength);
    }

    public interface ITopologyEntity : IGeometryEntity { }
    public interface ISurfaceEntity : ITopologyEntity { }
    public interface INurbsSurfaceEntity : ISurfaceEntity { }
    public interface IPolySurfaceEntity : ISurfaceEntity { }
    public interface IFaceEntity : IDesignScriptEntity { }
    public interface IVertexEntity : IDesignScriptEntity { }
    public interface ICoEdgeEntity : IDesignScriptEntity { }

    public interface IEdgeEntity : IDesignScriptEntity
    {
        ICurveEntity CurveGeometry { get; }
        IFaceEntity[] AdjacentFaces { get; }
        IVertexEntity StartVertex { get; }
        IVertexEntity EndVertex { get; }
        ICoEdgeEntity[] CoEdges { get; }
    }

    public interface ISolidEntity : ITopologyEntity
    {
        double Area { get; }
        double Volume { get; }
        IPointEntity Centroid();
        ISolidEntity Union(ISolidEntity solid);
        ISolidEntity UnionAll(ISolidEntity[] solids);
        ISolidEntity Difference(ISolidEntity other);
        ISolidEntity DifferenceAll(ISolidEntity[] others);
        ISolidEntity ThinShell(double internalFaceThickness, double externalFaceThickness);
        IGeometryEntity[] ProjectInputOnto(IGeometryEntity geometryToProject, IVectorEntity projectDirection);
        ISolidEntity Fillet(IEdgeEntity[] edges, double radius);
        ISolidEntity Chamfer(IEdgeEntity[] edges, double offset);
        ISolidEntity[] Separate();
        IGeometryEntity Repair();
    }

    public interface IConeEntity : ISolidEntity { }
    public interface ICuboidEntity : ISolidEntity { }

    public interface ICylinderEntity : IConeEntity
    {
        double Radius { get; }
        double Height { get; }
        IVectorEntity Axis { get; }
    }

    /// <summary>The kernel's factory of entities.</summary>
    public partial interface IGeometryFactory
    {
        IVectorEntity VectorByCoordinates(double x, double y, double z);
        IPlaneEntity PlaneXY();

        IPointEntity PointByCoordinates(double x, double y);
        IPointEntity PointByCoordinates(double x, double y, double z);
        IPointEntity PointOrigin();
        IPointEntity PointByCartesianCoordinates(ICoordinateSystemEntity cs, double x, double y, double z);
        IPointEntity PointByCylindricalCoordinates(ICoordinateSystemEntity cs, double angle, double elevation, double radius);
        IPointEntity PointBySphericalCoordinates(ICoordinateSystemEntity cs, double phi, double theta, double radius);
        IPointEntity[] PointPruneDuplicates(IPointEntity[] points, double tolerance);

        ICoordinateSystemEntity CoordinateSystemIdentity();
        ICoordinateSystemEntity CoordinateSystemByMatrix(double[] matrix);
        ICoordinateSystemEntity CoordinateSystemByOrigin(double x, double y);
        ICoordinateSystemEntity CoordinateSystemByOrigin(double x, double y, double z);
        ICoordinateSystemEntity CoordinateSystemByOrigin(IPointEntity origin);
        ICoordinateSystemEntity CoordinateSystemByPlane(IPlaneEntity plane);
        ICoordinateSystemEntity CoordinateSystemByOriginVectors(IPointEntity origin, IVectorEntity xAxis, IVectorEntity yAxis);
        ICoordinateSystemEntity CoordinateSystemByOriginVectors(IPointEntity origin, IVectorEntity xAxis, IVectorEntity yAxis, IVectorEntity zAxis);
        ICoordinateSystemEntity CoordinateSystemByCylindricalCoordinates(ICoordinateSystemEntity cs, double radius, double theta, double height);
        ICoordinateSystemEntity CoordinateSystemBySphericalCoordinates(ICoordinateSystemEntity cs, double radius, double theta, double phi);

        ICurveEntity CurveByParameterLineOnSurface(ISurfaceEntity baseSurface, IUVEntity startParams, IUVEntity endParams);
        ICurveEntity CurveByBlendBetweenCurves(ICurveEntity curve1, ICurveEntity curve2, bool endOrStart1, bool endOrStart2, bool isG2Continuous);
        ICurveEntity CurveByIsoCurveOnSurface(ISurfaceEntity baseSurface, int direction, double parameter);

        IArcEntity ArcByThreePoints(IPointEntity firstPoint, IPointEntity secondPoint, IPointEntity thirdPoint);
        IArcEntity ArcByCenterPointRadiusAngle(IPointEntity center, double radius, double startAngle, double endAngle, IVectorEntity normal);
        IArcEntity ArcByCenterPointStartPointSweepAngle(IPointEntity centerPoint, IPointEntity startPoint, double sweepAngle, IVectorEntity normal);
        IArcEntity ArcByCenterPointStartPointEndPoint(IPointEntity centerPoint, IPointEntity startPoint, IPointEntity endPoint);
        IArcEntity ArcByFillet(ICurveEntity curve1, ICurveEntity curve2, double radius);
        IArcEntity ArcByFilletTangentToCurve(ICurveEntity curve1, ICurveEntity curveTangentTo, ICurveEntity curve2);
        IArcEntity ArcByBestFitThroughPoints(IPointEntity[] points);
        IArcEntity[] ArcByStartEndAndTangencies(IPointEntity point1, IVectorEntity vector1, IPointEntity point2, IVectorEntity vector2);
        IArcEntity ArcByStartPointEndPointStartTangent(IPointEntity startPoint, IPointEntity endPoint, IVectorEntity startTangent);

        ICircleEntity CircleByCenterPointRadius(IPointEntity centerPoint, double radius);
        ICircleEntity CircleByCenterPointRadiusNormal(IPointEntity centerPoint, double radius, IVectorEntity normal);
        ICircleEntity CircleByPlaneRadius(IPlaneEntity plane, double radius);
        ICircleEntity CircleByThreePoints(IPointEntity p1, IPointEntity p2, IPointEntity p3);
        ICircleEntity CircleByBestFitThroughPoints(IPointEntity[] points);

        IEllipseEntity EllipseByOriginRadii(IPointEntity origin, double xAxisRadius, double yAxisRadius);
        IEllipseEntity EllipseByOriginVectors(IPointEntity origin, IVectorEntity xAxisRadius, IVectorEntity yAxisRadius);
        IEllipseEntity EllipseByCoordinateSystemRadii(ICoordinateSystemEntity origin, double xAxisRadius, double yAxisRadius);
        IEllipseEntity EllipseByPlaneRadii(IPlaneEntity plane, double xAxisRadius, double yAxisRadius);
        IEllipseArcEntity EllipseArcByPlaneRadiiAngles(IPlaneEntity plane, double xRadius, double yRadius, double startAngle, double sweepAngle);
        IEllipseArcEntity EllipseArcByPlaneRadiiStartAngleSweepAngle(IPlaneEntity plane, double xRadius, double yRadius, double startAngle, double sweepAngle);

        IPolyCurveEntity PolyCurveByJoinedCurves(ICurveEntity[] curves, double joinTolerance);
        IPolyCurveEntity PolyCurveByJoinedCurves(ICurveEntity[] curves, double joinTolerance, bool trimCurves, double trimLength);
        IPolyCurveEntity[] PolyCurveByGroupedCurves(ICurveEntity[] curves, double joinTolerance);
        IPolyCurveEntity[] PolyCurveByGroupedCurves(ICurveEntity[] curves, double joinTolerance, bool trimCurves, double trimLength);
        IPolyCurveEntity PolyCurveByPoints(IPointEntity[] points, bool connectLastToFirst);
        IPolyCurveEntity PolyCurveByThickeningCurve(ICurveEntity curve, double thickness, IVectorEntity normal);
        IPolyCurveEntity PolyCurveByThickeningCurveNormal(ICurveEntity curve, double thickness, IVectorEntity normal);

        IBoundingBoxEntity BoundingBoxByCorners(IPointEntity min, IPointEntity max);
        IBoundingBoxEntity BoundingBoxByCornersCoordinateSystem(IPointEntity min, IPointEntity max, ICoordinateSystemEntity cs);
        IBoundingBoxEntity BoundingBoxByGeometry(IGeometryEntity geometry);
        IBoundingBoxEntity BoundingBoxByGeometry(IGeometryEntity[] geometry);
        IBoundingBoxEntity BoundingBoxByGeometryCoordinateSystem(IGeometryEntity geometry, ICoordinateSystemEntity cs);
        IBoundingBoxEntity BoundingBoxByGeometryCoordinateSystem(IGeometryEntity[] geometry, ICoordinateSystemEntity cs);
        IBoundingBoxEntity BoundingBoxByMinimumVolume(IGeometryEntity[] geometry);

        ICylinderEntity CylinderByRadiusHeight(ICoordinateSystemEntity cs, double radius, double height);
        ICylinderEntity CylinderByPointsRadius(IPointEntity startPoint, IPointEntity endPoint, double radius);

        ISolidEntity SolidByJoinedSurfaces(ISurfaceEntity[] surfaces);
        ISolidEntity SolidByLoft(ICurveEntity[] crossSections);
        ISolidEntity SolidByLoft(ICurveEntity[] crossSections, ICurveEntity guideCurve);
        ISolidEntity SolidByLoft(ICurveEntity[] crossSections, ICurveEntity[] guideCurves);
        ISolidEntity SolidByRuledLoft(IPolyCurveEntity[] crossSections, bool checkAndRepair);
        ISolidEntity SolidBySweep(ICurveEntity profile, ICurveEntity path);
        ISolidEntity SolidBySweep(ICurveEntity profile, ICurveEntity path, bool cutEndOff);
        ISolidEntity SolidBySweep2Rails(ICurveEntity path, ICurveEntity guideRail, ICurveEntity profile);
        ISolidEntity SolidByRevolve(ICurveEntity profile, IPointEntity axisOrigin, IVectorEntity axisDirection, double startAngle, double sweepAngle);
        ISolidEntity SolidByUnion(ISolidEntity[] solids);
    }
}
