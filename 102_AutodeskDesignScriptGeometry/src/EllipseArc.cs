using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// EllipseArc
    /// </summary>
    public class EllipseArc : Curve
    {
        #region Private Constructors

        internal EllipseArc(IEllipseArcEntity host, bool persist)
            : base(host, persist)
        {
        }
        #endregion

        #region Public Methods

        public override string ToString()
        {
            // Angles get the fixed double format under InvariantCulture, so the output does not
            // depend on the locale.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "EllipseArc(Normal = {0}, CenterPoint = {1}, MajorAxis = {2}, MinorAxis = {3}, StartAngle = {4}, SweepAngle = {5})", Normal, CenterPoint, MajorAxis, MinorAxis,
                StartAngle.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture),
                SweepAngle.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture));
        }

        internal static void InitType()
        {
            // Registers the factory so that kernel IEllipseArcEntity results are wrapped as
            // EllipseArc.
            Geometry.RegisterHostType(typeof(IEllipseArcEntity), (host, persist) => new EllipseArc(host as IEllipseArcEntity, persist));
        }

        internal static EllipseArc Wrap(IEllipseArcEntity host, bool persist = true)
        {
            // A null host returns null.
            return host == null ? null : new EllipseArc(host, persist);
        }

        internal static EllipseArc[] Wrap(IEllipseArcEntity[] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static EllipseArc[][] Wrap(IEllipseArcEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static IEllipseArcEntity[][] Unwrap(EllipseArc[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEllipseArcEntity[] Unwrap(EllipseArc[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEllipseArcEntity[] Unwrap(IEnumerable<EllipseArc> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEllipseArcEntity Unwrap(EllipseArc o)
        {
            // A null argument throws here.
            return o.EllipseArcEntity;
        }

        #endregion

        #region Core Methods
        /// <summary>
        /// Create a EllipseArc by plane, radii and angles.
        /// </summary>
        /// <param name="plane">Plane.</param>
        /// <param name="xRadius">Radius along the X-Axis.</param>
        /// <param name="yRadius">Radius along the Y-Axis.</param>
        /// <param name="startAngle">Starting angle of the ellipse arc.</param>
        /// <param name="sweepAngle">Sweep angle of the ellipse arc.</param>
        /// <returns>Ellipse Arc</returns>
        public static EllipseArc ByPlaneRadiiAngles([DefaultArgument("Plane.XY()")] Plane plane,
            [Scaling(Scaling.ScalingDimensionEnum.Linear)] double xRadius = 1, [Scaling(Scaling.ScalingDimensionEnum.Linear)]  double yRadius = 1, double startAngle = 0.0, double sweepAngle = 180.0)
        {
            List<double> argsList = new List<double>()
            {
                xRadius,
                yRadius
            };
            // The radii are checked in user units before scaling; the angles are not range-checked
            // at all.
            DesignScriptEntity.CheckArgsForAsmExtents(argsList);

            // Only the radii are divided by scaleFactor: with scaleFactor 10, radii 3 and 1 become
            // 0.3 and 0.1, and angles pass through unchanged because they carry no length.
            xRadius /= DesignScriptEntity.scaleFactor;
            yRadius /= DesignScriptEntity.scaleFactor;
            // The start angle defaults to 0 and the sweep to 180, so a call with defaults gives a
            // half ellipse.
            return Wrap(HostFactory.Factory.EllipseArcByPlaneRadiiAngles(Plane.Unwrap(plane), xRadius, yRadius, startAngle, sweepAngle), true);
        }

        /// <summary>
        /// Create a EllipseArc by plane, radii, start angle and sweep angle.
        /// </summary>
        /// <param name="plane">Plane.</param>
        /// <param name="xRadius">Radius along the X-Axis.</param>
        /// <param name="yRadius">Radius along the Y-Axis.</param>
        /// <param name="startAngle">Starting angle of the ellipse arc.</param>
        /// <param name="sweepAngle">Sweep angle of the ellipse arc.</param>
        /// <returns>Ellipse Arc</returns>
        [Obsolete("This method is deprecated, use EllipseArc.ByPlaneRadiiAngles instead")]
        [SupressImportIntoVM]
        public static EllipseArc ByPlaneRadiiStartAngleSweepAngle( [DefaultArgument("Plane.XY()")]
                                                    Plane plane,
                                                                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]
                                                                   double xRadius = 1,
                                                    [Scaling(Scaling.ScalingDimensionEnum.Linear)]
                                                 double yRadius = 1,
                                                 double startAngle = 0,
                                                 double sweepAngle = 180)
        {
            List<double> argsList = new List<double>()
            {
                xRadius,
                yRadius
            };
            // Performs the same extents check as ByPlaneRadiiAngles, so both entry points reject
            // the same radii.
            DesignScriptEntity.CheckArgsForAsmExtents(argsList);

            xRadius /= DesignScriptEntity.scaleFactor;
            yRadius /= DesignScriptEntity.scaleFactor;
            // Calls a separate kernel factory method, though its inputs are prepared exactly as in
            // ByPlaneRadiiAngles.
            return Wrap(HostFactory.Factory.EllipseArcByPlaneRadiiStartAngleSweepAngle(Plane.Unwrap(plane),
                xRadius, yRadius, startAngle, sweepAngle), true);
        }
        #endregion

        #region Properties
        internal IEllipseArcEntity EllipseArcEntity
        {
            get { return HostImpl as IEllipseArcEntity; }
        }

        /// <summary>
        /// Center point of the ellipse.
        /// </summary>
        public Point CenterPoint
        {
            get
            {
                return Point.Wrap(EllipseArcEntity.CenterPoint, true);
            }
        }

        /// <summary>
        /// The major axis of the ellipse.
        /// </summary>
        public Vector MajorAxis
        {
            get
            {
                return Vector.Wrap(EllipseArcEntity.MajorAxis, true);
            }
        }

        /// <summary>
        /// The minor axis of the ellipse.
        /// </summary>
        public Vector MinorAxis
        {
            get
            {
                return Vector.Wrap(EllipseArcEntity.MinorAxis, true);
            }
        }

        /// <summary>
        /// Start angle of the ellipse arc.
        /// </summary>
        public double StartAngle
        {
            get
            {
                // Angles are returned without scaleFactor, since only lengths are rescaled.
                return EllipseArcEntity.StartAngle;
            }
        }

        /// <summary>
        /// Sweep angle of the ellipse arc.
        /// </summary>
        public double SweepAngle
        {
            get
            {
                return EllipseArcEntity.SweepAngle;
            }
        }

        /// <summary>
        /// The plane on which the ellipse arc was constructed.
        /// </summary>
        public Plane Plane
        {
            get
            {
                // The Plane is wrapped anew on each read and is not tracked.
                return Plane.Wrap(EllipseArcEntity.Plane, true);
            }
        }
        #endregion
    }
}
