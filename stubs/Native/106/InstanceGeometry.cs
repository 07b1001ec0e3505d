// Stands in for the native half of part 106 (RVT2LMV): the geometry collected for one exported
// element (InstanceGeometry, a tree of instances with their meshes, polylines and transforms), the
// geometry shared by instances of one symbol (SymbolGeometry, SharedSymbolData) and the material
// table of a view's package (MaterialManager).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;
using Color = ExtractorToolkitInterop.Color;

namespace RVT2LMV
{
    public class InstanceGeometry : IDisposable
    {
        private readonly List<InstanceGeometry> m_subInstances = new List<InstanceGeometry>();

        public InstanceGeometry(int index)
        {
            Index = index;
            SymbolId = SymbolGeometry.InvalidSymbolId;
            Geometry = new List<KeyValuePair<int, TriMeshNode>>();
            CurvesList = new List<KeyValuePair<uint, List<XYZ>>>();
        }

        public int Index { get; }
        public Transform Transform { get; set; }
        public InstanceGeometry Parent { get; set; }
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        public long SymbolId { get; set; }
        public string SymbolUniqueId { get; set; }
        /// <summary>Meshes with their material index.</summary>
        public IList<KeyValuePair<int, TriMeshNode>> Geometry { get; set; }
        /// <summary>Polylines with their material index.</summary>
        public IList<KeyValuePair<uint, List<XYZ>>> CurvesList { get; set; }

        public int SubInstanceCount => m_subInstances.Count;
        public IList<InstanceGeometry> SubInstances => m_subInstances;

        /// <summary>True when this instance holds meshes or polylines of its own.</summary>
        public bool IsValid() => (Geometry != null && Geometry.Count > 0) || (CurvesList != null && CurvesList.Count > 0);

        /// <summary>True when the instance or one of its sub instances holds geometry.</summary>
        public static bool IsValid(InstanceGeometry instance)
            => instance != null && (instance.IsValid() || instance.m_subInstances.Any(IsValid));

        public void AddSubInstance(InstanceGeometry instance)
        {
            instance.Parent = this;
            m_subInstances.Add(instance);
        }

        public void AddCurvePntsList(uint materialIndex, List<XYZ> points)
        {
            if (points == null || points.Count < 2) return;
            CurvesList.Add(new KeyValuePair<uint, List<XYZ>>(materialIndex, points));
        }

        public void AppendMesh(int materialIndex, PolymeshTopology node)
        {
            if (node == null || node.NumberOfFacets == 0) return;
            Geometry.Add(new KeyValuePair<int, TriMeshNode>(materialIndex,
                new TriMeshNode(node.GetPoints(), node.GetFacets(), node.GetUVs(), node.GetNormals(), node.DistributionOfNormals)));
        }

        /// <summary>Adds the closed box of a room or space as seen in the view (its bounding box).</summary>
        public void AddSpatialElement(SpatialElement spatial, View3D view)
        {
            BoundingBoxXYZ box = spatial?.get_BoundingBox(view);
            if (box == null) return;
            var mesh = new SpatialTriMesh();
            XYZ a = box.Min, b = box.Max;
            for (int i = 0; i < 8; i++)
                mesh.vertices.Add(new XYZ((i & 1) == 0 ? a.X : b.X, (i & 2) == 0 ? a.Y : b.Y, (i & 4) == 0 ? a.Z : b.Z));
            int[][] quads = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
            foreach (int[] q in quads)
            {
                mesh.facets.Add(new Int3(q[0], q[1], q[2]));
                mesh.facets.Add(new Int3(q[0], q[2], q[3]));
            }
            if (!mesh.IsValid()) return;
            var facets = mesh.facets.Select(f => new PolymeshFacet(f.v1, f.v2, f.v3)).ToList();
            Geometry.Add(new KeyValuePair<int, TriMeshNode>(0, new TriMeshNode(mesh.vertices, facets, new List<Autodesk.Revit.DB.UV>(), new List<XYZ>(), DistributionOfNormals.OnEachFacet)));
        }

        public void Dispose()
        {
            foreach (InstanceGeometry sub in m_subInstances) sub.Dispose();
            m_subInstances.Clear();
        }
    }

    public class SymbolGeometry
    {
        public const long InvalidSymbolId = -1;

        public SymbolGeometry(string symbolUniqueId) { SymbolUniqueId = symbolUniqueId; }

        public string SymbolUniqueId { get; }
        public IList<KeyValuePair<int, TriMeshNode>> Geometry { get; set; }
        public IList<KeyValuePair<uint, List<XYZ>>> CurvesList { get; set; }
    }

    //! The fragments of one symbol already written to the package.
    public class SharedSymbolData
    {
        public string SymbolUniqueId;
        public List<int> FragmentIds = new List<int>();
    }

    //! The materials of the package: index 0 is the default, each element or category colour adds one.
    public class MaterialManager
    {
        private readonly Dictionary<string, int> m_indices = new Dictionary<string, int>();

        public MaterialManager()
        {
            Materials.Add(new Color(0.8f, 0.8f, 0.8f, 1f));
            Materials.Add(new Color(0f, 0f, 0f, 1f));
            defaultIndexForLineWithoutMaterial = 1;
        }

        public List<Color> Materials { get; } = new List<Color>();
        public int currentIndex;
        public int defaultIndexForLineWithoutMaterial;

        public void AddMaterial(Document doc, ElementId elementId, MaterialNode node)
        {
            Color color = node != null && node.Color != null && node.Color.IsValid
                ? new Color((float)(node.Color.Red / 255.0), (float)(node.Color.Green / 255.0), (float)(node.Color.Blue / 255.0), (float)(1.0 - node.Transparency))
                : Materials[0];
            currentIndex = IndexOf("material:" + (node?.MaterialId?.ToString() ?? elementId?.ToString()), color);
        }

        public void AddSimpleMaterial(ElementId categoryId, Color color)
        {
            currentIndex = IndexOf("category:" + categoryId, color);
        }

        private int IndexOf(string key, Color color)
        {
            if (!m_indices.TryGetValue(key, out int index))
            {
                index = Materials.Count;
                Materials.Add(color);
                m_indices[key] = index;
            }
            return index;
        }
    }
}
