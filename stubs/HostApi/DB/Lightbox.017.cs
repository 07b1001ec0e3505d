// Stand-in for host API members the lightbox add-in (017) uses (Autodesk.Revit.DB, .DB.Structure):
// phases, walls and their types, floor types, a family instance's symbol and material, host objects and their
// compound structures, analytical elements (members, panels) and the analytical-to-physical association
// manager, element ids read from text, element phases, the collector's exclusion filter, the bounding-box
// filter, element moves, updaters and their registry, the lightbox failure definitions, temporary graphics
// overrides, labels of parameter groups. (Elements' boxes, parameters, classes such as materials, floors,
// linked models and direct shapes, the view collector and update data are in other files of the stand-in.)
// Model file: a wall's "Type" names its wall type's id; a family instance's "Structural Type" is Beam,
// Column or Brace and its "Type" names its symbol; an element's "Material" names a material's id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ElementId
    {
        public static bool TryParse(string text, out ElementId id)
        {
            id = long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? new ElementId(v) : null;
            return id != null;
        }

        public static ElementId Parse(string text) => new ElementId(long.Parse(text, CultureInfo.InvariantCulture));

        public static bool operator <=(ElementId a, ElementId b) => a.Value <= b.Value;
        public static bool operator >=(ElementId a, ElementId b) => a.Value >= b.Value;
    }

    public partial class Element
    {
        internal ElementId IdValue(string name) => long.TryParse(GetValue(name), out long id) ? new ElementId(id) : ElementId.InvalidElementId;

        public ElementId CreatedPhaseId
        {
            get { return IdValue("Phase Created"); }
            set { SetValue("Phase Created", value?.Value.ToString(CultureInfo.InvariantCulture)); }
        }

        public ElementId DemolishedPhaseId
        {
            get { return IdValue("Phase Demolished"); }
            set { SetValue("Phase Demolished", value?.Value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>An updater trigger on elements added to the document.</summary>
        public static ChangeType GetChangeTypeElementAddition() => ChangeType.Addition;

        /// <summary>An updater trigger on any change of an element.</summary>
        public static ChangeType GetChangeTypeAny() => ChangeType.Any;
    }

    public enum BuiltInParameterGroup { INVALID = -1, PG_IDENTITY_DATA = -5000100, PG_CONSTRAINTS = -5000000, PG_MATERIALS = -5000200, PG_GEOMETRY = -5000300 }

    public partial class Definition
    {
        /// <summary>The group the parameter is shown in: identity data in the stand-in.</summary>
        public BuiltInParameterGroup ParameterGroup => BuiltInParameterGroup.PG_IDENTITY_DATA;
    }

    public partial class Parameter
    {
        public bool Set(int value) => Set(value.ToString(CultureInfo.InvariantCulture));
    }

    public static partial class LabelUtils
    {
        public static string GetLabelFor(BuiltInParameterGroup group)
        {
            switch (group)
            {
                case BuiltInParameterGroup.PG_IDENTITY_DATA: return "Identity Data";
                case BuiltInParameterGroup.PG_CONSTRAINTS: return "Constraints";
                case BuiltInParameterGroup.PG_MATERIALS: return "Materials and Finishes";
                case BuiltInParameterGroup.PG_GEOMETRY: return "Dimensions";
                default: return "Other";
            }
        }
    }

    public partial class BoundingBoxXYZ
    {
        /// <summary>True when the box holds no volume point (max below min on an axis).</summary>
        public bool isEmpty() => Max.X < Min.X || Max.Y < Min.Y || Max.Z < Min.Z;
    }

    public partial class Category
    {
        /// <summary>The material of the category; the stand-in's categories have none.</summary>
        public Material Material => null;
    }

    public partial class Document
    {
        public bool IsValidObject => true;
    }

    public partial class Phase : Element
    {
        internal Phase(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public enum MaterialFunctionAssignment { None = 0, Structure = 1, Substrate = 2, Insulation = 3, Finish1 = 4, Finish2 = 5, Membrane = 100, StructuralDeck = 200 }

    public partial class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId) { Width = width; Function = function; MaterialId = materialId; }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }

    public partial class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> m_layers;
        internal CompoundStructure(IEnumerable<CompoundStructureLayer> layers) { m_layers = layers.ToList(); }
        public IList<CompoundStructureLayer> GetLayers() => new List<CompoundStructureLayer>(m_layers);
    }

    /// <summary>The type of a host object. Its one structural layer: parameters "Width" (feet) and "Material" (id).</summary>
    public partial class HostObjAttributes : ElementType
    {
        internal HostObjAttributes(Document document, ElementId id, Category category) : base(document, id, category) { }

        public CompoundStructure GetCompoundStructure()
        {
            double.TryParse(GetValue("Width"), NumberStyles.Float, CultureInfo.InvariantCulture, out double width);
            return new CompoundStructure(new[] { new CompoundStructureLayer(width, MaterialFunctionAssignment.Structure, IdValue("Material")) });
        }
    }

    public partial class WallType : HostObjAttributes
    {
        internal WallType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class FloorType : HostObjAttributes
    {
        internal FloorType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class HostObject : Element
    {
        internal HostObject(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public enum WallLocationLine { WallCenterline = 0, CoreCenterline = 1, FinishFaceExterior = 2, FinishFaceInterior = 3, CoreExterior = 4, CoreInterior = 5 }

    public partial class Wall : HostObject
    {
        internal Wall(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>The wall's type (parameter "Type"); setting it needs an open transaction.</summary>
        public WallType WallType
        {
            get { return Document.GetElement(GetTypeId()) as WallType ?? TypeOf<WallType>(); }
            set { SetValue("Type", value.Id.Value.ToString(CultureInfo.InvariantCulture)); }
        }

        private T TypeOf<T>() where T : Element => Document.GetElement(GetTypeId()) as T;
    }

    public partial class Floor : HostObject
    {
        public FloorType FloorType => Document.GetElement(GetTypeId()) as FloorType;
    }

    public partial class FamilyInstance
    {
        public FamilySymbol Symbol => Document.GetElement(GetTypeId()) as FamilySymbol;

        public ElementId StructuralMaterialId => IdValue("Material");
    }

    /// <summary>Passes elements whose box meets the outline grown by the tolerance.</summary>
    public partial class BoundingBoxIntersectsFilter : ElementFilter
    {
        private readonly Outline m_outline;
        private readonly double m_tolerance;

        public BoundingBoxIntersectsFilter(Outline outline, double tolerance) { m_outline = outline; m_tolerance = tolerance; }

        public BoundingBoxIntersectsFilter(Outline outline) : this(outline, 0) { }

        internal override bool Passes(Element element)
        {
            BoundingBoxXYZ b = element.get_BoundingBox(null);
            if (b == null) return false;
            XYZ min = m_outline.MinimumPoint, max = m_outline.MaximumPoint;
            double t = m_tolerance;
            return b.Min.X <= max.X + t && b.Max.X >= min.X - t && b.Min.Y <= max.Y + t && b.Max.Y >= min.Y - t && b.Min.Z <= max.Z + t && b.Max.Z >= min.Z - t;
        }
    }

    /// <summary>Passes elements whose id is not in the set.</summary>
    internal partial class ExclusionFilter : ElementFilter
    {
        private readonly HashSet<ElementId> m_ids;
        internal ExclusionFilter(ICollection<ElementId> ids) { m_ids = new HashSet<ElementId>(ids); }
        internal override bool Passes(Element element) => !m_ids.Contains(element.Id);
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector Excluding(ICollection<ElementId> idsToExclude) => WherePasses(new ExclusionFilter(idsToExclude));
    }

    public static partial class ElementTransformUtils
    {
        /// <summary>Moves the element's location by the vector (needs an open transaction).</summary>
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
        {
            Element e = document.GetElement(elementId) ?? throw new Exceptions.ArgumentException("No element " + elementId + ".");
            document.EnsureModifiable();
            if (e.Location is LocationPoint lp) lp.Point = lp.Point + translation;
            else if (e.Location is LocationCurve lc) lc.Curve = Line.CreateBound(lc.Curve.GetEndPoint(0) + translation, lc.Curve.GetEndPoint(1) + translation);
            if (e.Extent != null) e.Extent = new BoundingBoxXYZ { Min = e.Extent.Min + translation, Max = e.Extent.Max + translation };
        }
    }

    public static partial class SpecTypeId
    {
        public static ForgeTypeId Factor => new ForgeTypeId("spec:factor");
    }

    public static partial class SolidUtils
    {
        /// <summary>A copy of the solid moved by the transform.</summary>
        public static Solid CreateTransformed(Solid solid, Transform transform)
        {
            Solid copy = Clone(solid);
            TransformSolid(copy, transform);
            return copy;
        }
    }

    public static partial class BooleanOperationsUtils
    {
        public static Solid ExecuteBooleanOperation(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            Solid result = SolidUtils.Clone(solid0);
            ExecuteBooleanOperationModifyingOriginalSolidInternal(result, solid1, booleanType, new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId));
            return result;
        }
    }

    /// <summary>The failures the lightbox add-in posts.</summary>
    public static partial class RvtFailureMessages
    {
        public static readonly FailureDefinitionId CanNotCreateAssociation = new FailureDefinitionId(new Guid("a1b0c3d4-0017-4e00-9a00-000000000001"));
        public static readonly FailureDefinitionId CanNotCreateAssociationNoRuleAvailable = new FailureDefinitionId(new Guid("a1b0c3d4-0017-4e00-9a00-000000000002"));
        public static readonly FailureDefinitionId CanNotCreateAssociationSourceElementAssociationAlreadyExists = new FailureDefinitionId(new Guid("a1b0c3d4-0017-4e00-9a00-000000000003"));
        public static readonly FailureDefinitionId CanNotCreateAssociationTargetNotInHostDoc = new FailureDefinitionId(new Guid("a1b0c3d4-0017-4e00-9a00-000000000004"));
        public static readonly FailureDefinitionId AssistedAssociationElementsOverlapping = new FailureDefinitionId(new Guid("a1b0c3d4-0017-4e00-9a00-000000000005"));
    }

    public partial class FailureMessage
    {
        internal ICollection<ElementId> FailingElements { get; private set; } = new List<ElementId>();

        public FailureMessage SetFailingElements(ICollection<ElementId> ids)
        {
            FailingElements = new List<ElementId>(ids);
            return this;
        }
    }

    /// <summary>Elements drawn in the selection color for a while (per document).</summary>
    public static partial class TemporaryElementGraphicsOverrides
    {
        private static readonly Dictionary<Document, HashSet<ElementId>> s_overrides = new Dictionary<Document, HashSet<ElementId>>();

        private static HashSet<ElementId> Of(Document doc)
        {
            if (!s_overrides.TryGetValue(doc, out HashSet<ElementId> ids)) s_overrides[doc] = ids = new HashSet<ElementId>();
            return ids;
        }

        public static bool HasAnyTemporaryGraphicsOverridesWithSelectionColor(Document doc) => Of(doc).Count > 0;

        public static void RemoveTempGraphicsOverridesWithSelectionColor(Document doc) => Of(doc).Clear();

        public static void AddTempGraphicsOverridesWithSelectionColor(Document doc, ICollection<ElementId> ids)
        {
            Of(doc).UnionWith(ids);
            Console.WriteLine("[Highlight] " + string.Join(", ", Of(doc).Select(i => i.Value)));
        }

        public static ICollection<ElementId> GetTempGraphicsOverridesWithSelectionColor(Document doc) => new List<ElementId>(Of(doc));
    }

    // Updaters: an updater's triggers (a filter and a change type) are kept; the stand-in host calls no updater.
    public enum ChangePriority { Annotations = 0, Views, GridsLevelsReferencePlanes, FloorsRoofsStructuralWalls, InteriorWalls, DoorsOpeningsWindows, Structure, MEPAccessoriesFittingsSegmentsWires, MEPFixtures, MEPSystems, RoomsSpacesZones, FreeFlowing, Rebar }

    public partial class ChangeType
    {
        internal static readonly ChangeType Addition = new ChangeType("Addition");
        internal static readonly ChangeType Any = new ChangeType("Any");
        private readonly string m_name;
        private ChangeType(string name) { m_name = name; }
        public override string ToString() => m_name;
    }

    public partial class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid updaterGuid) { AddInId = addInId; Guid = updaterGuid; }
        public AddInId AddInId { get; }
        public Guid Guid { get; }
        public Guid GetGUID() => Guid;
        public override bool Equals(object obj) => obj is UpdaterId o && o.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }

    public static partial class UpdaterRegistry
    {
        internal class Registration
        {
            internal IUpdater Updater;
            internal bool Optional;
            internal readonly List<KeyValuePair<ElementFilter, ChangeType>> Triggers = new List<KeyValuePair<ElementFilter, ChangeType>>();
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<UpdaterId, Registration>> s_registered =
            new System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<UpdaterId, Registration>>();

        /// <summary>The updaters of this host run.</summary>
        internal static Dictionary<UpdaterId, Registration> Registered => s_registered.GetOrCreateValue((object)HostContext.Current ?? s_registered);

        public static void RegisterUpdater(IUpdater updater)
        {
            if (updater == null) throw new Exceptions.ArgumentException("The updater is null.");
            if (Registered.ContainsKey(updater.GetUpdaterId())) throw new Exceptions.InvalidOperationException("The updater " + updater.GetUpdaterName() + " is registered already.");
            Registered[updater.GetUpdaterId()] = new Registration { Updater = updater };
            Console.WriteLine("[Updater] registered " + updater.GetUpdaterName());
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => Registered.ContainsKey(id);

        public static void UnregisterUpdater(UpdaterId id)
        {
            if (!Registered.Remove(id)) throw new Exceptions.ArgumentException("The updater is not registered.");
        }

        public static void SetIsUpdaterOptional(UpdaterId id, bool isOptional) => Get(id).Optional = isOptional;

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change) => Get(id).Triggers.Add(new KeyValuePair<ElementFilter, ChangeType>(filter, change));

        private static Registration Get(UpdaterId id) =>
            Registered.TryGetValue(id, out Registration r) ? r : throw new Exceptions.ArgumentException("The updater is not registered.");
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>An element of the analytical model: parameters "Structural Role" and "Material" (id).</summary>
    public partial class AnalyticalElement : Element
    {
        internal AnalyticalElement(Document document, ElementId id, Category category) : base(document, id, category) { }

        public Structure.AnalyticalStructuralRole StructuralRole
        {
            get { return Enum.TryParse(GetValue("Structural Role"), out Structure.AnalyticalStructuralRole r) ? r : Structure.AnalyticalStructuralRole.StructuralRoleUnset; }
            set { SetValue("Structural Role", value.ToString()); }
        }

        public virtual bool IsValidStructuralRole(Structure.AnalyticalStructuralRole role) => true;

        public ElementId MaterialId
        {
            get { return IdValue("Material"); }
            set { SetValue("Material", value.Value.ToString(CultureInfo.InvariantCulture)); }
        }
    }

}

namespace Autodesk.Revit.DB.Structure
{
    public enum AnalyticalStructuralRole { StructuralRoleUnset = 0, StructuralRoleBeam, StructuralRoleColumn, StructuralRoleBrace, StructuralRoleWall, StructuralRoleFloor, StructuralRoleMember, StructuralRolePanel }

    public partial class AnalyticalMember : AnalyticalElement
    {
        internal AnalyticalMember(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>The member's section type (parameter "Type"): a family symbol.</summary>
        public ElementId SectionTypeId
        {
            get { return GetTypeId(); }
            set { SetValue("Type", value.Value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool IsValidSectionTypeId(ElementId id) => Document.GetElement(id) is FamilySymbol;

        /// <summary>The rotation of the section about the member's axis, in radians (parameter "Cross-Section Rotation").</summary>
        public double CrossSectionRotation
        {
            get { return get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE)?.AsDouble() ?? 0; }
            set { SetValue("Cross-Section Rotation", value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        public override bool IsValidStructuralRole(AnalyticalStructuralRole role) =>
            role != AnalyticalStructuralRole.StructuralRoleWall && role != AnalyticalStructuralRole.StructuralRoleFloor && role != AnalyticalStructuralRole.StructuralRolePanel;
    }

    public partial class AnalyticalPanel : AnalyticalElement
    {
        internal AnalyticalPanel(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>The panel's thickness in feet (parameter "Thickness").</summary>
        public double Thickness
        {
            get { double.TryParse(GetValue("Thickness"), NumberStyles.Float, CultureInfo.InvariantCulture, out double t); return t; }
            set { SetValue("Thickness", value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        public override bool IsValidStructuralRole(AnalyticalStructuralRole role) =>
            role == AnalyticalStructuralRole.StructuralRoleWall || role == AnalyticalStructuralRole.StructuralRoleFloor || role == AnalyticalStructuralRole.StructuralRolePanel;
    }

    /// <summary>
    /// The host's manager of analytical-to-physical associations: which elements are analytical (of the
    /// analytical model) and which physical (walls, floors, structural framing and columns); assisted
    /// association is on unless the environment variable HOST_ASSISTED_ASSOCIATION is "0".
    /// </summary>
    public partial class AnalyticalToPhysicalAssociationManager
    {
        public static bool IsAnalyticalElement(Document doc, ElementId id) => doc?.GetElement(id) is AnalyticalElement;

        public static bool IsPhysicalElement(Document doc, ElementId id)
        {
            Element e = doc?.GetElement(id);
            return e is Wall || e is Floor || e is FamilyInstance;
        }

        public static bool EnableAssistedAssociation => Environment.GetEnvironmentVariable("HOST_ASSISTED_ASSOCIATION") != "0";
    }
}
