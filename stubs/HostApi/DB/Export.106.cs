// Stand-in for the host API's model export context (Autodesk.Revit.DB.IModelExportContext, the 3D
// export walk of CustomExporter), its node types (PointNode, polymesh facets, the distribution of
// normals) and the view set (ViewSet).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public interface IModelExportContext : IExportContext
    {
        RenderNodeAction OnCurve(CurveNode node);
        RenderNodeAction OnPolyline(PolylineNode node);
        RenderNodeAction OnPoint(PointNode node);
        void OnLineSegment(LineSegment segment);
        void OnPolylineSegments(PolylineSegments segments);
        void OnText(TextNode node);
    }

    public partial class PointNode : RenderNode { }

    public partial class MaterialNode
    {
        internal MaterialNode(ElementId materialId, Color color, double transparency) { MaterialId = materialId; Color = color; Transparency = transparency; }
        public ElementId MaterialId { get; }
        public Color Color { get; }
        public double Transparency { get; }
    }

    public partial class PolymeshTopology
    {
        private readonly List<XYZ> m_points;
        private readonly List<PolymeshFacet> m_facets;
        internal PolymeshTopology(IList<XYZ> points, IList<PolymeshFacet> facets) { m_points = new List<XYZ>(points); m_facets = new List<PolymeshFacet>(facets); }
        public int NumberOfPoints => m_points.Count;
        public int NumberOfFacets => m_facets.Count;
        public DistributionOfNormals DistributionOfNormals => DistributionOfNormals.OnEachFacet;
        public IList<XYZ> GetPoints() => new List<XYZ>(m_points);
        public IList<PolymeshFacet> GetFacets() => new List<PolymeshFacet>(m_facets);
        public IList<UV> GetUVs() => new List<UV>();
        public IList<XYZ> GetNormals() => m_facets.Select(f => (m_points[f.V2] - m_points[f.V1]).CrossProduct(m_points[f.V3] - m_points[f.V1]).Normalize()).ToList();
    }

    /// <summary>A room or space: an element bounded by room-bounding elements.</summary>
    public partial class SpatialElement : Element
    {
        internal SpatialElement(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public enum DistributionOfNormals { AtEachPoint = 0, OnePerFace = 1, OnEachFacet = 2 }

    public partial class PolymeshFacet
    {
        public PolymeshFacet(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }
        public int V1 { get; }
        public int V2 { get; }
        public int V3 { get; }
    }

    public partial class ViewSet : IEnumerable, IDisposable
    {
        private readonly List<View> m_views = new List<View>();
        public int Size => m_views.Count;
        public bool IsEmpty => m_views.Count == 0;
        public bool Insert(View view) { if (m_views.Contains(view)) return false; m_views.Add(view); return true; }
        public bool Contains(View view) => m_views.Contains(view);
        public IEnumerator GetEnumerator() => m_views.GetEnumerator();
        public void Dispose() { }
    }
}
