using System;

using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.DesignScript.Geometry.Properties;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

using Surface = Autodesk.DesignScript.Geometry.Surface;

namespace Autodesk.DesignScript.Geometry.TSpline
{
    /// <summary>
    /// T-Spline is an advanced modeling method that integrates NURBS
    /// with polygon modeling together and combines the advantages of both. 
    /// This method allows construction of smoother surface, which is
    /// much easier for local editing than NURBS. The T-Spline also has
    /// a more flexible structure and can reduce the trimming surface
    /// and the number of splicing. In the aspect of practical modeling,
    /// it enhances the ability of model modification and adjustment.
    /// You can easily create models can not be created by NURBS. 
    /// </summary>
    /// <search>
    /// tspline, surface, geometry
    /// </search>
    public class TSplineSurface : TSplineTopology
    {
        #region private constructors
        /// <summary>
        /// Wraps an existing host entity. persist is handed to the base type unchanged.
        /// </summary>
        internal TSplineSurface(ITSplineSurfaceEntity host, bool persist) : base(host, persist) { }
        #endregion

        #region host factory registration
        /// <summary>
        /// Reports the topology counts so that surfaces can be told apart in previews and logs.
        /// </summary>
        public override string ToString()
        {
            return "TSplineSurface(VerticesCount = " + VerticesCount + ", EdgesCount = " + EdgesCount + ", FacesCount = " + FacesCount + ")";
        }
        /// <summary>
        /// Registers a factory so that host entities of type ITSplineSurfaceEntity are wrapped as
        /// TSplineSurface wherever generic wrapping is used.
        /// </summary>
        internal static void InitType()
        {
            RegisterHostType(
                typeof(ITSplineSurfaceEntity),
                (host, persist) => new TSplineSurface(host as ITSplineSurfaceEntity, persist));
        }
        #endregion
        #region wrapping and unwrapping static methods

        /// <summary>
        /// A null host gives a null wrapper rather than an exception, so a failed host operation
        /// surfaces as a null result.
        /// </summary>
        internal static TSplineSurface Wrap(ITSplineSurfaceEntity host, bool persist = true)
        {
            return host == null ? null : new TSplineSurface(host, persist);
        }
        /// <summary>
        /// Elements are wrapped one by one, so null entries stay null at the same index. A null
        /// array throws.
        /// </summary>
        internal static TSplineSurface[] Wrap(ITSplineSurfaceEntity[] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }
        /// <summary>
        /// The jagged shape is kept; each inner array is wrapped as above.
        /// </summary>
        internal static TSplineSurface[][] Wrap(ITSplineSurfaceEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        /// <summary>
        /// The nesting is preserved. Nulls inside are not filtered out.
        /// </summary>
        internal static ITSplineSurfaceEntity[][] Unwrap(TSplineSurface[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        internal static ITSplineSurfaceEntity[] Unwrap(TSplineSurface[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        internal static ITSplineSurfaceEntity[] Unwrap(IEnumerable<TSplineSurface> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        /// <summary>
        /// A null surface throws here, because its entity is read directly.
        /// </summary>
        internal static ITSplineSurfaceEntity Unwrap(TSplineSurface o)
        {
            return o.TSplineSurfaceEntity;
        }
        #endregion
        #region public static methods

        /// <summary>
        /// Creates a T-Spline surface from a plane by specifying plane origin normal
        /// </summary>
        /// <param name="origin">origin point of the plane</param>
        /// <param name="normal">normal of the plane</param>
        /// <param name="minCorner">2D point on the input plane at the bottom-left corner of the T-Spline surface in local coordinates</param>
        /// <param name="maxCorner">2D point on the input plane at the top-right corner of the T-Spline surface in local coordinates</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from plane</returns>
        public static TSplineSurface ByPlaneOriginNormal([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point origin, [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector normal, [DefaultArgument("Point.ByCoordinates(0, 0)")] Point minCorner, [DefaultArgument("Point.ByCoordinates(1, 1)")] Point maxCorner, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            // Every factory wraps the host result, so an entity that the host fails to create
            // comes back as null.
            return Wrap(HostFactory.Factory.TSplineSurfaceByPlaneOriginNormal(Point.Unwrap(origin), Vector.Unwrap(normal), Point.Unwrap(minCorner), Point.Unwrap(maxCorner), xSpans, ySpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from a plane by specifying plane origin, normal and x-axis
        /// </summary>
        /// <param name="origin">origin point of the plane</param>
        /// <param name="normal">normal of the plane</param>
        /// <param name="xAxis">x-axis direction of the input plane</param>
        /// <param name="minCorner">2D point on the input plane at the bottom-left corner of the T-Spline surface in local coordinates</param>
        /// <param name="maxCorner">2D point on the input plane at the top-right corner of the T-Spline surface in local coordinates</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from plane</returns>
        public static TSplineSurface ByPlaneOriginNormalXAxis([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point origin, [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector normal, [DefaultArgument("Vector.ByCoordinates(1, 0, 0)")] Vector xAxis, [DefaultArgument("Point.ByCoordinates(0, 0)")] Point minCorner, [DefaultArgument("Point.ByCoordinates(1, 1)")] Point maxCorner, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceByPlaneOriginNormalXAxis(Point.Unwrap(origin), Vector.Unwrap(normal), Vector.Unwrap(xAxis), Point.Unwrap(minCorner), Point.Unwrap(maxCorner), xSpans, ySpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from a plane by specifying plane origin, x-axis and y-axis
        /// </summary>
        /// <param name="origin">origin point of the plane</param>
        /// <param name="xAxis">x-axis direction of the input plane</param>
        /// <param name="yAxis">y-axis direction of the input plane</param>
        /// <param name="minCorner">2D point on the input plane at the bottom-left corner of the T-Spline surface in local coordinates</param>
        /// <param name="maxCorner">2D point on the input plane at the top-right corner of the T-Spline surface in local coordinates</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from plane</returns>
        public static TSplineSurface ByPlaneOriginXAxisYAxis([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point origin, [DefaultArgument("Vector.ByCoordinates(1, 0, 0)")] Vector xAxis, [DefaultArgument("Vector.ByCoordinates(0, 1, 0)")] Vector yAxis, [DefaultArgument("Point.ByCoordinates(0, 0)")] Point minCorner, [DefaultArgument("Point.ByCoordinates(1, 1)")] Point maxCorner, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceByPlaneOriginXAxisYAxis(Point.Unwrap(origin), Vector.Unwrap(xAxis), Vector.Unwrap(yAxis), Point.Unwrap(minCorner), Point.Unwrap(maxCorner), xSpans, ySpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from a plane best fit through points
        /// </summary>
        /// <param name="points">points to be used for fitting. T-Spline plane overlaps this point cloud</param>
        /// <param name="minCorner">2D point on the input plane at the bottom-left corner of the T-Spline surface in local coordinates</param>
        /// <param name="maxCorner">2D point on the input plane at the top-right corner of the T-Spline surface in local coordinates</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from plane</returns>
        public static TSplineSurface ByPlaneBestFitThroughPoints(IEnumerable<Point> points, [DefaultArgument("Point.ByCoordinates(0, 0)")] Point minCorner, [DefaultArgument("Point.ByCoordinates(1, 1)")] Point maxCorner, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            // The points are unwrapped as a group, and the corner points are 2D positions in the
            // fitted plane's local coordinates.
            return Wrap(HostFactory.Factory.TSplineSurfaceByPlaneBestFitThroughPoints(Point.Unwrap(points), Point.Unwrap(minCorner), Point.Unwrap(maxCorner), xSpans, ySpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from a plane through a line and a point
        /// </summary>
        /// <param name="line">The line used for plane</param>
        /// <param name="point">The point used for plane</param>
        /// <param name="minCorner">2D point on the input plane at the bottom-left corner of the T-Spline surface in local coordinates</param>
        /// <param name="maxCorner">2D point on the input plane at the top-right corner of the T-Spline surface in local coordinates</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from plane</returns>
        public static TSplineSurface ByPlaneLineAndPoint( Line line, Point point, [DefaultArgument("Point.ByCoordinates(0, 0)")] Point minCorner, [DefaultArgument("Point.ByCoordinates(1, 1)")] Point maxCorner, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceByPlaneLineAndPoint(Line.Unwrap(line), Point.Unwrap(point), Point.Unwrap(minCorner), Point.Unwrap(maxCorner), xSpans, ySpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from a plane through three points
        /// </summary>
        /// <param name="p1">1st point to create the plane</param>
        /// <param name="p2">2nd point to create the plane</param>
        /// <param name="p3">3rd point to create the plane</param>
        /// <param name="minCorner">2D point on the input plane at the bottom-left corner of the T-Spline surface in local coordinates</param>
        /// <param name="maxCorner">2D point on the input plane at the top-right corner of the T-Spline surface in local coordinates</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from plane</returns>
        public static TSplineSurface ByPlaneThreePoints(Point p1, Point p2, Point p3, [DefaultArgument("Point.ByCoordinates(0, 0)")] Point minCorner, [DefaultArgument("Point.ByCoordinates(1, 1)")] Point maxCorner, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceByPlaneThreePoints(Point.Unwrap(p1), Point.Unwrap(p2), Point.Unwrap(p3), Point.Unwrap(minCorner), Point.Unwrap(maxCorner), xSpans, ySpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from cylinder by specifying coordinate system, radius and height
        /// </summary>
        /// <param name="cs">coordinate system of the center of this cylinder surface</param>
        /// <param name="radius">radius of the cylinder</param>
        /// <param name="height">height of the cylinder</param>
        /// <param name="radiusSpans">radialSpans number of spans of the cylinder surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the cylinder surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from cylinder</returns>
        public static TSplineSurface ByCylinderRadiusHeight([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs, [DefaultArgument("1")] double radius, [DefaultArgument("1")] double height, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            // Only lengths go through the extent check and scaling. Span counts, symmetry and the
            // mode flag are passed unchanged.
            var list = new List<double>{radius, height};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            // Lengths are checked against the allowed extents in user units first, then divided by
            // scaleFactor into host units. Example: with a scaleFactor of 10, a radius of 5 is
            // sent as 0.5. Swapping these two steps would check the already-scaled value.
            radius /= DesignScriptEntity.scaleFactor;
            height /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByCylinderRadiusHeight(CoordinateSystem.Unwrap(cs), radius, height, radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        ///  Creates a T-Spline surface from cylinder by specifying a pair of points and radius
        /// </summary>
        /// <param name="startPoint">position of the start of this cylinder</param>
        /// <param name="endPoint">position of the end of this cylinder</param>
        /// <param name="radius">radius of the cylinder</param>
        /// <param name="radiusSpans">radialSpans number of spans of the cylinder surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the cylinder surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from cylinder </returns>
        public static TSplineSurface ByCylinderPointsRadius([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point startPoint, [DefaultArgument("Point.ByCoordinates(0, 0, 1)")] Point endPoint, [DefaultArgument("1")] double radius, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>{radius};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            radius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByCylinderPointsRadius(Point.Unwrap(startPoint), Point.Unwrap(endPoint), radius, radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        ///  Creates a T-Spline surface from cone by specifying start point, end point and radius
        /// </summary>
        /// <param name="startPoint">position of the start of this cone</param>
        /// <param name="endPoint">position of the end of this cone</param>
        /// <param name="radius">radius of the cone</param>
        /// <param name="radiusSpans">radialSpans number of spans of the cone surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the cone surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from cone </returns>
        public static TSplineSurface ByConePointsRadius([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point startPoint, [DefaultArgument("Point.ByCoordinates(0, 0, 1)")] Point endPoint, [DefaultArgument("1")] double radius, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { radius };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            radius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByConePointsRadius(Point.Unwrap(startPoint), Point.Unwrap(endPoint), radius, radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        ///  Creates a T-Spline surface from cone by specifying start point, end point and radii
        /// </summary>
        /// <param name="startPoint">position of the start of this cone</param>
        /// <param name="endPoint">position of the end of this cone</param>
        /// <param name="startRadius">radius of the cone on the top</param>
        /// <param name="endRadius">radius of the cone on the bottom</param>
        /// <param name="radiusSpans">radialSpans number of spans of the cone surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the cone surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from cone </returns>
        public static TSplineSurface ByConePointsRadii([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point startPoint, [DefaultArgument("Point.ByCoordinates(0, 0, 1)")] Point endPoint, [DefaultArgument("1")] double startRadius, [DefaultArgument("0")] double endRadius, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { startRadius, endRadius};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            startRadius /= DesignScriptEntity.scaleFactor;
            endRadius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByConePointsRadii(Point.Unwrap(startPoint), Point.Unwrap(endPoint), startRadius, endRadius, radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from coordinatesystem, height and radius
        /// </summary>
        /// <param name="cs">coordinate system of the center of this cone</param>
        /// <param name="height">height of the cone</param>
        /// <param name="radius">radius of the cone on the bottom</param>
        /// <param name="radiusSpans">radialSpans number of spans of the cone surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the cone surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from cone </returns>
        public static TSplineSurface ByConeCoordinateSystemHeightRadius([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs, [DefaultArgument("1")] double height, [DefaultArgument("1")] double radius, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { height, radius };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            height /= DesignScriptEntity.scaleFactor;
            radius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByConeCoordinateSystemHeightRadius(CoordinateSystem.Unwrap(cs), height, radius, radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from coordinatesystem, height and radii
        /// </summary>
        /// <param name="cs">coordinate system of the center of this cone</param>
        /// <param name="height">height of the cone</param>
        /// <param name="startRadius">radius of the cone on the top</param>
        /// <param name="endRadius">radius of the cone on the bottom</param>
        /// <param name="radiusSpans">radialSpans number of spans of the cone surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the cone surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from cone </returns>
        public static TSplineSurface ByConeCoordinateSystemHeightRadii([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs, [DefaultArgument("1")] double height, [DefaultArgument("1")] double startRadius, [DefaultArgument("0")] double endRadius, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>(){height, startRadius, endRadius};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            height /= DesignScriptEntity.scaleFactor;
            startRadius /= DesignScriptEntity.scaleFactor;
            endRadius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByConeCoordinateSystemHeightRadii(CoordinateSystem.Unwrap(cs), height, startRadius, endRadius, radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from sphere by specifying a center Point and radius
        /// </summary>
        /// <param name="centerPoint">center of the sphere</param>
        /// <param name="radius">radius of the sphere</param>
        /// <param name="radiusSpans">radialSpans number of spans of the sphere surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the sphere surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from sphere </returns>
        public static TSplineSurface BySphereCenterPointRadius([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point centerPoint, [DefaultArgument("1")] double radius, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { radius };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            radius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceBySphereCenterPointRadius(Point.Unwrap(centerPoint), radius, radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from sphere by specifying four points on a sphere
        /// </summary>
        /// <param name="points">list of four points to determine the sphere</param>
        /// <param name="radiusSpans">radialSpans number of spans of the sphere surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the sphere surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from sphere</returns>
        public static TSplineSurface BySphereFourPoints(IEnumerable<Point> points, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            // The points are forwarded as given; the count of four is not checked here.
            return Wrap(HostFactory.Factory.TSplineSurfaceBySphereFourPoints(Point.Unwrap(points), radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from sphere by specifying points to obtain the best fit sphere
        /// </summary>
        /// <param name="points">list of points for best fit sphere</param>
        /// <param name="radiusSpans">radialSpans number of spans of the sphere surface in the radial direction; minimum 3; default 8</param>
        /// <param name="heightSpans">number of spans of the sphere surface in the height direction; minimum 1; default 4</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from sphere</returns>
        public static TSplineSurface BySphereBestFit(IEnumerable<Point> points, [DefaultArgument("8")] int radiusSpans, [DefaultArgument("4")] int heightSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceBySphereBestFit(Point.Unwrap(points), radiusSpans, heightSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from Torus by specifying coordinate system, inner radius and outer radius
        /// </summary>
        /// <param name="cs">coordinate system of the center of torus</param>
        /// <param name="innerRadius">inner radius of the torus</param>
        /// <param name="outerRadius">outer radius of the torus</param>
        /// <param name="innerRadiusSpans">number of spans of the torus surface in the inner radius direction; minimum 3; default 8</param>
        /// <param name="outerRadiusSpans">number of spans of the torus surface in the outer radius direction; minimum 4; default 16 </param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from torus surface</returns>
        public static TSplineSurface ByTorusCoordinateSystemRadii([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs, [DefaultArgument("1")] double innerRadius, [DefaultArgument("2")] double outerRadius, [DefaultArgument("8")] int innerRadiusSpans, [DefaultArgument("16")] int outerRadiusSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { innerRadius, outerRadius };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            innerRadius /= DesignScriptEntity.scaleFactor;
            outerRadius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByTorusCoordinateSystemRadii(CoordinateSystem.Unwrap(cs), innerRadius, outerRadius, innerRadiusSpans, outerRadiusSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from Torus by specifying center point, inner radius and outer radius
        /// </summary>
        /// <param name="center">center of the torus</param>
        /// <param name="innerRadius">inner radius of the torus</param>
        /// <param name="outerRadius">outer radius of the torus</param>
        /// <param name="innerRadiusSpans">number of spans of the torus surface in the inner radius direction; minimum 3; default 8</param>
        /// <param name="outerRadiusSpans">number of spans of the torus surface in the outer radius direction; minimum 4; default 16 </param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from torus surface</returns>
        public static TSplineSurface ByTorusCenterRadii([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point center, [DefaultArgument("1")] double innerRadius, [DefaultArgument("2")] double outerRadius, [DefaultArgument("8")] int innerRadiusSpans, [DefaultArgument("16")] int outerRadiusSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { innerRadius, outerRadius  };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            innerRadius /= DesignScriptEntity.scaleFactor;
            outerRadius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByTorusCenterRadii(Point.Unwrap(center), innerRadius, outerRadius, innerRadiusSpans, outerRadiusSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from box by specifying width, length and height
        /// </summary>
        /// <param name="width">width of the box</param>
        /// <param name="length">length of the box</param>
        /// <param name="height">height of the box</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2 </param>
        /// <param name="zSpans">number of spans in the Z direction; minimum 1; default 2 </param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from box</returns>
        public static TSplineSurface ByBoxLengths([DefaultArgument("1")] double width, [DefaultArgument("1")] double length, [DefaultArgument("1")] double height, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("2")] int zSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>(){width, length, height};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            width /= DesignScriptEntity.scaleFactor;
            length /= DesignScriptEntity.scaleFactor;
            height /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByBoxLengths(width, length, height, xSpans, ySpans, zSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from box by specifying origin, width, length and height
        /// </summary>
        /// <param name="origin">Point of the origin of box</param>
        /// <param name="width">width of the box</param>
        /// <param name="length">length of the box</param>
        /// <param name="height">height of the box</param>
        /// <param name="xSpans">number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">number of spans in the Y direction; minimum 1; default 2 </param>
        /// <param name="zSpans">number of spans in the Z direction; minimum 1; default 2 </param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from box</returns>
        public static TSplineSurface ByBoxLengths([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point origin, [DefaultArgument("1")] double width, [DefaultArgument("1")] double length, [DefaultArgument("1")] double height, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("2")] int zSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { width, length, height };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            width /= DesignScriptEntity.scaleFactor;
            length /= DesignScriptEntity.scaleFactor;
            height /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByBoxLengths(Point.Unwrap(origin), width, length, height, xSpans, ySpans, zSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from box by specifying coordinate system, width, length and height
        /// </summary>
        /// <param name="cs">Coordinate system of the center of box</param>
        /// <param name="width">Width of the box</param>
        /// <param name="length">Length of the box</param>
        /// <param name="height">Height of the box</param>
        /// <param name="xSpans">Number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">Number of spans in the Y direction; minimum 1; default 2 </param>
        /// <param name="zSpans">Number of spans in the Z direction; minimum 1; default 2 </param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from box</returns>
        public static TSplineSurface ByBoxLengths([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs, [DefaultArgument("1")] double width, [DefaultArgument("1")] double length, [DefaultArgument("1")] double height, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("2")] int zSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>() { width, length, height };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            width /= DesignScriptEntity.scaleFactor;
            length /= DesignScriptEntity.scaleFactor;
            height /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByBoxLengths(CoordinateSystem.Unwrap(cs), width, length, height, xSpans, ySpans, zSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from box by specifying diagonal points
        /// </summary>
        /// <param name="lowPoint">Back-bottom-right corner point of the box</param>
        /// <param name="highPoint">Front-top-left corner point of the box</param>
        /// <param name="xSpans">Number of spans in the X direction; minimum 1; default 2</param>
        /// <param name="ySpans">Number of spans in the Y direction; minimum 1; default 2 </param>
        /// <param name="zSpans">Number of spans in the Z direction; minimum 1; default 2 </param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from box</returns>
        public static TSplineSurface ByBoxCorners([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point lowPoint, [DefaultArgument("Point.ByCoordinates(1, 1, 1)")] Point highPoint, [DefaultArgument("2")] int xSpans, [DefaultArgument("2")] int ySpans, [DefaultArgument("2")] int zSpans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            // The corners are given as points, so no length scaling applies here.
            return Wrap(HostFactory.Factory.TSplineSurfaceByBoxCorners(Point.Unwrap(lowPoint), Point.Unwrap(highPoint), xSpans, ySpans, zSpans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from quadball
        /// </summary>
        /// <param name="cs">Coordinate system of the center of quadball</param>
        /// <param name="radius">Radius of the quadball</param>
        /// <param name="spans">Radial number of spans of the quadball</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from quadball</returns>
        public static TSplineSurface ByQuadballCoordinateSystemRadius([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")] CoordinateSystem cs, [DefaultArgument("1")] double radius, [DefaultArgument("2")] int spans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>(){radius};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            radius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByQuadballCoordinateSystemRadius(CoordinateSystem.Unwrap(cs), radius, spans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from quadball by specifying center and radius
        /// </summary>
        /// <param name="center">Center of quadball</param>
        /// <param name="radius">Radius of the quadball</param>
        /// <param name="spans">Radial number of spans of the quadball</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface from quadball</returns>
        public static TSplineSurface ByQuadballCenterRadius([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point center, [DefaultArgument("1")] double radius, [DefaultArgument("2")] int spans, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            var list = new List<double>(){radius};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            radius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByQuadballCenterRadius(Point.Unwrap(center), radius, spans, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from NURBS. The topological position of control point is uniform with the position of NURBS control point
        /// </summary>
        /// <param name="nurbsSurface">NURBS surface to be converted</param>
        /// <param name="uSpans">Number of spans in the nurbs u direction</param>
        /// <param name="vSpans">Number of spans in the nurbs v direction</param>
        /// <param name="uUseArcLen">Data type of which shall be the parameter output</param>
        /// <param name="vUseArcLen">Data type of which shall be the parameter input</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface</returns>
        public static TSplineSurface ByNurbsSurfaceUniform(NurbsSurface nurbsSurface, [DefaultArgument("8")] int uSpans, [DefaultArgument("8")] int vSpans, [DefaultArgument("true")] bool uUseArcLen, [DefaultArgument("true")] bool vUseArcLen, [DefaultArgument("false")] bool inSmoothMode)
        {
            // The span counts and arc-length flags are forwarded without checks.
            return Wrap(HostFactory.Factory.TSplineSurfaceByNurbsSurfaceUniform(NurbsSurface.Unwrap(nurbsSurface), uSpans, vSpans, uUseArcLen, vUseArcLen, inSmoothMode));
        }

        /// <summary>
        /// Creates a T-Spline surface from NURBS. The topological position of control point is derived according to the curvature of NURBS surface
        /// </summary>
        /// <param name="nurbsSurface">NURBS surface to be converted</param>
        /// <param name="inSmoothMode">flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface</returns>
        public static TSplineSurface ByNurbsSurfaceCurvature(NurbsSurface nurbsSurface, bool inSmoothMode = false)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceByNurbsSurfaceCurvature(NurbsSurface.Unwrap(nurbsSurface), inSmoothMode));
        }

        /// <summary>
        /// AByExtrude creates a T-Spline surface by extruded profile curve. The profile curve must lie
        /// in one plane and must be open or closed but not periodic
        /// </summary>
        /// <param name="curve">Profile curve to be extruded</param>
        /// <param name="direction">Extrusion direction. Must be non-zero</param>
        /// <param name="frontDistance">Distance from profile curve to front (endmost) surface; must be >= 0; default 1</param>
        /// <param name="backDistance">Distance from profile curve to back (backmost) surface; must be >= 0; default 1</param>
        /// <param name="frontSpans"> frontSpans Number of spans form the input profile curve to the front (endmost) surface; must be > 0; </param>
        /// <param name="backSpans">Number of spans form the input profile curve to the back (backmost) surface; must be > 0;</param>
        /// <param name="profileSpans">Number of spans in the profile curve portion; must be >= 0. If the value is zero, no conversion to spline is done and the underlying control points from the input profile curve remain unchanged </param>
        /// <param name="uniform">Direction of rail lines. The rail line are parallel to extrusion direction if this parameter is true;
        ///  otherwise, the rail lines are derived based on joining control points of one surface with the corresponding control points on the next surface</param>
        /// <param name="inSmoothMode">flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface by extrusion</returns>
        public static TSplineSurface ByExtrude(Curve curve, [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector direction, double frontDistance = 1, double backDistance = 1, int frontSpans = 1, int backSpans = 0, int profileSpans = 0, bool uniform = true, bool inSmoothMode = false)
        {
            // Only the two distances are lengths. Span counts and the direction vector are passed
            // unchanged, since a vector's length does not set the extrusion distance here.
            var list = new List<double>() { frontDistance, backDistance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            frontDistance /= DesignScriptEntity.scaleFactor;
            backDistance /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceByExtrude(Curve.Unwrap(curve), Vector.Unwrap(direction), frontDistance, backDistance, frontSpans, backSpans, profileSpans, uniform, inSmoothMode));
        }

        /// <summary>
        /// BySweep Create a T-Spline surface by sweeping a given profile along a specified path
        /// Both profile and path must be neither periodic nor mutually orthogonal*
        /// </summary>
        /// <param name="profile">Profile of the sweep</param>
        /// <param name="path">Path along which the sweep is created.</param>
        /// <param name="parallel">Specify if the profile is parallel to each other along the path false: profile is fixed in space true: profile is parallel to itself along the path</param>
        /// <param name="pathSpans">number of spans along the path</param>
        /// <param name="profileSpans">number of additional spans in the profile portion. If zero, new spans are added but profile portion remains unchanged. </param>
        /// <param name="pathUniform">Path uniform = false orientation of the profile depends on both path origin and path curvature at point Path uniform = true direction of the profile is parallel to the initial profile</param>
        /// <param name="profileUniform">profileUniform = false position and orientation of the profile depends on both profile origin and path curvature at point path uniform = true direction of the profile is parallel to the initial profile, position of the profile follows profile origin passing by the curvature.</param>
        /// <param name="inSmoothMode">inSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface by sweeping</returns>
        public static TSplineSurface BySweep(Curve profile, Curve path, bool parallel = true, int pathSpans = 1, int profileSpans = 0, bool pathUniform = true, bool profileUniform = true, bool inSmoothMode = false)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceBySweep(Curve.Unwrap(profile), Curve.Unwrap(path), parallel, pathSpans, profileSpans, pathUniform, profileUniform, inSmoothMode));
        }

        /// <summary>
        /// Create a T-Spline surface by rotating the given profile around a revolution axis. Profile must be open or closed but not periodic. 
        /// </summary>
        /// <param name="profile">profile of the sweep</param>
        /// <param name="axisOrigin">The origin point of input axis of rotation</param>
        /// <param name="axisDirection">The vector of input axis of rotation</param>
        /// <param name="startAngle">starting angle, default 0</param>
        /// <param name="sweepAngle">delta angle of revolution default 180 </param>
        /// <param name="radialSpans">number of spans along the circle perimeter (or arc) default 16</param>
        /// <param name="axialSpans">number of axial spans</param>
        /// <param name="uniform">Spacing method If this parameter is true, position of the profile is uniformly spaced and follows local edge length; otherwise, the profile rotates along an axial</param>
        /// <param name="symmetry">TSplineInitialSymmetry controls initial symmetry setting</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> TSplineSurface rectangular polysurface object</returns>
        public static TSplineSurface ByRevolve(Curve profile, [DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point axisOrigin, [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector axisDirection, [DefaultArgument("0")] double startAngle, [DefaultArgument("180")] double sweepAngle, [DefaultArgument("16")] int radialSpans, [DefaultArgument("0")] int axialSpans, [DefaultArgument("true")] bool uniform, [DefaultArgument("TSplineInitialSymmetry.ByAxial(false, false, false)")] TSplineInitialSymmetry symmetry, [DefaultArgument("false")] bool inSmoothMode)
        {
            return Wrap(HostFactory.Factory.TSplineSurfaceByRevolve(Curve.Unwrap(profile), Point.Unwrap(axisOrigin), Vector.Unwrap(axisDirection), startAngle, sweepAngle, radialSpans, axialSpans, uniform, TSplineInitialSymmetry.Unwrap(symmetry), inSmoothMode));
        }

        /// <summary>
        /// Create a T-Spline surface from a network of lines
        /// </summary>
        /// <param name="lines">lines to create a network of lines using proximity snapping</param>
        /// <param name="maxFaceValence">Max face valence of output T-Spline surface; minimum 3; max 8; default 4</param>
        /// <param name="snappingTolerance">Vertices of lines will be snapped if within this distance; default 0.00001</param>
        /// <param name="creaseOuterVertices">If true, vertices on unclosed lines are crease vertices; default true</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns></returns>
        public static TSplineSurface BuildFromLines(IEnumerable<Curve> lines, int maxFaceValence = 4, double snappingTolerance = 1.0e-5, bool creaseOuterVertices = true, bool inSmoothMode = false)
        {
            // The snapping tolerance is a length, so it is checked and scaled like the primitive
            // sizes.
            var list = new List<double>() { snappingTolerance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            snappingTolerance /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.TSplineSurfaceBuildFromLines(Curve.Unwrap(lines), maxFaceValence, snappingTolerance, creaseOuterVertices, inSmoothMode));
        }

        /// <summary>
        /// Create a T-Spline surface by sweeping a circle along curves as pipes
        ///
        /// This method is deprecated, use  TSplineSurfaceBuildPipes(ICurveEntity[] curves, double defaultRadius,
        ///            double snappingTolerance, int[] segmentCounts, bool autoHandleStart, bool autoHandleEnd,
        ///             double[] startRotations, double[] endRotations, double[] startRadii, double[] endRadii,
        ///             double[] startPositions, double[] endPositions, bool inSmoothMode) instead
        /// </summary>
        /// <param name="curves">curves along which T-Spline surface are created</param>
        /// <param name="defaultRadius">default radius of circle at each vertex</param>
        /// <param name="snappingTolerance">vertices of curves will be "snapped" if within this distance</param>
        /// <param name="segmentsCount">number of segments along each curve</param>
        /// <param name="endRotations">array of end rotations (in degrees) corresponding to each pipe; null indicates automatic handling</param>
        /// <param name="endRadii">array of end radii corresponding to each pipe; null indicates automatic handling</param>
        /// <param name="endPercentage">array of end percentages corresponding to each pipe; null indicates automatic handling</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface</returns>
        [Obsolete("This method is deprecated, use  TSplineSurfaceBuildPipes(ICurveEntity[] curves, double defaultRadius,\r\n            double snappingTolerance, int[] segmentCounts, bool autoHandleStart, bool autoHandleEnd,\r\n             double[] startRotations, double[] endRotations, double[] startRadii, double[] endRadii,\r\n             double[] startPositions, double[] endPositions, bool inSmoothMode) instead")]
        [IsVisibleInDynamoLibrary(false)]
        public static TSplineSurface BuildPipes(IEnumerable<Curve> curves, [DefaultArgument("1.0")] double defaultRadius, [DefaultArgument("0.001")] double snappingTolerance, [DefaultArgument("null")] IEnumerable<int> segmentsCount, [DefaultArgument("null")] IEnumerable<double> endRotations, [DefaultArgument("null")] IEnumerable<double> endRadii, [DefaultArgument("null")] IEnumerable<double> endPercentage, [DefaultArgument("false")]bool inSmoothMode)
        {
            var list = new List<double>() { defaultRadius, snappingTolerance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            defaultRadius /= DesignScriptEntity.scaleFactor;
            snappingTolerance /= DesignScriptEntity.scaleFactor;
            // Only lengths are scaled. End radii are divided element by element, while rotations
            // in degrees and percentages are passed unchanged. A null list stays null, which the
            // host treats as automatic handling.
            return Wrap(HostFactory.Factory.TSplineSurfaceBuildPipes(Curve.Unwrap(curves), defaultRadius, snappingTolerance, segmentsCount == null ? null: segmentsCount.ToArray(), endRotations == null?null: endRotations.ToArray(), endRadii == null ? null: endRadii.Select(x => x / DesignScriptEntity.scaleFactor).ToArray(), endPercentage == null ? null : endPercentage.ToArray(), inSmoothMode));
        }
        /// <summary>
        ///  Create a T-Spline surface by sweeping a circle along curves as pipes
        /// </summary>
        /// <param name="curves">curves along which T-Spline surface are created</param>
        /// <param name="defaultRadius">default radius of circle at each vertex</param>
        /// <param name="snappingTolerance">vertices of curves will be "snapped" if within this distance</param>
        /// <param name="segmentsCount">number of segments along each curve</param>
        /// <param name="autoHandleStart">indicates whether T-Spline automatically handles the start of pipes; this parameter is ignored if startPositions or startRadii is specified</param>
        /// <param name="autoHandleEnd">indicates whether T-Spline automatically handles the end of pipes; this parameter is ignored if endPositions or endRadii is specified</param>
        /// <param name="startRotations">array of start rotations (in degrees) corresponding to each pipe; null indicates automatic handling. This parameter is ignored if startPositions or startRadii is specified</param>
        /// <param name="endRotations">array of end rotations (in degrees) corresponding to each pipe; null indicates automatic handling. This parameter is ignored if endPositions or endRadii is specified</param>
        /// <param name="startRadii">array of start radii corresponding to each pipe; null indicates automatic handling</param>
        /// <param name="endRadii">array of end radii corresponding to each pipe; null indicates automatic handling</param>
        /// <param name="startPositions">array of start positions of circle centers (in percents along each corresponding curve) for each pipe; null indicates automatic handling. This parameter is ignored if startRadii is specified</param>
        /// <param name="endPositions">array of end positions of circle centers (in percents along each corresponding curve) for each pipe; null indicates automatic handling. This parameter is ignored if endRadii is specified</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> T-Spline surface</returns>
        public static TSplineSurface BuildPipes(IEnumerable<Curve> curves, [DefaultArgument("1.0")] double defaultRadius, [DefaultArgument("0.001")] double snappingTolerance, [DefaultArgument("null")] IEnumerable<int> segmentsCount, [DefaultArgument("true")] bool autoHandleStart, [DefaultArgument("true")] bool autoHandleEnd, [DefaultArgument("null")] IEnumerable<double> startRotations, [DefaultArgument("null")] IEnumerable<double> endRotations, [DefaultArgument("null")] IEnumerable<double> startRadii, [DefaultArgument("null")] IEnumerable<double> endRadii, [DefaultArgument("null")] IEnumerable<double> startPositions, [DefaultArgument("null")] IEnumerable<double> endPositions, [DefaultArgument("false")]bool inSmoothMode)
        {

            // Radii and the tolerance are converted to host units. Rotations in degrees and
            // positions in percent are not lengths, so they are passed without scaling.
            defaultRadius /= DesignScriptEntity.scaleFactor;
            snappingTolerance /= DesignScriptEntity.scaleFactor;           
            return Wrap(HostFactory.Factory.TSplineSurfaceBuildPipes(Curve.Unwrap(curves),
                defaultRadius, snappingTolerance, 
                segmentsCount == null ? null: segmentsCount.ToArray(), 
                autoHandleStart, autoHandleEnd,
                startRotations == null? null : startRotations.ToArray(),
                endRotations == null? null : endRotations.ToArray(), 
                startRadii == null ? null: startRadii.Select(x => x / DesignScriptEntity.scaleFactor).ToArray(), 
                endRadii == null ? null: endRadii.Select(x => x / DesignScriptEntity.scaleFactor).ToArray(),     
                startPositions == null ? null : startPositions.ToArray(),
                endPositions == null ? null : endPositions.ToArray(),
                inSmoothMode));
        }

        /// <summary>
        /// Combine two TSplineSurface
        /// </summary>
        /// <param name="tSplineSurfaces">TSplineSurface to combine, ignored if null</param>
        /// <returns></returns>
        public static TSplineSurface ByCombinedTSplineSurfaces(IEnumerable<TSplineSurface> tSplineSurfaces)
        {
            // The surfaces are unwrapped one by one before they are combined into a single host
            // call.
            return Wrap(HostFactory.Factory.TSplineSurfaceByCombinedTSplineSurfaces(Unwrap(tSplineSurfaces)));
        }
        #endregion

        #region public members

        /// <summary>
        /// The cast yields null if the host object is not a T-Spline entity; members that use it
        /// then throw.
        /// </summary>
        internal ITSplineSurfaceEntity TSplineSurfaceEntity {get { return HostImpl as ITSplineSurfaceEntity; }}
       
        /// <summary>
        /// Returns a list of Reflections on the surface.
        /// </summary>
        /// <returns> A list of Reflections</returns>
        public TSplineReflection[] Reflections { get { return TSplineReflection.Wrap(TSplineSurfaceEntity.Reflections); } }

        /// <summary>
        ///  Returns InBoxMode flag controls T-Spline surface mode. true when T-Spline surface is in box mode.
        /// </summary>
        /// <returns> CBool flag controls T-Spline surface mode</returns>
        public bool IsInBoxMode { get { return TSplineSurfaceEntity.IsInBoxMode; } }

        /// <summary>
        /// Returns if the T-Spline surface can be extracted into a BRep (using the ToBRep() method). Default tolerance is used for all the extraction and geometry checkings.
        /// </summary>
        /// <returns> CBool true when T-Spline surface can be extracted.</returns>
        public bool IsExtractable { get { return TSplineSurfaceEntity.IsExtractable; } }

        /// <summary>
        /// Returns the closedness of the T-Spline surface. true when normal two-way U and/or V edge pairs meet at a seam.
        /// </summary>
        /// <returns> CBool true when T-Spline surface is closed.</returns>
        public bool IsClosed { get { return TSplineSurfaceEntity.IsClosed; } }

        /// <summary>
        /// Returns whether the T-Spline surface is waterTight - every face, edge and vertex has reasonable topologies and geometries.
        /// </summary>
        /// <returns> CBool true when T-Spline surface is waterTight.</returns>
        public bool IsWaterTight { get { return TSplineSurfaceEntity.IsWaterTight; } }

        /// <summary>
        /// Returns whether the T-Spline surface is completely standard
        /// </summary>
        /// <returns> CBool true when T-Spline surface is standard.</returns>
        public bool IsStandard { get { return TSplineSurfaceEntity.IsStandard; } }

        /// <summary>
        /// This method is used to convert a TSplineSurface object to a BRep object representing the same object. If the T-Spline surface can be extracted as a BRep, the extracted BRep will be returned. Otherwise faceted mesh would be used to interpolate it.
        /// </summary>
        /// <param name="matchTopology">When all the faces are able to be converted to BRep, matchTopology = true means Geometry and Topology are both matched between tspline and brep</param>
        /// <returns> BRep object exactly or approximately representing the TSplineSurface</returns>
        [AllowRankReduction]
        public Topology[] ToBRep(bool matchTopology = true) 
        {
            // The host may return several topologies; AllowRankReduction lets a single result be
            // used without its array.
            return Topology.Wrap(TSplineSurfaceEntity.ToBRep(matchTopology));
        }
        /// <summary>
        /// Convert TSplineSurface to mesh
        /// </summary>
        /// <param name="minSegments">minimum segments of mesh; default 1</param>
        /// <param name="tolerance">tolerance for meshing</param>
        /// <returns>Mesh rebuilt from TSplineSurface</returns> 
        public Mesh ToMesh(int minSegments= 1, double tolerance = 0.01)
        {
            // The meshing tolerance is a length and is converted to host units; minSegments is a
            // count and is not.
            var list = new List<double>() { tolerance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            tolerance /= DesignScriptEntity.scaleFactor;
            return Mesh.Wrap(TSplineSurfaceEntity.ToMesh(minSegments, tolerance));
        }

        /// <summary>
        /// Thickens the current surface using the given distance. 
        /// </summary>
        /// <param name="distance">
        /// The specified distance. The sign of the distance 
        /// controls direction of  "thickness": it is positive in the direction 
        /// of the default normal (if the isFlip is false), otherwise 
        /// "thickness" is in a negative direction from the surface.
        /// </param>
        /// <param name="softEdges">
        /// Controls how creased edges are 
        /// converted to thickness. If false, line/curve "facets" will be
        /// generated, if true (default), ruled surfaces are used for interpolation;
        /// </param>
        /// <returns/> T-Spline surface
        public TSplineSurface Thicken(double distance, bool softEdges = true)
        {
            // The sign of distance survives the division, so the thickening side is kept.
            var list = new List<double>() { distance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            distance /= DesignScriptEntity.scaleFactor;
            return Wrap(TSplineSurfaceEntity.Thicken(distance, softEdges));
        }

        /// <summary>
        /// Thickens the current surface using the given vector. 
        /// </summary>
        /// <param name="vector">specified direction</param>        
        /// <param name="softEdges">
        /// Controls how creased edges are 
        /// converted to thickness. If false, line/curve "facets" will be
        /// generated, if true (default), ruled surfaces are used for interpolation;
        /// </param>
        /// <returns/> T-Spline surface
        public TSplineSurface Thicken(Vector vector, bool softEdges = true)
        {
            // The vector is unwrapped without a scalar conversion; any scaling lies in the Vector
            // wrapper.
            return Wrap(TSplineSurfaceEntity.Thicken(Vector.Unwrap(vector), softEdges));
        }

        /// <summary>
        /// Create T-Spline surface by creasing the input edges Note that output surface is a new instance
        /// </summary>
        /// <param name="edges">edges to be creased</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface CreaseEdges(IEnumerable<TSplineEdge> edges)
        {
            return Wrap(TSplineSurfaceEntity.CreaseEdges(TSplineEdge.Unwrap(edges)));
        }

        /// <summary>
        /// Create a T-Spline surface by uncreasing input edges Note that output surface is a new instance
        /// </summary>
        /// <param name="edges">edges to be uncreased</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface UncreaseEdges(IEnumerable<TSplineEdge> edges)
        {
            return Wrap(TSplineSurfaceEntity.UncreaseEdges(TSplineEdge.Unwrap(edges)));
        }

        /// <summary>
        /// Create a T-Spline surface by creasing input vertices Note that output surface is a new instance
        /// </summary>
        /// <param name="vertices">vertices to be creased</param>
        /// <returns>Modified T-Spline surface</returns>
        public TSplineSurface CreaseVertices(IEnumerable<TSplineVertex> vertices)
        {
            return Wrap(TSplineSurfaceEntity.CreaseVertices(TSplineVertex.Unwrap(vertices)));
        }

        /// <summary>
        /// Create a T-Spline surface by uncreasing input vertices Note that output surface is a new instance
        /// </summary>
        /// <param name="vertices">vertices to be uncreased</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface UncreaseVertices(IEnumerable<TSplineVertex> vertices)
        {
            return Wrap(TSplineSurfaceEntity.UncreaseVertices(TSplineVertex.Unwrap(vertices)));
        }

        /// <summary>
        /// Weld one or more vertices together to one vertex Note that output tspline surface is a new instance
        /// </summary>
        /// <param name="vertices">Vertices to be welded together</param>
        /// <param name="newPosition">
        /// new position of welded vertex. Set to null if you don't want to 
        /// manually specified the position.
        /// </param>
        /// <param name="keepSubdCreases">Keep subd crease or not, if true, subd creases will be converted into single crease, otherwise they will be lost</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface WeldVertices(IEnumerable<TSplineVertex> vertices, [DefaultArgument("null")] Point newPosition, [DefaultArgument("false")] bool keepSubdCreases)
        {
            // A null position is passed through as null, so the host chooses where the welded
            // vertex goes.
            var newPos = newPosition == null ? null : Point.Unwrap(newPosition);
            return Wrap(TSplineSurfaceEntity.WeldVertices(TSplineVertex.Unwrap(vertices), newPos, keepSubdCreases));
        }

        /// <summary>
        /// This method is used to weld the second group of vertices to the first group of vertices. 
        /// The second group of vertices are removed from the T-Spline surface and their neighboring edges and faces are adapted
        /// </summary>
        /// <param name="firstGroup">Vertices to be welded.</param>
        /// <param name="secondGroup">Vertices to be removed.</param>
        /// <param name="keepSubdCreases">Keep subd crease or not, if true, subd creases will be converted into single crease, otherwise they will be lost</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface WeldVertices(IEnumerable<TSplineVertex> firstGroup, IEnumerable<TSplineVertex> secondGroup, bool keepSubdCreases = false)
        {
            return Wrap(TSplineSurfaceEntity.WeldVertices(TSplineVertex.Unwrap(firstGroup), TSplineVertex.Unwrap(secondGroup), keepSubdCreases));
        }

        /// <summary>
        /// This method is used to weld all the coincident vertices of the T-Spline surface. 
        /// They are considered as coincident if the 3d distance between them is below the given tolerance value.
        /// </summary>
        /// <param name="tolerance">Distance within which vertices are considered coincident. Default tolerance is 0.00001</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface WeldCoincidentVertices(double tolerance = 1.0e-5)
        {
            // The tolerance is converted to host units, so coincidence is judged at the
            // user-facing distance.
            var list = new List<double>() { tolerance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            tolerance /= DesignScriptEntity.scaleFactor;
            return Wrap(TSplineSurfaceEntity.WeldCoincidentVertices(tolerance));
        }

        /// <summary>
        /// This method is used to unweld edges by duplicating the topological locations of the U and V control points of the targeted edges. 
        /// Their neighboring control points remain as one if they are not created by welding or 
        /// as their original case if they are created via welding.
        /// </summary>
        /// <param name="edges">Edges to be unwelded</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface UnweldEdges(IEnumerable<TSplineEdge> edges)
        {
            return Wrap(TSplineSurfaceEntity.UnweldEdges(TSplineEdge.Unwrap(edges)));
        }

        /// <summary>
        /// This method is used to unweld vertices by duplicating the topological locations of the targeting vertices. 
        /// Their neighboring control points remain as one if they are not created by welding or 
        /// as their original case if they are created via welding.
        /// </summary>
        /// <param name="vertices">Vertices to be unwelded</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface UnweldVertices(IEnumerable<TSplineVertex> vertices)
        {
            return Wrap(TSplineSurfaceEntity.UnweldVertices(TSplineVertex.Unwrap(vertices)));
        }

        /// <summary>
        /// Create a T-Spline surface that matches the given curves
        ///
        /// This method is deprecated. Use CreateMatch(
        /// IEnumerable<TSplineEdge> tsEdges, IEnumerable<Curve> curves, Int32 continuity, Boolean useArclength,
        /// Boolean useRefinement, Int32 numRefinementSteps, Double refinementTolerance, Boolean usePropagation,
        /// Double widthOfPropagation, Double scale, Boolean flipSourceTargetAlignment) instead
        /// </summary>
        /// <param name="tsEdges">T-Spline edges to be matched</param>
        /// <param name="curves">Target curves that must be within the TSpline geometry</param>
        /// <param name="continuity">continuity at start and end of matched edges</param>
        /// <param name="useArclength">use curve arclength as parameter</param>
        /// <param name="useRefinement">use refinement to improve match</param>
        /// <param name="numRefinementSteps">number of refinement steps to use when matching</param>
        /// <param name="refinementTolerance">length of curve portion to converge on during refinement</param>
        /// <param name="usePropagation">use propagation of edit handles</param>
        /// <param name="widthOfPropagation">percentage of mesh to propagate, range 0.0 to 1.0 </param>
        /// <param name="tangentScale">scale of the tangent</param>
        /// <param name="curvParamWeight">curvature parameter weight at the start and end of matched edges</param>
        /// <param name="flipSourceTargetAlignment">align normal of values on curve against tspline edge default false</param>
        /// <returns> Modified T-Spline surface</returns>
        [Obsolete("This method is deprecated. Use CreateMatch(\r\n            IEnumerable<TSplineEdge> tsEdges, IEnumerable<Curve> curves, Int32 continuity, Boolean useArclength,\r\n            Boolean useRefinement, Int32 numRefinementSteps, Double refinementTolerance, Boolean usePropagation,\r\n            Double widthOfPropagation, Double scale, Boolean flipSourceTargetAlignment) instead")]
        [IsVisibleInDynamoLibrary(false)]
        public TSplineSurface CreateMatch(IEnumerable<TSplineEdge> tsEdges, IEnumerable<Curve> curves, [DefaultArgument("0")]int continuity, [DefaultArgument("true")]bool useArclength, [DefaultArgument("false")]bool useRefinement, [DefaultArgument("20")]int numRefinementSteps, [DefaultArgument("1.0e-3")]double refinementTolerance, [DefaultArgument("false")]bool usePropagation, [DefaultArgument("0.0")]double widthOfPropagation, [DefaultArgument("1.0")]double tangentScale, [DefaultArgument("0.0")]double curvParamWeight, [DefaultArgument("false")]bool flipSourceTargetAlignment)
        {
            // The extent check sees the values before they are converted to host units.
            var list = new List<double>() { widthOfPropagation, refinementTolerance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            widthOfPropagation /= DesignScriptEntity.scaleFactor;
            refinementTolerance /= DesignScriptEntity.scaleFactor;
            return Wrap(TSplineSurfaceEntity.CreateMatch(TSplineEdge.Unwrap(tsEdges), Curve.Unwrap(curves), continuity, useArclength, useRefinement, numRefinementSteps, refinementTolerance, usePropagation, widthOfPropagation, tangentScale, curvParamWeight, flipSourceTargetAlignment));
        }
        /// <summary>
        /// Create a T-Spline surface that matches the given curves
        /// </summary>
        /// <param name="tsEdges">T-Spline edges to be matched</param>
        /// <param name="curves">Target curves that must be within the TSpline geometry</param>
        /// <param name="continuity">continuity at start and end of matched edges</param>
        /// <param name="useArclength">use curve arclength as parameter</param>
        /// <param name="useRefinement">use refinement to improve match</param>
        /// <param name="numRefinementSteps">number of refinement steps to use when matching</param>
        /// <param name="refinementTolerance">length of curve portion to converge on during refinement</param>
        /// <param name="usePropagation">use propagation of edit handles</param>
        /// <param name="widthOfPropagation">percentage of mesh to propagate, range 0.0 to 1.0 </param>
        /// <param name="scale">scale of the tangent</param>
        /// <param name="flipSourceTargetAlignment">align normal of values on curve against tspline edge default false</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface CreateMatch(IEnumerable<TSplineEdge> tsEdges, IEnumerable<Curve> curves, [DefaultArgument("0")]int continuity, [DefaultArgument("true")]bool useArclength, [DefaultArgument("false")]bool useRefinement, [DefaultArgument("20")]int numRefinementSteps, [DefaultArgument("1.0e-3")]double refinementTolerance, [DefaultArgument("false")]bool usePropagation, [DefaultArgument("0.0")]double widthOfPropagation, [DefaultArgument("1.0")]double scale, [DefaultArgument("false")]bool flipSourceTargetAlignment)
        {
            // Both values are divided by scaleFactor before the host call. Continuity, step count
            // and scale are passed unchanged.
            widthOfPropagation /= DesignScriptEntity.scaleFactor;
            refinementTolerance /= DesignScriptEntity.scaleFactor;
            return Wrap(TSplineSurfaceEntity.CreateMatch(TSplineEdge.Unwrap(tsEdges), Curve.Unwrap(curves), continuity, useArclength, useRefinement, numRefinementSteps, refinementTolerance, usePropagation, widthOfPropagation, scale, flipSourceTargetAlignment));
        }

        /// <summary>
        /// Create a T-Spline surface by making it matches the given edges
        ///
        /// This method is deprecated. Use CreateMatch(
        /// IEnumerable<TSplineEdge> tsEdges, IEnumerable<Edge> brepEdges, Int32 continuity, Boolean useArclength,
        /// Boolean useRefinement, Int32 numRefinementSteps, Double refinementTolerance, Boolean usePropagation,
        /// Double widthOfPropagation, Double scale, Boolean flipSourceTargetAlignment) instead
        /// </summary>
        /// <param name="tsEdges">T-Spline edges to be matched</param>
        /// <param name="brepEdges">Target edges that must be within the TSpline geometry</param>
        /// <param name="continuity">continuity at start and end of matched edges; color[ distance[ tangency[ 2 curvature</param>
        /// <param name="useArclength">use curve arclength as parameter</param>
        /// <param name="useRefinement">use refinement to improve match</param>
        /// <param name="numRefinementSteps">number of refinement steps to use when matching</param>
        /// <param name="refinementTolerance">length of curve portion to converge on during refinement</param>
        /// <param name="usePropagation">use propagation of edit handles</param>
        /// <param name="widthOfPropagation">percentage of mesh to propagate, range 0.0 to 1.0</param>
        /// <param name="tangentScale">scale of the tangent</param>
        /// <param name="curvParamWeight">curvature parameter weight at the start and end of matched edges</param>
        /// <param name="flipSourceTargetAlignment">align normal of values on curve against tspline edge default false</param>
        /// <returns> Modified T-Spline surface</returns>
        [Obsolete("This method is deprecated. Use CreateMatch(\r\n            IEnumerable<TSplineEdge> tsEdges, IEnumerable<Edge> brepEdges, Int32 continuity, Boolean useArclength,\r\n            Boolean useRefinement, Int32 numRefinementSteps, Double refinementTolerance, Boolean usePropagation,\r\n            Double widthOfPropagation, Double scale, Boolean flipSourceTargetAlignment) instead")]
        [IsVisibleInDynamoLibrary(false)]
        public TSplineSurface CreateMatch(IEnumerable<TSplineEdge> tsEdges, IEnumerable<Edge> brepEdges, [DefaultArgument("0")]int continuity, [DefaultArgument("true")]bool useArclength, [DefaultArgument("false")]bool useRefinement, [DefaultArgument("20")]int numRefinementSteps, [DefaultArgument("1.0e-3")]double refinementTolerance, [DefaultArgument("false")]bool usePropagation, [DefaultArgument("0.0")]double widthOfPropagation, [DefaultArgument("1.0")]double tangentScale, [DefaultArgument("0.0")]double curvParamWeight, [DefaultArgument("false")]bool flipSourceTargetAlignment)
        {
            var list = new List<double>() { widthOfPropagation, refinementTolerance };
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            widthOfPropagation /= DesignScriptEntity.scaleFactor;
            refinementTolerance /= DesignScriptEntity.scaleFactor;
            return Wrap(TSplineSurfaceEntity.CreateMatch(TSplineEdge.Unwrap(tsEdges), Edge.Unwrap(brepEdges), continuity, useArclength, useRefinement, numRefinementSteps, refinementTolerance, usePropagation, widthOfPropagation, tangentScale, curvParamWeight, flipSourceTargetAlignment));
        }
        /// <summary>
        /// Create a T-Spline surface by making it matches the given edges
        /// </summary>
        /// <param name="tsEdges">T-Spline edges to be matched</param>
        /// <param name="brepEdges">Target edges that must be within the TSpline geometry</param>
        /// <param name="continuity">continuity at start and end of matched edges; color[ distance[ tangency[ 2 curvature</param>
        /// <param name="useArclength">use curve arclength as parameter</param>
        /// <param name="useRefinement">use refinement to improve match</param>
        /// <param name="numRefinementSteps">number of refinement steps to use when matching</param>
        /// <param name="refinementTolerance">length of curve portion to converge on during refinement</param>
        /// <param name="usePropagation">use propagation of edit handles</param>
        /// <param name="widthOfPropagation">percentage of mesh to propagate, range 0.0 to 1.0</param>
        /// <param name="scale">ScaleMode = Manual, Scale = scale of the tangent.</param>
        /// <param name="flipSourceTargetAlignment">align normal of values on curve against tspline edge default false</param>
        /// <returns> Modified T-Spline surface</returns>
       public TSplineSurface CreateMatch(IEnumerable<TSplineEdge> tsEdges, IEnumerable<Edge> brepEdges, [DefaultArgument("0")]int continuity, [DefaultArgument("true")]bool useArclength, [DefaultArgument("false")]bool useRefinement, [DefaultArgument("20")]int numRefinementSteps, [DefaultArgument("1.0e-3")]double refinementTolerance, [DefaultArgument("false")]bool usePropagation, [DefaultArgument("0.0")]double widthOfPropagation, [DefaultArgument("1.0")]double scale, [DefaultArgument("false")]bool flipSourceTargetAlignment)
       {
           widthOfPropagation /= DesignScriptEntity.scaleFactor;
           refinementTolerance /= DesignScriptEntity.scaleFactor;
           return Wrap(TSplineSurfaceEntity.CreateMatch(TSplineEdge.Unwrap(tsEdges), Edge.Unwrap(brepEdges), continuity, useArclength, useRefinement, numRefinementSteps, refinementTolerance, usePropagation, widthOfPropagation, scale, flipSourceTargetAlignment));
       }

        /// <summary>
        /// Delete input T-Spline vertices  Note that output surface is a new instance
        /// </summary>
        /// <param name="vertices">vertices to be deleted</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface DeleteVertices(IEnumerable<TSplineVertex> vertices)
        {
            return Wrap(TSplineSurfaceEntity.DeleteVertices(TSplineVertex.Unwrap(vertices)));
        }
        
        /// <summary>
        /// Delete input T-Spline edges  Note that output surface is a new instance
        /// </summary>
        /// <param name="edges">Edges to be deleted</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface DeleteEdges(IEnumerable<TSplineEdge> edges)
        {
            return Wrap(TSplineSurfaceEntity.DeleteEdges(TSplineEdge.Unwrap(edges)));
        }

        /// <summary>
        /// Delete input T-Spline faces  Note that output surface is a new instance
        /// </summary>
        /// <param name="faces">Faces to be deleted</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface DeleteFaces(IEnumerable<TSplineFace> faces)
        {
            return Wrap(TSplineSurfaceEntity.DeleteFaces(TSplineFace.Unwrap(faces)));
        }

        /// <summary>
        /// Enables/Disables SmoothMode at T-Spline surface level
        /// </summary>
        /// <param name="enable">Used to toggle the SmoothMode flag.</param>
        public TSplineSurface EnableSmoothMode(bool enable = true)
        {
            // Like the other edits, this returns the wrapped result of the host call rather than
            // changing the instance in place.
            return Wrap(TSplineSurfaceEntity.EnableSmoothMode(enable));
        }

        /// <summary>
        /// Extrude edges in a specified direction
        /// </summary>
        /// <param name="edges">Edges to be extruded</param>
        /// <param name="direction">Direction of extrusion</param>
        /// <param name="spans">number of segments used in extrusion</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface ExtrudeEdges(IEnumerable<TSplineEdge> edges, [DefaultArgument("Vector.ByCoordinates(0, 0, 0)")]Vector direction, int spans = 1)
        {
            return Wrap(TSplineSurfaceEntity.ExtrudeEdges(TSplineEdge.Unwrap(edges), Vector.Unwrap(direction), spans));
        }

        /// <summary>
        /// Extrude faces in a specified direction
        /// </summary>
        /// <param name="faces">faces to be extruded</param>
        /// <param name="direction">Direction of extrusion</param>
        /// <param name="spans">number of segments used in extrusion</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface ExtrudeFaces(IEnumerable<TSplineFace> faces, [DefaultArgument("Vector.ByCoordinates(0, 0, 0)")]Vector direction, int spans = 1)
        {
            return Wrap(TSplineSurfaceEntity.ExtrudeFaces(TSplineFace.Unwrap(faces), Vector.Unwrap(direction), spans));
        }

        /// <summary>
        /// Extrude edges along the given curve
        /// </summary>
        /// <param name="edges">Edges to be extruded</param>
        /// <param name="curve">Curve along which we extrude</param>
        /// <param name="spans">number of segments used in extrusion</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface ExtrudeEdgesAlongCurve(IEnumerable<TSplineEdge> edges, Curve curve, int spans = 1)
        {
            return Wrap(TSplineSurfaceEntity.ExtrudeEdgesAlongCurve(TSplineEdge.Unwrap(edges), Curve.Unwrap(curve), spans));
        }

        /// <summary>
        /// Extrude faces along the given curve
        /// </summary>
        /// <param name="faces">faces to be extruded</param>
        /// <param name="curve">Curve along which we extrude</param>
        /// <param name="spans">number of segments used in extrusion</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface ExtrudeFacesAlongCurve(IEnumerable<TSplineFace> faces, Curve curve, int spans = 1)
        {
            return Wrap(TSplineSurfaceEntity.ExtrudeFacesAlongCurve(TSplineFace.Unwrap(faces), Curve.Unwrap(curve), spans));
        }

        /// <summary>
        /// Bevel edges
        /// </summary>
        /// <param name="edges">Edges to be beveled</param>
        /// <param name="percentage">Percentage along subd edges to move for bevel</param>
        /// <param name="segments">Number of segments used in the bevel</param>
        /// <param name="keepOnFace">Keep vertex results on the face or not</param>
        /// <param name="roundness">Extent of bevel roundness. 0.0 is square and 1.0 is round</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface BevelEdges(IEnumerable<TSplineEdge> edges, double percentage = 0.5, int segments = 3, bool keepOnFace = false, double roundness = 0)
        {
            // The percentage and roundness are ratios, so they are passed without extent checks or
            // scaling.
            return Wrap(TSplineSurfaceEntity.BevelEdges(TSplineEdge.Unwrap(edges), percentage, segments, keepOnFace, roundness));
        }

        /// <summary>
        /// Slide edges
        /// </summary>
        /// <param name="edges">Edges to be slided</param>
        /// <param name="amount">How much to slide</param>
        /// <param name="roundness">extent of slide roundness (0.0 is no slide round and 1.0 is full slide round)</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface SlideEdges(IEnumerable<TSplineEdge> edges, double amount = 0.5, double roundness = 0)
        {
            // The amount and roundness are passed unscaled.
            return Wrap(TSplineSurfaceEntity.SlideEdges(TSplineEdge.Unwrap(edges), amount, roundness));
        }

        /// <summary>
        /// Merge the first group of edges with the second group of edges to form a single topological edge
        /// </summary>
        /// <param name="firstGroup">First group of edges to be merged</param>
        /// <param name="secondGroup">Second group of edges to be merged</param>
        /// <param name="insertCreases">If true, inserts creases</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface MergeEdges(IEnumerable<TSplineEdge> firstGroup, IEnumerable<TSplineEdge> secondGroup, bool insertCreases = false)
        {
            return Wrap(TSplineSurfaceEntity.MergeEdges(TSplineEdge.Unwrap(firstGroup), TSplineEdge.Unwrap(secondGroup), insertCreases));
        }

        /// <summary>
        /// Bridge faces to faces
        /// </summary>
        /// <param name="firstGroup">First group of faces to be bridged</param>
        /// <param name="secondGroup">Second group of faces to be bridged</param>
        /// <param name="followCurves">if not null: Curves to form the followCurve U to align bridge; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="frameRotations">if not null: rotation of frameCurve, must have same length as source and target “Lists” ordered so that it corresponds to one of edges</param>
        /// <param name="spansCounts">if not null: spans UVBridge must use; the Minimum span = 0,the Maximum span= 16 ; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="cleanBorderBridges">if true: removes faces created by bridge that are perpendicular to original edges </param>
        /// <param name="keepSubdCreases">if true: the subd crease will not be lost in boolean operation</param>
        /// <param name="firstAlignVertices">if not null: contains 1 vertex from first group, determines one direction along which we bridge</param>
        /// <param name="secondAlignVertices">if not null: contains 1 vertex from second group, determines one direction along which we bridge, its position on the surface must be parallel to the other one</param>
        /// <param name="flipAlignmentFlags">if not null: if we should flip the direction represented by firstAlign and secondAlign</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface BridgeFacesToFaces(IEnumerable<TSplineFace> firstGroup, IEnumerable<TSplineFace> secondGroup, [DefaultArgument("null")]IEnumerable<Curve> followCurves, [DefaultArgument("null")]IEnumerable<int> frameRotations, [DefaultArgument("null")]IEnumerable<int> spansCounts, [DefaultArgument("false")]bool cleanBorderBridges, [DefaultArgument("false")]bool keepSubdCreases, [DefaultArgument("null")]IEnumerable<TSplineVertex> firstAlignVertices, [DefaultArgument("null")]IEnumerable<TSplineVertex> secondAlignVertices, [DefaultArgument("null")]IEnumerable<bool> flipAlignmentFlags)
        {
            // Each optional list is unwrapped only if it is present. Null is forwarded so the host
            // falls back to its automatic behaviour.
            var follow = followCurves == null ? null : Curve.Unwrap(followCurves);
            var first = firstAlignVertices == null ? null : TSplineVertex.Unwrap(firstAlignVertices);
            var second = secondAlignVertices == null ? null : TSplineVertex.Unwrap(secondAlignVertices);
            // Sequences are copied to arrays here, so lazy inputs are evaluated once, before the
            // host call.
            return Wrap(TSplineSurfaceEntity.BridgeFacesToFaces(TSplineFace.Unwrap(firstGroup), TSplineFace.Unwrap(secondGroup), follow, frameRotations == null ? null : frameRotations.ToArray(), spansCounts == null ? null : spansCounts.ToArray(), cleanBorderBridges, keepSubdCreases, first, second, flipAlignmentFlags == null ? null : flipAlignmentFlags.ToArray()));
        }

        /// <summary>
        /// Bridge faces to edges
        /// </summary>
        /// <param name="firstGroup">First group of faces to be bridged</param>
        /// <param name="secondGroup">Second group of edges to be bridged</param>
        /// <param name="followCurves">if not null: Curves to form the followCurve U to align bridge; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="frameRotations">if not null: rotation of frameCurve, must have same length as source and target “Lists” ordered so that it corresponds to one of edges</param>
        /// <param name="spansCounts">if not null: spans UVBridge must use; the Minimum span = 0,the Maximum span= 16 ; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="cleanBorderBridges">if true: removes faces created by bridge that are perpendicular to original edges </param>
        /// <param name="keepSubdCreases">if true: the subd crease will not be lost in boolean operation</param>
        /// <param name="firstAlignVertices">if not null: contains 1 vertex from first group, determines one direction along which we bridge</param>
        /// <param name="secondAlignVertices">if not null: contains 1 vertex from second group, determines one direction along which we bridge, its position on the surface must be parallel to the other one</param>
        /// <param name="flipAlignmentFlags">if not null: if we should flip the direction represented by firstAlign and secondAlign</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface BridgeFacesToEdges(IEnumerable<TSplineFace> firstGroup, IEnumerable<TSplineEdge> secondGroup, [DefaultArgument("null")]IEnumerable<Curve> followCurves, [DefaultArgument("null")]IEnumerable<int> frameRotations, [DefaultArgument("null")]IEnumerable<int> spansCounts, [DefaultArgument("false")]bool cleanBorderBridges, [DefaultArgument("false")]bool keepSubdCreases, [DefaultArgument("null")]IEnumerable<TSplineVertex> firstAlignVertices, [DefaultArgument("null")]IEnumerable<TSplineVertex> secondAlignVertices, [DefaultArgument("null")]IEnumerable<bool> flipAlignmentFlags)
        {
            // The same null handling applies as in BridgeFacesToFaces.
            var follow = followCurves == null ? null : Curve.Unwrap(followCurves);
            var first = firstAlignVertices == null ? null : TSplineVertex.Unwrap(firstAlignVertices);
            var second = secondAlignVertices == null ? null : TSplineVertex.Unwrap(secondAlignVertices);

            return Wrap(TSplineSurfaceEntity.BridgeFacesToEdges(TSplineFace.Unwrap(firstGroup), TSplineEdge.Unwrap(secondGroup), follow,
                frameRotations == null ? null : frameRotations.ToArray(), spansCounts == null ? null : spansCounts.ToArray(),
                cleanBorderBridges, keepSubdCreases, first, second, flipAlignmentFlags == null ? null : flipAlignmentFlags.ToArray()));
        }

       /// <summary>
        /// Bridge edges to faces
       /// </summary>
        /// <param name="firstGroup">First group of edges to be bridged</param>
        /// <param name="secondGroup">Second group of faces to be bridged</param>
        /// <param name="followCurves">if not null: Curves to form the followCurve U to align bridge; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="frameRotations">if not null: rotation of frameCurve, must have same length as source and target “Lists” ordered so that it corresponds to one of edges</param>
        /// <param name="spansCounts">if not null: spans UVBridge must use; the Minimum span = 0,the Maximum span= 16 ; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="cleanBorderBridges">if true: removes faces created by bridge that are perpendicular to original edges </param>
        /// <param name="keepSubdCreases">if true: the subd crease will not be lost in boolean operation</param>
        /// <param name="firstAlignVertices">if not null: contains 1 vertex from first group, determines one direction along which we bridge</param>
        /// <param name="secondAlignVertices">if not null: contains 1 vertex from second group, determines one direction along which we bridge, its position on the surface must be parallel to the other one</param>
        /// <param name="flipAlignmentFlags">if not null: if we should flip the direction represented by firstAlign and secondAlign</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface BridgeEdgesToFaces(IEnumerable<TSplineEdge> firstGroup, IEnumerable<TSplineFace> secondGroup, [DefaultArgument("null")]IEnumerable<Curve> followCurves, [DefaultArgument("null")]IEnumerable<int> frameRotations, [DefaultArgument("null")]IEnumerable<int> spansCounts, [DefaultArgument("false")]bool cleanBorderBridges, [DefaultArgument("false")]bool keepSubdCreases, [DefaultArgument("null")]IEnumerable<TSplineVertex> firstAlignVertices, [DefaultArgument("null")]IEnumerable<TSplineVertex> secondAlignVertices, [DefaultArgument("null")]IEnumerable<bool> flipAlignmentFlags)
        {
            // The same null handling applies as in BridgeFacesToFaces.
            var follow = followCurves == null ? null : Curve.Unwrap(followCurves);
            var first = firstAlignVertices == null ? null : TSplineVertex.Unwrap(firstAlignVertices);
            var second = secondAlignVertices == null ? null : TSplineVertex.Unwrap(secondAlignVertices);

            return Wrap(TSplineSurfaceEntity.BridgeEdgesToFaces(TSplineEdge.Unwrap(firstGroup), TSplineFace.Unwrap(secondGroup), follow,
                frameRotations == null ? null : frameRotations.ToArray(), spansCounts == null ? null : spansCounts.ToArray(),
                cleanBorderBridges, keepSubdCreases, first, second, flipAlignmentFlags == null ? null : flipAlignmentFlags.ToArray()));
        }
        /// <summary>
        /// Bridge edges to edges
        /// </summary>
        /// <param name="firstGroup">First group of edges to be bridged</param>
        /// <param name="secondGroup">Second group of edges to be bridged</param>
        /// <param name="followCurves">if not null: Curves to form the followCurve U to align bridge; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="frameRotations">if not null: rotation of frameCurve, must have same length as source and target “Lists” ordered so that it corresponds to one of edges</param>
        /// <param name="spansCounts">if not null: spans UVBridge must use; the Minimum span = 0,the Maximum span= 16 ; the order must match the a part of order of edges in sourceEdge</param>
        /// <param name="cleanBorderBridges">if true: removes faces created by bridge that are perpendicular to original edges </param>
        /// <param name="keepSubdCreases">if true: the subd crease will not be lost in boolean operation</param>
        /// <param name="firstAlignVertices">if not null: contains 1 vertex from first group, determines one direction along which we bridge</param>
        /// <param name="secondAlignVertices">if not null: contains 1 vertex from second group, determines one direction along which we bridge, its position on the surface must be parallel to the other one</param>
        /// <param name="flipAlignmentFlags">if not null: if we should flip the direction represented by firstAlign and secondAlign</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface BridgeEdgesToEdges(IEnumerable<TSplineEdge> firstGroup, IEnumerable<TSplineEdge> secondGroup, [DefaultArgument("null")]IEnumerable<Curve> followCurves, [DefaultArgument("null")]IEnumerable<int> frameRotations, [DefaultArgument("null")]IEnumerable<int> spansCounts, [DefaultArgument("false")]bool cleanBorderBridges, [DefaultArgument("false")]bool keepSubdCreases, [DefaultArgument("null")]IEnumerable<TSplineVertex> firstAlignVertices, [DefaultArgument("null")]IEnumerable<TSplineVertex> secondAlignVertices, [DefaultArgument("null")]IEnumerable<bool> flipAlignmentFlags)
        {
            // The same null handling applies as in BridgeFacesToFaces.
            var follow = followCurves == null ? null : Curve.Unwrap(followCurves);
            var first = firstAlignVertices == null ? null : TSplineVertex.Unwrap(firstAlignVertices);
            var second = secondAlignVertices == null ? null : TSplineVertex.Unwrap(secondAlignVertices);

            return Wrap(TSplineSurfaceEntity.BridgeEdgesToEdges(TSplineEdge.Unwrap(firstGroup), TSplineEdge.Unwrap(secondGroup), follow,
                frameRotations == null ? null : frameRotations.ToArray(), spansCounts == null ? null : spansCounts.ToArray(),
                cleanBorderBridges, keepSubdCreases, first, second, flipAlignmentFlags == null ? null : flipAlignmentFlags.ToArray()));
        }
        /// <summary>
        /// Fill a hole defined by a group of boundary edges
        /// </summary>
        /// <param name="edges">boundary edges, must form a closed periodic chain and locate on the surface</param>
        /// <param name="fillMethod">Method of filling. FillMethod = 0:square root of the diagonal; 1:quadratic surface; 2:smooth surface</param>
        /// <param name="keepSubdCreases">Keep subd crease or not, if true, subd creases will be converted into single crease, otherwise they will be lost</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface FillHole(IEnumerable<TSplineEdge> edges, int fillMethod = 0, bool keepSubdCreases = false)
        {
            return Wrap(TSplineSurfaceEntity.FillHole(TSplineEdge.Unwrap(edges), fillMethod, keepSubdCreases));
        }

        /// <summary>
        /// add reflections to tspline surface
        /// </summary>
        ///  <param name="reflections">Reflection to be added</param>
        /// <param name="weldSymmetricPortions">Controls welding symmetric portion of tspline surface. 
        /// If true, the control points at planes of symmetry will be welded with their mirrored faces; default false</param>
        /// <param name="weldTolerance">Tolerance of welding mirrored portions. Default 1.0e-5 </param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface AddReflections(IEnumerable<TSplineReflection> reflections, bool weldSymmetricPortions = false, double weldTolerance = 1.0e-5)
        {
            // The weld tolerance is a length and is scaled like the other tolerances.
            var list = new List<double>() {weldTolerance};
            DesignScriptEntity.CheckArgsForAsmExtents(list);
            weldTolerance /= DesignScriptEntity.scaleFactor;
            return Wrap(TSplineSurfaceEntity.AddReflections(TSplineReflection.Unwrap(reflections), weldSymmetricPortions, weldTolerance));
        }

        /// <summary>
        /// remove reflections to tspline surface
        /// </summary>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface RemoveReflections()
        {
            return Wrap(TSplineSurfaceEntity.RemoveReflections());
        }

        /// <summary>
        /// Renumbers the TSplineFaces to contain all integers from 0 
        /// to N where N is the number of faces.
        /// </summary>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface CompressIndexes()
        {
            return Wrap(TSplineSurfaceEntity.CompressIndexes());
        }

        /// <summary>
        /// Subdivide the given faces
        /// </summary>
        /// <param name="faces">Faces to subdivide</param>
        /// <param name="exact">If true, the subdivision keeps the exact shape of the surface</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface SubdivideFaces(IEnumerable<TSplineFace> faces, bool exact = true)
        {
            return Wrap(TSplineSurfaceEntity.SubdivideFaces(TSplineFace.Unwrap(faces), exact));
        }

        /// <summary>
        /// Interpolate the T-Spline surface
        /// </summary>
        /// <param name="reverse">Reverses the interpolation</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface Interpolate(bool reverse = false)
        {
            return Wrap(TSplineSurfaceEntity.Interpolate(reverse));
        }

        /// <summary>
        /// Pull vertices of the T-Spline surface onto the given geometries
        /// </summary>
        /// <param name="vertices">Vertices to pull</param>
        /// <param name="geometries">Geometries to pull the vertices onto</param>
        /// <param name="surfacePoints">If true, the vertices are pulled to points on the surface</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface PullVertices(IEnumerable<TSplineVertex> vertices, IEnumerable<Geometry> geometries, bool surfacePoints = true)
        {
            return Wrap(TSplineSurfaceEntity.PullVertices(TSplineVertex.Unwrap(vertices), Geometry.Unwrap(geometries), surfacePoints));
        }

        /// <summary>
        /// Flatten the given vertices
        /// </summary>
        /// <param name="vertices">Vertices to flatten</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface FlattenVertices(IEnumerable<TSplineVertex> vertices)
        {
            return Wrap(TSplineSurfaceEntity.FlattenVertices(TSplineVertex.Unwrap(vertices)));
        }

        /// <summary>
        /// Flatten the given vertices onto a plane parallel to the given plane
        /// </summary>
        /// <param name="vertices">Vertices to flatten</param>
        /// <param name="parallelPlane">Plane the flattened vertices are parallel to</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface FlattenVertices(IEnumerable<TSplineVertex> vertices, Plane parallelPlane)
        {
            return Wrap(TSplineSurfaceEntity.FlattenVertices(TSplineVertex.Unwrap(vertices), Plane.Unwrap(parallelPlane)));
        }

        /// <summary>
        /// Duplicate the given faces
        /// </summary>
        /// <param name="faces">Faces to duplicate</param>
        /// <returns>Modified TSplineSurface with the duplicated faces as new TSplineFace objects</returns>
        public TSplineSurface DuplicateFaces(IEnumerable<TSplineFace> faces)
        {
            return Wrap(TSplineSurfaceEntity.DuplicateFaces(TSplineFace.Unwrap(faces)));
        }

        /// <summary>
        ///  Reverses the orientation of the surface normals.
        /// </summary>
        /// <returns> TSplineSurface with flipped normals</returns>
        public TSplineSurface FlipNormals()
        {
            return Wrap(TSplineSurfaceEntity.FlipNormals());
        }

        /// <summary>
        ///  Make rail lines uniform in valence x
        /// </summary>
        /// <returns> TSplineSurface with rail lines uniformed</returns>
        public TSplineSurface MakeUniform()
        {
            return Wrap(TSplineSurfaceEntity.MakeUniform());
        }
        /// <summary>
        /// Triangulates all faces in T-Spline surface into standard T-Spline faces
        /// </summary>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface Standardize()
        {
            return Wrap(TSplineSurfaceEntity.Standardize());
        }

        /// <summary>
        /// Move control vertices on T-Spline surface to specified vector direction
        /// </summary>
        /// <param name="vertices">Vertices to move</param>
        /// <param name="vector">Vector to specify the moving direction</param>
        ///<param name="onSurface">If false,  the moving of vertices can be any "vector" direction, 
        ///otherwise the vertices can move only if the result would still be on the TSpline surface</param>
        /// <returns> Modified T-Spline surface</returns>
        public TSplineSurface MoveVertices(IEnumerable<TSplineVertex> vertices, Vector vector, bool onSurface = false)
        {
            return Wrap(TSplineSurfaceEntity.MoveVertices(TSplineVertex.Unwrap(vertices), Vector.Unwrap(vector), onSurface));
        }

        /// <summary>
        /// This method is called to fix the surface when the surface has become inconsistent after modifications
        /// </summary>
        /// <returns> A Geometry object. If the T-Spline surface is repaired successfully, this method returns the repaired surface. Otherwise, it returns itself.</returns>
        public Geometry Repair()
        {
            // The result is wrapped through the general Geometry wrapper, because the host may
            // return a different geometry type.
            return Geometry.Wrap(TSplineSurfaceEntity.Repair(), false, null);
        }

        /// <summary>
        /// Resolves a relative path against the folder of GeometrySettings.RootModulePath, or
        /// against the application base directory when that setting is null or empty. Rooted paths
        /// are returned unchanged. Example: a RootModulePath of "C:\lib\mod.dll" and a filePath of
        /// "a.tss" give "C:\lib\a.tss".
        /// </summary>
        private static string GetAbsolutePath(string filePath)
        {
            if (!System.IO.Path.IsPathRooted(filePath))
            {
                var rootPath = GeometrySettings.RootModulePath;
                if (string.IsNullOrEmpty(rootPath))
                {
                    rootPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                // GetDirectoryName drops the last path segment. A BaseDirectory that ends in a
                // separator, such as "C:\app\", therefore yields "C:\app" itself and not its
                // parent.
                string dir = System.IO.Path.GetDirectoryName(rootPath);
                return System.IO.Path.Combine(dir, filePath);
            }
            else
            {
                return filePath;
            }
        }

        /// <summary>
        /// Exports a set of TSplineSurfaces to .tss format
        /// </summary>
        /// <param name="tSplineSurfaces">tspline surface set to export</param>
        /// <param name="filePath">full path of disk file to create</param>
        /// <returns> Indicate if file saved successfully </returns>
        public static string ExportToTSS(IEnumerable<TSplineSurface> tSplineSurfaces, string filePath)
        {
            // Surfaces whose entity is null are skipped rather than failing the whole export. A
            // null element in the sequence itself throws when its entity is read.
            var entities = new List<ITSplineSurfaceEntity>();
            foreach (var tSplineSurface in tSplineSurfaces)
            {
                var tSplineSurfaceEntity = tSplineSurface.TSplineSurfaceEntity;
                if (tSplineSurfaceEntity != null)
                    entities.Add(tSplineSurfaceEntity);
            }
            // The export needs at least one entity, so an empty input, or one made only of
            // surfaces without entities, throws before anything touches the disk.
            if (entities.Count == 0)
            {
                throw new Exception(Resources.ConversionException);
            }
            // EndsWith is case-sensitive here, so "model.TSS" becomes "model.TSS.tss".
            if (!filePath.EndsWith(".tss"))
                filePath += ".tss";
            // Coordinates are written in host units, and the scale factor is passed so the file
            // can be written in user units. The path is made absolute only after the extension is
            // added.
            return HostFactory.Factory.SaveTSS(entities.ToArray(), GetAbsolutePath(filePath), DesignScriptEntity.scaleFactor);
        }

        /// <summary>
        /// To serialize a T-Spline surface to an ASCII string in .tsm format
        /// </summary>
        /// <param name="tSplineSurface">tSplineSurface to be serialized</param>
        /// <param name="filePath"> filePath: path of disk file to create; .tsm will be appended to the filePath if not present</param>
        /// <returns> Serialized T-Spline surface</returns>
        public static string ExportToTSM(TSplineSurface tSplineSurface, string filePath)
        {
            // The extension check is case-sensitive, as in ExportToTSS.
            if (!filePath.EndsWith(".tsm"))
                filePath += ".tsm";
            return HostFactory.Factory.SaveTSM(tSplineSurface.TSplineSurfaceEntity, GetAbsolutePath(filePath), DesignScriptEntity.scaleFactor);
        }

        /// <summary>
        /// To serialize a T-Spline surface to an ASCII string
        /// </summary>
        /// <param name="tSplineSurface">TSpline surface to be serialized</param>
        public static string SerializeAsTSM(TSplineSurface tSplineSurface)
        {
            // Same scaling as ExportToTSM, but the text is returned and no file is written.
            return HostFactory.Factory.SerializeAsTSM(tSplineSurface.TSplineSurfaceEntity, DesignScriptEntity.scaleFactor);
        }

        /// <summary>
        /// Deserialize a T-Spline surface from an ASCII string
        /// </summary>
        /// <param name="content">serialized contents in .tsm format</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> Deserialized TSplineSurface</returns>
        [AllowRankReduction]
        public static TSplineSurface[] DeserializeFromTSM(string content, bool inSmoothMode = false)
        {
            // The string is read back with the current scale factor, so it should be written and
            // read under the same scale setting.
            var tSplineSurface =  HostFactory.Factory.DeserializeFromTSM(content, DesignScriptEntity.scaleFactor, inSmoothMode);
            // The result always has exactly one element, which is null when the host returns no
            // entity.
            return new TSplineSurface[]{Wrap( tSplineSurface)};
        }
   
        /// <summary>
        /// filePath is passed by reference because it is replaced with the located full path.
        /// Callers that keep the variable then see the resolved location.
        /// </summary>
        private static ITSplineSurfaceEntity[] ImportFromTSM(ref string filePath, bool inSmoothMode)
        {
            #region argument checking
            // Null, empty and whitespace-only paths are all reported as a null argument.
            if (String.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException("filePath");
            }
            // LocateFile runs before the existence check, so a name that is found elsewhere is
            // accepted even when the path as given does not exist.
            filePath = GeometryExtension.LocateFile(filePath);
            if (!System.IO.File.Exists(filePath))
            {
                throw new ArgumentException(string.Format(Resources.FileNotFound, filePath), "filePath");
            }
            #endregion

            var tSplineSurface = HostFactory.Factory.LoadTSM(filePath, DesignScriptEntity.scaleFactor, inSmoothMode);
            // A .tsm file yields a single surface, wrapped in an array so it matches the .tss
            // loaders.
            return new ITSplineSurfaceEntity[]{tSplineSurface};
        }

        /// <summary>
        /// Load a T-Spline surface from a .tsm format file
        /// </summary>
        /// <param name="filePath"> filePath:  path and name of disk file corresponding to .tsm format file</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> Deserialized TSplineSurface</returns>
        [AllowRankReduction]
        public static TSplineSurface[] ImportFromTSM(string filePath, bool inSmoothMode = false)
        {
            // The local copy of filePath receives the located path; the caller's string is not
            // changed.
            var tSplineSurface = ImportFromTSM(ref filePath, inSmoothMode);
            return Wrap(tSplineSurface);
        }

        /// <summary>
        /// Load a T-Spline surface from a .tsm format file
        /// </summary>
        /// <param name="file"> FileInfo:  path and name of disk file corresponding to .tsm format file</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> Deserialized TSplineSurface</returns>
        [AllowRankReduction]
        public static TSplineSurface[] ImportFromTSM(FileInfo file, bool inSmoothMode = false)
        {
            // FullName is already rooted, but it still goes through LocateFile and the existence
            // check.
            var filePath = file.FullName;
            var tSplineSurface = ImportFromTSM(ref filePath, inSmoothMode);
            return Wrap(tSplineSurface);
        }

        /// <summary>
        /// Same checks as the .tsm loader, except that a .tss file may hold several surfaces, so
        /// the host array is returned as is.
        /// </summary>
        private static ITSplineSurfaceEntity[] ImportFromTSS(ref string fileName, bool inSmoothMode)
        {
            #region argument checking
            if (String.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            fileName = GeometryExtension.LocateFile(fileName);
            if (!System.IO.File.Exists(fileName))
            {
                throw new ArgumentException(string.Format(Resources.FileNotFound, fileName), "fileName");
            }
            #endregion

            var tSplineSurfaces = HostFactory.Factory.LoadTSS(fileName, DesignScriptEntity.scaleFactor, inSmoothMode);
            return tSplineSurfaces;
        }

        /// <summary>
        /// Load the file content of .TSS format and output a T-Spline surface
        /// </summary>
        /// <param name="filePath">filePath: path and name of disk file to load</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> Deserialized TSplineSurface</returns>
        [AllowRankReduction]
        public static TSplineSurface[] ImportFromTSS(string filePath, bool inSmoothMode = false)
        {
            var tSplineSurfaces = ImportFromTSS(ref filePath, inSmoothMode);
            // The shared ToArray helper wraps every loaded entity, passing true as the persist
            // setting.
            return GeometryExtension.ToArray<TSplineSurface, ITSplineSurfaceEntity>(tSplineSurfaces, true, null);
        }

        /// <summary>
        /// Load the file content of .TSS format and output a T-Spline surface
        /// </summary>
        /// <param name="file">FileInfo: path and name of disk file to load</param>
        /// <param name="inSmoothMode">InSmoothMode flag controls T-Spline surface mode</param>
        /// <returns> Deserialized TSplineSurface</returns>
        [AllowRankReduction]
        public static TSplineSurface[] ImportFromTSS(FileInfo file, bool inSmoothMode = false)
        {
            var filePath = file.FullName;
            var tSplineSurfaces = ImportFromTSS(ref filePath, inSmoothMode);
            return GeometryExtension.ToArray<TSplineSurface, ITSplineSurfaceEntity>(tSplineSurfaces, true, null);
        }
        #endregion
    }
}
