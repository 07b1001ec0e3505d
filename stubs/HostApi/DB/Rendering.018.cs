// Stand-in for the host API's rendering members of 3D views and the 3D walk of the custom exporter that the
// scene exporter (part 018) reads: View3D camera and rendering settings (RenderingSettings, backgrounds,
// exposure, LightingSource, BackgroundStyle), the sun settings' values, ViewDetailLevel, CameraInfo, the
// export nodes' 3D members (ViewNode.GetCameraInfo, InstanceNode/LinkNode symbol ids, MaterialNode,
// PolymeshTopology/PolymeshFacet, RPCNode, LightNode), the light group manager, DoubleArray, UnitUtils.Convert.
// A 3D view of the model file (category OST_Cameras) takes the parameters "Origin=x,y,z", "Up=x,y,z",
// "Perspective=1", "DetailLevel=<Coarse|Medium|Fine>", "Lighting=<LightingSource name>",
// "Background=<BackgroundStyle name>", "BackgroundColor=r,g,b", "SectionBox=1". An element's "Material"
// parameter names the id of a material element (category OST_Materials) whose "Color=r,g,b" gives the
// appearance asset (a generic asset with a diffuse colour); elements without one get a grey preset asset. CustomExporter.Export(view ids) walks each 3D
// view: the view, then each model element it shows with a box or a line as one material and one box mesh
// of 12 triangles (a line gets a 1-foot-square box along it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB.Visual;

namespace Autodesk.Revit.DB
{
    public enum ViewDetailLevel { Undefined = 0, Coarse = 1, Medium = 2, Fine = 3 }

    public enum LightingSource { ExteriorSun = 1, ExteriorSunAndArtificial = 2, ExteriorArtificial = 3, InteriorSun = 4, InteriorSunAndArtificial = 5, InteriorArtificial = 6, LightingOnly = 7, CustomLights = 8 }

    public enum BackgroundStyle { ClearDay070 = 0, IntermediateDay030 = 1, OvercastDay100 = 2, OvercastSky060 = 3, NoSky = 4, CustomSky = 5, Color = 6, Image = 7 }

    public enum BackgroundImageFit { Original = 0, FitToScreen = 1, FillHeight = 2, FillWidth = 3 }

    public enum SunStudyTimeInterval { FiveMinutes = 0, TenMinutes = 1, FifteenMinutes = 2, ThirtyMinutes = 3, OneHour = 4, OneDay = 5, OneWeek = 6, OneMonth = 7 }

    public enum DistributionOfNormals { AtEachPoint = 0, OnePerFace = 1, OnEachFacet = 2 }

    public partial class DoubleArray
    {
        private readonly List<double> m_values;
        public DoubleArray(IEnumerable<double> values) { m_values = new List<double>(values); }
        public double this[int index] => m_values[index];
        public int Size => m_values.Count;
    }

    public static partial class UnitUtils
    {
        public static double Convert(double value, ForgeTypeId currentUnitTypeId, ForgeTypeId desiredUnitTypeId) =>
            ConvertFromInternalUnits(ConvertToInternalUnits(value, currentUnitTypeId), desiredUnitTypeId);
    }

    public partial class UV
    {
        public static UV Zero => new UV(0, 0);
    }

    public abstract partial class BackgroundSettings { }

    public partial class SkyBackgroundSettings : BackgroundSettings { }

    public partial class ColorBackgroundSettings : BackgroundSettings
    {
        public Color Color { get; set; } = new Color(255, 255, 255);
    }

    public partial class ImageBackgroundSettings : BackgroundSettings
    {
        public string FilePath { get; set; } = "";
        public double OffsetWidth { get; set; }
        public double OffsetHeight { get; set; }
        public BackgroundImageFit BackgroundImageFit { get; set; }
    }

    public partial class RenderingImageExposureSettings
    {
        public double ExposureValue { get; set; } = 13.5;
        public double Highlights { get; set; } = 0.25;
        public double Shadows { get; set; } = 0.2;
        public double WhitePoint { get; set; } = 6500;
        public double Saturation { get; set; } = 1;
    }

    public partial class RenderingSettings
    {
        private readonly BackgroundSettings m_background;
        internal RenderingSettings(LightingSource lighting, BackgroundStyle style, BackgroundSettings background)
        {
            LightingSource = lighting; BackgroundStyle = style; m_background = background;
        }

        public LightingSource LightingSource { get; set; }
        public BackgroundStyle BackgroundStyle { get; set; }
        public BackgroundSettings GetBackgroundSettings() => m_background;
        public RenderingImageExposureSettings GetRenderingImageExposureSettings() => new RenderingImageExposureSettings();
    }

    public partial class SunAndShadowSettings
    {
        public DateTime ActiveFrameTime { get; set; } = new DateTime(2024, 6, 21, 12, 0, 0, DateTimeKind.Utc);
        public DateTime EndDateAndTime { get; set; } = new DateTime(2024, 6, 21, 12, 0, 0, DateTimeKind.Utc);
        public double Altitude { get; set; } = Math.PI / 4;
        public double Azimuth { get; set; } = Math.PI / 4;
        public bool RelativeToView { get; set; }
        public string ProjectLocationName { get; set; } = "Project location";
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double TimeZone { get; set; }
        public bool UsesDST { get; set; }
        public bool UsesGroundPlane { get; set; }
        public double GroundPlaneHeight { get; set; }
        public int NumberOfFrames { get; set; } = 1;
        public SunStudyTimeInterval TimeInterval { get; set; } = SunStudyTimeInterval.OneHour;
    }

    /// <summary>The camera of a 3D view: an orthographic view of unit extents unless the view is perspective.</summary>
    public partial class CameraInfo
    {
        internal CameraInfo(bool perspective) { IsPerspective = perspective; }
        public bool IsPerspective { get; }
        /// <summary>
        /// Every camera value here is a fixed number, the same for every view, whatever its crop or
        /// camera. In Revit, the camera info of a view node comes from that view's actual extents
        /// and camera distances.
        /// </summary>
        public double HorizontalExtent { get; } = 2.0;
        public double VerticalExtent { get; } = 1.5;
        public double TargetDistance { get; } = 1.0;
        public double NearDistance { get; } = 0.0;
        public double FarDistance { get; } = 1000.0;
        public double RightOffset { get; } = 0.0;
        public double UpOffset { get; } = 0.0;
    }

    public partial class View3D
    {
        private static XYZ ReadXYZ(string text, XYZ fallback)
        {
            string[] c = (text ?? "").Split(',');
            return c.Length == 3 ? new XYZ(double.Parse(c[0], CultureInfo.InvariantCulture), double.Parse(c[1], CultureInfo.InvariantCulture), double.Parse(c[2], CultureInfo.InvariantCulture)) : fallback;
        }

        public XYZ Origin => ReadXYZ(GetValue("Origin"), XYZ.Zero);
        public XYZ UpDirection => ReadXYZ(GetValue("Up"), XYZ.BasisY).Normalize();
        public XYZ RightDirection => UpDirection.CrossProduct(ViewDirection).Normalize();
        public ViewDetailLevel DetailLevel => Enum.TryParse(GetValue("DetailLevel"), out ViewDetailLevel d) ? d : ViewDetailLevel.Medium;

        public BoundingBoxXYZ GetSectionBox()
        {
            string[] v = (GetValue("SectionBox") ?? "").Split(',');
            if (v.Length != 6) return new BoundingBoxXYZ { Enabled = v[0] == "1" };
            double At(int i) => double.Parse(v[i], CultureInfo.InvariantCulture);
            return new BoundingBoxXYZ { Enabled = true, Min = new XYZ(At(0), At(1), At(2)), Max = new XYZ(At(3), At(4), At(5)) };
        }

        public RenderingSettings GetRenderingSettings()
        {
            LightingSource lighting = Enum.TryParse(GetValue("Lighting"), out LightingSource l) ? l : LightingSource.ExteriorSun;
            BackgroundStyle style = Enum.TryParse(GetValue("Background"), out BackgroundStyle b) ? b : BackgroundStyle.ClearDay070;
            BackgroundSettings settings;
            if (style == BackgroundStyle.Color)
            {
                string[] c = (GetValue("BackgroundColor") ?? "255,255,255").Split(',');
                settings = new ColorBackgroundSettings { Color = new Color(byte.Parse(c[0]), byte.Parse(c[1]), byte.Parse(c[2])) };
            }
            else if (style == BackgroundStyle.Image) settings = new ImageBackgroundSettings { FilePath = GetValue("BackgroundImage") ?? "" };
            else settings = new SkyBackgroundSettings();
            return new RenderingSettings(lighting, style, settings);
        }

        internal CameraInfo GetCameraInfo() => new CameraInfo(IsPerspective);
    }

    public partial class BoundingBoxXYZ
    {
        public bool Enabled { get; set; }
    }

    public partial class FamilyInstance
    {
        /// <summary>The stand-in's instances keep their family's geometry unless "ModifiedGeometry=1".</summary>
        public bool HasModifiedGeometry() => GetValue("ModifiedGeometry") == "1";
    }

    /// <summary>A material element of the model file (category OST_Materials), its colour in "Color=r,g,b".</summary>
    public partial class Material
    {
        /// <summary>The appearance asset: a generic asset with the material's diffuse colour.</summary>
        internal Asset GetAppearanceAsset()
        {
            string[] c = (GetValue("Color") ?? "128,128,128").Split(',');
            Asset asset = new Asset(Name, AssetType.Appearance);
            asset.Add(new AssetPropertyString("UIDefinition", "Mats/Generic/GenericUI.xml"));
            asset.Add(new AssetPropertyString("BaseSchema", "GenericSchema"));
            asset.Add(new AssetPropertyDoubleArray4d("generic_diffuse", byte.Parse(c[0]) / 255.0, byte.Parse(c[1]) / 255.0, byte.Parse(c[2]) / 255.0, 1.0));
            asset.Add(new AssetPropertyDouble("generic_glossiness", 0.5));
            asset.Add(new AssetPropertyBoolean("generic_is_metal", false));
            return asset;
        }
    }

    public partial class SymbolGeometryId
    {
        internal SymbolGeometryId(ElementId symbolId) { SymbolId = symbolId; }
        public ElementId SymbolId { get; }
        public string AsIdentifier() => SymbolId.ToString();
    }

    public partial class ViewNode
    {
        internal CameraInfo Camera;
        public CameraInfo GetCameraInfo() => Camera;
    }

    public partial class InstanceNode
    {
        internal ElementId Symbol = ElementId.InvalidElementId;
        public SymbolGeometryId GetSymbolGeometryId() => new SymbolGeometryId(Symbol);
    }

    public partial class LinkNode
    {
        internal ElementId Symbol = ElementId.InvalidElementId;
        internal Document LinkedDocument;
        public ElementId SymbolId => Symbol;
        public Document GetDocument() => LinkedDocument;
    }

    public partial class MaterialNode
    {
        private readonly Asset m_appearance;
        private readonly Asset m_override;
        internal MaterialNode(ElementId materialId, Asset appearance, Asset appearanceOverride = null)
        {
            MaterialId = materialId; m_appearance = appearance; m_override = appearanceOverride;
        }

        public ElementId MaterialId { get; }
        public bool HasOverriddenAppearance => m_override != null;
        public Asset GetAppearance() => m_appearance;
        public Asset GetAppearanceOverride() => m_override;
    }

    public partial class RPCNode
    {
        private readonly Asset m_asset;
        private readonly Transform m_transform;
        internal RPCNode(Asset asset, Transform transform) { m_asset = asset; m_transform = transform; }
        public Asset GetAsset() => m_asset;
        public Transform GetTransform() => m_transform;
    }

    public partial class LightNode
    {
        private readonly Asset m_asset;
        private readonly Transform m_transform;
        internal LightNode(Asset asset, Transform transform) { m_asset = asset; m_transform = transform; }
        public Asset GetAsset() => m_asset;
        public Transform GetTransform() => m_transform;
    }

    public partial class PolymeshFacet
    {
        public PolymeshFacet(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }
        public int V1 { get; }
        public int V2 { get; }
        public int V3 { get; }
    }

    /// <summary>A triangle mesh with one normal per facet and no UVs.</summary>
    public partial class PolymeshTopology
    {
        private readonly List<XYZ> m_points;
        private readonly List<PolymeshFacet> m_facets;
        private readonly List<XYZ> m_normals;

        internal PolymeshTopology(IList<XYZ> points, IList<PolymeshFacet> facets)
        {
            m_points = new List<XYZ>(points);
            m_facets = new List<PolymeshFacet>(facets);
            m_normals = m_facets.Select(f => (m_points[f.V2] - m_points[f.V1]).CrossProduct(m_points[f.V3] - m_points[f.V1]).Normalize()).ToList();
        }

        public int NumberOfPoints => m_points.Count;
        public int NumberOfFacets => m_facets.Count;
        public int NumberOfUVs => 0;
        public int NumberOfNormals => m_normals.Count;
        public DistributionOfNormals DistributionOfNormals => DistributionOfNormals.OnEachFacet;
        public IList<XYZ> GetPoints() => new List<XYZ>(m_points);
        public IList<PolymeshFacet> GetFacets() => new List<PolymeshFacet>(m_facets);
        public IList<UV> GetUVs() => new List<UV>();
        public IList<XYZ> GetNormals() => new List<XYZ>(m_normals);

        /// <summary>The 12 outward triangles of a box.</summary>
        internal static PolymeshTopology Box(XYZ min, XYZ max)
        {
            XYZ[] p =
            {
                new XYZ(min.X, min.Y, min.Z), new XYZ(max.X, min.Y, min.Z), new XYZ(max.X, max.Y, min.Z), new XYZ(min.X, max.Y, min.Z),
                new XYZ(min.X, min.Y, max.Z), new XYZ(max.X, min.Y, max.Z), new XYZ(max.X, max.Y, max.Z), new XYZ(min.X, max.Y, max.Z),
            };
            int[][] quads = { new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } };
            List<PolymeshFacet> facets = new List<PolymeshFacet>();
            foreach (int[] q in quads)
            {
                facets.Add(new PolymeshFacet(q[0], q[1], q[2]));
                facets.Add(new PolymeshFacet(q[0], q[2], q[3]));
            }
            return new PolymeshTopology(p, facets);
        }
    }

    public partial class CustomExporter
    {
        /// <summary>
        /// Walks each 3D view: Start, then per view OnViewBegin (with its camera), each model element it shows
        /// with a box or a line (OnElementBegin, OnMaterial, OnPolymesh, OnElementEnd), OnViewEnd; then Finish.
        /// </summary>
        public void Export(IList<ElementId> viewIds)
        {
            if (!m_context.Start()) return;
            try
            {
                foreach (ElementId viewId in viewIds)
                {
                    if (!(m_document.GetElement(viewId) is View3D view)) throw new Exceptions.ArgumentException("The id is no 3D view of the document.");
                    if (m_context.OnViewBegin(new ViewNode(viewId) { Camera = view.GetCameraInfo() }) == RenderNodeAction.Proceed)
                    {
                        foreach (Element element in m_document.AllElements.ToList())
                        {
                            if (m_context.IsCanceled()) break;
                            if (element is View || element is Level || element is Material || element.ViewSpecific) continue;
                            if (element.Category != null && view.GetCategoryHidden(element.Category.Id)) continue;
                            // A box stands in for the element's geometry. It is built from the
                            // element's extent, or from a line location padded to a 1-foot square.
                            // Revit instead sends polymeshes tessellated from the element's actual
                            // geometry.
                            PolymeshTopology mesh = MeshOf(element);
                            if (mesh == null) continue;
                            if (m_context.OnElementBegin(element.Id) == RenderNodeAction.Proceed)
                            {
                                m_context.OnMaterial(MaterialOf(element));
                                m_context.OnPolymesh(mesh);
                            }
                            m_context.OnElementEnd(element.Id);
                        }
                    }
                    m_context.OnViewEnd(viewId);
                }
            }
            finally
            {
                m_context.Finish();
            }
        }

        private MaterialNode MaterialOf(Element element)
        {
            if (long.TryParse(element.GetValue("Material"), out long id) && m_document.GetElement(new ElementId(id)) is Material material)
                return new MaterialNode(material.Id, material.GetAppearanceAsset());
            Asset preset = new Asset("Generic", AssetType.Appearance);
            preset.Add(new AssetPropertyString("BaseSchema", "GenericSchema"));
            return new MaterialNode(ElementId.InvalidElementId, preset);
        }

        private static PolymeshTopology MeshOf(Element element)
        {
            if (element.Extent != null) return PolymeshTopology.Box(element.Extent.Min, element.Extent.Max);
            if (element.Location is LocationCurve lc && lc.Curve != null)
            {
                XYZ a = lc.Curve.GetEndPoint(0), b = lc.Curve.GetEndPoint(1);
                return PolymeshTopology.Box(new XYZ(Math.Min(a.X, b.X) - 0.5, Math.Min(a.Y, b.Y) - 0.5, Math.Min(a.Z, b.Z)),
                                            new XYZ(Math.Max(a.X, b.X) + 0.5, Math.Max(a.Y, b.Y) + 0.5, Math.Max(a.Z, b.Z) + 1.0));
            }
            return null;
        }
    }
}

namespace Autodesk.Revit.DB.Lighting
{
    public partial class LightGroup
    {
        internal LightGroup(ElementId id) { Id = id; }
        public ElementId Id { get; }
        /// <summary>
        /// This always returns an empty list. In Revit, a light group lists the ids of the lights
        /// assigned to it.
        /// </summary>
        public IList<ElementId> GetLights() => new List<ElementId>();
    }

    /// <summary>The stand-in's documents have no light groups: every light is on at full dimmer.</summary>
    public partial class LightGroupManager
    {
        public static LightGroupManager GetLightGroupManager(Document document) => new LightGroupManager();
        public IList<LightGroup> GetGroups() => new List<LightGroup>();
        /// <summary>
        /// Both ids are ignored here. Revit returns the dimmer value set for that light in that
        /// view.
        /// </summary>
        public double GetLightDimmer(ElementId viewId, ElementId lightId) => 1.0;
        public bool IsLightOn(ElementId viewId, ElementId lightId) => true;
        public bool IsLightGroupOn(ElementId viewId, ElementId groupId) => true;
    }
}

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        /// <summary>The coordinate by index: 0 X, 1 Y, 2 Z.</summary>
        public double this[int index] => index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new System.ArgumentOutOfRangeException(nameof(index));
    }

    public partial class UV
    {
        /// <summary>The coordinate by index: 0 U, 1 V.</summary>
        public double this[int index] => index == 0 ? U : index == 1 ? V : throw new System.ArgumentOutOfRangeException(nameof(index));
    }
}
