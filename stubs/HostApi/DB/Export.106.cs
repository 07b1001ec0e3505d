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
        /// <summary>The appearance's diffuse colour (grey when it has none).</summary>
        public Color Color => (m_override ?? m_appearance)?.FindByName("generic_diffuse") is Visual.AssetPropertyDoubleArray4d d
            ? new Color((byte)Math.Round(d.GetValueAsDoubles()[0] * 255), (byte)Math.Round(d.GetValueAsDoubles()[1] * 255), (byte)Math.Round(d.GetValueAsDoubles()[2] * 255))
            : new Color(128, 128, 128);
        public double Transparency => 0.0;
    }

    /// <summary>A room or space: an element bounded by room-bounding elements.</summary>
    public partial class SpatialElement : Element
    {
        internal SpatialElement(Document document, ElementId id, Category category) : base(document, id, category) { }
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
