// Stand-in for the host API's custom export of a view (Autodesk.Revit.DB.CustomExporter, IExportContext,
// IExportContext2D, RenderNodeAction and the export nodes). The host's exporter walks what a view draws
// and hands it to the context. The stand-in draws each element the view shows as its location line and,
// for an element with a box that is no room or space, the four edges of its box at mid-height; lines of a
// view-specific element are drawn at the view's level.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum DisplayStyle
    {
        Undefined = -1,
        Wireframe = 1,
        HLR = 2,
        Shading = 3,
        ShadingWithEdges = 4,
        Rendering = 5,
        Realistic = 6,
        FlatColors = 7,
        RealisticWithEdges = 8,
    }

    public enum RenderNodeAction { Proceed = 0, Skip = 1 }

    public interface IExportContext
    {
        bool Start();
        void Finish();
        bool IsCanceled();
        RenderNodeAction OnViewBegin(ViewNode node);
        void OnViewEnd(ElementId elementId);
        RenderNodeAction OnElementBegin(ElementId elementId);
        void OnElementEnd(ElementId elementId);
        RenderNodeAction OnInstanceBegin(InstanceNode node);
        void OnInstanceEnd(InstanceNode node);
        RenderNodeAction OnLinkBegin(LinkNode node);
        void OnLinkEnd(LinkNode node);
        RenderNodeAction OnFaceBegin(FaceNode node);
        void OnFaceEnd(FaceNode node);
        void OnRPC(RPCNode node);
        void OnLight(LightNode node);
        void OnMaterial(MaterialNode node);
        void OnPolymesh(PolymeshTopology node);
    }

    public interface IExportContext2D : IExportContext
    {
        RenderNodeAction OnElementBegin2D(ElementNode node);
        void OnElementEnd2D(ElementNode node);
        RenderNodeAction OnFaceEdge2D(FaceEdgeNode node);
        RenderNodeAction OnFaceSilhouette2D(FaceSilhouetteNode node);
        RenderNodeAction OnCurve(CurveNode node);
        RenderNodeAction OnPolyline(PolylineNode node);
        void OnLineSegment(LineSegment segment);
        void OnPolylineSegments(PolylineSegments segments);
        void OnText(TextNode node);
    }

    public abstract partial class RenderNode { }

    public partial class ViewNode : RenderNode
    {
        internal ViewNode(ElementId viewId) { ViewId = viewId; }
        public ElementId ViewId { get; }
    }

    public partial class ElementNode : RenderNode
    {
        internal ElementNode(Document document, ElementId elementId) { Document = document; ElementId = elementId; }
        public Document Document { get; }
        public ElementId ElementId { get; }
        public ElementId LinkInstanceId => ElementId.InvalidElementId;
    }

    public partial class InstanceNode : RenderNode
    {
        private readonly Transform m_transform;
        internal InstanceNode(Transform transform) { m_transform = transform; }
        public Transform GetTransform() => m_transform;
    }

    public partial class LinkNode : RenderNode
    {
        private readonly Transform m_transform;
        internal LinkNode(Transform transform) { m_transform = transform; }
        public Transform GetTransform() => m_transform;
    }

    public partial class FaceNode : RenderNode { }
    public partial class LightNode : RenderNode { }
    public partial class RPCNode : RenderNode { }
    public partial class MaterialNode : RenderNode { }
    public partial class PolymeshTopology { }
    public partial class TextNode : RenderNode { }
    public partial class PolylineNode : RenderNode { }
    public partial class FaceSilhouetteNode : RenderNode { }

    public partial class FaceEdgeNode : RenderNode
    {
        private readonly Edge m_edge;
        internal FaceEdgeNode(Edge edge) { m_edge = edge; }
        public Edge GetFaceEdge() => m_edge;
    }

    public partial class CurveNode : RenderNode
    {
        private readonly Curve m_curve;
        internal CurveNode(Curve curve) { m_curve = curve; }
        public Curve GetCurve() => m_curve;
    }

    public partial class LineProperties
    {
        internal LineProperties(ElementId patternId) { PatternId = patternId; }
        public ElementId PatternId { get; }
    }

    public partial class LineSegment
    {
        internal LineSegment(XYZ start, XYZ end, LineProperties properties) { StartPoint = start; EndPoint = end; LineProperties = properties; }
        public XYZ StartPoint { get; }
        public XYZ EndPoint { get; }
        public LineProperties LineProperties { get; }
    }

    public partial class PolylineSegments
    {
        private readonly List<XYZ> m_vertices;
        internal PolylineSegments(IList<XYZ> vertices, LineProperties properties) { m_vertices = new List<XYZ>(vertices); LineProperties = properties; }
        public LineProperties LineProperties { get; }
        public IList<XYZ> GetVertices() => new List<XYZ>(m_vertices);
    }

    public partial class CustomExporter : IDisposable
    {
        private readonly Document m_document;
        private readonly IExportContext m_context;

        public CustomExporter(Document document, IExportContext context)
        {
            m_document = document ?? throw new Exceptions.ArgumentException("The document is null.");
            m_context = context ?? throw new Exceptions.ArgumentException("The context is null.");
        }

        /// <summary>
        /// Export reads none of these three settings, so they change nothing here; in the host they
        /// decide whether curves and other geometry reach a 2D context, whether an error stops the
        /// export and which display style a 2D export uses.
        /// </summary>
        public bool IncludeGeometricObjects { get; set; }
        public bool ShouldStopOnError { get; set; }
        public DisplayStyle Export2DForceDisplayStyle { get; set; }

        /// <summary>Walks what the view shows: Start, the view, each element with its lines, Finish.</summary>
        public void Export(View view)
        {
            if (!m_context.Start()) return;
            try
            {
                if (m_context.OnViewBegin(new ViewNode(view.Id)) == RenderNodeAction.Proceed)
                {
                    IExportContext2D context2D = m_context as IExportContext2D;
                    foreach (Element element in new FilteredElementCollector(m_document, view.Id).ToElements())
                    {
                        if (m_context.IsCanceled()) break;
                        // A context that is not 2D gets only the begin and end call for each
                        // element, whatever OnElementBegin returns: no instance, face, material or
                        // mesh calls, where the host would send the element's geometry through
                        // them.
                        if (context2D == null)
                        {
                            if (m_context.OnElementBegin(element.Id) == RenderNodeAction.Proceed) { }
                            m_context.OnElementEnd(element.Id);
                            continue;
                        }
                        ElementNode node = new ElementNode(m_document, element.Id);
                        if (context2D.OnElementBegin2D(node) == RenderNodeAction.Proceed)
                        {
                            foreach (Curve curve in DrawnCurves(element, view))
                            {
                                if (context2D.OnCurve(new CurveNode(curve)) != RenderNodeAction.Proceed) continue;
                                // Every segment gets the solid line pattern, not the pattern the
                                // host would report for how the element is drawn.
                                if (curve is Line)
                                    context2D.OnLineSegment(new LineSegment(curve.GetEndPoint(0), curve.GetEndPoint(1), new LineProperties(LinePatternElement.GetSolidPatternId())));
                                else
                                    context2D.OnPolylineSegments(new PolylineSegments(curve.Tessellate(), new LineProperties(LinePatternElement.GetSolidPatternId())));
                            }
                        }
                        context2D.OnElementEnd2D(node);
                    }
                }
                m_context.OnViewEnd(view.Id);
            }
            finally
            {
                m_context.Finish();
            }
        }

        /// <summary>The lines the stand-in draws for an element in a view.</summary>
        internal static IEnumerable<Curve> DrawnCurves(Element element, View view)
        {
            if (element.Location is LocationCurve lc && lc.Curve != null)
            {
                if (!element.ViewSpecific) { yield return lc.Curve; yield break; }
                double z = view.GenLevel?.Elevation ?? 0.0;
                XYZ a = lc.Curve.GetEndPoint(0), b = lc.Curve.GetEndPoint(1);
                yield return Line.CreateBound(new XYZ(a.X, a.Y, z), new XYZ(b.X, b.Y, z));
                yield break;
            }
            if (element.Extent != null && !(element is Architecture.Room) && !(element is Mechanical.Space))
            {
                XYZ min = element.Extent.Min, max = element.Extent.Max;
                double z = (min.Z + max.Z) / 2;
                XYZ[] p = { new XYZ(min.X, min.Y, z), new XYZ(max.X, min.Y, z), new XYZ(max.X, max.Y, z), new XYZ(min.X, max.Y, z) };
                for (int i = 0; i < 4; i++) yield return Line.CreateBound(p[i], p[(i + 1) % 4]);
            }
        }

        public void Dispose() { }
    }
}
