// Stand-in for the host API members that the alignments DB add-in (part 058) uses: the run of updaters
// (UpdaterRegistry.Run; their types in Lightbox.017.cs) inside a committing transaction for the elements their
// triggers match, the geometry change type; the alignment external service (IAlignmentServer,
// AlignmentServiceData, AlignmentServiceStatus, AlignmentServerId, AlignmentCell: an alignment's name,
// description and displayed station range); direct shapes and their types, library and options; points;
// spot dimensions (the station labels) and their types; survey point, project location transform; the
// stationing spec; transforms' inverse; element pinning; Exceptions.ArgumentNullException.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public static ChangeType GetChangeTypeGeometry() => ChangeType.Geometry;

        /// <summary>A pinned element can't be moved by the user (parameter "Pinned=1").</summary>
        public bool Pinned
        {
            get => GetValue("Pinned") == "1";
            set => SetValue("Pinned", value ? "1" : "0");
        }
    }

    public static partial class UpdaterRegistry
    {
        /// <summary>
        /// Runs, in the order of their change priority, the updaters whose triggers match the elements added or
        /// changed since the transaction started; an updater runs once with the ids its triggers matched.
        /// </summary>
        internal static void Run(Document document, Dictionary<long, KeyValuePair<Element, object[]>> before)
        {
            if (before == null || Registered.Count == 0) return;
            List<Element> added = new List<Element>(), modified = new List<Element>();
            foreach (Element e in document.AllElements)
            {
                if (!before.TryGetValue(e.Id.Value, out KeyValuePair<Element, object[]> old)) added.Add(e);
                else if (!Document.SameState(old.Value, e.CaptureState())) modified.Add(e);
            }
            foreach (Registration r in Registered.Values.OrderBy(x => x.Updater.GetChangePriority()).ToList())
            {
                List<ElementId> a = added.Where(e => r.Triggers.Any(t => t.Value != ChangeType.Geometry && t.Key.Passes(e))).Select(e => e.Id).ToList();
                List<ElementId> m = modified.Where(e => r.Triggers.Any(t => t.Value != ChangeType.Addition && t.Key.Passes(e))).Select(e => e.Id).ToList();
                if (a.Count + m.Count == 0) continue;
                Console.WriteLine("[Updater] running " + r.Updater.GetUpdaterName());
                r.Updater.Execute(new UpdaterData(document, a, m, new List<ElementId>()));
            }
        }
    }

    public partial class Transaction
    {
        partial void RunUpdaters() => UpdaterRegistry.Run(m_document, m_snapshot);
    }

    public static partial class SpecTypeId
    {
        public static ForgeTypeId Stationing => new ForgeTypeId("spec:stationing");
    }

    public partial class Document
    {
        /// <summary>The units element: the element of the model file named "Project Units" (category left
        /// empty or any other text), or invalid when the model has none.</summary>
        public ElementId GetUnitsElementId() => AllElements.FirstOrDefault(e => e.Name == "Project Units")?.Id ?? ElementId.InvalidElementId;
    }

    public partial class Transform
    {
        public bool IsIdentity => Origin.IsAlmostEqualTo(XYZ.Zero) && BasisX.IsAlmostEqualTo(XYZ.BasisX) && BasisY.IsAlmostEqualTo(XYZ.BasisY) && BasisZ.IsAlmostEqualTo(XYZ.BasisZ);

    }

    public partial class ProjectLocation
    {
        /// <summary>Shared coordinates of the project: the stand-in's projects sit at the survey origin.</summary>
        public Transform GetTotalTransform() => Transform.Identity;

    }

    /// <summary>A point shown as a marker of a size.</summary>
    public partial class Point : GeometryObject
    {
        private Point(XYZ coord, int size) { Coord = coord; Size = size; }
        public XYZ Coord { get; }
        public int Size { get; }
        public static Point Create(XYZ coord) => new Point(coord, 1);
        public static Point Create(XYZ coord, ElementId graphicsStyleId, Infrastructure.Visibility visibility, int size) => new Point(coord, size);
    }

    public enum DirectShapeTargetViewType { Default = 0 }

    public enum PresentationTypeInternal { Default = 0 }

    public partial class DirectShapeOptions
    {
        public bool AllowsChangeTypeId { get; set; } = true;
        public bool AllowsCopy { get; set; } = true;
        public bool AllowsLock { get; set; } = true;
        public bool AllowsMove { get; set; } = true;
        public bool AllowsTagAlongCurve { get; set; }
        public PresentationTypeInternal PresentationType { get; set; }
        internal DirectShapeOptions Copy() => (DirectShapeOptions)MemberwiseClone();
    }

    public partial class DirectShapeTypeOptions
    {
        public bool AllowDuplicateNames { get; set; } = true;
    }

    /// <summary>Builds the shape a direct shape type shows in one kind of view.</summary>
    public partial class ViewShapeBuilder
    {
        internal readonly List<GeometryObject> Objects = new List<GeometryObject>();
        public ViewShapeBuilder(DirectShapeTargetViewType viewType) { ViewType = viewType; }
        public DirectShapeTargetViewType ViewType { get; }
        public void AddCurve(Curve curve) => Objects.Add(curve);
        public void AddPoint(Point point) => Objects.Add(point);
    }

    public partial class DirectShapeType : ElementType
    {
        internal DirectShapeType(Document document, ElementId id, Category category) : base(document, id, category) { }

        internal readonly Dictionary<DirectShapeTargetViewType, List<GeometryObject>> Shapes = new Dictionary<DirectShapeTargetViewType, List<GeometryObject>>();

        /// <summary>Makes a type of the category; with duplicate names refused, a taken name gets a number.</summary>
        public static DirectShapeType Create(Document document, string name, ElementId categoryId, DirectShapeTypeOptions options)
        {
            string unique = name;
            if (!options.AllowDuplicateNames)
                for (int i = 2; document.AllElements.OfType<DirectShapeType>().Any(t => t.Name == unique); i++) unique = name + " " + i;
            return document.CreateElement(BuiltInCategory.OST_GenericModel, unique, (d, id, c) => new DirectShapeType(d, id, Category.FromText(((BuiltInCategory)categoryId.Value).ToString())));
        }

        public void AppendShape(IList<GeometryObject> shape, DirectShapeTargetViewType viewType)
        {
            Document.EnsureModifiable();
            if (!Shapes.TryGetValue(viewType, out List<GeometryObject> list)) Shapes[viewType] = list = new List<GeometryObject>();
            list.AddRange(shape);
        }

        public void SetShape(ViewShapeBuilder builder) { Document.EnsureModifiable(); Shapes[builder.ViewType] = new List<GeometryObject>(builder.Objects); }
        public void SetShape(IList<GeometryObject> shape) { Document.EnsureModifiable(); Shapes[DirectShapeTargetViewType.Default] = new List<GeometryObject>(shape); }
    }

    /// <summary>The document's definitions of direct shapes by id text.</summary>
    public partial class DirectShapeLibrary
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Document, DirectShapeLibrary> s_libraries = new System.Runtime.CompilerServices.ConditionalWeakTable<Document, DirectShapeLibrary>();
        private readonly Dictionary<string, ElementId> m_types = new Dictionary<string, ElementId>();

        public static DirectShapeLibrary GetDirectShapeLibrary(Document document) => s_libraries.GetOrCreateValue(document);
        public ElementId FindDefinitionType(string id) => m_types.TryGetValue(id, out ElementId t) ? t : ElementId.InvalidElementId;
        public void AddDefinitionType(string id, ElementId typeId) => m_types[id] = typeId;
    }

    public partial class DirectShape
    {
        internal override Parameter GetBuiltInParameter(BuiltInParameter parameterId) => base.GetBuiltInParameter(parameterId) ?? Parameter.Stored(this, parameterId.ToString(), parameterId);

        private DirectShapeOptions m_options = new DirectShapeOptions();

        public DirectShapeOptions GetOptions() => m_options.Copy();
        public void SetOptions(DirectShapeOptions options) { Document.EnsureModifiable(); m_options = options.Copy(); }
        public ElementId GetTypeId() => long.TryParse(GetValue("TypeId"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;

        /// <summary>Makes an instance of a direct shape type (needs an open transaction).</summary>
        public static DirectShape CreateElementInstance(Document document, ElementId typeId, ElementId categoryId, string definitionId, Transform transform)
        {
            document.EnsureModifiable();
            DirectShape shape = document.CreateElement(BuiltInCategory.OST_GenericModel, definitionId, (d, id, c) => new DirectShape(d, id, Category.FromText(((BuiltInCategory)categoryId.Value).ToString())));
            shape.Values["TypeId"] = typeId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return shape;
        }

        /// <summary>The shape of a definition of the library, placed with the transform.</summary>
        public static IList<GeometryObject> CreateGeometryInstance(Document document, string definitionId, Transform transform)
        {
            ElementId typeId = DirectShapeLibrary.GetDirectShapeLibrary(document).FindDefinitionType(definitionId);
            return document.GetElement(typeId) is DirectShapeType type && type.Shapes.TryGetValue(DirectShapeTargetViewType.Default, out List<GeometryObject> shape)
                ? new List<GeometryObject>(shape) : new List<GeometryObject>();
        }
    }

    public partial class BasePoint : Element
    {
        internal BasePoint(Document document, ElementId id, Category category) : base(document, id, category) { }

        public bool Clipped { get => GetValue("Clipped") == "1"; set => SetValue("Clipped", value ? "1" : "0"); }

        /// <summary>The survey point, made on first use.</summary>
        public static BasePoint GetSurveyPoint(Document document) =>
            document.AllElements.OfType<BasePoint>().FirstOrDefault()
            ?? document.CreateElement(BuiltInCategory.OST_GenericModel, "Survey Point", (d, id, c) => new BasePoint(d, id, c), false);
    }

    public enum DimensionStyleType { Linear = 0, Angular = 1, Radial = 2, SpotElevation = 5, SpotCoordinate = 6, SpotSlope = 8, AlignmentStation = 14 }

    /// <summary>A type of spot dimensions (model category OST_SpotElevations); its style in parameter "StyleType".</summary>
    public partial class SpotDimensionType : ElementType
    {
        internal SpotDimensionType(Document document, ElementId id, Category category) : base(document, id, category) { }
        internal override ElementType MakeCopy(Document document, ElementId id, Category category) => new SpotDimensionType(document, id, category);

        public DimensionStyleType StyleType => Enum.TryParse(GetValue("StyleType"), out DimensionStyleType t) ? t : DimensionStyleType.SpotElevation;

        internal override Parameter GetBuiltInParameter(BuiltInParameter parameterId) => base.GetBuiltInParameter(parameterId) ?? Parameter.Stored(this, parameterId.ToString(), parameterId);
    }

    public partial class ElementType
    {
        /// <summary>A built-in parameter of a type that the model file gives it (by the parameter's name).</summary>
        internal override Parameter GetBuiltInParameter(BuiltInParameter parameterId) =>
            base.GetBuiltInParameter(parameterId) ?? (Values.ContainsKey(parameterId.ToString()) ? Parameter.Stored(this, parameterId.ToString(), parameterId) : null);
    }

    /// <summary>A spot dimension: here, an alignment station label, hosted by the alignment it references.</summary>
    public partial class SpotDimension : Element
    {
        internal SpotDimension(Document document, ElementId id, Category category) : base(document, id, category) { }

        internal override Parameter GetBuiltInParameter(BuiltInParameter parameterId) => base.GetBuiltInParameter(parameterId) ?? Parameter.Stored(this, parameterId.ToString(), parameterId);

        public SpotDimensionType SpotDimensionType
        {
            get => long.TryParse(GetValue("TypeId"), out long id) ? Document.GetElement(new ElementId(id)) as SpotDimensionType : null;
            set => SetValue("TypeId", value.Id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>Places a station label on the alignment in the view at the point (needs an open transaction).</summary>
        public static SpotDimension CreateAlignmentStationLabel(Element alignment, View view, XYZ point, bool hasLeader, XYZ leaderEnd, XYZ leaderShoulder)
        {
            alignment.Document.EnsureModifiable();
            SpotDimension label = alignment.Document.CreateElement(BuiltInCategory.OST_SpotElevAlignmentTags, "Station Label", (d, id, c) => new SpotDimension(d, id, c));
            label.Values["Host"] = alignment.Id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            label.Location = new LocationPoint(point);
            return label;
        }

        /// <summary>Places labels from the start to the end station every interval; the host computes no
        /// station here, so each label keeps its station in STATION_VALUE only.</summary>
        public static ICollection<ElementId> CreateAlignmentStationLabelSet(Element alignment, View view, ElementId typeId, double startStation, double endStation, double interval, double offset)
        {
            List<ElementId> ids = new List<ElementId>();
            for (double station = startStation; station <= endStation + 1e-9; station += interval)
            {
                SpotDimension label = CreateAlignmentStationLabel(alignment, view, XYZ.Zero, false, XYZ.Zero, XYZ.Zero);
                label.Values["TypeId"] = typeId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                label.Values[BuiltInParameter.STATION_VALUE.ToString()] = station.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                ids.Add(label.Id);
            }
            return ids;
        }

        public ReferenceArray References
        {
            get
            {
                ReferenceArray refs = new ReferenceArray();
                if (long.TryParse(GetValue("Host"), out long host)) refs.Append(new Reference(new ElementId(host), null));
                return refs;
            }
        }
    }

    public partial class ReferenceArray : IEnumerable<Reference>
    {
        private readonly List<Reference> m_items = new List<Reference>();
        public int Size => m_items.Count;
        public Reference this[int index] => m_items[index];
        public void Append(Reference reference) => m_items.Add(reference);
        public IEnumerator<Reference> GetEnumerator() => m_items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static partial class AlignmentStationLabelSetOptionDefaults
    {
        /// <summary>100 stationing units, in feet.</summary>
        public static double GetDefaultIntervalValue(Document document) =>
            UnitUtils.Convert(100.0, document.GetUnits().GetFormatOptions(SpecTypeId.Stationing).GetUnitTypeId(), UnitTypeId.Feet);
        public static double GetDefaultOffsetValue(Document document) => 0.0;
    }

    public partial class ForgeTypeId
    {
        /// <summary>Same type id without regard to its version suffix ("-1.0.0").</summary>
        public bool NameEquals(ForgeTypeId other) => other != null && Strip(TypeId) == Strip(other.TypeId);
        private static string Strip(string id) { int dash = id.LastIndexOf('-'); return dash > 0 ? id.Substring(0, dash) : id; }
    }

    public static partial class BuiltInFailures
    {
        public static partial class AlignmentFailures
        {
            public static readonly FailureDefinitionId AlignmentCheckStationLabels = new FailureDefinitionId(new Guid("5a0c1d3e-0058-4e0b-9d1a-000000000001"));
        }
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId AlignmentService = new ExternalServiceId(new Guid("5a0c1d3e-0058-4e0b-9d1a-000000000002"), "AlignmentService", false);
        }
    }
}

namespace Autodesk.Revit.DB.Infrastructure
{
    /// <summary>Whether a point marker shows. (Kept out of Autodesk.Revit.DB, where the name would clash with
    /// the WPF Visibility that parts importing both namespaces use.)</summary>
    public enum Visibility { Visible = 0, Invisible = 1 }

    public enum AlignmentServiceStatus { NotPerformed = 0, Succeeded = 1, Success = Succeeded, DistanceOutOfRange = 2 }

    /// <summary>A query of the alignment service and its answer.</summary>
    public partial class AlignmentServiceData
    {
        public AlignmentServiceData(Document document, ElementId elementId) { Document = document; ElementId = elementId; }
        public Document Document { get; }
        public ElementId ElementId { get; }
        public XYZ Point { get; set; }
        public double Distance { get; set; }
        public double Station { get; set; }
        public XYZ PointOnGeometry { get; set; }
        public XYZ Tangent { get; set; }
        public XYZ Perpendicular { get; set; }
        public AlignmentServiceStatus Status { get; set; }
        public ElementId DefaultLabelSetTypeId { get; set; } = ElementId.InvalidElementId;
    }

    public interface IAlignmentServer : ExternalService.IExternalServer
    {
        void GetValuesByPoint(AlignmentServiceData data);
        void GetValuesByDistance(AlignmentServiceData data);
        void GetValuesByStation(AlignmentServiceData data);
        void GetOrCreateDefaultLabelSetType(AlignmentServiceData data);
        void GetInSessionDefaultLabelSetTypeId(AlignmentServiceData data);
        void SetInSessionDefaultLabelSetTypeId(AlignmentServiceData data);
    }

    public static partial class AlignmentServerId
    {
        /// <summary>The id of the host's own alignment server.</summary>
        public static readonly Guid AlignmentServerGUID = new Guid("5a0c1d3e-0058-4e0b-9d1a-000000000003");
    }

    /// <summary>The host's per-alignment values: name, description and displayed station range (parameters of
    /// the alignment element; the cell is attached when the element gets them).</summary>
    public static partial class AlignmentCell
    {
        public static void AttachCell(Element alignment) => alignment.SetValue("AlignmentCell", "1");
        public static void SetName(Element alignment, string name) => alignment.SetValue(BuiltInParameter.ALIGNMENT_NAME.ToString(), name);
        public static void SetDescription(Element alignment, string description) => alignment.SetValue(BuiltInParameter.ALIGNMENT_DESCRIPTION.ToString(), description);
        public static void SetDisplayedStartStation(Element alignment, double station) => alignment.SetValue(BuiltInParameter.ALIGNMENT_DISPLAYED_START_STATION.ToString(), station.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetDisplayedEndStation(Element alignment, double station) => alignment.SetValue(BuiltInParameter.ALIGNMENT_DISPLAYED_END_STATION.ToString(), station.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
    }
}

namespace Autodesk.Revit.Exceptions
{
    public partial class ArgumentException
    {
        public ArgumentException(string message, string parameterName) : base(message + " Parameter name: " + parameterName) { ParameterName = parameterName; }
        public string ParameterName { get; }
    }

    public partial class ArgumentNullException : ArgumentException
    {
        public ArgumentNullException(string parameterName) : base(parameterName + " is null.", parameterName) { }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>Lets code of the vendor read and write entities of its vendor-only schemas while it lives.</summary>
    public partial class SchemaAccessOverride : IDisposable
    {
        public SchemaAccessOverride(Guid addInId, string vendorId) { }
        public void Dispose() { }
    }

    public partial class SchemaBuilder
    {
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        public DB.ProjectPosition NewProjectPosition(double eastWest, double northSouth, double elevation, double angle) => new DB.ProjectPosition(eastWest, northSouth, elevation, angle);
    }
}
