using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Managed wrapper over a kernel circle entity. The radius is divided by scaleFactor on the way
    /// in and multiplied by it on the way out.
    /// </summary>
    public class Circle: Curve
    {
        /// <summary>
        /// Yields null when the host is not an ICircleEntity.
        /// </summary>
        internal Interfaces.ICircleEntity CircleEntity { get { return HostImpl as ICircleEntity; } }

        internal Circle(Interfaces.ICircleEntity host, bool persist) : base(host, persist) {}
        
        /// <summary>
        /// Returns a string representation of the Circle.
        /// ex:  Circle(Normal = ..., CenterPoint = ..., Radius = ...)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "Circle(Normal = " + Normal + ", CenterPoint = " + CenterPoint + 
                ", Radius = " + Radius.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture) + ")";
        }

        /// <summary>
        /// Lets generic wrapping code build a Circle from an ICircleEntity host.
        /// </summary>
        internal static void InitType()
        {
            Geometry.RegisterHostType(
                typeof(ICircleEntity),
                (IGeometryEntity host, bool persist) => new Circle(host as ICircleEntity, persist));
        }

        /// <summary>
        /// A null host maps to a null Circle instead of throwing.
        /// </summary>
        internal static Circle Wrap(Interfaces.ICircleEntity host, bool persist = true)
        {
            if (host == null)
                return null;

            return new Circle(host, persist);
        }

        internal static Circle[] Wrap(Interfaces.ICircleEntity[] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Circle[][] Wrap(Interfaces.ICircleEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Interfaces.ICircleEntity[][] Unwrap(Circle[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static Interfaces.ICircleEntity[] Unwrap(Circle[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        internal static Interfaces.ICircleEntity[] Unwrap(IEnumerable<Circle> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        /// <summary>
        /// Throws when passed a null Circle, because it reads the entity from the argument.
        /// </summary>
        internal static Interfaces.ICircleEntity Unwrap(Circle o)
        {
            return o.CircleEntity;
        }

        /// <summary>
        /// Creates a Circle from a center point and radius.
        /// </summary>
        /// <param name="centerPoint">Center point of the circle.</param>
        /// <param name="radius">Radius of the circle.</param>
        /// <returns></returns>
        public static Circle ByCenterPointRadius(
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point centerPoint,
            [Scaling(Scaling.ScalingDimensionEnum.Length)] double radius = 1)
        {
            // The range check sees the radius in user units, before it is scaled down to kernel
            // units.
            List<double> values = new List<double>();
            values.Add(radius);
            DesignScriptEntity.CheckArgsForAsmExtents(values);
            
            // Converts to kernel units. For example, with scaleFactor 100 a radius of 250 reaches
            // the kernel as 2.5.
            radius /= DesignScriptEntity.scaleFactor;
            var circle = Wrap(HostFactory.Factory.CircleByCenterPointRadius(Point.Unwrap(centerPoint), radius));
            return circle;
        }

        /// <summary>
        /// Creates a Circle from a center point, radius and normal vector.
        /// </summary>
        /// <param name="centerPoint">Center point of the circle.</param>
        /// <param name="normal">Normal vector.</param>
        /// <param name="radius">Radius of the circle.</param>
        /// <returns></returns>
        public static Circle ByCenterPointRadiusNormal(
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point centerPoint,
            [Scaling(Scaling.ScalingDimensionEnum.Length)] [DefaultArgument("1")] double radius,
            [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector normal)
        {
            List<double> values = new List<double>();
            values.Add(radius);
            // Checked before scaling, as in ByCenterPointRadius.
            DesignScriptEntity.CheckArgsForAsmExtents(values);
            
            radius /= DesignScriptEntity.scaleFactor;
            var circle = Wrap(HostFactory.Factory.CircleByCenterPointRadiusNormal(Point.Unwrap(centerPoint), radius, Vector.Unwrap(normal)));
            return circle;
        }

        /// <summary>
        /// Creates a Circle from a Plane and radius.
        /// </summary>
        /// <param name="plane">Plane containing the circle.</param>
        /// <param name="radius">Radius of the circle.</param>
        /// <returns></returns>
        public static Circle ByPlaneRadius(
            [DefaultArgument("Plane.XY()")] Plane plane,
            [Scaling(Scaling.ScalingDimensionEnum.Length)]
            double radius = 1)
        {
            List<double> values = new List<double>();
            values.Add(radius);
            // Checked before scaling, as in the other radius constructors.
            DesignScriptEntity.CheckArgsForAsmExtents(values);
            
            // Only the radius is scaled here. The plane is passed through unchanged.
            radius /= DesignScriptEntity.scaleFactor;

            var circle = Wrap(HostFactory.Factory.CircleByPlaneRadius(Plane.Unwrap(plane), radius));
            return circle;
        }

        /// <summary>
        /// Creates a Circle given three points on the circle.
        /// </summary>
        /// <param name="p1">First point</param>
        /// <param name="p2">Second point</param>
        /// <param name="p3">Third point</param>
        /// <returns name="Circle">The created circle</returns>
        public static Circle ByThreePoints(Point p1, Point p2, Point p3)
        {
            var circle = Wrap(HostFactory.Factory.CircleByThreePoints(Point.Unwrap(p1), Point.Unwrap(p2), Point.Unwrap(p3)));
            return circle;
        }

        /// <summary>
        /// Fit a circle through a set of points.
        /// </summary>
        /// <param name="points">Points to fit the circle through.</param>
        /// <returns></returns>
        public static Circle ByBestFitThroughPoints(IEnumerable<Point> points)
        {
            var circle = Wrap(HostFactory.Factory.CircleByBestFitThroughPoints(Point.Unwrap(points)));
            return circle;
        }

        /// <summary>
        /// Returns the center point of this circle.
        /// </summary>
        public Point CenterPoint
        {
            get
            {
                return Point.Wrap(CircleEntity.CenterPoint);
            }
        }

        /// <summary>
        /// Returns the radius of this circle.
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Length)]
        public double Radius
        {
            get
            {
                // Converts back to user units, reversing the division done in the constructors.
                // For example, 2.5 * 100 = 250.
                return CircleEntity.Radius * DesignScriptEntity.scaleFactor;
            }
        }
    }
}
