// Stand-in for the host API's sketch (AXM) import service and what the importer add-in (part 033) reads and
// makes with it: the AXMImporterService and its server interface and data, the file import and linked
// resource events, failure definitions, the sun and site settings of a view/document, direct shapes, the
// import of the translation framework's XML (.atfx, written by the converter stand-in: one element per
// <Body>), sub-transactions, and the import of a sketch file (Document.Import with AXMImportOptions):
// the host asks the service's active server to convert it, imports the .atfx it names as one import
// instance of a CAD link type, and raises FileImported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit
{
    public interface IAXMImporterServer : IExternalServer
    {
        bool ImportAXM(AXMImporterServiceData data);
    }

    /// <summary>What the host hands the sketch importer server for one file.</summary>
    public partial class AXMImporterServiceData
    {
        internal AXMImporterServiceData(Document document, string filePath, AXMImportOptions options)
        {
            Document = document;
            FilePath = filePath;
            ImportLevels = options.ImportLevels;
            CreateMassFloors = options.CreateMassfloors;
            OnlyVisibleLayers = options.OnlyVisibleLayers;
        }

        public Document Document { get; }
        public string FilePath { get; }
        public bool ImportLevels { get; }
        public bool CreateMassFloors { get; }
        public bool OnlyVisibleLayers { get; }
        internal string OutputPath { get; private set; }
        public void SetOutputPath(string path) { OutputPath = path; }
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId AXMImporterService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000033"), "AXMImporterService", false);
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class FileImportedEventArgs : RevitAPIEventArgs
    {
        internal FileImportedEventArgs(Document document, string path, ImportExportFileFormat format, ElementId importedInstanceId)
        {
            Document = document;
            Path = path;
            Format = format;
            ImportedInstanceId = importedInstanceId;
        }

        public Document Document { get; }
        public string Path { get; }
        public ImportExportFileFormat Format { get; }
        public ElementId ImportedInstanceId { get; }
    }

    public partial class LinkedResourceOpenedEventArgs : RevitAPIEventArgs
    {
        internal LinkedResourceOpenedEventArgs(Document document, string path, ExternalResourceType resourceType, ElementId resourceTypeId)
        {
            Document = document;
            LinkedResourcePathName = path;
            ResourceType = resourceType;
            ResourceTypeId = resourceTypeId;
        }

        public Document Document { get; }
        public string LinkedResourcePathName { get; }
        public ExternalResourceType ResourceType { get; }
        public ElementId ResourceTypeId { get; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        public event EventHandler<FileImportedEventArgs> FileImported { add { Context.FileImported += value; } remove { Context.FileImported -= value; } }
        public event EventHandler<LinkedResourceOpenedEventArgs> LinkedResourceOpened { add { Context.LinkedResourceOpened += value; } remove { Context.LinkedResourceOpened -= value; } }
    }

    public partial class Application
    {
        public event EventHandler<FileImportedEventArgs> FileImported { add { Context.FileImported += value; } remove { Context.FileImported -= value; } }
        public event EventHandler<LinkedResourceOpenedEventArgs> LinkedResourceOpened { add { Context.LinkedResourceOpened += value; } remove { Context.LinkedResourceOpened -= value; } }

        /// <summary>A new empty project document (the template is read by the stand-in for its name only).</summary>
        public Document NewProjectDocument(string templateFileName)
        {
            if (string.IsNullOrEmpty(templateFileName)) throw new Exceptions.ArgumentException("The template file name is empty.");
            Document document = Context.NewDocument("Project");
            document.TemplatePath = templateFileName;
            return document;
        }

        /// <summary>A new empty family document from a family template.</summary>
        public Document NewFamilyDocument(string templateFileName)
        {
            if (string.IsNullOrEmpty(templateFileName)) throw new Exceptions.ArgumentException("The template file name is empty.");
            Document document = Context.NewDocument("Family");
            document.TemplatePath = templateFileName;
            return document;
        }
    }
}

namespace Autodesk.Revit
{
    internal partial class HostContext
    {
        internal EventHandler<FileImportedEventArgs> FileImported;
        internal EventHandler<LinkedResourceOpenedEventArgs> LinkedResourceOpened;

        /// <summary>The failure definitions of this session.</summary>
        internal readonly Dictionary<FailureDefinitionId, FailureDefinition> FailureDefinitions = new Dictionary<FailureDefinitionId, FailureDefinition>();
    }
}

namespace Autodesk.Revit.DB
{
    public enum ImportExportFileFormat { DWG = 0, DXF = 1, DGN = 2, SAT = 3, SKP = 4, Axm = 10, ATFX = 11 }

    public enum FailureSeverity { None = 0, Warning = 1, Error = 2, DocumentCorruption = 3 }

    /// <summary>A failure the add-in defines once per session; a second definition of an id throws.</summary>
    public partial class FailureDefinition
    {
        private FailureDefinition(FailureDefinitionId id, FailureSeverity severity, string message)
        {
            Id = id;
            Severity = severity;
            Message = message;
        }

        internal FailureDefinitionId Id { get; }
        internal FailureSeverity Severity { get; }
        internal string Message { get; }

        public static FailureDefinition CreateFailureDefinition(FailureDefinitionId id, FailureSeverity severity, string messageString)
        {
            Dictionary<FailureDefinitionId, FailureDefinition> definitions = HostContext.Current.FailureDefinitions;
            lock (definitions)
            {
                if (definitions.ContainsKey(id))
                    throw new Exceptions.ArgumentException("The failure definition " + id.Guid + " is registered already.");
                FailureDefinition definition = new FailureDefinition(id, severity, messageString);
                definitions[id] = definition;
                return definition;
            }
        }
    }

    public partial class FailureMessage
    {
        /// <summary>The text that fills the definition's %1!s! placeholder.</summary>
        public FailureMessage SetMessageString(string message)
        {
            FailureDefinition definition = null;
            HostContext.Current?.FailureDefinitions.TryGetValue(GetFailureDefinitionId(), out definition);
            return SetDescription(definition == null ? message : definition.Message.Replace("%1!s!", message));
        }
    }

    public partial class FailureHandlingOptions
    {
        internal bool ForcedModalHandling { get; private set; } = true;
        public FailureHandlingOptions SetForcedModalHandling(bool value) { ForcedModalHandling = value; return this; }
    }

    public partial class Transaction
    {
        public TransactionStatus Commit(FailureHandlingOptions options)
        {
            SetFailureHandlingOptions(options);
            return Commit();
        }

        public TransactionStatus RollBack(FailureHandlingOptions options)
        {
            SetFailureHandlingOptions(options);
            return RollBack();
        }
    }

    public partial class TransactionGroup
    {
        public TransactionGroup(Document document) : this(document, "") { }
        public bool IsFailureHandlingForcedModal { get; set; } = true;
        /// <summary>
        /// The name is dropped in this stub, unlike Revit, whose TransactionGroup.Start(string)
        /// starts the group under the given name.
        /// </summary>
        public TransactionStatus Start(string name) => Start();
    }

    /// <summary>A step inside an open transaction; rolling it back restores what it changed.</summary>
    public partial class SubTransaction : IDisposable
    {
        private readonly Document m_document;
        private Dictionary<long, KeyValuePair<Element, object[]>> m_snapshot;
        private TransactionStatus m_status = TransactionStatus.Uninitialized;

        public SubTransaction(Document document) { m_document = document; }

        public TransactionStatus Start()
        {
            if (m_document.OpenTransaction == null) throw new Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            m_snapshot = m_document.Capture();
            return m_status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            if (m_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The sub-transaction has not been started.");
            return m_status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            if (m_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The sub-transaction has not been started.");
            m_document.Restore(m_snapshot);
            return m_status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }

    /// <summary>The project's site: angles in radians, time zone in hours (document parameters SiteLatitude, SiteLongitude, SiteTimeZone, SitePlaceName); a site is an element (stubs/HostApi/DB/SiteLink.006.cs).</summary>
    public partial class SiteLocation
    {
        private double Get(string name) => Document.SiteValues.TryGetValue(name, out double v) ? v : 0;
        private void Set(string name, double value) { Document.EnsureModifiable(); Document.SiteValues[name] = value; }

        public double Latitude { get => Get("Latitude"); set => Set("Latitude", value); }
        public double Longitude { get => Get("Longitude"); set => Set("Longitude", value); }
        public double TimeZone { get => Get("TimeZone"); set => Set("TimeZone", value); }
        public string PlaceName { get => Document.SitePlaceName; set { Document.EnsureModifiable(); Document.SitePlaceName = value; } }
    }

    public enum SunAndShadowType { StillImage = 0, OneDayStudy = 1, MultiDayStudy = 2, Lighting = 3 }

    /// <summary>A view's sun settings, kept as the view's parameters.</summary>
    public partial class SunAndShadowSettings
    {
        private readonly View m_view;
        internal SunAndShadowSettings(View view) { m_view = view; }

        public SunAndShadowType SunAndShadowType
        {
            get => (SunAndShadowType)Enum.Parse(typeof(SunAndShadowType), m_view.GetValue("SunAndShadowType") ?? "StillImage");
            set => m_view.SetValue("SunAndShadowType", value.ToString());
        }

        public bool SunriseToSunset
        {
            get => m_view.GetValue("SunriseToSunset") == "1";
            set => m_view.SetValue("SunriseToSunset", value ? "1" : "0");
        }

        public DateTime StartDateAndTime
        {
            get => DateTime.Parse(m_view.GetValue("SunStart") ?? "2000-01-01T12:00:00", System.Globalization.CultureInfo.InvariantCulture);
            set => m_view.SetValue("SunStart", value.ToString("s", System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    public partial class View
    {
        public SunAndShadowSettings SunAndShadowSettings => new SunAndShadowSettings(this);
    }

    public partial class Document
    {
        internal readonly Dictionary<string, double> SiteValues = new Dictionary<string, double>();
        internal string SitePlaceName = "";
        internal string TemplatePath;

        public SiteLocation SiteLocation => DefaultSite();

        /// <summary>Imports an .atfx: one direct shape per body; the ids of the shapes made.</summary>
        public IList<ElementId> Import(string file, ATFXMLImportOptions options)
        {
            EnsureModifiable();
            List<ElementId> ids = new List<ElementId>();
            if (!File.Exists(file)) throw new Exceptions.ArgumentException("The file " + file + " does not exist.");
            foreach (XElement body in XDocument.Load(file).Root.Elements("Body"))
            {
                DirectShape shape = CreateElement(BuiltInCategory.OST_GenericModel, (string)body.Attribute("name") ?? "", (d, id, c) => new DirectShape(d, id, c));
                shape.Values["Layer"] = (string)body.Attribute("layer") ?? "";
                shape.Values["Material"] = options.MaterialClassName ?? "";
                ids.Add(shape.Id);
            }
            return ids;
        }

        /// <summary>The last sketch import, whose FileImported event the host raises after the transaction.</summary>
        internal FileImportedEventArgs LastImport;

        /// <summary>Imports a sketch file through the active server of the AXMImporterService; the import
        /// instance made, or null when no server converted it.</summary>
        public ElementId Import(string file, AXMImportOptions options, View view)
        {
            EnsureModifiable();
            SingleServerService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.AXMImporterService) as SingleServerService;
            IAXMImporterServer server = service?.GetServer(service.GetActiveServerId()) as IAXMImporterServer;
            if (server == null) throw new Exceptions.InvalidOperationException("No sketch importer server is active.");
            AXMImporterServiceData data = new AXMImporterServiceData(this, file, options);
            if (!server.ImportAXM(data) || string.IsNullOrEmpty(data.OutputPath) || !File.Exists(data.OutputPath)) return null;

            CADLinkType type = CreateElement(BuiltInCategory.OST_ImportObjectStyles, Path.GetFileName(file), (d, id, c) => new CADLinkType(d, id, c));
            ImportInstance instance = CreateElement(BuiltInCategory.OST_ImportObjectStyles, Path.GetFileName(file), (d, id, c) => new ImportInstance(d, id, c));
            instance.Values["Type"] = type.Id.Value.ToString();
            int bodies = Import(data.OutputPath, new ATFXMLImportOptions()).Count;
            instance.Values["Bodies"] = bodies.ToString();
            Console.WriteLine("[Import] " + Path.GetFileName(file) + ": import instance " + instance.Id + " (" + bodies + " bodies)");
            LastImport = new FileImportedEventArgs(this, data.OutputPath, ImportExportFileFormat.Axm, instance.Id);
            return instance.Id;
        }
    }

    public static partial class ExternalFileUtils
    {
        /// <summary>A temp folder for the files made from one file (created when missing); a full path gets a folder of its own.</summary>
        public static string GetFileBasedTempFolder(string fileName)
        {
            if (Path.IsPathRooted(fileName))
                fileName = Path.Combine("ExternalFiles", Path.GetFileNameWithoutExtension(fileName) + "-" + ((uint)fileName.ToLowerInvariant().GetHashCode()).ToString("x8"));
            string folder = Path.Combine(Path.GetTempPath(), "HostStandIn", fileName);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    public partial class Transform
    {
        public static Transform CreateTranslation(XYZ vector) => new Transform { Origin = vector };
    }

    public partial class FamilySymbol
    {
        public bool IsActive => GetValue("Active") == "1";
        public void Activate() { SetValue("Active", "1"); }
    }

    public partial class Document
    {
        /// <summary>Loads this family document into a project: one family with one type, named after the document.</summary>
        public Family LoadFamily(Document targetDocument)
        {
            // No check here that this is a family document, unlike Revit, which throws an
            // ArgumentException when LoadFamily(Document) is called on a document that is not a
            // family.
            Family family = targetDocument.CreateElement(BuiltInCategory.OST_Mass, Title, (d, id, c) => new Family(d, id, c), false);
            FamilySymbol symbol = targetDocument.CreateElement(BuiltInCategory.OST_Mass, Title, (d, id, c) => new FamilySymbol(d, id, c), false);
            symbol.Values["Family"] = family.Id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return family;
        }
    }

    public static partial class MassInstanceUtils
    {
        /// <summary>Adds a mass floor of the level to the mass instance (kept as the instance's list of level ids).</summary>
        public static ElementId AddMassLevelDataToMassInstance(Document document, ElementId massInstanceId, ElementId levelId)
        {
            Element mass = document.GetElement(massInstanceId);
            if (mass == null || !(document.GetElement(levelId) is Level)) throw new Exceptions.ArgumentException("No mass instance or level with these ids.");
            string levels = mass.GetValue("MassFloors");
            mass.SetValue("MassFloors", string.IsNullOrEmpty(levels) ? levelId.ToString() : levels + "," + levelId);
            // Gives back the level id it was handed in this stub, unlike Revit, which returns the
            // id of the new MassLevelData element it creates.
            return levelId;
        }
    }

    public partial class Level
    {
        /// <summary>A new level at an elevation (feet), named "Level N".</summary>
        public static Level Create(Document document, double elevation)
        {
            int n = document.AllElements.OfType<Level>().Count() + 1;
            Level level = document.CreateElement(BuiltInCategory.OST_Levels, "Level " + n, (d, id, c) => new Level(d, id, c));
            level.Values["Elevation"] = elevation.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return level;
        }
    }

    /// <summary>A 3D view; the stand-in's models hold none unless an add-in makes one.</summary>
    public partial class View3D : View
    {
        internal View3D(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public static partial class AdaptiveComponentInstanceUtils
    {
        /// <summary>Places an instance of the (active) type at the origin.</summary>
        public static FamilyInstance CreateAdaptiveComponentInstance(Document document, FamilySymbol familySymbol)
        {
            if (!familySymbol.IsActive) throw new Exceptions.ArgumentException("The family symbol is not active.");
            FamilyInstance instance = document.CreateElement(BuiltInCategory.OST_Mass, familySymbol.Name, (d, id, c) => new FamilyInstance(d, id, c));
            instance.Values["Type"] = familySymbol.Id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            instance.Location = new LocationPoint(XYZ.Zero);
            return instance;
        }
    }

    public partial class AXMImportOptions
    {
        public bool ImportLevels { get; set; } = true;
        public bool CreateMassfloors { get; set; }
        public bool OnlyVisibleLayers { get; set; } = true;
    }

    public enum DirectShapeCreationMode { OfTypeMesh = 0, OfTypeSolid = 1 }
    public enum GeometryConversionTarget { NoConversion = 0, ToDirectShape = 1 }
    public enum MeshEdgeVisibilityOption { ToDisplayEdgesInMass = 0, ToHideEdges = 1 }

    public partial class GeometryTypeConversionPriorities
    {
        public GeometryTypeConversionPriorities(GeometryConversionTarget target) { Target = target; }
        public GeometryConversionTarget Target { get; }
    }

    public partial class GeometryConversionOptions
    {
        public GeometryTypeConversionPriorities MeshConversionPriorities { get; set; }
        public GeometryTypeConversionPriorities SolidConversionPriorities { get; set; }
        public MeshEdgeVisibilityOption MeshEdgeVisibilityOption { get; set; }
    }

    public partial class ATFXMLImportOptions
    {
        public DirectShapeCreationMode CreationMode { get; set; }
        public GeometryConversionOptions GeometryConversionOptions { get; } = new GeometryConversionOptions();
        internal string MaterialClassName { get; private set; }
        public void SetMaterialClassName(string name) { MaterialClassName = name; }
    }

    /// <summary>An element of imported or generated shapes; its geometry is kept as a list.</summary>
    public partial class DirectShape : Element
    {
        internal DirectShape(Document document, ElementId id, Category category) : base(document, id, category) { }

        internal readonly List<GeometryObject> Shape = new List<GeometryObject>();

        public static DirectShape CreateElement(Document document, ElementId categoryId)
        {
            // Any category id is accepted in this stub, unlike Revit, which throws an
            // ArgumentException for a category that is not allowed for a DirectShape.
            return document.CreateElement((BuiltInCategory)categoryId.Value, "", (d, id, c) => new DirectShape(d, id, c));
        }

        public void SetShape(IList<GeometryObject> shape)
        {
            // Any geometry list is taken as it is in this stub, unlike Revit, which checks the
            // shape and throws an ArgumentException when it is not valid for the DirectShape.
            Document.EnsureModifiable();
            Shape.Clear();
            Shape.AddRange(shape);
            Values["Curves"] = Shape.Count.ToString();
        }

        public void AppendShape(IList<GeometryObject> shape)
        {
            Document.EnsureModifiable();
            Shape.AddRange(shape);
            Values["Curves"] = Shape.Count.ToString();
        }

        public string ApplicationId { get => GetValue("ApplicationId"); set => SetValue("ApplicationId", value); }
        public string ApplicationDataId { get => GetValue("ApplicationDataId"); set => SetValue("ApplicationDataId", value); }
    }

    /// <summary>The type of an imported or linked CAD file.</summary>
    public partial class CADLinkType : ElementType
    {
        internal CADLinkType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class ImportInstance
    {
        public bool IsLinked => GetValue("Linked") == "1";
    }
}
