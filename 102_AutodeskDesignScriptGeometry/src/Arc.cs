using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using VMDataBridge;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Managed wrapper over a kernel arc entity. Lengths cross this boundary divided by scaleFactor
    /// on the way in and multiplied by it on the way out, while angles pass through unscaled in
    /// degrees.
    /// </summary>
    public class Arc:Curve
    {
        /// <summary>
        /// Yields null rather than throwing when the host is not an IArcEntity, so members that
        /// read this would then fail on null.
        /// </summary>
        internal Interfaces.IArcEntity ArcEntity { get {return HostImpl as IArcEntity;} }

        internal Arc(Interfaces.IArcEntity host, bool persist) : base(host, persist) {}

        /// <summary>
        /// Return a string representation of the Arc.
        /// ex: Arc(Normal = ..., CenterPoint = ...,
        /// Radius = ..., StartAngle = ..., SweepAngle = ...)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "Arc(Normal = " + Normal + ", CenterPoint = " + CenterPoint + 
                ", Radius = " + Radius.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture)+ 
                ", StartAngle = " + StartAngle.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture) + 
                ", SweepAngle = " + SweepAngle.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture) + ")";
        }

        /// <summary>
        /// Registers a factory so that generic code holding an IArcEntity host can build an Arc
        /// without knowing this type.
        /// </summary>
        internal static void InitType()
        {
            Geometry.RegisterHostType(
                typeof (IArcEntity),
                (IGeometryEntity host, bool persist) => new Arc(host as IArcEntity, persist));
        }

        /// <summary>
        /// A null host maps to a null Arc, so a kernel call that produces nothing shows up as null
        /// instead of an exception.
        /// </summary>
        internal static Arc Wrap(Interfaces.IArcEntity host, bool persist = true)
        {
            if (host == null)
                return null;

            return new Arc(host, persist);
        }

        /// <summary>
        /// Keeps array length and order, and a null entry stays null in the matching slot.
        /// </summary>
        internal static Arc[] Wrap(Interfaces.IArcEntity[] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Arc[][] Wrap(Interfaces.IArcEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Interfaces.IArcEntity[][] Unwrap(Arc[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static Interfaces.IArcEntity[] Unwrap(Arc[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        internal static Interfaces.IArcEntity[] Unwrap(IEnumerable<Arc> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        /// <summary>
        /// Reads the entity straight from the argument, so a null Arc here throws instead of
        /// yielding null.
        /// </summary>
        internal static Interfaces.IArcEntity Unwrap(Arc o)
        {
            return o.ArcEntity;
        }

        /// <summary>
        /// Construct an Arc by passing three points that lie on its circumference.
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <param name="secondPoint"></param>
        /// <param name="thirdPoint"></param>
        /// <returns></returns>
        public static Arc ByThreePoints(Point firstPoint, Point secondPoint, Point thirdPoint)
        {
            var arc = Wrap(HostFactory.Factory.ArcByThreePoints(Point.Unwrap(firstPoint), Point.Unwrap(secondPoint), Point.Unwrap(thirdPoint)));
            return arc;
        }

        /// <summary>
        /// Construct an Arc by passing a center point, radius, start angle and end angle.
        /// </summary>
        /// <param name="center">Center point of the arc.</param>
        /// <param name="radius">Radius of the arc.</param>
        /// <param name="startAngle">Start angle of the arc in degrees.</param>
        /// <param name="endAngle">End angle of the arc in degrees.</param>
        /// <param name="normal">Normal vector.</param>
        /// <returns></returns>
        public static Arc ByCenterPointRadiusAngle(
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")]Point center,
            [DefaultArgument("1")]
            [Scaling(Scaling.ScalingDimensionEnum.Length)]
            double radius,
            [DefaultArgument("0")]double startAngle,
            [DefaultArgument("90")]double endAngle,
            [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")]Vector normal)
        {
            // The range check runs on the radius as the user gave it, before it is converted to
            // kernel units.
            List<double> values = new List<double>();
            values.Add(radius);
            DesignScriptEntity.CheckArgsForAsmExtents(values);
            
            // Converts from user units to kernel units. For example, with scaleFactor 10 a radius
            // of 50 reaches the kernel as 5, and Radius later reports 5 * 10 = 50.
            radius /= DesignScriptEntity.scaleFactor;
            // Angles are passed on in degrees without scaling, since only lengths depend on
            // scaleFactor.
            var arc = Wrap(HostFactory.Factory.ArcByCenterPointRadiusAngle(Point.Unwrap(center), radius, startAngle, endAngle, Vector.Unwrap(normal)));

            return arc;
        }

        /// <summary>
        /// Construct an Arc by passing a center point, a start point and a sweep angle. The arc is constructed
        /// from the start point parameter rotated the sweep angle around the center. The radius of the arc is
        /// the distance between the start and center points.
        /// </summary>
        /// <param name="centerPoint">Center point of the arc.</param>
        /// <param name="startPoint">Start point of the arc.</param>
        /// <param name="sweepAngle">Angle for the arc sweep in degrees.</param>
        /// <param name="normal">Normal vector.</param>
        /// <returns></returns>
        public static Arc ByCenterPointStartPointSweepAngle(
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point centerPoint,
            [DefaultArgument("Point.ByCoordinates(1, 0, 0)")] Point startPoint,
            [DefaultArgument("90")] double sweepAngle,
            [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector normal)
        {
            var arc = Wrap(HostFactory.Factory.ArcByCenterPointStartPointSweepAngle(Point.Unwrap(centerPoint), Point.Unwrap(startPoint), sweepAngle, Vector.Unwrap(normal)));
            return arc;
        }

        /// <summary>
        /// Construct an Arc by passing three points, {centerPoint, startPoint, endPoint}, in counter-clockwise order.
        /// </summary>
        /// <param name="centerPoint">Center point of the arc.</param>
        /// <param name="startPoint">Start point of the arc.</param>
        /// <param name="endPoint">End point of the arc.</param>
        /// <returns></returns>
        public static Arc ByCenterPointStartPointEndPoint(
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point centerPoint,
            [DefaultArgument("Point.ByCoordinates(1, 0, 0)")] Point startPoint,
            [DefaultArgument("Point.ByCoordinates(0, 1, 0)")] Point endPoint)
        {
            var arc = Wrap(HostFactory.Factory.ArcByCenterPointStartPointEndPoint(Point.Unwrap(centerPoint), Point.Unwrap(startPoint), Point.Unwrap(endPoint)));
            return arc;
        }

        /// <summary>
        /// Construct an arc by passing two existing curves and a radius.
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static Arc ByFillet(Curve curve1, Curve curve2, [Scaling(Scaling.ScalingDimensionEnum.Length)] double radius)
        {
            List<double> values = new List<double>();
            values.Add(radius);
            // Checked before scaling, as in ByCenterPointRadiusAngle, so the limits apply to the
            // radius in user units.
            DesignScriptEntity.CheckArgsForAsmExtents(values);
            
            // The fillet radius is a length, so it must be divided by scaleFactor to match the
            // units of the unwrapped curves.
            radius /= DesignScriptEntity.scaleFactor;
            var arc = Wrap(HostFactory.Factory.ArcByFillet(Curve.Unwrap(curve1), Curve.Unwrap(curve2), radius));
            return arc;
        }

        // Fillet arc tangent in middle
        /// <param name="curve1"></param>
        /// <param name="curveTangentTo"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static Arc ByFilletTangentToCurve(Curve curve1, Curve curveTangentTo, Curve curve2)
        {
            var arc = Wrap(HostFactory.Factory.ArcByFilletTangentToCurve(Curve.Unwrap(curve1), Curve.Unwrap(curveTangentTo), Curve.Unwrap(curve2)));
            return arc;
        }

        /// <summary>
        /// Fit an arc through a collection of points.
        /// </summary>
        /// <param name="points">Points to fit the arc through.</param>
        /// <returns></returns>
        public static Arc ByBestFitThroughPoints(IEnumerable<Point> points)
        {
            var arc = Wrap(HostFactory.Factory.ArcByBestFitThroughPoints(Point.Unwrap(points)));
            return arc;
        }

        /// <summary>
        /// Construct PolyCurve that consists of two arcs that pass through the start and end points, with specified start and
        /// end tangent vectors, and with alignment tangents at start and end points. The tangent vectors,
        /// when added to the corresponding start or end points, yield another point
        /// that is used to fit the dual arc curve at its endpoints.
        /// </summary>
        /// <param name="point1">Start point.</param>
        /// <param name="vector1">Start tangent vector.</param>
        /// <param name="point2">End point.</param>
        /// <param name="vector2">End tangent vector.</param>
        /// <returns></returns>
        public static Arc[] ByStartEndAndTangencies(Point point1, Vector vector1, Point point2, Vector vector2)
        {
            // The kernel returns an array of arc entities, so the array overload of Wrap is used
            // and a null entry stays null.
            var arc = Wrap(HostFactory.Factory.ArcByStartEndAndTangencies(Point.Unwrap(point1), Vector.Unwrap(vector1), Point.Unwrap(point2), Vector.Unwrap(vector2)));
            return arc;
        }

        /// <summary>
        /// Construct an Arc by passing a start point, a start tangent and an end point.
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="startTangent"></param>
        /// <returns></returns>
        public static Arc ByStartPointEndPointStartTangent(Point startPoint, Point endPoint, Vector startTangent)
        {
            var arc = Wrap(HostFactory.Factory.ArcByStartPointEndPointStartTangent(Point.Unwrap(startPoint), Point.Unwrap(endPoint), Vector.Unwrap(startTangent)));
            return arc;
        }

        /// <summary>
        /// Returns the center point of this arc.
        /// </summary>
        public Point CenterPoint
        {
            get
            {
                return Point.Wrap(ArcEntity.CenterPoint);
            }
        }

        /// <summary>
        /// Returns the radius of this arc.
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Length)]
        public double Radius
        {
            get
            {
                // Converts back to user units, which reverses the division done by the
                // constructors.
                return ArcEntity.Radius * DesignScriptEntity.scaleFactor;
            }
        }

        /// <summary>
        /// Returns the start angle of this arc measured in degrees, contained in the interval 0 and 360.
        /// </summary>
        public double StartAngle
        {
            get
            {
                return ArcEntity.StartAngle;
            }
        }

        /// <summary>
        /// Returns the sweep angle of this arc measured in degrees, contained in the interval -360 and 360.
        /// </summary>
        public double SweepAngle
        {
            get
            {
                return ArcEntity.SweepAngle;
            }
        }
    }
}
