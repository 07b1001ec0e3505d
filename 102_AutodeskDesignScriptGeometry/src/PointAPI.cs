using System.Linq;
using Autodesk.DesignScript.Runtime;
using System.Collections.Generic;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Represents a location in DesignScript's 3D Euclidean space.
    /// </summary>
    public partial class Point
    {
        #region PUBLIC MEMEBERS

        #region Constructors

        /// <summary>
        /// Create a new Point object with the specified coordinates
        /// </summary>
        /// <param name="x">The X coordinate</param>
        /// <param name="y">The Y coordinate</param>
        /// <returns>The newly created Point object.</returns>
        public static Point ByCoordinates([Scaling(Scaling.ScalingDimensionEnum.Linear)]double x = 0.0, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double y = 0.0)
        {
            // Only length arguments go through the extent check; every one of them is checked
            // before any is scaled.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(x);
            argsOfTypeDouble.Add(y);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // Converts document units to the host's units by dividing by the scale factor; with a
            // factor of 10, x = 50 becomes 5.
            x /= scaleFactor;
            y /= scaleFactor;
            return Wrap(Autodesk.DesignScript.Geometry.HostFactory.Factory.PointByCoordinates(x, y));
        }

        /// <summary>
        /// Create a new Point object with coordinates (0.0, 0.0).
        /// </summary>
        /// <returns>The newly created Point object.</returns>
        public static Point Origin()
        {
            // No scaling is needed because every coordinate of the origin is zero.
            return Wrap(Autodesk.DesignScript.Geometry.HostFactory.Factory.PointOrigin());
        }

        /// <summary>
        /// Create a new Point object with the specified coordinates.
        /// </summary>
        /// <param name="x">The X coordinate</param>
        /// <param name="y">The Y coordinate</param>
        /// <param name="z">The Z coordinate</param>
        /// <returns>The newly created Point object.</returns>
        public static Point ByCoordinates([Scaling(Scaling.ScalingDimensionEnum.Linear)]double x = 0.0, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double y = 0.0, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double z = 0.0)
        {
            // All three coordinates are checked in document units before division by the scale
            // factor.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(x);
            argsOfTypeDouble.Add(y);
            argsOfTypeDouble.Add(z);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            x /= scaleFactor;
            y /= scaleFactor;
            z /= scaleFactor;
            return Wrap(Autodesk.DesignScript.Geometry.HostFactory.Factory.PointByCoordinates(x, y, z));
        }

        /// <summary>
        /// Create a new point object based on the cartesian coordinate system.
        /// </summary>
        public static Point ByCartesianCoordinates(
                    [DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]CoordinateSystem coordinateSystem,
                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]double x = 0.0, 
                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]double y = 0.0,
                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]double z = 0.0)
        {
            // Only x, y and z are lengths; the coordinate system is passed unchanged.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(x);
            argsOfTypeDouble.Add(y);
            argsOfTypeDouble.Add(z);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            x /= DesignScriptEntity.scaleFactor;
            y /= DesignScriptEntity.scaleFactor;
            z /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PointByCartesianCoordinates(CoordinateSystem.Unwrap(coordinateSystem), x, y, z));
        }

        /// <summary>
        /// Create a new point object based on the cylindrical coordinate system.
        /// </summary>
        /// <param name="angle">The angle</param>
        /// <param name="elevation">The elevation</param>
        /// <param name="radius">The radius</param>
        public static Point ByCylindricalCoordinates(
                    [DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]CoordinateSystem coordinateSystem,
                    double angle = 0.0, 
                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]double elevation = 0.0,
                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius = 1.0)
        {
            // The angle is not a length, so it is neither range checked nor scaled; only elevation
            // and radius are.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(elevation);
            argsOfTypeDouble.Add(radius);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            elevation /= DesignScriptEntity.scaleFactor;
            radius /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PointByCylindricalCoordinates(CoordinateSystem.Unwrap(coordinateSystem), angle, elevation, radius));
        }

        /// <summary>
        /// Create a new point object based on the spherical coordinate system.
        /// </summary>
        /// <param name="phi">Angle from Z axis between 0 and pi radians</param>
        /// <param name="theta">Angle from X axis in XY plane between 0 and 2*pi radians</param>
        /// <param name="radius">The radius</param>
        public static Point BySphericalCoordinates(
                    [DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]CoordinateSystem coordinateSystem,
                    double phi = 0.0, 
                    double theta = 0.0,
                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius = 1.0)
        {
            // phi and theta are angles and pass through as given; only the radius is checked and
            // scaled.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(radius);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            radius /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PointBySphericalCoordinates(CoordinateSystem.Unwrap(coordinateSystem), phi, theta, radius));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get the X coordinate of the point
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Linear)]
        public double X
        {
            // Converts from host units back to document units; a host X of 5 with a scale factor
            // of 10 reads as 50.
            get { return PointEntity.X * DesignScriptEntity.scaleFactor; }
        }

        /// <summary>
        /// Get the Y coordinate of the point
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Linear)]
        public double Y
        {
            get { return PointEntity.Y * DesignScriptEntity.scaleFactor; }
        }

        /// <summary>
        /// Get the Z coordinate of the point
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Linear)]
        public double Z
        {
            get { return PointEntity.Z * DesignScriptEntity.scaleFactor; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Removes any points in the provided list that are too close together (within <paramref name="tolerance"/>)
        /// </summary>
        /// <param name="points">The items in this list that are too close together will be removed.
        ///  Every element in the returned list will be more than <paramref name="tolerance"/> apart.</param>
        /// <param name="tolerance">The minimum distance on which to consider two points unique. Default value is a millimeter.</param>
        /// <returns>A list of unique points</returns>
        public static Point[] PruneDuplicates(IEnumerable<Point> points, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double tolerance = 1e-3)
        {
            // The tolerance is a length, so it is checked and scaled like a coordinate; the
            // default 1e-3 is in document units.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(tolerance);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // Dividing keeps the tolerance in the same units as the unwrapped point coordinates it
            // is compared against.
            tolerance /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PointPruneDuplicates(Unwrap(points), tolerance));
        }

        #endregion

        /// <summary>
        /// Returns a vector that lies along a ray from the origin to the current point.
        /// </summary>
        /// <returns></returns>
        public Vector AsVector()
        {
            // The vector takes its coordinates from the host entity without document scaling.
            return Vector.Wrap(PointEntity.AsVector());
        }

        /// <summary>
        /// Translate this point along the specified vector
        /// </summary>
        /// <param name="vectorToAdd">The motion vector</param>
        /// <returns>The new point after translation.</returns>
        public Point Add(Vector vectorToAdd)
        {
            // The vector is handed to the host unwrapped and unscaled.
            return Wrap(PointEntity.Add(Vector.Unwrap(vectorToAdd)));
        }

        /// <summary>
        /// Translate the specified vector from this point
        /// </summary>
        /// <param name="vectorToSubtract">The motion vector</param>
        /// <returns>The new point after translation.</returns>
        public Point Subtract(Vector vectorToSubtract)
        {
            return Wrap(PointEntity.Subtract(Vector.Unwrap(vectorToSubtract)));
        }

        /// <summary>
        /// Project self onto a base geometry
        /// </summary>
        /// <param name="baseGeometry">Geometry to project onto</param>
        /// <param name="projectionDirection">Project direction</param>
        /// <returns>The projected geometry</returns>
        public Geometry[] Project(Geometry baseGeometry, Vector projectionDirection)
        {
            // The host may return several results, so the projection is a Geometry array.
            return Geometry.Wrap(PointEntity.Project(Geometry.Unwrap(baseGeometry), Vector.Unwrap(projectionDirection)));
        }

        #endregion
    }
}
