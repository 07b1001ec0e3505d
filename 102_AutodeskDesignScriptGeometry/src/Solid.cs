using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.DesignScript.Runtime;

using Autodesk.DesignScript.Interfaces;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Every operation hands the work to the host entity and wraps what the host returns as a new
    /// object.
    /// </summary>
    public class Solid : Topology
    {
        internal Solid(ISolidEntity host, bool persist)
            : base(host, persist)
        {
        }

        #region "Object" overrides
        /// <summary>
        /// The representation of a Solid in string form.
        /// </summary>
        /// <returns>The string "Solid".</returns>
        public override string ToString()
        {
            return "Solid";
        }
        #endregion

        #region "Internal related methods"
        internal static void InitType()
        {
            // Registers a factory for ISolidEntity hosts. Inside the lambda the "as" cast gives
            // null for a host of any other type.
            RegisterHostType(typeof(ISolidEntity), (host, persist) => new Solid(host as ISolidEntity, persist));
        }

        internal static Solid Wrap(ISolidEntity host, bool persist = true)
        {
            // The "as" cast gives null instead of throwing when the wrapped object is not a Solid.
            return Geometry.Wrap(host) as Solid;
        }

        internal static Solid[] Wrap(ISolidEntity[] hosts, bool persist = true)
        {
            // Converts element by element, so order and length are kept. A null array throws
            // ArgumentNullException.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        /// <summary>
        /// Each inner array is wrapped in turn, so the jagged shape is kept.
        /// </summary>
        internal static Solid[][] Wrap(ISolidEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static ISolidEntity[][] Unwrap(Solid[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }
        internal static ISolidEntity[] Unwrap(Solid[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        /// <summary>
        /// ToArray runs a lazy sequence exactly once, before any host call. A null sequence throws
        /// ArgumentNullException from Select.
        /// </summary>
        internal static ISolidEntity[] Unwrap(IEnumerable<Solid> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static ISolidEntity Unwrap(Solid o)
        {
            // A null Solid throws NullReferenceException here.
            return o.SolidEntity;
        }
        #endregion

        #region "Solid creation"
        /// <summary>
        /// Create a Solid given a collection of Face
        /// </summary>
        /// <param name="facesOfSolid">Faces used to create Solid</param>
        /// <returns>Solid</returns>
        public static Solid ByJoinedSurfaces(IEnumerable<Surface> facesOfSolid)
        {
            return Wrap(HostFactory.Factory.SolidByJoinedSurfaces(Surface.Unwrap(facesOfSolid)));
        }

        /// <summary>
        /// Create a solid by lofting through crossSections.
        /// </summary>
        /// <param name="crossSections">Array of curves that are used to create the loft.></param>
        /// <returns>Solid</returns>
        public static Solid ByLoft(IEnumerable<Curve> crossSections)
        {
            return Wrap(HostFactory.Factory.SolidByLoft(Curve.Unwrap(crossSections)));
        }

        /// <summary>
        /// Create a solid lofted through crossSections while being affected by the guideCurve.
        /// </summary>
        /// <param name="crossSections">Array of curves that are used to create the loft.</param>
        /// <param name="guideCurve">A curve that defines the shape of the loft.</param>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use Solid.ByLoft(ICurveEntity[] crossSections, ICurveEntity[] guideCurves) instead")]
        public static Solid ByLoft(IEnumerable<Curve> crossSections, Curve guideCurve)
        {
            return Wrap(HostFactory.Factory.SolidByLoft(Curve.Unwrap(crossSections), Curve.Unwrap(guideCurve)));
        }

        /// <summary>
        /// Create a solid lofted through crossSections while being affected by the guideCurve.
        /// </summary>
        /// <param name="crossSections">Array of curves that are used to create the loft.</param>
        /// <param name="guideCurves">Array of curves that define the shape of the loft.</param>
        /// <returns>Solid</returns>
        public static Solid ByLoft(IEnumerable<Curve> crossSections, IEnumerable<Curve> guideCurves)
        {
            return Wrap(HostFactory.Factory.SolidByLoft(Curve.Unwrap(crossSections), Curve.Unwrap(guideCurves)));
        }

        /// <summary>
        /// Create a solid by ruling across crossSections.
        /// </summary>
        /// <param name="crossSections">Array of curves that are used to create the loft.</param>
        /// <param name="checkAndRepair">Defaults to true, indicates whether the system should
        /// check the input curves, and make a repair if corruptions are found.</param>
        /// <returns>Solid</returns>
        public static Solid ByRuledLoft(IEnumerable<PolyCurve> crossSections, bool checkAndRepair = true)
        {
            return Wrap(HostFactory.Factory.SolidByRuledLoft(PolyCurve.Unwrap(crossSections), checkAndRepair));
        }

        /// <summary>
        /// The sweep action generates a solid body that is the result of pulling or 
        /// pushing a profile curve along a path curve
        /// </summary>
        /// <param name="profile">The profile Curve</param>
        /// <param name="path">The path curve</param>
        /// <returns>Solid</returns>
        [IsVisibleInDynamoLibrary(false)]
        [Obsolete("This method is deprecated, use SolidBySweep(ICurveEntity profile, ICurveEntity path, bool cutEndOff) instead")]
        public static Solid BySweep(Curve profile, Curve path)
        {
            return Wrap(HostFactory.Factory.SolidBySweep(Curve.Unwrap(profile), Curve.Unwrap(path)));
        }

        /// <summary>
        /// The sweep action generates a solid body that is the result of pulling or 
        /// pushing a profile curve along a path curve
        /// </summary>
        /// <param name="profile">The profile Curve</param>
        /// <param name="path">The path curve</param>
        /// <param name="cutEndOff">if true, flatten the sides of the sweep;
        /// if false, keep the round caps at the sides of the sweep</param>
        /// <returns>Solid</returns>
        public static Solid BySweep(Curve profile, Curve path, bool cutEndOff = false)
        {
            return Wrap(HostFactory.Factory.SolidBySweep(Curve.Unwrap(profile), Curve.Unwrap(path), cutEndOff));
        }

        /// <summary>
        /// The sweep action generates a solid body that is the result of pulling or 
        /// pushing a profile curve along a path curve
        /// </summary>
        /// <param name="path">The profile Curve</param>
        /// <param name="guideRail">Path for scaling the resulting body's cross sections</param>
        /// <param name="profile">Path for scaling the resulting body's cross sections</param>
        /// <returns>Solid</returns>
        public static Solid BySweep2Rails(Curve path, Curve guideRail, Curve profile)
        {
            return Wrap(HostFactory.Factory.SolidBySweep2Rails(Curve.Unwrap(path), Curve.Unwrap(guideRail), Curve.Unwrap(profile)));
        }

        /// <summary>
        /// Revolve a Curve about an axis to create a Solid.  The axis itself should not intersect w the profile curve.
        /// </summary>
        /// <param name="profile">The profile Curve.</param>
        /// <param name="axisOrigin">The axis origin.</param>
        /// <param name="axisDirection">The axis direction.</param>
        /// <param name="startAngle">The start angle, in degrees, defaults to 0.</param>
        /// <param name="sweepAngle">The sweep angle, in degrees, defaults to 180.</param>
        /// <returns>Solid</returns>
        public static Solid ByRevolve(Curve profile,
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")] Point axisOrigin,
            [DefaultArgument("Vector.ByCoordinates(0, 0, 1)")] Vector axisDirection,
            double startAngle = 0, double sweepAngle = 180)
        {
            return Wrap(HostFactory.Factory.SolidByRevolve(
                Curve.Unwrap(profile),
                Point.Unwrap(axisOrigin),
                Vector.Unwrap(axisDirection),
                startAngle,
                sweepAngle
            ));
        }

        /// <summary>
        /// All the solids go to the host in one call. A null collection throws in Unwrap before the
        /// host is reached.
        /// </summary>
        public static Solid ByUnion (IEnumerable<Solid> solids)
        {
            return Wrap(HostFactory.Factory.SolidByUnion(Unwrap(solids)));
        }

        #endregion

        internal ISolidEntity SolidEntity
        {
            // This is null when HostImpl is not an ISolidEntity. The members below would then
            // throw NullReferenceException.
            get { return HostImpl as ISolidEntity; }
        }

        #region "Properties"
        /// <summary>
        /// The Area of the solid
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Area)]
        public double Area
        {
            get
            {
                // The host works in its own units, so area is multiplied by the square of
                // scaleFactor. With scaleFactor 0.001, a host area of 2,000,000 reports as 2.
                return SolidEntity.Area * Math.Pow(scaleFactor, 2);
            }
        }

        /// <summary>
        /// The volume of the solid object.
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Volume)]
        public double Volume
        {
            get
            {
                // Volume is multiplied by the cube of scaleFactor. With scaleFactor 0.001, a host
                // volume of 3,000,000,000 reports as 3.
                return SolidEntity.Volume * Math.Pow(scaleFactor, 3);
            }
        }
        #endregion
        #region "Methods"

        /// <summary>
        /// Centroid point
        /// </summary>
        /// <returns>Point</returns>
        public Point Centroid()
        {
            return Point.Wrap(SolidEntity.Centroid());
        }

        /// <summary>
        /// Union with another Solid
        /// </summary>
        /// <param name="solid">Solid</param>
        /// <returns>Solid</returns>
        public Solid Union(Solid solid)
        {
            return Wrap(SolidEntity.Union(Unwrap(solid)));
        }

        /// <summary>
        /// Union with specified solids
        /// </summary>
        /// <param name="solids">Solids</param>
        /// <returns>Solid</returns>
        [Obsolete("This method is deprecated, use Solid.ByUnion instead")]
        [IsObsolete("This method is deprecated, use Solid.ByUnion instead")]
        public Solid UnionAll(IEnumerable<Solid> solids)
        {
            return Wrap(SolidEntity.UnionAll(Unwrap(solids)));
        }

        /// <summary>
        /// Difference with another Solid
        /// </summary>
        /// <param name="other">Solid</param>
        /// <returns>Solid</returns>
        public Solid Difference(Solid other)
        {
            return Wrap(SolidEntity.Difference(Unwrap(other)));
        }

        /// <summary>
        /// Difference with specified others
        /// </summary>
        /// <param name="others">Solids</param>
        /// <returns>Solids</returns>
        public Solid DifferenceAll(IEnumerable<Solid> others)
        {
            return Wrap(SolidEntity.DifferenceAll(Unwrap(others)));
        }

        /// <summary>
        /// Generates a hollow object by offsetting the faces of a solid.
        /// </summary>
        /// <param name="internalFaceThickness">the thickness of the new shell
        /// measured in internal direction.</param>
        /// <param name="externalFaceThickness">the thickness of the new shell
        /// measured in external direction.</param>
        /// <returns>Solid</returns>
        public Solid ThinShell(
            [Scaling(Scaling.ScalingDimensionEnum.Distance)] double internalFaceThickness = 1,
            [Scaling(Scaling.ScalingDimensionEnum.Distance)] double externalFaceThickness = 1)
        {
            // The extent check sees the thicknesses in the caller's units, so it has to stay
            // before the divisions below.
            DesignScriptEntity.CheckArgsForAsmExtents(new List<double>
                { internalFaceThickness, externalFaceThickness });
            // Dividing by scaleFactor turns thicknesses into host units. With scaleFactor 10, a
            // thickness of 5 reaches the host as 0.5.
            internalFaceThickness /= scaleFactor;
            externalFaceThickness /= scaleFactor;

            return Wrap(SolidEntity.ThinShell(internalFaceThickness, externalFaceThickness));
        }

        /// <summary>
        /// The results come back as Geometry, not Solid.
        /// </summary>
        public Geometry[] ProjectInputOnto(Geometry geometryToProject, Vector projectDirection)
        {
            return Geometry.Wrap(SolidEntity.ProjectInputOnto(Geometry.Unwrap(geometryToProject), Vector.Unwrap(projectDirection)));
        }

        /// <summary>
        /// Adds a fillet of the given constant radius to the edges of a solid.
        /// The edges are specified by an array of Edges
        /// </summary>
        /// <param name="edges">Edges to be filleted</param>
        /// <param name="radius">Fillet radius</param>
        /// <returns>Solid</returns>
        public Solid Fillet(IEnumerable<Edge> edges, [Scaling(Scaling.ScalingDimensionEnum.Distance)] double radius)
        {
            // The radius is checked in the caller's units, before it is converted.
            DesignScriptEntity.CheckArgsForAsmExtents(new List<double>
                { radius });
            // Dividing by scaleFactor puts the radius in host units, as ThinShell does for
            // thicknesses.
            radius /= scaleFactor;

            return Wrap(SolidEntity.Fillet(Edge.Unwrap(edges), radius));
        }

        /// <summary>
        /// Chamfers all the edges of a solid with a constant offset measured in each of the two
        /// adjacent faces.  The edges are specified as an array of edges.
        /// </summary>
        /// <param name="edges">Edges to be chamfered</param>
        /// <param name="offset">Chamfer offset</param>
        /// <returns>Solid</returns>
        public Solid Chamfer(IEnumerable<Edge> edges, [Scaling(Scaling.ScalingDimensionEnum.Distance)] double offset)
        {
            // The offset is checked before it is divided, as the fillet radius is.
            DesignScriptEntity.CheckArgsForAsmExtents(new List<double>
                { offset });
            // With scaleFactor 10, an offset of 2 reaches the host as 0.2.
            offset /= scaleFactor;

            return Wrap(SolidEntity.Chamfer(Edge.Unwrap(edges), offset));
        }

        /// <summary>
        /// Separates topologically connected components of a Solid.
        /// The resulting geometry might be null, if none of the original components are solid.
        /// The resulting geometry might have a different IsManifold state than the original.
        /// May return a closed Shell rather than a Solid.
        /// May return its input if it contains just one Shell
        /// </summary>
        /// <returns>
        ///     List containing Solid
        /// </returns>
        [AllowRankReduction]
        public Solid[] Separate()
        {
            // Each component goes through the single-host Wrap. A component that does not wrap to
            // a Solid therefore becomes a null element rather than an error.
            return Wrap(SolidEntity.Separate());
        }

        /// <summary>
        /// Attempts to repair the values in a possibly corrupt Solid.
        /// This method may produce invalid results especially if IsValid == false,
        /// why it should only be used as a last resort
        /// </summary>
        /// <returns>Geometry</returns>
        public Geometry Repair()
        {
            // The result is typed as Geometry, not Solid, so callers must check its type before
            // using it as a Solid.
            return Geometry.Wrap(SolidEntity.Repair());
        }
        #endregion
    }
}
