// Stand-in for the steel engine's solid modeler interface (Autodesk.AdvanceSteel.Modeler): the body
// operations the engine asks of a modeler that a host program provides, and the factory that makes one.
using System;
using Autodesk.AdvanceSteel.Geometry;

namespace Autodesk.AdvanceSteel.Modeler
{
    /// <summary>
    /// Only declarations: IModelerFactory.newModeler hands out an IModeler, whose body operations
    /// report success through ErrorCode, with results such as intersections, extents and contours
    /// coming back through out parameters.
    /// </summary>
    public enum ErrorCode
    {
        NoError = 0,
        InvalidInput = 1,
    }

    public interface IModelerFactory
    {
        IModeler newModeler();
    }

    public interface IModeler
    {
        ErrorCode CreateExtrusion(Polyline3d polyline, Vector3d normal, Vector3d extrusionVector);
        ErrorCode CreateExtrusion(Polyline3d outerContour, Polyline3d[] innerContours, Vector3d normal, Vector3d extrusionVector);
        ErrorCode CreateExtrusion(Polyline3d outerContour, Polyline3d extrusionPath, Vector3d normal);
        ErrorCode CreateExtrusion(Polyline3d startContour, Polyline3d endContour, Polyline3d extrusionPath);
        ErrorCode CreateExtrusion(Polyline3d polygon, Polyline3d[] innerContours, Polyline3d extrusionPath, Vector3d polygonNormal);
        ErrorCode CreateRevolution(Polyline3d contour, Point3d axisPoint, Vector3d axisDirection, double dAngle, int nNumSegmentForFullCircleApprox);
        ErrorCode CreateCylinder(Point3d axisStart, Point3d axisEnd, double radius, int approx);
        ErrorCode CreateCylinder(Point3d axisStart, Point3d axisEnd, Vector3d baseNormal, double radius, int approx);
        ErrorCode Slice(Plane plane);
        ErrorCode SectionAt(Plane cutPlane);
        ErrorCode Subtract(IModeler other);
        ErrorCode Add(IModeler other);
        ErrorCode Intersect(IModeler other);
        ErrorCode IntersectWith(Line3d line, out Point3d[] intersections);
        ErrorCode IntersectWith(CircArc3d arc, out Point3d[] intersections);
        bool IsNull();
        int FaceCount { get; }
        int VertexCount { get; }
        Point3d[] Vertices { get; }
        double Volume { get; }
        Point3d GravityCenter { get; }
        IModeler Copy();
        IModeler Copy(Guid uid);
        ErrorCode TransformBy(Matrix3d matrix);
        ErrorCode SetTag(Guid id, int bodyIndex);
        ErrorCode GetGeomExtents(out Extents extents);
        ErrorCode GetExtremeVertices(Vector3d dir, out Point3d minPoint, out Point3d maxPoint);
        ErrorCode DetectOuterContoursOnPlane(Plane plane, out Polyline3d[] polyContours, Tol tol, bool bCodir, double dThickness,
            Point3d[] correlationRecommendedStart, bool bCheckWeldingPrep);
        ErrorCode GetClosestPointTo(Point3d pt, out Point3d closestPoint);
        ErrorCode GetNormalFacesVertices(Vector3d normal, out Point3d[][] pts, Tol tol);
        bool getTopologicalInformationAt(Point3d pt, Tol tol, out LineSeg3d edge, out Plane plMainFace, out Plane plPartnerFace);
    }
}
