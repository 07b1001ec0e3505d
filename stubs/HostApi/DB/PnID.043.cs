// Stand-in for the host API DB members the P&ID modeling add-in (043) uses (Autodesk.Revit.DB, .DB.Plumbing,
// .DB.Electrical, .DB.Events, .DB.ExtensibleStorage): duplicate type names on copy, family loading events,
// data storage elements, pipes and piping system types, connectors, filter rules. (Updaters, category sets,
// Element.Parameters are in DB/Lightbox.017.cs and UI/Ribbon.039.cs.)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("043_RevitModelingHost.Tests")]
[assembly: InternalsVisibleTo("PnIDModeler")]

namespace Autodesk.Revit.DB
{
    public enum DuplicateTypeAction { Abort = 0, UseDestinationTypes = 1 }

    public partial class DuplicateTypeNamesHandlerArgs
    {
    }

    public interface IDuplicateTypeNamesHandler
    {
        DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args);
    }

    public abstract partial class FilterRule
    {
    }

}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>An element that only holds extensible storage entities.</summary>
    public partial class DataStorage : Element
    {
        internal DataStorage(Document document, ElementId id, Category category) : base(document, id, category) { }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class Pipe : MEPCurve
    {
        internal Pipe(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class PipingSystemType : ElementType
    {
        internal PipingSystemType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class MEPCurve : Element
    {
        internal MEPCurve(Document document, ElementId id, Category category) : base(document, id, category) { }
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    /// <summary>
    /// This stub declares only two members, while Revit's ElectricalSystemType also has others,
    /// such as Data and FireAlarm.
    /// </summary>
    public enum ElectricalSystemType { UndefinedSystemType = 0, PowerCircuit = 6 }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class FamilyLoadingIntoDocumentEventArgs : RevitAPIEventArgs
    {
        internal FamilyLoadingIntoDocumentEventArgs(Document document, string familyName) { Document = document; FamilyName = familyName; }
        public Document Document { get; }
        public string FamilyName { get; }
    }

    public partial class FamilyLoadedIntoDocumentEventArgs : RevitAPIEventArgs
    {
        internal FamilyLoadedIntoDocumentEventArgs(Document document, string familyName, ElementId originalFamilyId, ElementId newFamilyId)
        { Document = document; FamilyName = familyName; OriginalFamilyId = originalFamilyId; NewFamilyId = newFamilyId; }
        public Document Document { get; }
        public string FamilyName { get; }
        public ElementId OriginalFamilyId { get; }
        public ElementId NewFamilyId { get; }
    }
}

namespace Autodesk.Revit.DB
{
    public static partial class SpecTypeId
    {
        public static ForgeTypeId PipeSize => new ForgeTypeId("spec:pipeSize");

        public static partial class String
        {
            public static ForgeTypeId Text => new ForgeTypeId("spec:string.text");
        }
    }

    // Connectors of MEP elements: "Connectors" parameter of an element lists its connectors as
    // "type:connected ids" separated by spaces, e.g. "End:12 End:" (a free end has no ids after the colon).
    [Flags]
    public enum ConnectorType { Invalid = 0, End = 1, Curve = 2, Physical = 19, Reference = 4, EndSurface = 36, Logical = 64, MasterSurface = 168, NodeReference = 256, AnyEnd = 129 }

    public partial class Connector
    {
        internal Connector(Element owner, ConnectorType type, IList<ElementId> connectedTo) { Owner = owner; ConnectorType = type; m_connectedTo = connectedTo; }
        private readonly IList<ElementId> m_connectedTo;
        public Element Owner { get; }
        public ConnectorType ConnectorType { get; }
        public bool IsConnected => m_connectedTo.Count > 0;

        /// <summary>The connectors this one is joined to (those of the other elements pointing back).</summary>
        public ConnectorSet AllRefs
        {
            get
            {
                var set = new ConnectorSet();
                foreach (ElementId id in m_connectedTo)
                {
                    Element other = Owner.Document.GetElement(id);
                    if (other == null) continue;
                    foreach (Connector c in ConnectorManager.Of(other).Connectors)
                        if (c.m_connectedTo.Contains(Owner.Id)) { set.Insert(c); break; }
                }
                return set;
            }
        }
    }

    public partial class ConnectorSet : IEnumerable<Connector>
    {
        private readonly List<Connector> m_items = new List<Connector>();
        public int Size => m_items.Count;
        public bool IsEmpty => m_items.Count == 0;
        public void Insert(Connector connector) => m_items.Add(connector);
        public IEnumerator<Connector> GetEnumerator() => m_items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class ConnectorManager
    {
        private readonly Element m_owner;
        private ConnectorManager(Element owner) { m_owner = owner; }

        internal static ConnectorManager Of(Element owner) => new ConnectorManager(owner);

        public Element Owner => m_owner;

        public ConnectorSet Connectors
        {
            get
            {
                var set = new ConnectorSet();
                // This stub parses connectors from the owner's "Connectors" text parameter on
                // every read, so each read builds new Connector objects and a missing parameter
                // gives an empty set; Revit takes them from the element's MEP geometry. An
                // unrecognised type name becomes End, and an id that is not a number makes
                // long.Parse throw.
                foreach (string item in (m_owner.GetValue("Connectors") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = item.Split(':');
                    ConnectorType type = Enum.TryParse(parts[0], out ConnectorType t) ? t : ConnectorType.End;
                    var ids = (parts.Length > 1 ? parts[1] : "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => new ElementId(long.Parse(s, System.Globalization.CultureInfo.InvariantCulture))).ToList();
                    set.Insert(new Connector(m_owner, type, ids));
                }
                return set;
            }
        }
    }

    public partial class MEPModel
    {
        internal MEPModel(Element owner) { ConnectorManager = ConnectorManager.Of(owner); }
        public ConnectorManager ConnectorManager { get; }
    }

    public partial class MEPCurve
    {
        public ConnectorManager ConnectorManager => ConnectorManager.Of(this);
    }

    public partial class FamilyInstance
    {
        /// <summary>The instance's MEP model: its connectors (null when it has none).</summary>
        public MEPModel MEPModel => GetValue("Connectors") == null ? null : new MEPModel(this);

    }

    public partial class FamilySymbol
    {
        public string FamilyName => Family?.Name ?? GetValue("Family Name") ?? "";
    }

    public partial class Family
    {
        /// <summary>The category of the family's instances (parameter "Family Category": a built-in category name).</summary>
        public ElementId FamilyCategoryId => Enum.TryParse(GetValue("Family Category"), out BuiltInCategory bic) ? new ElementId(bic) : ElementId.InvalidElementId;
    }

    public enum ModelUpdatesStatus { CurrentWithCentral = 0, NotYetInCentral = 1, DeletedInCentral = 2, UpdatedInCentral = 3 }

    public static partial class WorksharingUtils
    {
        /// <summary>A model that is not workshared has no central model: every element is current.</summary>
        public static ModelUpdatesStatus GetModelUpdatesStatus(Document document, ElementId elementId) => ModelUpdatesStatus.CurrentWithCentral;

        /// <summary>Checks out elements; in a model that is not workshared nothing needs checking out, all are given back.</summary>
        public static ICollection<ElementId> CheckoutElements(Document document, ICollection<ElementId> elementsToCheckout) => new List<ElementId>(elementsToCheckout);
    }

    public partial class Document
    {

        private BindingMap m_bindings;
        public BindingMap ParameterBindings => m_bindings ?? (m_bindings = new BindingMap());

        /// <summary>Adds an element built by the caller (classes without a category of their own).</summary>
        internal T AddElement<T>(Func<ElementId, T> make) where T : Element
        {
            EnsureModifiable();
            ElementId id = new ElementId(m_nextId);
            T element = make(id);
            m_elements[id.Value] = element;
            m_nextId = id.Value + 1;
            return element;
        }
    }

    public abstract partial class Binding { }

    public abstract partial class ElementBinding : Binding
    {
        public CategorySet Categories { get; set; } = new CategorySet();
    }

    public partial class InstanceBinding : ElementBinding { }

    public partial class TypeBinding : ElementBinding { }

    /// <summary>Which categories each parameter definition is bound to.</summary>
    public partial class BindingMap
    {
        private readonly Dictionary<string, Binding> m_map = new Dictionary<string, Binding>();
        public Binding get_Item(Definition key) => key != null && m_map.TryGetValue(key.Name, out Binding b) ? b : null;
        public bool Insert(Definition key, Binding item)
        {
            if (key == null || m_map.ContainsKey(key.Name)) return false;
            m_map[key.Name] = item;
            return true;
        }
    }

    /// <summary>A shared parameter known to the document: its GUID and definition.</summary>
    public partial class SharedParameterElement : Element
    {
        internal SharedParameterElement(Document document, ElementId id, Category category) : base(document, id, category) { }

        public Guid GuidValue => Guid.TryParse(GetValue("Guid"), out Guid g) ? g : Guid.Empty;

        public InternalDefinition GetDefinition() => new InternalDefinition(Name, BuiltInParameter.INVALID);

        public static SharedParameterElement Lookup(Document document, Guid guid) =>
            document?.AllElements.OfType<SharedParameterElement>().FirstOrDefault(e => e.GuidValue == guid);
    }

    public enum PartType { Undefined = 0, Normal = 1, DuctMounted = 2, JunctionBox = 3, AttachesTo = 4, BreaksInto = 5, Elbow = 6, Tee = 7, Transition = 8, Cross = 9, Cap = 10, TapPerpendicular = 11, TapAdjustable = 12, Offset = 13, Union = 14, PanelBoard = 15 }

    // Parameter filters: a rule compares a parameter of an element (read as text) with a value.
    public abstract partial class FilterRule
    {
        internal abstract bool Matches(Element element);
    }

    public partial class ParameterValueProvider
    {
        public ParameterValueProvider(ElementId parameter) { Parameter = parameter; }
        public ElementId Parameter { get; }

        internal string ValueOf(Element element)
        {
            // The id is cast to BuiltInParameter and the value is read with AsString, so this stub
            // always compares text; Revit's value provider reads each parameter in its own storage
            // type.
            Parameter p = element.get_Parameter((BuiltInParameter)Parameter.Value);
            return p?.AsString();
        }
    }

    public abstract partial class FilterStringRuleEvaluator
    {
        internal abstract bool Evaluate(string value, string ruleValue);
    }

    public partial class FilterStringEquals : FilterStringRuleEvaluator
    {
        internal override bool Evaluate(string value, string ruleValue) => string.Equals(value, ruleValue, StringComparison.OrdinalIgnoreCase);
    }

    public partial class FilterStringBeginsWith : FilterStringRuleEvaluator
    {
        internal override bool Evaluate(string value, string ruleValue) => value != null && value.StartsWith(ruleValue ?? "", StringComparison.OrdinalIgnoreCase);
    }

    public partial class FilterStringRule : FilterRule
    {
        private readonly ParameterValueProvider m_provider;
        private readonly FilterStringRuleEvaluator m_evaluator;
        private readonly string m_value;

        public FilterStringRule(ParameterValueProvider valueProvider, FilterStringRuleEvaluator evaluator, string ruleString)
        {
            m_provider = valueProvider; m_evaluator = evaluator; m_value = ruleString;
        }

        internal override bool Matches(Element element) => m_evaluator.Evaluate(m_provider.ValueOf(element), m_value);
    }

    internal partial class FilterIntegerRule : FilterRule
    {
        private readonly ParameterValueProvider m_provider;
        private readonly int m_value;
        internal FilterIntegerRule(ParameterValueProvider provider, int value) { m_provider = provider; m_value = value; }
        internal override bool Matches(Element element) => int.TryParse(m_provider.ValueOf(element), out int v) && v == m_value;
    }

    public static partial class ParameterFilterRuleFactory
    {
        public static FilterRule CreateEqualsRule(ElementId parameter, int value) => new FilterIntegerRule(new ParameterValueProvider(parameter), value);
    }

    public partial class ElementParameterFilter : ElementFilter
    {
        private readonly FilterRule m_rule;
        public ElementParameterFilter(FilterRule rule) { m_rule = rule; }
        internal override bool Passes(Element element) => m_rule.Matches(element);
    }

    public partial class ElementId
    {
        public ElementId(BuiltInParameter parameter) { Value = (long)parameter; }
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => WherePasses(new ElementCategoryFilter((BuiltInCategory)categoryId.Value));
    }

    public partial class FailureMessage
    {
        private readonly List<ElementId> m_failing = new List<ElementId>();
        public FailureMessage SetFailingElement(ElementId id)
        {
            m_failing.Clear();
            m_failing.Add(id);
            return this;
        }
    }

    public partial class CopyPasteOptions
    {
        internal IDuplicateTypeNamesHandler Handler { get; private set; }
        public void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler) => Handler = handler;
    }

    public static partial class ElementTransformUtils
    {
        /// <summary>
        /// Copies elements (names, parameters, location) from one document to another. An element type whose
        /// name the destination has already is not copied when the handler says to use the destination's types:
        /// the destination's element stands for it.
        /// </summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            destinationDocument.EnsureModifiable();
            var copied = new List<ElementId>();
            foreach (ElementId id in elementsToCopy)
            {
                Element source = sourceDocument.GetElement(id);
                if (source == null) continue;
                // Duplicates are matched by exact class and name among the destination's element
                // types. This stub copies only the listed ids and ignores the transform argument,
                // keeping each location unchanged, whereas Revit applies the transform.
                Element existing = destinationDocument.AllElements.FirstOrDefault(e => e is ElementType && e.GetType() == source.GetType() && e.Name == source.Name);
                if (existing != null)
                {
                    DuplicateTypeAction action = options?.Handler?.OnDuplicateTypeNamesFound(new DuplicateTypeNamesHandlerArgs()) ?? DuplicateTypeAction.Abort;
                    if (action == DuplicateTypeAction.Abort) throw new Exceptions.InvalidOperationException("Duplicate type name " + source.Name + ".");
                    copied.Add(existing.Id);
                    continue;
                }
                Element copy = destinationDocument.AddElement(null, source.Category);
                copy.SetNameQuietly(source.Name);
                foreach (var pair in source.Values) copy.Values[pair.Key] = pair.Value;
                copy.Location = source.Location;
                copied.Add(copy.Id);
            }
            return copied;
        }
    }

}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class SchemaBuilder
    {
        internal string Documentation { get; private set; }

        public SchemaBuilder SetDocumentation(string documentation)
        {
            Documentation = documentation;
            return this;
        }
    }

    public partial class DataStorage
    {
        public static DataStorage Create(Document document) => document.AddElement(id => new DataStorage(document, id, Category.FromText("DataStorage")));
    }

    /// <summary>Passes elements that hold an entity of the schema.</summary>
    public partial class ExtensibleStorageFilter : ElementFilter
    {
        private readonly Guid m_schemaGuid;
        public ExtensibleStorageFilter(Guid schemaGuid) { m_schemaGuid = schemaGuid; }
        internal override bool Passes(Element element) => element.GetEntitySchemaGuids().Contains(m_schemaGuid);
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class Pipe
    {
        public PipeType PipeType => Document.GetElement(GetTypeId()) as PipeType;
    }

    public partial class PipeType : ElementType
    {
        internal PipeType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class PipingSystem : Element
    {
        internal PipingSystem(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    /// <summary>The document's pipe settings (one element of the document, made on first use).</summary>
    public partial class PipeSettings : Element
    {
        internal PipeSettings(Document document, ElementId id, Category category) : base(document, id, category) { }

        public static PipeSettings GetPipeSettings(Document document)
        {
            PipeSettings settings = document.AllElements.OfType<PipeSettings>().FirstOrDefault();
            if (settings != null) return settings;
            // This stub gives null when no settings element exists yet and the document is not
            // modifiable; in Revit every project already has its pipe settings.
            return document.IsModifiable ? document.AddElement(id => new PipeSettings(document, id, Category.FromText("PipeSettings"))) : null;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Connector
    {
        /// <summary>
        /// Where the connector is: on a curve element its end (first connector the start, second the end), on
        /// other elements their location point.
        /// </summary>
        public XYZ Origin
        {
            get
            {
                if (Owner.Location is LocationCurve lc)
                {
                    // This stub finds the connector's position by matching its type and connected
                    // ids, so two alike connectors match at index 0 and both give the curve's
                    // start. For example, "End: End:" is a pipe with two free ends, and both of
                    // its connectors report the start point. Any index past 0 gives the end point.
                    // Revit returns each connector's own position.
                    int index = 0;
                    foreach (Connector c in ConnectorManager.Of(Owner).Connectors)
                    {
                        if (c.ConnectorType == ConnectorType && c.m_connectedTo.SequenceEqual(m_connectedTo)) break;
                        index++;
                    }
                    return lc.Curve.GetEndPoint(index == 0 ? 0 : 1);
                }
                return (Owner.Location as LocationPoint)?.Point ?? XYZ.Zero;
            }
        }
    }

}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Entity
    {
        /// <summary>Resets a field to its default value.</summary>
        public void Clear(string fieldName)
        {
            if (Schema?.GetField(fieldName) == null) throw new Exceptions.ArgumentException("The schema has no field " + fieldName + ".");
            m_values.Remove(fieldName);
        }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class PipingSystem
    {
        /// <summary>The elements of the system (those whose parameter "System" names this system's id).</summary>
        public ElementSet PipingNetwork
        {
            get
            {
                var set = new ElementSet();
                foreach (Element e in Document.AllElements)
                    if (e.GetValue("System") == Id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)) set.Insert(e);
                return set;
            }
        }
    }
}
