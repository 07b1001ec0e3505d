// Written for the build from its callers in this part: the topology pieces an edge hands out (faces,
// vertices, co-edges) and the surface parameter pair UV.
using System.Linq;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// These topology parts are built directly by their own Wrap, not through Geometry's host-type
    /// table.
    /// </summary>
    public class Face : DesignScriptEntity
    {
        internal Face(IFaceEntity host, bool persist) : base(host, persist) { }
        /// <summary>
        /// A null host gives null.
        /// </summary>
        internal static Face Wrap(IFaceEntity host, bool persist = true) { return host == null ? null : new Face(host, persist); }
        /// <summary>
        /// Keeps the input's length and order; null hosts become null entries.
        /// </summary>
        internal static Face[] Wrap(IFaceEntity[] hosts, bool persist = true) { return hosts.Select(x => Wrap(x, persist)).ToArray(); }
    }

    public class Vertex : DesignScriptEntity
    {
        internal Vertex(IVertexEntity host, bool persist) : base(host, persist) { }
        internal static Vertex Wrap(IVertexEntity host, bool persist = true) { return host == null ? null : new Vertex(host, persist); }
    }

    public class CoEdge : DesignScriptEntity
    {
        internal CoEdge(ICoEdgeEntity host, bool persist) : base(host, persist) { }
        internal static CoEdge Wrap(ICoEdgeEntity host, bool persist = true) { return host == null ? null : new CoEdge(host, persist); }
        /// <summary>
        /// Keeps the input's length and order; null hosts become null entries.
        /// </summary>
        internal static CoEdge[] Wrap(ICoEdgeEntity[] hosts, bool persist = true) { return hosts.Select(x => Wrap(x, persist)).ToArray(); }
    }

    public class UV : DesignScriptEntity
    {
        internal UV(IUVEntity host, bool persist) : base(host, persist) { }
        /// <summary>
        /// A null o throws NullReferenceException, unlike Vector.Unwrap.
        /// </summary>
        internal static IUVEntity Unwrap(UV o) { return o.HostImpl as IUVEntity; }
    }
}
