// Written for the build from their callers in this part: the base of T-spline geometry (counts of its
// vertices, edges and faces), the T-spline parts a surface is edited through, its reflections and the initial
// symmetry a new surface is made with, each wrapping the kernel's entity.
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry.TSpline
{
    /// <summary>
    /// Derives from Geometry but has no InitType, so it is never entered in the host-type table.
    /// </summary>
    public class TSplineTopology : Geometry
    {
        internal TSplineTopology(ITSplineTopologyEntity host, bool persist) : base(host, persist) { }
        internal ITSplineTopologyEntity TSplineTopologyEntity { get { return HostImpl as ITSplineTopologyEntity; } }
        /// <summary>
        /// Each count is read from the kernel entity on every access, not cached.
        /// </summary>
        public int VerticesCount { get { return TSplineTopologyEntity.VerticesCount; } }
        public int EdgesCount { get { return TSplineTopologyEntity.EdgesCount; } }
        public int FacesCount { get { return TSplineTopologyEntity.FacesCount; } }
    }

    /// <summary>
    /// Vertices, edges and faces derive from DesignScriptEntity, not Geometry, so Geometry.Wrap
    /// never builds them. These classes only unwrap, to pass lists of kernel parts to factory
    /// calls.
    /// </summary>
    public class TSplineVertex : DesignScriptEntity
    {
        internal TSplineVertex(ITSplineVertexEntity host, bool persist) : base(host, persist) { }
        /// <summary>
        /// A null o throws NullReferenceException.
        /// </summary>
        internal static ITSplineVertexEntity Unwrap(TSplineVertex o) { return o.HostImpl as ITSplineVertexEntity; }
        /// <summary>
        /// Keeps the order of the input sequence, which kernel calls may pair with other arguments.
        /// </summary>
        internal static ITSplineVertexEntity[] Unwrap(IEnumerable<TSplineVertex> o) { return o.Select(Unwrap).ToArray(); }
    }

    public class TSplineEdge : DesignScriptEntity
    {
        internal TSplineEdge(ITSplineEdgeEntity host, bool persist) : base(host, persist) { }
        internal static ITSplineEdgeEntity Unwrap(TSplineEdge o) { return o.HostImpl as ITSplineEdgeEntity; }
        internal static ITSplineEdgeEntity[] Unwrap(IEnumerable<TSplineEdge> o) { return o.Select(Unwrap).ToArray(); }
    }

    public class TSplineFace : DesignScriptEntity
    {
        internal TSplineFace(ITSplineFaceEntity host, bool persist) : base(host, persist) { }
        internal static ITSplineFaceEntity Unwrap(TSplineFace o) { return o.HostImpl as ITSplineFaceEntity; }
        internal static ITSplineFaceEntity[] Unwrap(IEnumerable<TSplineFace> o) { return o.Select(Unwrap).ToArray(); }
    }

    public class TSplineReflection : DesignScriptEntity
    {
        internal TSplineReflection(ITSplineReflectionEntity host, bool persist) : base(host, persist) { }
        /// <summary>
        /// A null host gives null, not an empty wrapper.
        /// </summary>
        internal static TSplineReflection Wrap(ITSplineReflectionEntity host, bool persist = true) { return host == null ? null : new TSplineReflection(host, persist); }
        /// <summary>
        /// Output has the same length as the input, with null hosts as null entries.
        /// </summary>
        internal static TSplineReflection[] Wrap(ITSplineReflectionEntity[] hosts, bool persist = true) { return hosts.Select(x => Wrap(x, persist)).ToArray(); }
        internal static ITSplineReflectionEntity Unwrap(TSplineReflection o) { return o.HostImpl as ITSplineReflectionEntity; }
        internal static ITSplineReflectionEntity[] Unwrap(IEnumerable<TSplineReflection> o) { return o.Select(Unwrap).ToArray(); }
    }

    /// <summary>The symmetry a new T-spline surface starts with.</summary>
    public class TSplineInitialSymmetry : DesignScriptEntity
    {
        /// <summary>
        /// Only ByAxial builds this class, with persist set to true.
        /// </summary>
        internal TSplineInitialSymmetry(ITSplineInitialSymmetryEntity host, bool persist) : base(host, persist) { }

        /// <summary>Mirrored across each of the axes that is set.</summary>
        public static TSplineInitialSymmetry ByAxial(bool xAxis = false, bool yAxis = false, bool zAxis = false)
        {
            // All three flags default to false, so ByAxial() with no arguments asks the kernel for
            // a symmetry with no mirrored axis. The kernel result is passed to the constructor
            // without a null check.
            return new TSplineInitialSymmetry(HostFactory.Factory.TSplineInitialSymmetryByAxial(xAxis, yAxis, zAxis), true);
        }

        internal static ITSplineInitialSymmetryEntity Unwrap(TSplineInitialSymmetry o) { return o.HostImpl as ITSplineInitialSymmetryEntity; }
    }
}

namespace Autodesk.DesignScript.Geometry
{
    public class Line : Curve
    {
        internal Line(ILineEntity host, bool persist) : base(host, persist) { }
        /// <summary>
        /// Registers Line, so Geometry.Wrap can build it for line hosts.
        /// </summary>
        internal static void InitType() { RegisterHostType(typeof(ILineEntity), (host, persist) => new Line(host as ILineEntity, persist)); }
        internal static ILineEntity Unwrap(Line o) { return o.HostImpl as ILineEntity; }
    }

    public class NurbsSurface : Surface
    {
        internal NurbsSurface(INurbsSurfaceEntity host, bool persist) : base(host, persist) { }
        /// <summary>
        /// Registers NurbsSurface. Surface.Wrap then returns a NurbsSurface when that is the host's
        /// most specific registered interface.
        /// </summary>
        internal static void InitType() { RegisterHostType(typeof(INurbsSurfaceEntity), (host, persist) => new NurbsSurface(host as INurbsSurfaceEntity, persist)); }
        internal static INurbsSurfaceEntity Unwrap(NurbsSurface o) { return o.HostImpl as INurbsSurfaceEntity; }
    }

    public class Mesh : Geometry
    {
        internal Mesh(IMeshEntity host, bool persist) : base(host, persist) { }
        /// <summary>
        /// Mesh is registered for Geometry.Wrap, but its own Wrap builds a Mesh directly without
        /// consulting the table.
        /// </summary>
        internal static void InitType() { RegisterHostType(typeof(IMeshEntity), (host, persist) => new Mesh(host as IMeshEntity, persist)); }
        internal static Mesh Wrap(IMeshEntity host, bool persist = true) { return host == null ? null : new Mesh(host, persist); }
    }

    public partial class Topology
    {
        /// <summary>
        /// An element is null when its host is null or the table's choice is not a Topology.
        /// </summary>
        internal static Topology[] Wrap(ITopologyEntity[] hosts, bool persist = true) { return hosts.Select(x => Geometry.Wrap(x, persist) as Topology).ToArray(); }
    }
}
