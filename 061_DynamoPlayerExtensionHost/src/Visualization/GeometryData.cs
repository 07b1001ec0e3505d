/*
 * Builds the per-node geometry sent to the player: GeometryData holds a node id and one
 * GraphicPrimitives for each Helix render package of that node. GraphicPrimitives reads the
 * package's mesh, line and point buffers once, in its constructor, and keeps them as strings.
 * Position and normal buffers go through EncodedArrayWithYZCorrection, while texture coordinates
 * and colors use EncodedArray. The includeColors flag decides whether any color data is copied at
 * all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dynamo.Visualization;
using Dynamo.Wpf.Rendering;

namespace DynamoPlayerExtension.Host.Visualization
{
    /// <summary>
    /// The geometry of one node as sent to the player: the node id and, per render package, its
    /// triangle, line and point buffers encoded by HelixRenderExtensions.
    /// </summary>
    internal class GeometryData
    {
        public string Id { get; set; }
        public List<GraphicPrimitives> GraphicPrimitives { get; set; } = new List<GraphicPrimitives>();

        public GeometryData(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Packages that are not Helix render packages carry no buffers and are skipped; without
        /// includeColors the color buffers stay empty.
        /// </summary>
        public GeometryData(string id, IEnumerable<IRenderPackage> packages, bool includeColors) : this(id)
        {
            // OfType both filters and casts, so packages of other render package types add
            // nothing, and an id whose packages are all of other types ends with an empty list.
            foreach (var package in packages.OfType<HelixRenderPackage>())
            {
                GraphicPrimitives.Add(new GraphicPrimitives(package, includeColors));
            }
        }
    }

    internal class GraphicPrimitives : Interface.IGraphicPrimitives
    {
        public GraphicPrimitives(HelixRenderPackage package, bool includeColors)
        {
            TriangleVertices = package.Mesh.Positions.EncodedArrayWithYZCorrection();
            TriangleNormals = package.Mesh.Normals.EncodedArrayWithYZCorrection();
            TriangleTextureCoordinates = package.Mesh.TextureCoordinates.EncodedArray();
            LineStripVertices = package.Lines.Positions.EncodedArrayWithYZCorrection();
            PointVertices = package.Points.Positions.EncodedArrayWithYZCorrection();
            // Each line strip's vertex count is turned into its bytes with BitConverter.GetBytes,
            // in the machine's byte order, and all the bytes are joined into one Base64 string, so
            // a reader must split them back in the same order.
            LineStripCounts = Convert.ToBase64String(package.LineStripVertexCounts.SelectMany(BitConverter.GetBytes).ToArray());
            RequiresPerVertexColoration = package.RequiresPerVertexColoration;
            if (includeColors)
            {
                TriangleVertexColors = package.Mesh.Colors.EncodedArray();
                LineStripColors = package.Lines.Colors.EncodedArray();
                PointVertexColors = package.Points.Colors.EncodedArray();
                // A null Colors array becomes an empty string instead of being passed to
                // Convert.ToBase64String.
                Colors = package.Colors == null ? "" : Convert.ToBase64String(package.Colors);
                ColorsStride = package.ColorsStride.ToString();
            }
            else
            {
                // With colors left out, every color string is empty and the stride is "0", so a
                // reader finds no color data in these fields.
                TriangleVertexColors = LineStripColors = PointVertexColors = Colors = "";
                ColorsStride = "0";
            }
        }

        public string TriangleVertices { get; }
        public string TriangleNormals { get; }
        public string TriangleVertexColors { get; }
        public string TriangleTextureCoordinates { get; }
        public string LineStripVertices { get; }
        public string LineStripCounts { get; }
        public string LineStripColors { get; }
        public string PointVertices { get; }
        public string PointVertexColors { get; }
        public string Colors { get; }
        public string ColorsStride { get; }
        public bool RequiresPerVertexColoration { get; }
    }
}
