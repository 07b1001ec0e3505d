using System;
using System.Linq;
using System.Globalization;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using System.Collections.Generic;
using DynamoServices;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Represents a 3D Cartesian coordinate system.
    /// </summary>
    public class CoordinateSystem : DesignScriptEntity
    {
        /// <summary>
        /// Only built through Wrap. The base constructor rejects a null host or one that already
        /// has an owner, so each host entity belongs to exactly one wrapper.
        /// </summary>
        internal CoordinateSystem(ICoordinateSystemEntity host, bool persist)
            : base(host, persist)
        {

        }

        /// <summary>
        /// Returns the string representation of the CoordinateSystem.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Scale factors are formatted with the invariant culture so the text is the same on
            // every machine; 1.5 never prints as "1,5".
            return "CoordinateSystem(Origin = " + this.Origin + ", XAxis = " + this.XAxis + ", YAxis = " + this.YAxis + ", ZAxis = " + this.ZAxis + ", XScaleFactor = " + this.XScaleFactor.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) + ", YScaleFactor = " + this.YScaleFactor.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) + ", ZScaleFactor = " + this.ZScaleFactor.ToString(GeometryExtension.DoublePrintFormat, CultureInfo.InvariantCulture) + ")";
        }

        #region internal operations
        /// <summary>
        /// Returns a DesignScript CoordinateSystem wrapper given a host object.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="persist"></param>
        /// <returns></returns>
        internal static CoordinateSystem Wrap(ICoordinateSystemEntity host, bool persist = true)
        {
            // A null host yields null instead of reaching the base constructor, which would throw.
            // Host operations that return nothing therefore surface as a null result.
            if (host == null)
                return null;

            return new CoordinateSystem(host, persist);
        }

        /// <summary>
        /// Returns a DesignScript CoordinateSystem wrapper array given a host object array.
        /// </summary>
        /// <param name="hosts"></param>
        /// <param name="persist"></param>
        /// <returns></returns>
        internal static CoordinateSystem[] Wrap(ICoordinateSystemEntity[] hosts, bool persist = true)
        {
            // Null entries stay null in the result, so the output keeps the input's length and
            // positions. A null array throws from Select.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        /// <summary>
        /// Returns a host object array given a DesignScript CoordinateSystem wrapper array.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        internal static ICoordinateSystemEntity[] Unwrap(CoordinateSystem[] o)
        {
            // Elements map one to one. A null element throws in the single-item Unwrap.
            return o.Select(Unwrap).ToArray();
        }

        /// <summary>
        /// Returns a host object given a DesignScript CoordinateSystem wrapper.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        internal static ICoordinateSystemEntity Unwrap(CoordinateSystem o)
        {
            // A null wrapper throws NullReferenceException here. Reading the property may also
            // build a lazily constructed host.
            return o.CoordinateSystemEntity;
        }
        #endregion

        #region public static constructors
        /// <summary>
        /// Returns a coordinate system with origin at (0,0,0) and with x-, y-, and z-axes 
        /// oriented as the global x, y, and z axes, respectively.
        /// </summary>
        /// <remarks>This coordinate system is also referred to as the global or world coordinate system.</remarks>
        /// <returns></returns>
        public static CoordinateSystem Identity()
        {
            return Wrap(HostFactory.Factory.CoordinateSystemIdentity());
        }

        /// <summary>
        /// Returns a CoordinateSystem based on specified float matrix.
        /// </summary>
        /// <param name="matrix">A list of length 16, representing the values of the matrix in row-wise order.</param>
        /// <returns></returns>
        [Obsolete("This node is deprecated and will be removed in Dynamo 3.0")]
        [IsVisibleInDynamoLibrary(false)]
        public static CoordinateSystem ByMatrix(double[] matrix)
        {
            // The 16 values go to the host unchanged, with no range check and no division by
            // scaleFactor, unlike the numeric ByOrigin overloads.
            return Wrap(HostFactory.Factory.CoordinateSystemByMatrix(matrix));
        }


        /// <summary>
        /// Returns a CoordinateSystem translated from the original world coords based on the given x and y offset values. 
        /// </summary>
        /// <param name="x">The change in x direction. Defaults to 0.</param>
        /// <param name="y">The change in y direction. Defaults to 0.</param>
        /// <returns>CoordinateSystem</returns>
        public static CoordinateSystem ByOrigin(double x = 0, double y = 0)
        {
            // CheckArgsForAsmExtents takes the maximum of this list, so the list must never be
            // empty.
            List<double> args = new List<double>() { x, y };
            // The check applies the scale factor itself, so it must run on the user's values
            // before they are divided. Dividing first would apply the factor twice.
            CheckArgsForAsmExtents(args);

            // Check for scale factor
            x /= scaleFactor;
            // This converts user units to kernel units. With scaleFactor 100, x = 500 reaches the
            // host as 5.
            y /= scaleFactor;

            return Wrap(HostFactory.Factory.CoordinateSystemByOrigin(x, y));
        }


        /// <summary>
        /// Returns a CoordinateSystem translated from the original world coords based on the given x and y offset values. 
        /// </summary>
        /// <param name="x">The change in x direction. Defaults to 0.</param>
        /// <param name="y">The change in y direction. Defaults to 0.</param>
        /// <param name="z">The change in z direction. Defaults to 0.</param>
        /// <returns>CoordinateSystem</returns>
        public static CoordinateSystem ByOrigin(double x = 0, double y = 0, double z = 0)
        {
            // Same conversion as the two-argument overload, with z included in the range check. A
            // call with only x and y binds to the two-parameter overload, because C# prefers the
            // candidate that needs no default.
            List<double> args = new List<double>() { x, y, z };
            CheckArgsForAsmExtents(args);

            // Check for scale factor
            x /= scaleFactor;
            y /= scaleFactor;
            z /= scaleFactor;

            return Wrap(HostFactory.Factory.CoordinateSystemByOrigin(x, y, z));
        }


        /// <summary>
        /// Returns a CoordinateSystem translated to a new origin. 
        /// </summary>
        /// <param name="origin">The new origin with which to translate the CoordinateSystem.</param>
        /// <returns>CoordinateSystem</returns>
        public static CoordinateSystem ByOrigin([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point origin)
        {
            // The Point goes to the host as it is, with no range check or division by scaleFactor.
            return Wrap(HostFactory.Factory.CoordinateSystemByOrigin(Point.Unwrap(origin)));
        }


        /// <summary>
        /// Returns a full CoordinateSystem given the plane's origin and normal. 
        /// </summary>
        /// <param name="plane">The plane origin and normal with which to create a CoordinateSystem.</param>
        /// <returns></returns>
        public static CoordinateSystem ByPlane([DefaultArgument("Plane.XY()")] Plane plane)
        {
            return Wrap(HostFactory.Factory.CoordinateSystemByPlane(Plane.Unwrap(plane)));
        }


        /// <summary>
        /// Returns a full CoordinateSystem given the origin, and the x-axis and y-axis that lies in the coordinate system's z-axis.
        /// </summary>
        /// <param name="origin">CoordinateSystem origin. Defaults to point (0,0,0).</param>
        /// <param name="xAxis">CoordinateSystem x-axis vector. Cannot be zero length and must not be parallel to yAxis.</param>
        /// <param name="yAxis">CoordinateSystem y-axis vector. Cannot be zero length.</param>
        /// <returns></returns>
        public static CoordinateSystem ByOriginVectors([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point origin,
            [DefaultArgument("Vector.ByCoordinates(1, 0, 0)")] Vector xAxis,
            [DefaultArgument("Vector.ByCoordinates(0, 1, 0)")] Vector yAxis)
        {
            // No length or parallelism check is made here; the vectors go to the host unchanged.
            return Wrap(HostFactory.Factory.CoordinateSystemByOriginVectors(Point.Unwrap(origin), Vector.Unwrap(xAxis),
                Vector.Unwrap(yAxis)));
        }

        /// <summary>
        /// Returns a full CoordinateSystem given the origin, and the x-axis and y-axis that lies in the coordinate system's z-axis.
        /// </summary>
        /// <param name="origin">CoordinateSystem origin. Defaults to point (0,0,0).</param>
        /// <param name="xAxis">CoordinateSystem x-axis vector. Cannot be zero length and must not be parallel to yAxis.</param>
        /// <param name="yAxis">CoordinateSystem y-axis vector. Cannot be zero length.</param>
        /// <param name="zAxis">CoordinateSystem z-axis vector. Cannot be zero length and must not be parallel to xAxis.</param>
        /// <returns></returns>
        public static CoordinateSystem ByOriginVectors([DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point origin,
            [DefaultArgument("Vector.ByCoordinates(1, 0, 0)")] Vector xAxis,
            [DefaultArgument("Vector.ByCoordinates(0, 1, 0)")] Vector yAxis,
            [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector zAxis)
        {
            // All three axes are passed unchanged, with no check here that they agree with each
            // other.
            return Wrap(HostFactory.Factory.CoordinateSystemByOriginVectors(Point.Unwrap(origin), Vector.Unwrap(xAxis),
                Vector.Unwrap(yAxis), Vector.Unwrap(zAxis)));
        }


        /// <summary>
        /// Returns a CoordinateSystem based on Cylindrical coordinates given an existing CoordinateSystem.
        /// </summary>
        /// <param name="cs">The existing CoordinateSystem. Defaults to the World coordinate system.</param>
        /// <param name="radius">The radius. Defaults to 0.</param>
        /// <param name="theta">Theta in radians. Defaults to 0.</param>
        /// <param name="height">Height in units. Defaults to 0.</param>
        /// <returns></returns>
        public static CoordinateSystem ByCylindricalCoordinates([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]
                                                                CoordinateSystem cs, double radius = 0, double theta = 0,
                                                                double height = 0)
        {
            // Only radius and height are lengths. Theta is an angle in radians, so it is neither
            // range-checked nor divided by scaleFactor.
            List<double> args = new List<double>() { radius, height };
            CheckArgsForAsmExtents(args);

            // Check for scale factor
            radius /= scaleFactor;
            height /= scaleFactor;

            // cs is unwrapped directly, so a null cs throws before the host is called.
            return Wrap(HostFactory.Factory.CoordinateSystemByCylindricalCoordinates(Unwrap(cs), radius, theta, height));
        }


        /// <summary>
        /// Returns a CoordinateSystem based on spherical coordinates, given an existing coordinate system. 
        /// </summary>
        /// <param name="cs">The existing CoordinateSystem. Defaults to the World coordinate system.</param>
        /// <param name="radius">The radius. Defaults to 0.</param>
        /// <param name="theta">Theta in radians. Defaults to 0.</param>
        /// <param name="phi">Phi in radians. Defaults to 0.</param>
        /// <returns></returns>
        public static CoordinateSystem BySphericalCoordinates([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]
                                                              CoordinateSystem cs, double radius = 0, double theta = 0,
                                                              double phi = 0)
        {
            // Only the radius is a length. Theta and phi are angles in radians and pass through
            // unchanged.
            List<double> args = new List<double>() { radius };
            CheckArgsForAsmExtents(args);

            // Check for scale factor
            radius /= scaleFactor;

            return Wrap(HostFactory.Factory.CoordinateSystemBySphericalCoordinates(Unwrap(cs), radius, theta, phi));
        }
        #endregion

        #region public properties
        internal ICoordinateSystemEntity CoordinateSystemEntity
        {
            // The as cast yields null if the host is not a coordinate-system entity. HostImpl may
            // construct the host on first access.
            get { return HostImpl as ICoordinateSystemEntity; }
        }

        /// <summary>
        /// Returns true if the CoordinateSystem represents a singular transformation.
        /// </summary>
        public bool IsSingular
        {
            get { return CoordinateSystemEntity.IsSingular; }
        }

        /// <summary>
        /// Returns true if the CoordinateSystem represents a non-shearing transformation.
        /// </summary>
        public bool IsScaledOrtho
        {
            get { return CoordinateSystemEntity.IsScaledOrtho; }
        }

        /// <summary>
        /// Returns true if the transformation represents a non-shearing transformation with unit scales in all three axes.
        /// </summary>
        public bool IsUniscaledOrtho
        {
            get { return CoordinateSystemEntity.IsUniscaledOrtho; }
        }

        /// <summary>
        /// Determinant of the coordinate system matrix transformation, which is also the signed volume of the parallelepiped 
        /// spanned by the normalized X,Y,Z axis vectors.
        /// </summary>
        public double Determinant
        {
            get { return CoordinateSystemEntity.Determinant; }
        }

        /// <summary>
        /// Returns the origin Point of the coordinate system. 
        /// </summary>
        public Point Origin
        {
            // The origin point is wrapped without any rescaling.
            get { return Point.Wrap(CoordinateSystemEntity.Origin); }
        }

        /// <summary>
        /// Returns the x-axis Vector of the coordinate system. 
        /// </summary>
        public Vector XAxis
        {
            // Axis vectors from the host are multiplied by 1 / scaleFactor. With scaleFactor 10, a
            // host axis of length 1 is returned with length 0.1. The same applies to YAxis and
            // ZAxis.
            get { return Vector.Wrap(CoordinateSystemEntity.XAxis.Scale(1 / scaleFactor)); }
        }

        /// <summary>
        /// Returns the y-axis Vector of the coordinate system. 
        /// </summary>
        public Vector YAxis
        {
            get { return Vector.Wrap(CoordinateSystemEntity.YAxis.Scale(1 / scaleFactor)); }
        }

        /// <summary>
        /// Returns the z-axis Vector of the coordinate system. 
        /// </summary>
        public Vector ZAxis
        {
            get { return Vector.Wrap(CoordinateSystemEntity.ZAxis.Scale(1 / scaleFactor)); }
        }

        /// <summary>
        /// Returns the x-axis scale factor of the coordinate system. 
        /// </summary>
        public double XScaleFactor
        {
            // Read straight from the host, without the 1 / scaleFactor applied to the axis
            // vectors.
            get { return CoordinateSystemEntity.XScaleFactor; }
        }

        /// <summary>
        /// Returns the y-axis scale factor of the coordinate system. 
        /// </summary>
        public double YScaleFactor
        {
            get { return CoordinateSystemEntity.YScaleFactor; }
        }

        /// <summary>
        /// Returns the z-axis scale factor of the coordinate system. 
        /// </summary>
        public double ZScaleFactor
        {
            get { return CoordinateSystemEntity.ZScaleFactor; }
        }

        /// <summary>
        /// The xy-plane of the transformation. 
        /// </summary>
        public Plane XYPlane
        {
            get { return Plane.Wrap(CoordinateSystemEntity.XYPlane); }
        }

        /// <summary>
        /// The yz-plane of the transformation. 
        /// </summary>
        public Plane YZPlane
        {
            get { return Plane.Wrap(CoordinateSystemEntity.YZPlane); }
        }

        /// <summary>
        /// The zx-plane of the transformation. 
        /// </summary>
        public Plane ZXPlane
        {
            get { return Plane.Wrap(CoordinateSystemEntity.ZXPlane); }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns the inverse of a given CoordinateSystem.
        /// </summary>
        /// <returns></returns>
        public CoordinateSystem Inverse()
        {
            // A null result from the host comes back as null.
            return Wrap(CoordinateSystemEntity.Inverse());
        }

        /// <summary>
        /// Returns a CoordinateSystem that represents a mirror image. 
        /// </summary>
        /// <param name="mirrorPlane">The plane across which to create the mirror image.</param>
        /// <returns></returns>
        public CoordinateSystem Mirror(Plane mirrorPlane)
        {
            // The as cast turns any host result that is not a coordinate system into null, which
            // Wrap returns as null. The transform, rotate and scale methods below follow the same
            // pattern.
            ICoordinateSystemEntity mirror = CoordinateSystemEntity.Mirror(mirrorPlane.PlaneEntity) as ICoordinateSystemEntity;
            return Wrap(mirror);
        }

        /// <summary>
        /// Returns the product of this coordinate system with another.
        /// </summary>
        /// <param name="other">The other coordinate system.</param>
        /// <returns></returns>
        public CoordinateSystem PostMultiplyBy(CoordinateSystem other)
        {
            // Matrix products do not commute, so PostMultiplyBy and PreMultiplyBy generally give
            // different systems for the same pair.
            return Wrap(CoordinateSystemEntity.PostMultiplyBy(Unwrap(other)));
        }

        /// <summary>
        /// Returns a coordinate system that is the premultiplication of another with this coordinate system.
        /// </summary>
        /// <param name="other">The coordinate system to be premultiplied by this coordinate system.</param>
        /// <returns></returns>
        public CoordinateSystem PreMultiplyBy(CoordinateSystem other)
        {
            return Wrap(CoordinateSystemEntity.PreMultiplyBy(Unwrap(other)));
        }

        /// <summary>
        /// Gets the scale factor vector represented by this CoordinateSystem's X, Y and Z axes lengths.
        /// </summary>
        /// <returns></returns>
        public Vector ScaleFactor()
        {
            // Divided the same way as the axis vectors. With scaleFactor 10, host scales of (1, 1,
            // 1) read back as (0.1, 0.1, 0.1).
            return Vector.Wrap(CoordinateSystemEntity.ScaleFactor().Scale(1 / scaleFactor));
        }

        /// <summary>
        /// Checks if a given coordinate system is equivalent to this coordinate system.
        /// </summary>
        /// <param name="other">The coordinate system to check against this coordinate system.</param>
        /// <returns></returns>
        public bool IsEqualTo(CoordinateSystem other)
        {
            // A null other throws in Unwrap before any comparison.
            return CoordinateSystemEntity.IsEqualTo(CoordinateSystem.Unwrap(other));
        }

        /// <summary>
        /// Returns a translated CoordinateSystem.
        /// </summary>
        /// <param name="xTranslation">The distance along the x-axis by which to translate this CoordinateSystem. Defaults to 0.</param>
        /// <param name="yTranslation">The distance along the y-axis by which to translate this CoordinateSystem. Defaults to 0.</param>
        /// <param name="zTranslation">The distance along the z-axis by which to translate this CoordinateSystem. Defaults to 0.</param>
        /// <returns></returns>
        public CoordinateSystem Translate(double xTranslation = 0, double yTranslation = 0, double zTranslation = 0)
        {
            // Check args & translate within appropriate extents
            List<double> args = new List<double>() { xTranslation, yTranslation, zTranslation };
            // Checked in user units, before the division below.
            CheckArgsForAsmExtents(args);

            // With scaleFactor 10, a translation of 250 reaches the host as 25.
            xTranslation /= scaleFactor;
            yTranslation /= scaleFactor;
            zTranslation /= scaleFactor;

            ICoordinateSystemEntity translate = CoordinateSystemEntity.Translate(xTranslation,
                yTranslation, zTranslation) as ICoordinateSystemEntity;
            return Wrap(translate);
        }

        /// <summary>
        /// Returns a translated CoordinateSystem.
        /// </summary>
        /// <param name="direction">The direction vector by which to translate this CoordinateSystem. The length of the vector determines the magnitude of the translation.</param>
        /// <returns></returns>
        public CoordinateSystem Translate(Vector direction)
        {
            // A one-argument call binds here rather than to the overload with a default distance,
            // because C# prefers the candidate that needs no defaults. The vector is passed
            // unscaled and unchecked.
            ICoordinateSystemEntity translate = CoordinateSystemEntity.Translate(direction.VectorEntity) as ICoordinateSystemEntity;
            return Wrap(translate);
        }

        /// <summary>
        /// Returns a translated CoordinateSystem.
        /// </summary>
        /// <param name="direction">The direction vector in which the translation is to take place.</param>
        /// <param name="distance">The distance in the specified direction with which to translate the CoordinateSystem. Defaults to 0.</param>
        /// <returns></returns>
        public CoordinateSystem Translate(Vector direction, double distance = 0)
        {
            // Check args & translate within appropriate extents
            List<double> args = new List<double>() { distance };
            CheckArgsForAsmExtents(args);

            // Only the distance is converted; the direction vector is passed unchanged.
            distance /= scaleFactor;

            ICoordinateSystemEntity translate = CoordinateSystemEntity.Translate(direction.VectorEntity, distance) as ICoordinateSystemEntity;
            return Wrap(translate);
        }

        /// <summary>
        /// Returns a transformed CoordinateSystem. The 'fromCoordinateSystem' is transformed
        /// (as if the transformation is applied to its origin) based on this coordinate system.
        /// </summary>
        /// <param name="coordinateSystem">The 'fromCoordinateSystem' to be transformed.</param>
        /// <returns></returns>
        public CoordinateSystem Transform(CoordinateSystem coordinateSystem)
        {
            ICoordinateSystemEntity transform = CoordinateSystemEntity.Transform(coordinateSystem.CoordinateSystemEntity) as ICoordinateSystemEntity;
            return Wrap(transform);
        }

        /// <summary>
        /// Transforms a coordinate system. fromCoordinateSystem is to be transformed (as if the transformation
        /// is applied to its origin) based on contextCoordinateSystem.
        /// </summary>
        /// <param name="fromCoordinateSystem">The coordinate system to be transformed.</param>
        /// <param name="contextCoordinateSystem">The context coordinate system containing the transformation. Only the scaling magnitude components of each of the coordinate system is taken.</param>
        /// <returns></returns>
        public CoordinateSystem Transform(CoordinateSystem fromCoordinateSystem, CoordinateSystem contextCoordinateSystem)
        {
            ICoordinateSystemEntity transform = CoordinateSystemEntity.TransformFromTo(fromCoordinateSystem.CoordinateSystemEntity, contextCoordinateSystem.CoordinateSystemEntity) as ICoordinateSystemEntity;
            return Wrap(transform);
        }

        /// <summary>
        /// Returns a rotated CoordinateSystem.
        /// </summary>
        /// <param name="origin">The origin point about which to rotate.</param>
        /// <param name="axis">The axis of rotation.</param>
        /// <param name="degrees">The angle of rotation, in degrees, about the axis. Defaults to 0.</param>
        /// <returns></returns>
        public CoordinateSystem Rotate(Point origin, Vector axis, double degrees = 0)
        {
            // Degrees and the axis are passed unchanged, since angles do not depend on
            // scaleFactor.
            ICoordinateSystemEntity rotate = CoordinateSystemEntity.Rotate(origin.PointEntity, axis.VectorEntity, degrees) as ICoordinateSystemEntity;
            return Wrap(rotate);
        }

        /// <summary>
        /// Returns a rotated CoordinateSystem.
        /// </summary>
        /// <param name="plane">The plane about which to rotate.</param>
        /// <param name="degrees">The angle of rotation, in degrees. Defaults to 0.</param>
        /// <returns></returns>
        public CoordinateSystem Rotate(Plane plane, double degrees = 0)
        {
            ICoordinateSystemEntity rotate = CoordinateSystemEntity.Rotate(plane.PlaneEntity, degrees) as ICoordinateSystemEntity;
            return Wrap(rotate);
        }

        /// <summary>
        /// Returns scaled CoordinateSystem.
        /// </summary>
        /// <param name="amount">The amount by which to scale the CoordinateSystem. Defaults to 1.</param>
        /// <returns></returns>
        public CoordinateSystem Scale(double amount = 1)
        {
            // Scale amounts are ratios, so they are neither range-checked nor divided by
            // scaleFactor. The same holds for the other Scale overloads.
            ICoordinateSystemEntity scale = CoordinateSystemEntity.Scale(amount) as ICoordinateSystemEntity;
            return Wrap(scale);
        }

        /// <summary>
        /// Returns scaled CoordinateSystem.
        /// </summary>
        /// <param name="xamount">The amount by which to scale the CoordinateSystem along the X-axis. Defaults to 1.</param>
        /// <param name="yamount">The amount by which to scale the CoordinateSystem along the Y-axis. Defaults to 1.</param>
        /// <param name="zamount">The amount by which to scale the CoordinateSystem along the Z-axis. Defaults to 1.</param>
        /// <returns></returns>
        public CoordinateSystem Scale(double xamount = 1, double yamount = 1, double zamount = 1)
        {
            ICoordinateSystemEntity scale = CoordinateSystemEntity.Scale(xamount, yamount, zamount) as ICoordinateSystemEntity;
            return Wrap(scale);
        }

        /// <summary>
        /// Returns the CoordinateSystem scaled along the axes of the specified plane. 
        /// </summary>
        /// <param name="plane">The plane whose axes are to be used for scaling.</param>
        /// <param name="xamount">The amount by which to scale the CoordinateSystem along the X-axis of the specified plane. Defaults to 1.</param>
        /// <param name="yamount">The amount by which to scale the CoordinateSystem along the Y-axis of the specified plane. Defaults to 1.</param>
        /// <param name="zamount">The amount by which to scale the CoordinateSystem along the Z-axis of the specified plane. Defaults to 1.</param>
        /// <returns></returns>
        public CoordinateSystem Scale(Plane plane, double xamount = 1, double yamount = 1, double zamount = 1)
        {
            ICoordinateSystemEntity scale = CoordinateSystemEntity.Scale(Plane.Unwrap(plane), xamount, yamount, zamount) as ICoordinateSystemEntity;
            return Wrap(scale);
        }

        /// <summary>
        /// Returns a scaled CoordinateSystem, given a base Point, from Point and to Point. 
        /// The distance between the base and from Point forms the denominator of the amount scaled and the distance 
        /// between the base and the to Point forms the numerator of the scale amount. 
        /// </summary>
        /// <param name="basePoint">The base Point.</param>
        /// <param name="from">The 'from' Point.</param>
        /// <param name="to">The 'to' Point.</param>
        /// <returns></returns>
        public CoordinateSystem Scale(Point basePoint, Point from, Point to)
        {
            // Only the ratio of distances matters, so the points are passed without scale
            // conversion.
            ICoordinateSystemEntity scale = CoordinateSystemEntity.Scale(basePoint.PointEntity, from.PointEntity, to.PointEntity) as ICoordinateSystemEntity;
            return Wrap(scale);
        }

        /// <summary>
        /// Returns a scaled CoordinateSystem about a base Point based on a scale factor derived from a transformation along a 1d line defined by a 'from' and 'to' Points.
        /// </summary>
        /// <param name="basePoint">The base Point about which to scale.</param>
        /// <param name="from">The 'from' Point. The distance from this point to the base Point forms the denominator of the scale amount.</param>
        /// <param name="to">The 'to' Point. The distance from the base Point to this point forms the numerator of the scale amount.</param>
        /// <returns></returns>
        public CoordinateSystem Scale1D(Point basePoint, Point from, Point to)
        {
            ICoordinateSystemEntity scale = CoordinateSystemEntity.Scale1D(basePoint.PointEntity, from.PointEntity, to.PointEntity) as ICoordinateSystemEntity;
            return Wrap(scale);
        }


        /// <summary>
        /// Returns a scaled CoordinateSystem about a base plane based on scale factors derived from a transformation within a 2d rectangle 
        /// defined by 'from' and 'to' Points. 
        /// </summary>
        /// <param name="basePlane">The base plane.</param>
        /// <param name="from">The 'from' Point.</param>
        /// <param name="to">The 'to' Point.</param>
        /// <returns></returns>
        public CoordinateSystem Scale2D(Plane basePlane, Point from, Point to)
        {
            ICoordinateSystemEntity scale = CoordinateSystemEntity.Scale2D(basePlane.PlaneEntity, from.PointEntity, to.PointEntity) as ICoordinateSystemEntity;
            return Wrap(scale);
        }
        #endregion
    }

}
