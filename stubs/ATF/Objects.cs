// Stand-in for the translation framework's (ATF) object tree that a producer fills: named nodes with
// properties, child nodes and geometry (triangles, polylines, points, in the producer's native unit).
using System.Collections.Generic;

namespace ATF
{
    public sealed class Node
    {
        public Node(UTF16String name, string id)
        {
            Name = name.ToString();
            Id = id ?? "";
        }

        public string Name { get; }
        public string Id { get; }
        public IDictionary<string, string> Properties { get; } = new SortedDictionary<string, string>();
        public IList<Node> Children { get; } = new List<Node>();
        /// <summary>Each triangle: three corners of three coordinates.</summary>
        public IList<double[][]> Triangles { get; } = new List<double[][]>();
        public IList<double[][]> Polylines { get; } = new List<double[][]>();
        public IList<double[]> Points { get; } = new List<double[]>();

        public bool HasGeometry => Triangles.Count + Polylines.Count + Points.Count > 0;

        public void AddChild(Node child) { Children.Add(child); }
        public void AddTriangle(double[] a, double[] b, double[] c) { Triangles.Add(new[] { a, b, c }); }
        public void AddPolyline(params double[][] points) { Polylines.Add(points); }
        public void AddPoint(double[] point) { Points.Add(point); }
    }
}
