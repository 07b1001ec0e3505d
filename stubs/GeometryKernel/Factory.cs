// Stand-in for the geometry kernel's entity factory (part of the solid modeler that the geometry library
// hosts its entities in): points, vectors, planes, coordinate systems, arcs, circles and bounding boxes are
// made with real maths; ellipses, polycurves, surfaces and solids need the solid modeler and throw.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;

namespace GeometryKernel
{
    public sealed partial class GeometryFactory : IGeometryFactory
    {
        private static VectorEntity P(IPointEntity p) { return PointEntity.Of(p); }
        private static VectorEntity V(IVectorEntity v) { return v == null ? null : VectorEntity.Of(v); }
        private static Affine Frame(ICoordinateSystemEntity cs) { return CoordinateSystemEntity.Of(cs).Frame; }
        private static readonly VectorEntity WorldZ = new VectorEntity(0, 0, 1);
        private static double Degrees(double radians) { return radians * 180 / Math.PI; }
        private static double Radians(double degrees) { return degrees * Math.PI / 180; }

        public IVectorEntity VectorByCoordinates(double x, double y, double z) { return new VectorEntity(x, y, z); }
        public IPlaneEntity PlaneXY() { return new PlaneEntity(new VectorEntity(0, 0, 0), WorldZ, new VectorEntity(1, 0, 0)); }

        public IPointEntity PointByCoordinates(double x, double y) { return new PointEntity(x, y, 0); }
        public IPointEntity PointByCoordinates(double x, double y, double z) { return new PointEntity(x, y, z); }
        public IPointEntity PointOrigin() { return new PointEntity(0, 0, 0); }
        public IPointEntity PointByCartesianCoordinates(ICoordinateSystemEntity cs, double x, double y, double z) { return new PointEntity(Frame(cs).ApplyPoint(new VectorEntity(x, y, z))); }

        /// <summary>Angle (degrees) about the system's Z axis from its X axis, height along Z, distance from the axis.</summary>
        public IPointEntity PointByCylindricalCoordinates(ICoordinateSystemEntity cs, double angle, double elevation, double radius)
        {
            double a = Radians(angle);
            return PointByCartesianCoordinates(cs, radius * Math.Cos(a), radius * Math.Sin(a), elevation);
        }

        /// <summary>phi (degrees) from the system's Z axis, theta (degrees) about Z from its X axis, distance from the origin.</summary>
        public IPointEntity PointBySphericalCoordinates(ICoordinateSystemEntity cs, double phi, double theta, double radius)
        {
            double p = Radians(phi), t = Radians(theta);
            return PointByCartesianCoordinates(cs, radius * Math.Sin(p) * Math.Cos(t), radius * Math.Sin(p) * Math.Sin(t), radius * Math.Cos(p));
        }

        /// <summary>The points in order, leaving out each one within the tolerance of a point kept before it.</summary>
        public IPointEntity[] PointPruneDuplicates(IPointEntity[] points, double tolerance)
        {
            var kept = new List<IPointEntity>();
            foreach (IPointEntity point in points)
                if (!kept.Any(k => P(k).Minus(P(point)).Length <= tolerance)) kept.Add(point);
            return kept.ToArray();
        }

        public ICoordinateSystemEntity CoordinateSystemIdentity() { return new CoordinateSystemEntity(Affine.Identity); }

        /// <summary>Sixteen values of a 4x4 matrix, row by row: the X, Y and Z axes, then the origin.</summary>
        public ICoordinateSystemEntity CoordinateSystemByMatrix(double[] matrix)
        {
            if (matrix == null || matrix.Length != 16) throw new ArgumentException("A coordinate system matrix has 16 values.", nameof(matrix));
            Func<int, VectorEntity> row = i => new VectorEntity(matrix[4 * i], matrix[4 * i + 1], matrix[4 * i + 2]);
            return new CoordinateSystemEntity(new Affine(row(0), row(1), row(2), row(3)));
        }

        public ICoordinateSystemEntity CoordinateSystemByOrigin(double x, double y) { return CoordinateSystemByOrigin(x, y, 0); }
        public ICoordinateSystemEntity CoordinateSystemByOrigin(double x, double y, double z) { return new CoordinateSystemEntity(Affine.Translation(new VectorEntity(x, y, z))); }
        public ICoordinateSystemEntity CoordinateSystemByOrigin(IPointEntity origin) { return new CoordinateSystemEntity(Affine.Translation(P(origin))); }

        public ICoordinateSystemEntity CoordinateSystemByPlane(IPlaneEntity plane)
        {
            PlaneEntity p = PlaneEntity.Of(plane);
            return new CoordinateSystemEntity(new Affine(p.U, p.W, p.N, p.O));
        }

        /// <summary>Z is X x Y; Y is made square to X within their plane.</summary>
        public ICoordinateSystemEntity CoordinateSystemByOriginVectors(IPointEntity origin, IVectorEntity xAxis, IVectorEntity yAxis)
        {
            VectorEntity x = V(xAxis).Normalized(), z = x.Cross(V(yAxis));
            if (z.IsZero) throw new ArgumentException("The X and Y axes are parallel.");
            z = z.Normalized();
            return new CoordinateSystemEntity(new Affine(x, z.Cross(x), z, P(origin)));
        }

        public ICoordinateSystemEntity CoordinateSystemByOriginVectors(IPointEntity origin, IVectorEntity xAxis, IVectorEntity yAxis, IVectorEntity zAxis)
        {
            return new CoordinateSystemEntity(new Affine(V(xAxis), V(yAxis), V(zAxis), P(origin)));
        }

        public ICoordinateSystemEntity CoordinateSystemByCylindricalCoordinates(ICoordinateSystemEntity cs, double radius, double theta, double height)
        {
            Affine f = Frame(cs);
            return new CoordinateSystemEntity(new Affine(f.X, f.Y, f.Z, P(PointByCylindricalCoordinates(cs, theta, height, radius))));
        }

        public ICoordinateSystemEntity CoordinateSystemBySphericalCoordinates(ICoordinateSystemEntity cs, double radius, double theta, double phi)
        {
            Affine f = Frame(cs);
            return new CoordinateSystemEntity(new Affine(f.X, f.Y, f.Z, P(PointBySphericalCoordinates(cs, phi, theta, radius))));
        }

        /// <summary>
        /// In this stub every curve made on or between other geometry (a parameter line on a
        /// surface, a blend between curves, an isocurve) throws instead of returning a curve,
        /// unlike the real kernel, which builds these curves.
        /// </summary>
        public ICurveEntity CurveByParameterLineOnSurface(ISurfaceEntity baseSurface, IUVEntity startParams, IUVEntity endParams) { throw Entity.NotModeled("A curve on a surface"); }
        public ICurveEntity CurveByBlendBetweenCurves(ICurveEntity curve1, ICurveEntity curve2, bool endOrStart1, bool endOrStart2, bool isG2Continuous) { throw Entity.NotModeled("A blend curve"); }
        public ICurveEntity CurveByIsoCurveOnSurface(ISurfaceEntity baseSurface, int direction, double parameter) { throw Entity.NotModeled("An isocurve"); }

        /// <summary>The circle through three points: its centre, radius and the plane's normal (a x b of the
        /// two chords from the first point), with the sweep that runs from the first point through the second to the third.</summary>
        private static RoundEntity Through(VectorEntity p1, VectorEntity p2, VectorEntity p3, bool circle)
        {
            VectorEntity a = p2.Minus(p1), b = p3.Minus(p1), n = a.Cross(b);
            if (n.IsZero) throw new ArgumentException("The three points lie on one line.");
            VectorEntity center = p1.Plus(b.Times(a.Dot(a)).Cross(n).Plus(n.Cross(a).Times(b.Dot(b))).Times(1 / (2 * n.Dot(n))));
            double radius = p1.Minus(center).Length;
            VectorEntity u = p1.Minus(center);
            if (circle) return new CircleEntity(center, radius, n, u);
            VectorEntity w = n.Normalized().Cross(u.Normalized());
            VectorEntity e = p3.Minus(center);
            double sweep = (Degrees(Math.Atan2(e.Dot(w), e.Dot(u.Normalized()))) + 360) % 360;
            return new ArcEntity(center, radius, n, u, 0, sweep);
        }

        public IArcEntity ArcByThreePoints(IPointEntity firstPoint, IPointEntity secondPoint, IPointEntity thirdPoint) { return (IArcEntity)Through(P(firstPoint), P(secondPoint), P(thirdPoint), false); }

        /// <summary>Angles in degrees from the plane's reference axis (world X made square to the normal).</summary>
        public IArcEntity ArcByCenterPointRadiusAngle(IPointEntity center, double radius, double startAngle, double endAngle, IVectorEntity normal)
        {
            return new ArcEntity(P(center), radius, V(normal) ?? WorldZ, null, startAngle, endAngle - startAngle);
        }

        public IArcEntity ArcByCenterPointStartPointSweepAngle(IPointEntity centerPoint, IPointEntity startPoint, double sweepAngle, IVectorEntity normal)
        {
            VectorEntity c = P(centerPoint), u = P(startPoint).Minus(c);
            return new ArcEntity(c, u.Length, V(normal) ?? WorldZ, u, 0, sweepAngle);
        }

        /// <summary>From the start point counter-clockwise about (start - centre) x (end - centre) to the end
        /// point's direction; the radius is the start point's distance.</summary>
        public IArcEntity ArcByCenterPointStartPointEndPoint(IPointEntity centerPoint, IPointEntity startPoint, IPointEntity endPoint)
        {
            VectorEntity c = P(centerPoint), u = P(startPoint).Minus(c), e = P(endPoint).Minus(c), n = u.Cross(e);
            if (n.IsZero) throw new ArgumentException("The centre, start and end points lie on one line.");
            double sweep = Degrees(Math.Acos(Math.Max(-1, Math.Min(1, u.Normalized().Dot(e.Normalized())))));
            return new ArcEntity(c, u.Length, n, u, 0, sweep);
        }

        /// <summary>
        /// Fillet, best-fit, biarc and tangent arcs (this method and the four after it) all throw
        /// in this stub, unlike the real kernel, which computes them from the given curves, points
        /// and tangents.
        /// </summary>
        public IArcEntity ArcByFillet(ICurveEntity curve1, ICurveEntity curve2, double radius) { throw Entity.NotModeled("A fillet arc"); }
        public IArcEntity ArcByFilletTangentToCurve(ICurveEntity curve1, ICurveEntity curveTangentTo, ICurveEntity curve2) { throw Entity.NotModeled("A fillet arc"); }
        public IArcEntity ArcByBestFitThroughPoints(IPointEntity[] points) { throw Entity.NotModeled("A best-fit arc"); }
        public IArcEntity[] ArcByStartEndAndTangencies(IPointEntity point1, IVectorEntity vector1, IPointEntity point2, IVectorEntity vector2) { throw Entity.NotModeled("A biarc"); }
        public IArcEntity ArcByStartPointEndPointStartTangent(IPointEntity startPoint, IPointEntity endPoint, IVectorEntity startTangent) { throw Entity.NotModeled("A tangent arc"); }

        public ICircleEntity CircleByCenterPointRadius(IPointEntity centerPoint, double radius) { return new CircleEntity(P(centerPoint), radius, WorldZ); }
        public ICircleEntity CircleByCenterPointRadiusNormal(IPointEntity centerPoint, double radius, IVectorEntity normal) { return new CircleEntity(P(centerPoint), radius, V(normal) ?? WorldZ); }
        public ICircleEntity CircleByPlaneRadius(IPlaneEntity plane, double radius) { PlaneEntity p = PlaneEntity.Of(plane); return new CircleEntity(p.O, radius, p.N, p.U); }
        public ICircleEntity CircleByThreePoints(IPointEntity p1, IPointEntity p2, IPointEntity p3) { return (ICircleEntity)Through(P(p1), P(p2), P(p3), true); }
        /// <summary>
        /// A best-fit circle through points throws in this stub, unlike the real kernel, which fits
        /// a circle to the points.
        /// </summary>
        public ICircleEntity CircleByBestFitThroughPoints(IPointEntity[] points) { throw Entity.NotModeled("A best-fit circle"); }

        /// <summary>
        /// Every ellipse and ellipse-arc constructor throws in this stub, unlike the real kernel,
        /// which builds the ellipse from the given origin, plane or coordinate system and radii.
        /// </summary>
        public IEllipseEntity EllipseByOriginRadii(IPointEntity origin, double xAxisRadius, double yAxisRadius) { throw Entity.NotModeled("An ellipse"); }
        public IEllipseEntity EllipseByOriginVectors(IPointEntity origin, IVectorEntity xAxisRadius, IVectorEntity yAxisRadius) { throw Entity.NotModeled("An ellipse"); }
        public IEllipseEntity EllipseByCoordinateSystemRadii(ICoordinateSystemEntity origin, double xAxisRadius, double yAxisRadius) { throw Entity.NotModeled("An ellipse"); }
        public IEllipseEntity EllipseByPlaneRadii(IPlaneEntity plane, double xAxisRadius, double yAxisRadius) { throw Entity.NotModeled("An ellipse"); }
        public IEllipseArcEntity EllipseArcByPlaneRadiiAngles(IPlaneEntity plane, double xRadius, double yRadius, double startAngle, double sweepAngle) { throw Entity.NotModeled("An ellipse arc"); }
        public IEllipseArcEntity EllipseArcByPlaneRadiiStartAngleSweepAngle(IPlaneEntity plane, double xRadius, double yRadius, double startAngle, double sweepAngle) { throw Entity.NotModeled("An ellipse arc"); }

        /// <summary>
        /// Joining, grouping or thickening curves into polycurves, and making a polycurve from
        /// points, all throw in this stub, unlike the real kernel, which returns the polycurve or
        /// polycurves.
        /// </summary>
        public IPolyCurveEntity PolyCurveByJoinedCurves(ICurveEntity[] curves, double joinTolerance) { throw Entity.NotModeled("A polycurve"); }
        public IPolyCurveEntity PolyCurveByJoinedCurves(ICurveEntity[] curves, double joinTolerance, bool trimCurves, double trimLength) { throw Entity.NotModeled("A polycurve"); }
        public IPolyCurveEntity[] PolyCurveByGroupedCurves(ICurveEntity[] curves, double joinTolerance) { throw Entity.NotModeled("A polycurve"); }
        public IPolyCurveEntity[] PolyCurveByGroupedCurves(ICurveEntity[] curves, double joinTolerance, bool trimCurves, double trimLength) { throw Entity.NotModeled("A polycurve"); }
        public IPolyCurveEntity PolyCurveByPoints(IPointEntity[] points, bool connectLastToFirst) { throw Entity.NotModeled("A polycurve"); }
        public IPolyCurveEntity PolyCurveByThickeningCurve(ICurveEntity curve, double thickness, IVectorEntity normal) { throw Entity.NotModeled("A polycurve"); }
        public IPolyCurveEntity PolyCurveByThickeningCurveNormal(ICurveEntity curve, double thickness, IVectorEntity normal) { throw Entity.NotModeled("A polycurve"); }

        public IBoundingBoxEntity BoundingBoxByCorners(IPointEntity min, IPointEntity max) { return BoundingBoxEntity.ByCorners(P(min), P(max), null); }

        /// <summary>The corners are read in the given coordinate system.</summary>
        public IBoundingBoxEntity BoundingBoxByCornersCoordinateSystem(IPointEntity min, IPointEntity max, ICoordinateSystemEntity cs)
        {
            Affine inverse = Frame(cs).Inverse();
            return BoundingBoxEntity.ByCorners(inverse.ApplyPoint(P(min)), inverse.ApplyPoint(P(max)), CoordinateSystemEntity.Of(cs));
        }

        private static IEnumerable<VectorEntity> Extremes(IGeometryEntity geometry)
        {
            var point = geometry as IPointEntity;
            if (point != null) return new[] { P(point) };
            var curve = geometry as CurveEntity;
            if (curve != null) return curve.ExtremePoints();
            // Only points and curves can be boxed in this stub, so surfaces, solids and other
            // geometry throw here and in both ByGeometry overloads that reach this method, unlike
            // the real kernel, which boxes any geometry.
            throw Entity.NotModeled("The box of this geometry");
        }

        public IBoundingBoxEntity BoundingBoxByGeometry(IGeometryEntity geometry) { return BoundingBoxByGeometry(new[] { geometry }); }

        public IBoundingBoxEntity BoundingBoxByGeometry(IGeometryEntity[] geometry)
        {
            List<VectorEntity> points = geometry.SelectMany(Extremes).ToList();
            if (points.Count == 0) throw new ArgumentException("No geometry to box.");
            var min = new VectorEntity(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
            var max = new VectorEntity(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
            return new BoundingBoxEntity(min, max, null);
        }

        /// <summary>
        /// Oriented and minimum-volume boxes throw in this stub, unlike the real kernel, which
        /// returns a box aligned with the given coordinate system or the smallest box around the
        /// geometry.
        /// </summary>
        public IBoundingBoxEntity BoundingBoxByGeometryCoordinateSystem(IGeometryEntity geometry, ICoordinateSystemEntity cs) { throw Entity.NotModeled("An oriented box"); }
        public IBoundingBoxEntity BoundingBoxByGeometryCoordinateSystem(IGeometryEntity[] geometry, ICoordinateSystemEntity cs) { throw Entity.NotModeled("An oriented box"); }
        public IBoundingBoxEntity BoundingBoxByMinimumVolume(IGeometryEntity[] geometry) { throw Entity.NotModeled("A minimum-volume box"); }

        /// <summary>
        /// Both cylinder constructors throw in this stub, unlike the real kernel, which builds the
        /// cylinder solid.
        /// </summary>
        public ICylinderEntity CylinderByRadiusHeight(ICoordinateSystemEntity cs, double radius, double height) { throw Entity.NotModeled("A cylinder"); }
        public ICylinderEntity CylinderByPointsRadius(IPointEntity startPoint, IPointEntity endPoint, double radius) { throw Entity.NotModeled("A cylinder"); }

        /// <summary>
        /// Joining, lofting, sweeping, revolving and uniting solids all throw in this stub, unlike
        /// the real kernel, which builds the solid.
        /// </summary>
        public ISolidEntity SolidByJoinedSurfaces(ISurfaceEntity[] surfaces) { throw Entity.NotModeled("A solid"); }
        public ISolidEntity SolidByLoft(ICurveEntity[] crossSections) { throw Entity.NotModeled("A lofted solid"); }
        public ISolidEntity SolidByLoft(ICurveEntity[] crossSections, ICurveEntity guideCurve) { throw Entity.NotModeled("A lofted solid"); }
        public ISolidEntity SolidByLoft(ICurveEntity[] crossSections, ICurveEntity[] guideCurves) { throw Entity.NotModeled("A lofted solid"); }
        public ISolidEntity SolidByRuledLoft(IPolyCurveEntity[] crossSections, bool checkAndRepair) { throw Entity.NotModeled("A lofted solid"); }
        public ISolidEntity SolidBySweep(ICurveEntity profile, ICurveEntity path) { throw Entity.NotModeled("A swept solid"); }
        public ISolidEntity SolidBySweep(ICurveEntity profile, ICurveEntity path, bool cutEndOff) { throw Entity.NotModeled("A swept solid"); }
        public ISolidEntity SolidBySweep2Rails(ICurveEntity path, ICurveEntity guideRail, ICurveEntity profile) { throw Entity.NotModeled("A swept solid"); }
        public ISolidEntity SolidByRevolve(ICurveEntity profile, IPointEntity axisOrigin, IVectorEntity axisDirection, double startAngle, double sweepAngle) { throw Entity.NotModeled("A revolved solid"); }
        public ISolidEntity SolidByUnion(ISolidEntity[] solids) { throw Entity.NotModeled("A solid union"); }
    }
}
