using System.Collections.Generic;
using System.Linq;

using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// A cylindrical solid
    /// It is defined by a body position vector located at the center of the bottom circular face of the solid
    /// The Axis vector is normal to the face center and its length corresponds to the height of the solid
    /// </summary>
    public class Cylinder : Cone
    {
        #region Private Constructors

        /// <summary>
        /// Only reached through InitType's factory or Wrap, so wrapper instances are created from
        /// an existing kernel entity.
        /// </summary>
        internal Cylinder(ICylinderEntity host, bool persist) : base(host, persist)
        {

        }

        #endregion

        #region PublicMethods

        public override string ToString()
        {
            // InvariantCulture keeps the decimal separator fixed, so the text is the same on every
            // machine locale.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cylinder(Radius = {0}, Height = {1}, Axis = {2})",
                Radius.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture),
                Height.ToString(GeometryExtension.DoublePrintFormat, System.Globalization.CultureInfo.InvariantCulture),
                Axis);
        }

        internal static void InitType()
        {
            // Registers a factory so that a kernel ICylinderEntity returned from generic geometry
            // calls is wrapped as a Cylinder rather than a base type.
            Geometry.RegisterHostType(typeof(ICylinderEntity), (host, persist) => new Cylinder(host as ICylinderEntity, persist));
        }

        internal static Cylinder Wrap(ICylinderEntity host, bool persist = true)
        {
            // A null host maps to a null wrapper instead of a wrapper around nothing, so callers
            // can test the result for null.
            return host == null ? null : new Cylinder(host, persist);
        }

        internal static Cylinder[] Wrap(ICylinderEntity[] hosts, bool persist = true)
        {
            // Each element goes through the single-host Wrap, so null entries in the array stay
            // null in the result.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Cylinder[][] Wrap(ICylinderEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static ICylinderEntity[][] Unwrap(Cylinder[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static ICylinderEntity[] Unwrap(Cylinder[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static ICylinderEntity[] Unwrap(IEnumerable<Cylinder> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static ICylinderEntity Unwrap(Cylinder o)
        {
            // Throws on a null wrapper, unlike Wrap, which tolerates null.
            return o.CylinderEntity;
        }

        #endregion

        #region CoreMethods

        /// <summary>
        /// Create a cylinder by radius and height
        /// </summary>
        /// <param name="coordinateSystem">Coordinate system</param>
        /// <param name="radius">Radius</param>
        /// <param name="height">Height</param>
        /// <returns>Cylinder.</returns>
        public static Cylinder ByRadiusHeight([DefaultArgument("CoordinateSystem.ByOrigin(0, 0, 0)")]
                                        CoordinateSystem coordinateSystem,
                                        [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius = 1, [Scaling(Scaling.ScalingDimensionEnum.Linear)] double height = 1)
        {
            List<double> argsList = new List<double>()
            {
                radius,
                height
            };
            // Range check runs on the unscaled radius and height before any division, so
            // out-of-range input fails before a kernel call is made.
            DesignScriptEntity.CheckArgsForAsmExtents(argsList);

            // Rescaling happens after the extents check, so the check sees user-unit values and
            // the kernel receives kernel units; with scaleFactor 10, a radius of 5 reaches the
            // kernel as 0.5.
            radius /= DesignScriptEntity.scaleFactor;
            height /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.CylinderByRadiusHeight(CoordinateSystem.Unwrap(coordinateSystem), radius, height), true);
        }

        /// <summary>
        /// Create a cylinder by points and radius.
        /// </summary>
        /// <param name="startPoint">Base Circle CenterPoint point.</param>
        /// <param name="endPoint">End point.</param>
        /// <param name="radius">Radius</param>
        /// <returns>Cylinder.</returns>
        public static Cylinder ByPointsRadius([DefaultArgument("Point.ByCoordinates(0, 0, 0)")]
                                        Point startPoint,
                                        [DefaultArgument("Point.ByCoordinates(0, 0, 1)")]
                                   Point endPoint, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius = 1)
        {
            List<double> argsList = new List<double>()
            {
                radius
            };
            DesignScriptEntity.CheckArgsForAsmExtents(argsList);

            // Only the radius is rescaled; the points carry their own coordinates and are passed
            // as they are.
            radius /= DesignScriptEntity.scaleFactor;
            return Wrap(HostFactory.Factory.CylinderByPointsRadius(Point.Unwrap(startPoint), Point.Unwrap(endPoint), radius), true);
        }

        #endregion

        #region Properties

        internal ICylinderEntity CylinderEntity
        {
            get { return HostImpl as ICylinderEntity; }
        }

        /// <summary>
        /// Returns radius of the cylinder.
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Linear)]
        public double Radius
        {
            // Kernel values are in kernel units; multiplying by scaleFactor reverses the division
            // done at creation, so a kernel radius of 0.5 with scaleFactor 10 reads back as 5.
            get { return CylinderEntity.Radius * DesignScriptEntity.scaleFactor; }
        }

        /// <summary>
        /// Returns height of the cylinder.
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Linear)]
        public double Height
        {
            get { return CylinderEntity.Height * DesignScriptEntity.scaleFactor; }
        }


        /// <summary>
        /// Returns the Axis of the cylinder.
        /// </summary>
        public Vector Axis
        {
            get
            {
                return Vector.Wrap(CylinderEntity.Axis, true);
            }
        }
        #endregion

    }
}
