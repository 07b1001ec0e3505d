// Stand-in for the host API's topography links and site insert service (Autodesk.Revit.DB:
// TopographyLinkType, TopographyLink, ToposurfaceData, LinkLoadResult, SiteInsertServiceData,
// ISiteInsertServer, SiteLocation and ProjectLocation as elements, SiteLocation.SaveToLinkType, ImportPlacement,
// TopographySurface, Phase, Mesh; the updater registry; posted warnings), used by the topography linker (006)
// and its dialog add-in (009). ProjectPosition is in CoordinationModel.032.cs, failure definitions and the
// site's latitude/longitude in AXMImport.033.cs.
// A link type is an element of category "TopographyLinkType" (name: the file name; parameters: Path,
// Surfaces (count), Points, Faces, FileSize, CoordinateSystem); a link is an element of category
// "TopographyLink" whose type is the link type. The host's updater registry keeps updaters and their
// triggers; the stand-in host calls no updater.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ImportPlacement { Origin = 0, Centered = 1, Shared = 2, Site = 3 }

    public enum LinkLoadResultType { LinkLoaded = 0, LinkNotFound = 1, LinkOpenFailed = 2, ImportPartialSuccess = 3, ImportFailed = 4, LinkRootNotFound = 5 }

    public partial class LinkLoadResult
    {
        private readonly Dictionary<string, LinkLoadResult> m_nested = new Dictionary<string, LinkLoadResult>();

        internal LinkLoadResult(LinkLoadResultType result) { LoadResult = result; }

        public LinkLoadResultType LoadResult { get; internal set; }

        public ElementId ElementId { get; internal set; } = ElementId.InvalidElementId;

        internal void AddNested(string name, LinkLoadResult result) => m_nested[name] = result;

        public IDictionary<string, LinkLoadResult> GetNestedLinkLoadResults() => new Dictionary<string, LinkLoadResult>(m_nested);
    }

    /// <summary>The options of a topography link, set by the host's link command.</summary>
    public partial class TopographyLinkOptions
    {
    }

    /// <summary>One surface of a topography link: its name, points (internal units) and triangles (point indices).</summary>
    public partial class ToposurfaceData
    {
        public ToposurfaceData(string name, IList<XYZ> points, IList<IList<int>> faces)
        {
            Name = name;
            Points = new List<XYZ>(points ?? new List<XYZ>());
            Faces = new List<IList<int>>(faces ?? new List<IList<int>>());
        }

        public string Name { get; }
        public IList<XYZ> Points { get; }
        public IList<IList<int>> Faces { get; }
    }

    /// <summary>What the host hands the site insert server: the document, the file, the placement, the
    /// link type (reload), and what the server reports back (the link, the load result).</summary>
    public partial class SiteInsertServiceData
    {
        private LinkLoadResult m_linkLoadResult;

        public SiteInsertServiceData(Document document, string filePath)
        {
            Document = document;
            FilePath = filePath;
        }

        public Document Document { get; }
        public string FilePath { get; set; }
        public ImportPlacement Placement { get; set; } = ImportPlacement.Centered;
        public ElementId LinkTypeId { get; set; } = ElementId.InvalidElementId;
        public bool DoReload { get; set; }
        public bool DoReloadFrom { get; set; }
        public bool IsRevitInAPIMode { get; set; }
        public string SessionId { get; set; } = Guid.NewGuid().ToString();
        public ElementId LinkId { get; set; } = ElementId.InvalidElementId;

        public void SetLinkLoadResult(LinkLoadResult result) => m_linkLoadResult = result;

        public LinkLoadResult GetLinkLoadResult() => m_linkLoadResult;

        public TopographyLinkOptions GetLinkLoadOption() => new TopographyLinkOptions();
    }

    public interface ISiteInsertServer : ExternalService.IExternalServer
    {
        bool Insert(SiteInsertServiceData data);

        bool UpdateSiteData(SiteInsertServiceData data);
    }

    public partial class TopographyLinkType : Element
    {
        internal const string CategoryName = "TopographyLinkType";

        internal TopographyLinkType(Document document, ElementId id, Category category) : base(document, id, category) { }

        internal List<ToposurfaceData> Surfaces = new List<ToposurfaceData>();

        /// <summary>Makes a link type for the file; its load result says whether the file was found.</summary>
        public static TopographyLinkType Create(Document document, string path, out LinkLoadResult linkLoadResult)
        {
            document.EnsureModifiable();
            TopographyLinkType type = document.AddElementOf(CategoryName, (d, i, c) => new TopographyLinkType(d, i, c));
            type.SetNameQuietly(System.IO.Path.GetFileName(path));
            type.SetValue("Path", path);
            linkLoadResult = new LinkLoadResult(System.IO.File.Exists(path) ? LinkLoadResultType.LinkLoaded : LinkLoadResultType.LinkNotFound) { ElementId = type.Id };
            return type;
        }

        public void SetSurfacesData(IList<ToposurfaceData> surfaces)
        {
            Document.EnsureModifiable();
            Surfaces = new List<ToposurfaceData>(surfaces);
            SetValue("Surfaces", Surfaces.Count.ToString(CultureInfo.InvariantCulture));
            SetValue("Points", Surfaces.Sum(s => s.Points.Count).ToString(CultureInfo.InvariantCulture));
            SetValue("Faces", Surfaces.Sum(s => s.Faces.Count).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The host rebuilds the surfaces' display data; nothing to do in the stand-in.</summary>
        public void UpdateToposurfaceDataIfNecessary(bool force)
        {
        }

        public void UpdateFileSize(double size)
        {
            Document.EnsureModifiable();
            SetValue("FileSize", size.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Reload from the stored path ("") or from another file: every surface reports its load result.</summary>
        public LinkLoadResult ReloadInternal(string path, bool isInApiMode)
        {
            if (!string.IsNullOrEmpty(path)) SetValue("Path", path);
            string file = GetValue("Path");
            LinkLoadResult result = new LinkLoadResult(System.IO.File.Exists(file) ? LinkLoadResultType.LinkLoaded : LinkLoadResultType.LinkNotFound) { ElementId = Id };
            foreach (ToposurfaceData surface in Surfaces)
                result.AddNested(surface.Name, new LinkLoadResult(result.LoadResult == LinkLoadResultType.LinkLoaded ? LinkLoadResultType.LinkLoaded : LinkLoadResultType.ImportFailed));
            return result;
        }
    }

    public partial class TopographyLink : Element
    {
        internal const string CategoryName = "TopographyLink";

        internal TopographyLink(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>Places a link of the type; surfaces with fewer than three points or no triangle can't be read and are named in invalidSurfaces.</summary>
        public static TopographyLink Create(Document document, ElementId linkTypeId, TopographyLinkOptions options, ref IList<string> invalidSurfaces)
        {
            document.EnsureModifiable();
            TopographyLinkType type = document.GetElement(linkTypeId) as TopographyLinkType;
            if (type == null) throw new Exceptions.ArgumentException("The id is not a topography link type.");
            List<ToposurfaceData> valid = type.Surfaces.Where(s => s.Points.Count > 2 && s.Faces.Count > 0).ToList();
            if (valid.Count == 0) throw new Exceptions.InvalidOperationException("The link type has no surface that can be shown.");
            if (invalidSurfaces == null) invalidSurfaces = new List<string>();
            foreach (ToposurfaceData surface in type.Surfaces.Except(valid)) invalidSurfaces.Add(surface.Name);
            TopographyLink link = document.AddElementOf(CategoryName, (d, i, c) => new TopographyLink(d, i, c));
            link.SetNameQuietly(type.Name);
            link.SetValue("Type", type.Id.ToString());
            return link;
        }
    }

    public partial class Document
    {
        /// <summary>Adds an element of an API class that the model file's categories do not give.</summary>
        internal T AddElementOf<T>(string categoryName, Func<Document, ElementId, Category, T> make) where T : Element
        {
            ElementId id = new ElementId(m_nextId);
            T element = make(this, id, Category.FromText(categoryName));
            m_elements[id.Value] = element;
            m_nextId = id.Value + 1;
            return element;
        }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>A site (category "SiteLocation"): the geo coordinate system kept for a link type (parameters LinkType, GeoCoordinateSystem, GeoCoordinateSystemDefinition).</summary>
    public partial class SiteLocation : Element
    {
        internal SiteLocation(Document document, ElementId id, Category category) : base(document, id, category) { }

        public string GeoCoordinateSystemId => GetValue("GeoCoordinateSystem") ?? "";
        public string GeoCoordinateSystemDefinition => GetValue("GeoCoordinateSystemDefinition") ?? "";

        /// <summary>The site of a link type, made on first save; its coordinate system is replaced by the given one.</summary>
        public static SiteLocation SaveToLinkType(Document document, ElementId linkTypeId, string coordinateSystemName, string coordinateSystemDefinition)
        {
            document.EnsureModifiable();
            SiteLocation site = document.AllElements.OfType<SiteLocation>().FirstOrDefault(s => s.GetValue("LinkType") == linkTypeId.ToString())
                ?? document.AddElementOf("SiteLocation", (d, i, c) => new SiteLocation(d, i, c));
            site.SetNameQuietly("Site of " + document.GetElement(linkTypeId)?.Name);
            site.SetValue("LinkType", linkTypeId.ToString());
            site.SetValue("GeoCoordinateSystem", coordinateSystemName ?? "");
            site.SetValue("GeoCoordinateSystemDefinition", coordinateSystemDefinition ?? "");
            return site;
        }
    }

    /// <summary>A named project location of a site (category "ProjectLocation"; parameters Site, Position
    /// (east-west, north-south, elevation, angle), and for a projected placement GeoCoordinateSystem,
    /// LocalPoint, GridPoint, Rotation, Scale).</summary>
    public partial class ProjectLocation : Element
    {
        internal ProjectLocation(Document document, ElementId id, Category category) : base(document, id, category) { }

        public static ProjectLocation Create(Document document, ElementId siteLocationId, string name)
        {
            document.EnsureModifiable();
            ProjectLocation location = document.AddElementOf("ProjectLocation", (d, i, c) => new ProjectLocation(d, i, c));
            location.SetNameQuietly(name);
            location.SetValue("Site", siteLocationId.ToString());
            return location;
        }

        public SiteLocation GetSiteLocation() =>
            long.TryParse(GetValue("Site"), out long site) ? Document.GetElement(new ElementId(site)) as SiteLocation
                : (Document.AllElements.OfType<SiteLocation>().FirstOrDefault() ?? Document.DefaultSite());

        public void SetProjectPosition(XYZ point, ProjectPosition position)
        {
            Document.EnsureModifiable();
            SetValue("Position", string.Join(",", new[] { position.EastWest, position.NorthSouth, position.Elevation, position.Angle }.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
        }

        public void SetProjectedSpaceToLocalTrf(string coordinateSystem, XYZ localPoint, double localScale, XYZ gridPoint, double rotation, double scale)
        {
            Document.EnsureModifiable();
            SetValue("GeoCoordinateSystem", coordinateSystem ?? "");
            SetValue("LocalPoint", Text(localPoint));
            SetValue("GridPoint", Text(gridPoint));
            SetValue("Rotation", rotation.ToString("R", CultureInfo.InvariantCulture));
            SetValue("Scale", scale.ToString("R", CultureInfo.InvariantCulture));
        }

        private static string Text(XYZ p) => string.Format(CultureInfo.InvariantCulture, "{0:R} {1:R} {2:R}", p.X, p.Y, p.Z);
    }

    public partial class Document
    {
        private ProjectLocation m_internalLocation;

        /// <summary>The project's own site, outside any transaction (the host has it from the start).</summary>
        internal SiteLocation DefaultSite() => m_defaultSite ?? (m_defaultSite = new SiteLocation(this, ElementId.InvalidElementId, Category.FromText("SiteLocation")));
        private SiteLocation m_defaultSite;

        /// <summary>The active project location: the model's first ProjectLocation element, else the project's internal one.</summary>
        public ProjectLocation ActiveProjectLocation =>
            AllElements.OfType<ProjectLocation>().FirstOrDefault()
            ?? m_internalLocation ?? (m_internalLocation = new ProjectLocation(this, ElementId.InvalidElementId, Category.FromText("ProjectLocation")));
    }

    public partial class TopographySurface : Element
    {
        internal TopographySurface(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class StdPostedWarning
    {
        private readonly ElementId m_elementId;
        private readonly FailureDefinitionId m_failureId;

        public StdPostedWarning(ElementId elementId, FailureDefinitionId failureId)
        {
            m_elementId = elementId;
            m_failureId = failureId;
        }

        /// <summary>Posts the warning on the document, with the message of its failure definition.</summary>
        public void UpdateWarning(Document document)
        {
            FailureDefinition definition = null;
            HostContext.Current?.FailureDefinitions.TryGetValue(m_failureId, out definition);
            document.PostFailure(new FailureMessage(m_failureId).SetDescription((definition?.Message ?? m_failureId.Guid.ToString()) + " (element " + m_elementId + ")"));
        }
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId SiteInsertService = new ExternalServiceId(new Guid("5a0c1d3e-0006-4e0b-9d1a-000000000001"), "SiteInsertService", false);
        }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>A triangle mesh: vertices and triangles as vertex index triples.</summary>
    public partial class Mesh : GeometryObject
    {
        private readonly List<XYZ> m_vertices;
        private readonly List<int[]> m_triangles;

        internal Mesh(IEnumerable<XYZ> vertices, IEnumerable<int[]> triangles)
        {
            m_vertices = new List<XYZ>(vertices);
            m_triangles = new List<int[]>(triangles);
        }

        public int NumTriangles => m_triangles.Count;
        public IList<XYZ> Vertices => m_vertices;

        public MeshTriangle get_Triangle(int index) => new MeshTriangle(this, m_triangles[index]);

        internal XYZ Vertex(int index) => m_vertices[index];
    }

    public partial class MeshTriangle
    {
        private readonly Mesh m_mesh;
        private readonly int[] m_indices;

        internal MeshTriangle(Mesh mesh, int[] indices) { m_mesh = mesh; m_indices = indices; }

        public XYZ get_Vertex(int index) => m_mesh.Vertex(m_indices[index]);
        public int get_Index(int index) => m_indices[index];
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        public DB.Options NewGeometryOptions() => new DB.Options();
    }
}

namespace Autodesk.Revit.DB
{
    public static partial class UnitTypeId
    {
        public static ForgeTypeId Decimeters => new ForgeTypeId("unit:decimeters");
        public static ForgeTypeId Acres => new ForgeTypeId("unit:acres");
        public static ForgeTypeId Hectares => new ForgeTypeId("unit:hectares");
        public static ForgeTypeId CubicYards => new ForgeTypeId("unit:cubicYards");
        public static ForgeTypeId Liters => new ForgeTypeId("unit:liters");
        public static ForgeTypeId UsGallons => new ForgeTypeId("unit:usGallons");
    }

    public static partial class MathComparisonUtils
    {
        public static bool IsAlmostZero(double value) => Math.Abs(value) <= Eps;
    }

    public enum ViewFamily { Invalid = 0, ThreeDimensional = 102, FloorPlan = 109, Sheet = 113 }

    /// <summary>A view type (category "ViewFamilyType"; parameter ViewFamily).</summary>
    public partial class ViewFamilyType : ElementType
    {
        internal ViewFamilyType(Document document, ElementId id, Category category) : base(document, id, category) { }
        public ViewFamily ViewFamily => Enum.TryParse(GetValue("ViewFamily"), out ViewFamily f) ? f : ViewFamily.Invalid;
    }

    /// <summary>A 3D view (category "View3D"): the elements isolated in it are kept as its parameter "Isolated".</summary>
    public partial class View3D : View
    {
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            document.EnsureModifiable();
            if (!(document.GetElement(viewFamilyTypeId) is ViewFamilyType type) || type.ViewFamily != ViewFamily.ThreeDimensional)
                throw new Exceptions.ArgumentException("The id is not a 3D view type.");
            View3D view = document.AddElementOf("View3D", (d, i, c) => new View3D(d, i, c));
            view.SetNameQuietly("{3D} " + view.Id);
            return view;
        }

        public void IsolateElementTemporary(ElementId elementId) => SetValue("TemporaryIsolated", elementId.ToString());

        public void ConvertTemporaryHideIsolateToPermanent()
        {
            SetValue("Isolated", GetValue("TemporaryIsolated"));
            SetValue("TemporaryIsolated", null);
        }
    }
}
