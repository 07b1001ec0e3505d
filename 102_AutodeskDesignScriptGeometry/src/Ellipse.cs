using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Ellipse
    /// </summary>
    public class Ellipse : Curve
    {
        #region Private Constructors

        internal Ellipse(IEllipseEntity host, bool persist) : base(host, persist)
        {
        }
        #endregion

        #region Public Methods

        public override string ToString()
        {
            // The point and vector parts use their own ToString, and only the format string itself
            // is culture-fixed here.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Ellipse(Normal = {0}, CenterPoint = {1}, MajorAxis = {2}, MinorAxis = {3})", Normal, CenterPoint, MajorAxis, MinorAxis);
        }

        internal static void InitType()
        {
            // Lets kernel IEllipseEntity results from generic calls come back typed as Ellipse.
            Geometry.RegisterHostType(typeof(IEllipseEntity), (host, persist) => new Ellipse(host as IEllipseEntity, persist));
        }

        internal static Ellipse Wrap(IEllipseEntity host, bool persist = true)
        {
            // Null host gives a null Ellipse rather than an empty wrapper.
            return host == null ? null : new Ellipse(host, persist);
        }

        internal static Ellipse[] Wrap(IEllipseEntity[] hosts, bool persist = true)
        {
            // Null elements of hosts are kept as null in the output.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Ellipse[][] Wrap(IEllipseEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static IEllipseEntity[][] Unwrap(Ellipse[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEllipseEntity[] Unwrap(Ellipse[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEllipseEntity[] Unwrap(IEnumerable<Ellipse> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEllipseEntity Unwrap(Ellipse o)
        {
            // Throws when o is null; there is no null guard as in Wrap.
            return o.EllipseEntity;
        }

        #endregion

        #region Core Methods
        /// <summary>
        /// Create a Ellipse by origin point, and the two radii.
        /// </summary>
        /// <param name="origin">Origin point of the developed ellipse
        /// The X-axis starts from the origin parallel to the world X-axis and the Y-axis is constructed in the XY plane perpendicular to the X-axis
        /// The Z-axis is constructed perpendicular to the Y- and X-axis in the right-hand sense.</param>
        /// <param name="xAxisRadius">Radius along the X-Axis.</param>
        /// <param name="yAxisRadius">Radius along the Y-Axis.</param>
        /// <returns>Ellipse.</returns>
        public static Ellipse ByOriginRadii([DefaultArgument("Point.ByCoordinates(0, 0, 0)")]
                                            Point origin,
                                            [Scaling(Scaling.ScalingDimensionEnum.Linear)]double xAxisRadius = 1,
                                            [Scaling(Scaling.ScalingDimensionEnum.Linear)]double yAxisRadius = 1)
        {
            List<double> argsList = new List<double>()
            {
                xAxisRadius,
                yAxisRadius
            };
            // Both radii are checked together before any conversion, and an out-of-range value
            // stops creation before the kernel is called.
            DesignScriptEntity.CheckArgsForAsmExtents(argsList);

            // Division comes after CheckArgsForAsmExtents so the check sees the values the user
            // typed; with scaleFactor 10, radii 4 and 2 reach the kernel as 0.4 and 0.2.
            xAxisRadius /= DesignScriptEntity.scaleFactor;
            yAxisRadius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.EllipseByOriginRadii(Point.Unwrap(origin), xAxisRadius, yAxisRadius), true);
        }

        /// <summary>
        /// Create a Ellipse by origin point, and the two axis vectors.
        /// </summary>
        /// <param name="origin">Origin point of the developed ellipse
        /// The X-axis starts from the origin parallel to the world X-axis and the Y-axis is constructed in the XY plane perpendicular to the X-axis
        /// The Z-axis is constructed perpendicular to the Y- and X-axis in the right-hand sense.</param>
        /// <param name="xAxisRadius">Vector along the X-Axis.</param>
        /// <param name="yAxisRadius">Vector along the Y-Axis.</param>
        /// <returns>Ellipse.</returns>
        public static Ellipse ByOriginVectors([DefaultArgument("Point.ByCoordinates(0, 0, 0)")]
                                              Point origin,
                                              [DefaultArgument("Vector.ByCoordinates(1, 0, 0)")]
                                              Vector xAxisRadius,
                                              [DefaultArgument("Vector.ByCoordinates(0, 2, 0)")]
                                              Vector yAxisRadius)
        {
            // Vectors are passed without rescaling or range checks, unlike the radius overloads,
            // so their lengths reach the kernel exactly as given.
            return Wrap(HostFactory.Factory.EllipseByOriginVectors(Point.Unwrap(origin), Vector.Unwrap(xAxisRadius), Vector.Unwrap(yAxisRadius)), true);
        }

        /// <summary>
        /// Create a Ellipse by coordinate system, and the two radii.
        /// </summary>
        /// <param name="origin">The origin of the coordinate system centers the ellipse\r\nThe X-axis is the major axis and the Y-axis the minor axis of the curve
        /// The Z-axis is the normal to the curve plane coincident with the previous.</param>
        /// <param name="xAxisRadius">Radius along the X-Axis.</param>
        /// <param name="yAxisRadius">Radius along the Y-Axis.</param>
        /// <returns>Ellipse.</returns>
        public static Ellipse ByCoordinateSystemRadii([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]
                                                      CoordinateSystem origin,
                                                      [Scaling(Scaling.ScalingDimensionEnum.Linear)]
                                                      double xAxisRadius = 1,
                                                      [Scaling(Scaling.ScalingDimensionEnum.Linear)]
                                                      double yAxisRadius = 1)
        {
            List<double> argsList = new List<double>()
            {
                xAxisRadius,
                yAxisRadius
            };
            DesignScriptEntity.CheckArgsForAsmExtents(argsList);

            // Same order as the other overloads: check in user units first, then convert to kernel
            // units.
            xAxisRadius /= DesignScriptEntity.scaleFactor;
            yAxisRadius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.EllipseByCoordinateSystemRadii(CoordinateSystem.Unwrap(origin), xAxisRadius, yAxisRadius), true);
        }

        /// <summary>
        /// Create a Ellipse by plane, and the two radii.
        /// </summary>
        /// <param name="plane">Plane.</param>
        /// <param name="xAxisRadius">Radius along the X-Axis.</param>
        /// <param name="yAxisRadius">Radius along the Y-Axis.</param>
        /// <returns>An ellipse with the given plane and radii.</returns>
        public static Ellipse ByPlaneRadii([DefaultArgument("Plane.XY()")]
                                           Plane plane,
                                           [Scaling(Scaling.ScalingDimensionEnum.Linear)]
                                           double xAxisRadius = 1,
                                           [Scaling(Scaling.ScalingDimensionEnum.Linear)]
                                           double yAxisRadius = 1)
        {
            List<double> argsList = new List<double>()
            {
                xAxisRadius,
                yAxisRadius
            };
            DesignScriptEntity.CheckArgsForAsmExtents(argsList);

            // Both radii are converted; the plane is handed over unchanged.
            xAxisRadius /= DesignScriptEntity.scaleFactor;
            yAxisRadius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.EllipseByPlaneRadii(Plane.Unwrap(plane), xAxisRadius, yAxisRadius), true);
        }
        #endregion

        #region Properties
        internal IEllipseEntity EllipseEntity
        {
            get { return HostImpl as IEllipseEntity; }
        }

        /// <summary>
        ///  The center point of the ellipse.
        /// </summary>
        public Point CenterPoint
        {
            get
            {
                // Each read wraps the kernel point anew, so two reads return separate Point
                // objects.
                return Point.Wrap(EllipseEntity.CenterPoint, true);
            }
        }

        /// <summary>
        ///  The major axis of the ellipse.
        /// </summary>
        public Vector MajorAxis
        {
            get
            {
                return Vector.Wrap(EllipseEntity.MajorAxis, true);
            }
        }

        /// <summary>
        ///  The minor axis of the ellipse.
        /// </summary>
        public Vector MinorAxis
        {
            get
            {
                return Vector.Wrap(EllipseEntity.MinorAxis, true);
            }
        }
        #endregion
    }
}
