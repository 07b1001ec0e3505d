// Stand-in for more host API members the extractor client uses: opening options, the element's
// parameter values in bulk, view properties (origin and directions, detail level, parts
// visibility, templates, temporary hiding, worksets, design options), isometric 3D views and view
// family types, phase filters, plan view ranges, the project base point, model and central GUIDs,
// external file references and link reloading, the DWFx export, the element category filters, the
// engine's exceptions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Autodesk.Revit.Exceptions
{
    public partial class CorruptModelException : ApplicationException
    {
        public CorruptModelException(string message) : base(message) { }
    }

    public partial class InapplicableDataException : ApplicationException
    {
        public InapplicableDataException(string message) : base(message) { }
    }

    public partial class FileNotFoundException : ApplicationException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public partial class InsufficientResourcesException : ApplicationException
    {
        public InsufficientResourcesException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>
        /// A fixed build string here, while Revit gives the build of the program that is running.
        /// </summary>
        public string VersionBuild => "25.0.0.0";

        /// <summary>Opens a model file (the stand-in's model format) as a project document.</summary>
        public Autodesk.Revit.DB.Document OpenDocumentFile(Autodesk.Revit.DB.ModelPath modelPath, Autodesk.Revit.DB.OpenOptions openOptions)
        {
            // The open options are ignored here, while Revit applies them, for example when
            // detaching from central.
            string path = Autodesk.Revit.DB.ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
            if (!File.Exists(path)) throw new Autodesk.Revit.Exceptions.FileNotFoundException("The model file does not exist: " + path);
            if (ModelReader == null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("No model reader is registered with the application.");
            return ModelReader(this, path);
        }

        /// <summary>Reads a model file into a document (set by the host program that owns the model format; by default the host stand-in's reader).</summary>
        internal static Func<Application, string, Autodesk.Revit.DB.Document> ModelReader { get; set; } = HostProgramModelReader;
    }
}

namespace Autodesk.Revit.DB
{
    public enum DetachFromCentralOption { DoNotDetach = 0, DetachAndPreserveWorksets = 1, DetachAndDiscardWorksets = 2, ClearTransmittedSaveAsNewCentral = 3 }

    public partial class OpenOptions
    {
        public bool IgnoreExtensibleStorageSchemaConflict { get; set; }
        public DetachFromCentralOption DetachFromCentralOption { get; set; }
    }

    public partial class WorksetConfiguration { }

    public partial class ElementId
    {
        public ElementId(ElementId other) { Value = other.Value; }
    }

    public partial class Parameter
    {
        /// <summary>The unit the value is shown in: the length unit for lengths, none otherwise.</summary>
        public ForgeTypeId GetUnitTypeId() => Definition.GetDataType() == SpecTypeId.Length ? UnitTypeId.Feet : new ForgeTypeId("undef");
    }

    public static partial class SpecTypeId
    {
        public static partial class Boolean
        {
            public static ForgeTypeId YesNo => new ForgeTypeId("spec:bool");
        }

        public static partial class String
        {
            public static ForgeTypeId Url => new ForgeTypeId("spec:url");
        }
    }

    public partial class Element
    {
        /// <summary>The values of the asked parameters the element has: numbers as double, else text.</summary>
        public IReadOnlyDictionary<ElementId, object> GetAllParameterValues(IEnumerable<ElementId> parameterIds)
        {
            var wanted = new HashSet<ElementId>(parameterIds);
            var result = new Dictionary<ElementId, object>();
            foreach (Parameter p in Parameters.Cast<Parameter>())
            {
                if (!wanted.Contains(p.Id) || !p.HasValue) continue;
                string text = p.AsString();
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) result[p.Id] = d;
                else result[p.Id] = text;
            }
            return result;
        }

        /// <summary>The value strings of the asked parameters the element has.</summary>
        public IReadOnlyDictionary<ElementId, string> GetAllParameterValueStrings(IEnumerable<ElementId> parameterIds)
        {
            var wanted = new HashSet<ElementId>(parameterIds);
            return Parameters.Cast<Parameter>().Where(p => wanted.Contains(p.Id)).ToDictionary(p => p.Id, p => p.AsValueString());
        }
    }

    public partial class Document
    {
        /// <summary>The phases in their order (by id).</summary>
        public IList<Phase> Phases => AllElements.OfType<Phase>().OrderBy(p => p.Id).ToList();

        /// <summary>The stand-in's models are not workshared: there is no central model.</summary>
        public Guid WorksharingCentralGUID => throw new Exceptions.InapplicableDataException("The document is not workshared.");

        /// <summary>
        /// Exports the views to one DWFx file (a package with the views' names and the unique ids of the
        /// elements they show) and gives those unique ids back.
        /// </summary>
        public bool Export(string folder, string name, ViewSet views, DWFXExportOptions options, ref IList<string> elementUniqueIds)
        {
            Directory.CreateDirectory(folder);
            var content = new StringBuilder();
            foreach (View view in views.Cast<View>())
            {
                content.AppendLine("view " + view.UniqueId + " " + view.Name);
                foreach (Element e in new FilteredElementCollector(this, view.Id).ToElements())
                {
                    elementUniqueIds.Add(e.UniqueId);
                    if (options.ExportObjectIds) content.AppendLine("element " + e.UniqueId);
                }
            }
            string path = Path.Combine(folder, name.EndsWith(".dwfx", StringComparison.OrdinalIgnoreCase) ? name : name + ".dwfx");
            // This package is not a real DWFx: it holds one text entry that lists the views and
            // elements, and every option but ExportObjectIds is ignored. Revit writes the views'
            // pages and follows options such as the image format and merged views.
            using (var zip = System.IO.Compression.ZipFile.Open(path, System.IO.Compression.ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("content.txt").Open()))
                writer.Write(content.ToString());
            return true;
        }
    }

    public partial class Category
    {
        /// <summary>Model and annotation categories can be shown or hidden in a view.</summary>
        public bool get_AllowsVisibilityControl(View view) => CategoryType == CategoryType.Model || CategoryType == CategoryType.Annotation;
    }

    public enum PartsVisibility { Unset = -1, ShowPartsOnly = 0, ShowOriginalOnly = 1, ShowPartsAndOriginal = 2 }
    public enum ViewDiscipline { Architectural = 1, Structural = 2, Mechanical = 4, Electrical = 8, Plumbing = 16, Coordination = 4095 }
    public enum WorksetVisibility { Visible = 0, Hidden = 1, UseGlobalSetting = 2 }
    public enum PlanViewPlane { TopClipPlane = 0, CutPlane = 1, BottomClipPlane = 2, UnderlayBottom = 3, ViewDepthPlane = 4 }
    public enum ElementOnPhaseStatus { None = 0, Past = 1, Existing = 2, Demolished = 3, New = 4, Future = 5, Temporary = 6 }
    public enum PhaseStatusPresentation { DontShow = 0, ShowByCategory = 1, ShowOverriden = 2 }

    public partial class View
    {
        private static XYZ ParsePoint(string text, XYZ fallback)
        {
            if (string.IsNullOrEmpty(text)) return fallback;
            double[] v = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new XYZ(v[0], v[1], v[2]);
        }

        /// <summary>The view's origin (value "Origin", "x,y,z"), else the model origin.</summary>
        public XYZ Origin => ParsePoint(GetValue("Origin"), XYZ.Zero);
        /// <summary>
        /// These directions are fixed for every view here, while Revit gives each view's own right
        /// and up directions.
        /// </summary>
        public XYZ RightDirection => XYZ.BasisX;
        public XYZ UpDirection => XYZ.BasisY;

        public ViewDetailLevel DetailLevel
        {
            get => Enum.TryParse(GetValue("DetailLevel"), out ViewDetailLevel d) ? d : ViewDetailLevel.Medium;
            set => SetValue("DetailLevel", value.ToString());
        }

        public PartsVisibility PartsVisibility
        {
            get => Enum.TryParse(GetValue("PartsVisibility"), out PartsVisibility p) ? p : PartsVisibility.ShowPartsAndOriginal;
            set => SetValue("PartsVisibility", value.ToString());
        }

        public ElementId ViewTemplateId
        {
            get => long.TryParse(GetValue("Template Id"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
            set => SetValue("Template Id", value.Value.ToString(CultureInfo.InvariantCulture));
        }

        private readonly HashSet<long> m_temporaryHidden = new HashSet<long>();
        private readonly Dictionary<long, WorksetVisibility> m_worksetVisibility = new Dictionary<long, WorksetVisibility>();

        public bool CanCategoryBeHiddenTemporary(ElementId categoryId) => Document.Settings.Categories.Any(c => c.Id == categoryId);

        public void HideCategoriesTemporary(ICollection<ElementId> categoryIds)
        {
            foreach (ElementId id in categoryIds) m_temporaryHidden.Add(id.Value);
        }

        public void SetWorksetVisibility(WorksetId worksetId, WorksetVisibility visibility) { m_worksetVisibility[worksetId.IntegerValue] = visibility; }

        public bool AreImportCategoriesHidden
        {
            get => GetValue("Import Categories Hidden") == "1";
            set => SetValue("Import Categories Hidden", value ? "1" : "0");
        }

        public ViewDiscipline Discipline
        {
            get => Enum.TryParse(GetValue("Discipline"), out ViewDiscipline d) ? d : ViewDiscipline.Coordination;
            set => SetValue("Discipline", value.ToString());
        }

        public int SunlightIntensity
        {
            get => int.TryParse(GetValue("Sunlight Intensity"), out int i) ? i : 50;
            set => SetValue("Sunlight Intensity", value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The design option the view shows; null: the main model.</summary>
        public DesignOption DesignOption => null;
    }

    public partial class ViewDrafting : View
    {
        internal ViewDrafting(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class ViewSchedule : View
    {
        internal ViewSchedule(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class ViewFamilyType : ElementType
    {
        public ElementId DefaultTemplateId
        {
            get => long.TryParse(GetValue("Default Template"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
            set => Values["Default Template"] = value.Value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public partial class DesignOption : Element
    {
        internal DesignOption(Document document, ElementId id, Category category) : base(document, id, category) { }
        public bool IsPrimary => GetValue("Primary") != "0";
    }

    public partial class WorksetId
    {
        public WorksetId(int id) { IntegerValue = id; }
        public int IntegerValue { get; }
    }

    public partial class Workset
    {
        internal Workset(WorksetId id, string name, bool isOpen) { Id = id; Name = name; IsOpen = isOpen; }
        public WorksetId Id { get; }
        public string Name { get; }
        public bool IsOpen { get; }
    }

    /// <summary>The user worksets of a document: the stand-in's models are not workshared, so there are none.</summary>
    public partial class FilteredWorksetCollector
    {
        public FilteredWorksetCollector(Document document) { }
        public IList<Workset> ToWorksets() => new List<Workset>();
    }

    public partial class PhaseFilter
    {
        private readonly Dictionary<ElementOnPhaseStatus, PhaseStatusPresentation> m_presentation = new Dictionary<ElementOnPhaseStatus, PhaseStatusPresentation>();

        /// <summary>The filter named "Show All" (or the one with value "Default" 1) is the default.</summary>
        public bool IsDefault => GetValue("Default") == "1" || Name == "Show All";

        public static PhaseFilter Create(Document document, string name)
        {
            if (document.AllElements.OfType<PhaseFilter>().Any(f => f.Name == name)) throw new Exceptions.ArgumentException("A phase filter named " + name + " exists.");
            return document.CreateElement(BuiltInCategory.OST_Phases, name, (d, id, c) => new PhaseFilter(d, id, c));
        }

        public void SetPhaseStatusPresentation(ElementOnPhaseStatus status, PhaseStatusPresentation presentation) { m_presentation[status] = presentation; }
        public PhaseStatusPresentation GetPhaseStatusPresentation(ElementOnPhaseStatus status) => m_presentation.TryGetValue(status, out var p) ? p : PhaseStatusPresentation.ShowByCategory;
    }

    public partial class PlanViewRange
    {
        private readonly ViewPlan m_view;
        internal PlanViewRange(ViewPlan view) { m_view = view; }
        /// <summary>Every plane of the stand-in's plans lies on the plan's level.</summary>
        public ElementId GetLevelId(PlanViewPlane plane) => m_view.GenLevel?.Id ?? ElementId.InvalidElementId;
        /// <summary>The cut plane lies 4 feet above the level; the other planes on it.</summary>
        public double GetOffset(PlanViewPlane plane) => plane == PlanViewPlane.CutPlane ? 4.0 : 0.0;
    }

    public partial class ViewPlan
    {
        public PlanViewRange GetViewRange() => new PlanViewRange(this);
    }

    public partial class BasePoint : Element
    {
        /// <summary>The project base point: the stand-in's projects have theirs at the origin, elevation 0.</summary>
        public static BasePoint GetProjectBasePoint(Document document) => null;
    }

    public partial class ProjectLocation
    {
        /// <summary>
        /// Always the identity here, whatever the location, while Revit gives the location's own
        /// transform.
        /// </summary>
        public Transform GetTransform() => Transform.Identity;
    }

    public partial class Transform
    {
        public double Scale => BasisX.GetLength();
    }

    public partial class ModelPath : IDisposable
    {
        public void Dispose() { }
    }

    public partial class FilePath : ModelPath
    {
        public FilePath(string path) : base(path) { }
    }

    public partial class LinkLoadResult : IDisposable
    {
        public void Dispose() { }
    }

    public enum ExternalFileReferenceType { CADLink = 0, DWFMarkup = 1, Decal = 2, RevitLink = 3, KeynoteTable = 4, AssemblyCodeTable = 5, PointCloud = 6, ImageImport = 7, ToposolidLink = 8 }
    public enum LinkedFileStatus { Invalid = 0, NotFound = 1, Loaded = 2, Unloaded = 3, LocallyUnloaded = 4, Imported = 5, InClosedWorkset = 6, Missing = 7, ExternallyModified = 8, NotFinished = 9 }
    public enum PathType { Absolute = 0, Relative = 1, Projectdirectoryrelative = 2, Server = 3, WebServer = 4, Cloud = 5 }

    public partial class ExternalFileReference
    {
        internal ElementId m_referencingId = ElementId.InvalidElementId;
        internal ExternalFileReferenceType m_type = ExternalFileReferenceType.CADLink;

        public ExternalFileReferenceType ExternalFileReferenceType => m_type;
        public ElementId GetReferencingId() => m_referencingId;
        /// <summary>
        /// The path type is derived from the path here, so the result is only ever Absolute or
        /// Projectdirectoryrelative. Revit reports the path type the reference was stored with.
        /// </summary>
        public PathType PathType => Path.IsPathRooted(m_path) ? PathType.Absolute : PathType.Projectdirectoryrelative;
        /// <summary>
        /// Only Loaded or Missing here, judged by whether the file exists, while Revit reports the
        /// link's actual load state, such as Unloaded.
        /// </summary>
        public LinkedFileStatus GetLinkedFileStatus() => File.Exists(m_path) ? LinkedFileStatus.Loaded : LinkedFileStatus.Missing;
    }

    public static partial class ExternalFileUtils
    {
        /// <summary>The elements that reference an external file (value "Path").</summary>
        public static ICollection<ElementId> GetAllExternalFileReferences(Document document)
            => document.AllElements.Where(e => !string.IsNullOrEmpty(e.GetValue("Path")) && (e is RevitLinkType || e is CADLinkType)).Select(e => e.Id).ToList();
    }

    public static partial class ExternalResourceUtils
    {
        /// <summary>The link types that reference a resource of the given type (the stand-in's model links).</summary>
        public static ISet<ElementId> GetAllExternalResourceReferences(Document document, ExternalResourceType resourceType)
            => new HashSet<ElementId>(resourceType == ExternalResourceTypes.BuiltInExternalResourceTypes.RevitLink
                ? document.AllElements.OfType<RevitLinkType>().Select(t => t.Id) : Enumerable.Empty<ElementId>());
    }

    public partial class ExternalResourceReference
    {
        /// <summary>
        /// The resource type and path type are ignored and the server id is Guid.Empty, unlike
        /// Revit, which records them in the reference it makes.
        /// </summary>
        public static ExternalResourceReference CreateLocalResource(Document document, ExternalResourceType resourceType, ModelPath path, PathType pathType)
            => new ExternalResourceReference(Guid.Empty, new Dictionary<string, string> { ["Path"] = ModelPathUtils.ConvertModelPathToUserVisiblePath(path) }, string.Empty, ModelPathUtils.ConvertModelPathToUserVisiblePath(path));
    }

    public partial class RevitLinkType
    {
        /// <summary>A link type is loaded when its file (value "Path") exists.</summary>
        public static bool IsLoaded(Document document, ElementId typeId)
            => document.GetElement(typeId) is RevitLinkType t && File.Exists(t.GetValue("Path") ?? string.Empty);

        public LinkLoadResult LoadFrom(ExternalResourceReference resourceReference, WorksetConfiguration config)
            => LoadFrom(resourceReference.InSessionPath);

        public LinkLoadResult LoadFrom(ModelPath path, OpenOptions options, WorksetConfiguration config)
            => LoadFrom(ModelPathUtils.ConvertModelPathToUserVisiblePath(path));

        /// <summary>
        /// The workset configuration and open options are ignored. This method only checks that the
        /// file exists and stores its path as the value "Path", while Revit reloads the linked
        /// model.
        /// </summary>
        private LinkLoadResult LoadFrom(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new LinkLoadResult(LinkLoadResultType.LinkNotFound);
            Values["Path"] = path;
            return new LinkLoadResult(LinkLoadResultType.LinkLoaded);
        }
    }

    public partial class PDFParameterDictionary
    {
        /// <summary>A transform is stored as its 12 numbers (basis X, Y, Z, origin).</summary>
        public void SetValue(string key, Transform value)
            => SetValue(key, string.Join(" ", new[] { value.BasisX, value.BasisY, value.BasisZ, value.Origin }
                .SelectMany(v => new[] { v.X, v.Y, v.Z }).Select(d => d.ToString("R", CultureInfo.InvariantCulture))));
    }
}
