/*
 * Declares, nested inside the Interface class, a contract exposing geometry as string-valued
 * buffers for triangles, line strips and points, plus color data and a flag for per-vertex
 * coloration.
 */
using System;

namespace DynamoPlayerExtension.Host.Visualization
{
    class Interface
    {
        internal interface IGraphicPrimitives
        {
            String TriangleVertices { get; }
            String TriangleNormals { get; }
            String TriangleVertexColors { get; }
            String TriangleTextureCoordinates { get; }
            String LineStripVertices { get; }
            String LineStripCounts { get; }
            String LineStripColors { get; }
            String PointVertices { get; }
            String PointVertexColors { get; }
            String Colors { get; }
            String ColorsStride { get; }
            Boolean RequiresPerVertexColoration { get; }
        }
    }
}
