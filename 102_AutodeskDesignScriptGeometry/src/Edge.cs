/*
 * Exposes a topological edge as a DesignScript object by holding an IEdgeEntity as its host. The
 * static Wrap and Unwrap overloads convert between host entities and wrappers, element by element
 * for arrays and nested arrays. Unwrap reads the host back through EdgeEntity. Each property
 * getter queries the host on every call and wraps the result anew, so repeated reads return
 * distinct wrapper objects.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    public class Edge : DesignScriptEntity
    {
        /// <summary>
        /// Internal constructor. Do not use him.
        /// </summary>
        internal Edge(IEdgeEntity host, bool persist) : base(host, persist)
        {
        }

        /// <summary>
        /// Returns a simple string representation of this edge.
        /// </summary>
        public override string ToString()
        {
            // The null-conditional calls let a missing vertex print as empty text, e.g.
            // "Edge(StartVertex = , EndVertex = ...)", instead of throwing.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Edge(StartVertex = {0}, EndVertex = {1})", StartVertex?.ToString(), EndVertex?.ToString());
        }


        #region Private Methods
        internal static Edge Wrap(IEdgeEntity host, bool persist = true)
        {
            // A null host maps to null rather than to an empty wrapper, so the array overloads
            // keep null entries in place.
            return host == null ? null : new Edge(host, persist);
        }

        internal static Edge[] Wrap(IEdgeEntity[] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Edge[][] Wrap(IEdgeEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static IEdgeEntity[][] Unwrap(Edge[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEdgeEntity[] Unwrap(Edge[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IEdgeEntity[] Unwrap(IEnumerable<Edge> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        /// <summary>
        /// The argument must not be null: a null edge here, or as an element passed through the
        /// array overloads, throws NullReferenceException.
        /// </summary>
        internal static IEdgeEntity Unwrap(Edge o)
        {
            return o.EdgeEntity;
        }
        #endregion

        internal IEdgeEntity EdgeEntity
        {
            // Yields null when HostImpl is not an IEdgeEntity, after which every property below
            // would throw on access.
            get { return HostImpl as IEdgeEntity; }
        }

        /// <summary>
        /// Underlying curve of this edge.
        /// </summary>
        public Curve CurveGeometry
        {
            get
            {
                return Curve.Wrap(EdgeEntity.CurveGeometry, true);
            }
        }

        /// <summary>
        ///  The faces that contain the coedges of this edge.
        /// </summary>
        public Face[] AdjacentFaces
        {
            get
            {
                // The wrapped faces pass through Track before they are returned, as do both
                // vertices below.
                return Track(Face.Wrap(EdgeEntity.AdjacentFaces, true));
            }
        }

        /// <summary>
        ///  The start vertex of the edge.
        /// </summary>
        public Vertex StartVertex
        {
            get
            {
                return Track(Vertex.Wrap(EdgeEntity.StartVertex, true));
            }
        }

        /// <summary>
        ///  The end vertex of the edge.
        /// </summary>
        public Vertex EndVertex
        {
            get
            {
                return Track(Vertex.Wrap(EdgeEntity.EndVertex, true));
            }
        }

        /// <summary>
        ///  The coedges of the edge.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        public CoEdge[] CoEdges
        {
            get
            {
                return CoEdge.Wrap(EdgeEntity.CoEdges, true);
            }
        }
    }
}
