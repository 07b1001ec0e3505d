// Stands in for the native half of part 106's RevitExporter (the 3D view exporter that writes a
// view's geometry package) and RevitExportUtils (its entry point). The package is written as one
// JSON document at the output path: the view, camera, scene box, units, materials and, per element
// instance, its property database id, transform, meshes and polylines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web.Script.Serialization;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;

namespace RVT2LMV
{
    public unsafe partial class RevitExporter
    {
        /// <summary>
        /// Writes one 3D view's export as a single JSON package. Alloc zero-fills unmanaged blocks
        /// for the node stack, tree root and view id, and records each block so
        /// ReleaseNativeResources can free them all and null the pointers. OnViewBegin stores the
        /// view id, section box and camera, and OnLinkBegin pushes the linked document and repeats
        /// the top node. Each written element gets its property database id and fragments; their
        /// points pass through the top link's transform and each nested instance transform, and
        /// they widen the scene box. Finish writes the package to outputPath, naming the length
        /// unit from the map or else "foot". The section box test is true only for boxes that
        /// overlap the section box without lying wholly inside it.
        /// </summary>
        private readonly List<IntPtr> m_nativeBlocks = new List<IntPtr>();
        private readonly List<Dictionary<string, object>> m_written = new List<Dictionary<string, object>>();
        private string m_outputPath;

        public RevitExporter(Document doc, IDbManager dbManager, string rootDir, string outputPath, bool isMasterView, IList<GeometryNodeMessage> messages)
        {
            m_doc = doc;
            m_dbManager = dbManager;
            m_rootDir = rootDir;
            m_outputPath = outputPath;
            m_isMasterView = isMasterView;
            m_messages = messages ?? new List<GeometryNodeMessage>();
            m_linkedDocs = new Stack<Document>();
            m_links = new Stack<RevitLinkInstance>();
            m_symbols = new Dictionary<string, SharedSymbolData>();
            m_symbolGeometry = new Dictionary<string, SymbolGeometry>();
            m_matManager = new MaterialManager();
            m_nodeStacks = (NodeStackContainer*)Alloc(sizeof(NodeStackContainer));
            m_treeRoot = (InstanceTreeNode*)Alloc(sizeof(InstanceTreeNode));
            m_nodeStacks->push(m_treeRoot);
            m_viewId = (ViewIdentifier*)Alloc(sizeof(ViewIdentifier));
            m_sceneBboxMin = new Float3(float.MaxValue, float.MaxValue, float.MaxValue);
            m_sceneBboxMax = new Float3(float.MinValue, float.MinValue, float.MinValue);
        }

        private void* Alloc(int size)
        {
            IntPtr block = Marshal.AllocHGlobal(size);
            byte* p = (byte*)block;
            for (int i = 0; i < size; i++) p[i] = 0;
            m_nativeBlocks.Add(block);
            return (void*)block;
        }

        public IList<GeometryNodeMessage> Messages => m_messages;

        public virtual RenderNodeAction OnViewBegin(ViewNode node)
        {
            m_view = GetCurrentDocument().GetElement(node.ViewId) as View3D;
            m_viewId->id = node.ViewId.ElementIdToInt64();
            m_nodeStacks->push(m_treeRoot);
            if (m_view != null)
            {
                m_sectionBox = m_view.IsSectionBoxActive ? m_view.GetSectionBox() : null;
                m_isSectionBoxEnabled = m_sectionBox != null;
                AddCamera(node);
            }
            return RenderNodeAction.Proceed;
        }

        public virtual RenderNodeAction OnLinkBegin(LinkNode node)
        {
            m_linkedDocs.Push(node.GetDocument());
            m_nodeStacks->push(m_nodeStacks->top());
            return RenderNodeAction.Proceed;
        }

        public virtual void Finish()
        {
            ExportSpatialElements(m_view);
            m_dbManager?.CommitTransaction();
            var units = m_doc.GetUnits();
            ForgeTypeId lengthUnit = units?.GetFormatOptions(SpecTypeId.Length)?.GetUnitTypeId();
            string unitName = lengthUnit != null && m_rvtLmvUnitMap.TryGetValue(lengthUnit, out string u) ? u : "foot";
            var package = new Dictionary<string, object>
            {
                ["view"] = m_view?.Name,
                ["viewId"] = m_viewId->id,
                ["units"] = unitName,
                ["camera"] = m_camera == null ? null : new Dictionary<string, object>
                {
                    ["isPerspective"] = m_camera.IsPerspective,
                    ["fov"] = m_camera.FOV,
                    ["aspectRatio"] = m_camera.AspectRatio,
                    ["orthoHeight"] = m_camera.OrthoHeight,
                    ["targetDistance"] = m_camera.TargetDistance,
                },
                ["bbox"] = m_isSceneBboxInitialized ? new[] { m_sceneBboxMin.Get(0), m_sceneBboxMin.Get(1), m_sceneBboxMin.Get(2), m_sceneBboxMax.Get(0), m_sceneBboxMax.Get(1), m_sceneBboxMax.Get(2) } : null,
                ["materials"] = m_matManager.Materials.Select(c => new[] { c.r, c.g, c.b, c.a }).ToList(),
                ["instances"] = m_written,
            };
            string folder = Path.GetDirectoryName(m_outputPath);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            File.WriteAllText(m_outputPath, new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(package));
            Log.InfoFormat("Exported {0} instances into {1}", m_written.Count, m_outputPath);
        }

        private void WriteInstanceGeometryIntoLMV(Element elem, InstanceGeometry geometry)
        {
            m_nextNode = (InstanceTreeNode*)Alloc(sizeof(InstanceTreeNode));
            long dbId = LinkGNodeToPropertyDb(elem, m_nextNode);
            var entry = new Dictionary<string, object> { ["elementId"] = geometry.ElementId, ["uniqueId"] = geometry.UniqueId, ["dbId"] = dbId };
            entry["fragments"] = Fragments(geometry, m_links.Count == 0 ? Transform.Identity : m_links.Peek().GetTotalTransform());
            m_written.Add(entry);
        }

        private List<object> Fragments(InstanceGeometry geometry, Transform parent)
        {
            Transform t = geometry.Transform == null ? parent : parent.Multiply(geometry.Transform);
            var list = new List<object>();
            foreach (var mesh in geometry.Geometry ?? new List<KeyValuePair<int, TriMeshNode>>())
            {
                var points = mesh.Value.points.Select(p => t.OfPoint(p)).ToList();
                foreach (XYZ p in points)
                {
                    var f = new Float3((float)p.X, (float)p.Y, (float)p.Z);
                    ExtendBy(f, f);
                }
                list.Add(new Dictionary<string, object>
                {
                    ["material"] = mesh.Key,
                    ["vertices"] = points.SelectMany(p => new[] { p.X, p.Y, p.Z }).ToList(),
                    ["indices"] = mesh.Value.facets.SelectMany(f => new[] { f.V1, f.V2, f.V3 }).ToList(),
                });
            }
            foreach (var curve in geometry.CurvesList ?? new List<KeyValuePair<uint, List<XYZ>>>())
            {
                list.Add(new Dictionary<string, object>
                {
                    ["material"] = curve.Key,
                    ["polyline"] = curve.Value.Select(p => t.OfPoint(p)).SelectMany(p => new[] { p.X, p.Y, p.Z }).ToList(),
                });
            }
            foreach (InstanceGeometry sub in geometry.SubInstances) list.AddRange(Fragments(sub, t));
            return list;
        }

        private bool IsBoundingBoxIntersectWithSectionBox(BoundingBoxXYZ box)
        {
            if (m_sectionBox == null || box == null) return false;
            Transform t = m_sectionBox.Transform.Inverse;
            XYZ min = t.OfPoint(box.Min), max = t.OfPoint(box.Max);
            XYZ lo = new XYZ(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y), Math.Min(min.Z, max.Z));
            XYZ hi = new XYZ(Math.Max(min.X, max.X), Math.Max(min.Y, max.Y), Math.Max(min.Z, max.Z));
            XYZ sMin = m_sectionBox.Min, sMax = m_sectionBox.Max;
            bool overlaps = lo.X <= sMax.X && hi.X >= sMin.X && lo.Y <= sMax.Y && hi.Y >= sMin.Y && lo.Z <= sMax.Z && hi.Z >= sMin.Z;
            bool inside = lo.X >= sMin.X && hi.X <= sMax.X && lo.Y >= sMin.Y && hi.Y <= sMax.Y && lo.Z >= sMin.Z && hi.Z <= sMax.Z;
            return overlaps && !inside;
        }

        private void ReleaseNativeResources()
        {
            foreach (IntPtr block in m_nativeBlocks) Marshal.FreeHGlobal(block);
            m_nativeBlocks.Clear();
            m_nodeStacks = null;
            m_treeRoot = null;
            m_nextNode = null;
            m_viewId = null;
        }
    }

    public static class RevitExportUtils
    {
        /// <summary>Exports the 3D view's geometry package to outputPath, linking it to the property database.</summary>
        public static void Export(Document doc, IDbManager dbManager, ElementId viewId, string hostFileFolder, string outputPath,
            View3DInformation viewInfo, int packSize, bool useRenderMaterial)
        {
            View view = doc.GetElement(viewId) as View;
            if (view == null) throw new ArgumentException("The view to export does not exist: " + viewId);
            var messages = new List<GeometryNodeMessage>();
            using (var context = new RevitExporter(doc, dbManager, hostFileFolder, outputPath, true, messages))
            using (var exporter = new CustomExporter(doc, context))
            {
                exporter.IncludeGeometricObjects = false;
                exporter.ShouldStopOnError = false;
                exporter.Export(new List<ElementId> { viewId }); // the 3D walk, with the view's camera
            }
            if (viewInfo != null)
                foreach (GeometryNodeMessage message in messages) viewInfo.Messages.Add(message);
        }
    }
}
