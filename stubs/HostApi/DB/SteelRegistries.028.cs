// Stands in for the host API's updater registry, change types, element filters, the structural
// connections provider registry and the host side of the steel model manager, as the steel
// connections part (028) uses them. Registrations are kept so the host stand-in and tests can read them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public sealed partial class ChangeType
    {
        internal readonly HashSet<string> Kinds = new HashSet<string>();
        internal ChangeType(params string[] kinds) { foreach (var k in kinds) Kinds.Add(k); }
        public static ChangeType ConcatenateChangeTypes(ChangeType first, ChangeType second)
        {
            var result = new ChangeType();
            result.Kinds.UnionWith(first.Kinds);
            result.Kinds.UnionWith(second.Kinds);
            return result;
        }
    }

    public partial class Element
    {
        protected Element() { }
        public static ChangeType GetChangeTypeAny() => new ChangeType("Any");
        public static ChangeType GetChangeTypeElementDeletion() => new ChangeType("Deletion");
        public static ChangeType GetChangeTypeElementAddition() => new ChangeType("Addition");
    }

    public enum ChangePriority { FloorsRoofsStructuralWalls, Structure, Views, Annotations, GridsLevelsReferencePlanes, MEPAccessoriesFittingsSegmentsWires, MEPFixtures, MEPSystems, DoorsOpeningsWindows, FreeStandingComponents, RoomsSpacesZones, Rebar, MassingAndSite }

    public partial class UpdaterId : IEquatable<UpdaterId>
    {
        private readonly AddInId m_addInId;
        private readonly Guid m_guid;
        public UpdaterId(AddInId addInId, Guid guid) { m_addInId = addInId; m_guid = guid; }
        public Guid GetGUID() => m_guid;
        public AddInId GetAddInId() => m_addInId;
        public bool Equals(UpdaterId other) => other != null && other.m_guid == m_guid;
        public override bool Equals(object obj) => Equals(obj as UpdaterId);
        public override int GetHashCode() => m_guid.GetHashCode();
    }

    public partial interface IUpdater
    {
        void Execute(UpdaterData data);
        UpdaterId GetUpdaterId();
        ChangePriority GetChangePriority();
        string GetUpdaterName();
        string GetAdditionalInformation();
    }

    public partial class UpdaterRegistry
    {
        private static readonly Dictionary<UpdaterId, IUpdater> s_updaters = new Dictionary<UpdaterId, IUpdater>();
        private static readonly Dictionary<UpdaterId, List<KeyValuePair<ElementFilter, ChangeType>>> s_triggers = new Dictionary<UpdaterId, List<KeyValuePair<ElementFilter, ChangeType>>>();

        public static void RegisterUpdater(IUpdater updater)
        {
            var id = updater.GetUpdaterId();
            if (s_updaters.ContainsKey(id))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The updater is already registered.");
            s_updaters[id] = updater;
            s_triggers[id] = new List<KeyValuePair<ElementFilter, ChangeType>>();
        }

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change)
        {
            if (!s_triggers.TryGetValue(id, out var list))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The updater is not registered.");
            list.Add(new KeyValuePair<ElementFilter, ChangeType>(filter, change));
        }

        public static void UnregisterUpdater(UpdaterId id)
        {
            s_updaters.Remove(id);
            s_triggers.Remove(id);
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => s_updaters.ContainsKey(id);

        /// <summary>The elements of a document that a registered updater's triggers select.</summary>
        internal static IEnumerable<Element> TriggeredElements(UpdaterId id, IEnumerable<Element> elements)
        {
            if (!s_triggers.TryGetValue(id, out var list)) return Enumerable.Empty<Element>();
            return elements.Where(e => list.Any(t => t.Key.PassesFilter(e)));
        }
    }

    public partial class ElementMulticategoryFilter : ElementFilter
    {
        private readonly HashSet<BuiltInCategory> m_categories;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) { m_categories = new HashSet<BuiltInCategory>(categories); }
        internal override bool Passes(Element element) => element.Category != null && m_categories.Contains(element.Category.BuiltInCategory);
    }

    public partial class ElementMulticlassFilter : ElementFilter
    {
        private readonly List<Type> m_types;
        public ElementMulticlassFilter(IList<Type> types) { m_types = types.ToList(); }
        internal override bool Passes(Element element) => m_types.Any(t => t.IsInstanceOfType(element));
    }

    public partial class LogicalAndFilter : ElementFilter
    {
        private readonly List<ElementFilter> m_filters;
        public LogicalAndFilter(ElementFilter first, ElementFilter second) { m_filters = new List<ElementFilter> { first, second }; }
        public LogicalAndFilter(IList<ElementFilter> filters) { m_filters = filters.ToList(); }
        internal override bool Passes(Element element) => m_filters.All(f => f.PassesFilter(element));
    }

    public partial class LogicalOrFilter : ElementFilter
    {
        private readonly List<ElementFilter> m_filters;
        public LogicalOrFilter(ElementFilter first, ElementFilter second) { m_filters = new List<ElementFilter> { first, second }; }
        public LogicalOrFilter(IList<ElementFilter> filters) { m_filters = filters.ToList(); }
        internal override bool Passes(Element element) => m_filters.Any(f => f.PassesFilter(element));
    }

    public partial class ElementIsElementTypeFilter : ElementFilter
    {
        private readonly bool m_inverted;
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) { m_inverted = inverted; }
        internal override bool Passes(Element element) => (element is ElementType) != m_inverted;
    }

    public partial class ElementType : Element
    {
        protected ElementType() { }
        internal ElementType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }
}

namespace Autodesk.Revit.DB.Steel
{
    public partial interface IStructuralConnectionsProvider
    {
        bool GetAvailableConnectionTypes(StructuralConnectionsProviderData data);
        bool GetTypeInfo(StructuralConnectionTypeInfoData data);
        bool GetTypeCodeCheckingStatus(StructuralConnectionTypeInfoData data);
        bool GetConnectionTypeVisibility(StructuralConnectionTypeInfoData data);
    }

    public partial class StructuralConnectionsProviderRegistry
    {
        private static IStructuralConnectionsProvider s_provider;
        public static void RegisterConnectionsProvider(IStructuralConnectionsProvider provider)
        {
            if (s_provider != null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A connections provider is already registered.");
            s_provider = provider;
        }
        public static void UnregisterConnectionsProvider() { s_provider = null; }
        public static IStructuralConnectionsProvider GetConnectionsProvider() => s_provider;
    }

    public partial class SteelModelManager
    {
        private static readonly SteelModelManager s_instance = new SteelModelManager();
        private ISteelModelCallback m_callback;
        private ISteelModelLibrary m_library;
        private SteelModelManager() { }
        public static SteelModelManager GetInstance() => s_instance;
        public void RegisterExtModelCallback(ISteelModelCallback callback) { m_callback = callback; }
        public void RegisterExtModelLibrary(ISteelModelLibrary library) { m_library = library; }
        public void UnregisterExtModelLibrary() { m_library = null; }
        public ISteelModelCallback GetExtModelCallback() => m_callback;
        public ISteelModelLibrary GetExtModelLibrary() => m_library;
        /// <summary>The host stand-in runs one session, which is the primary process.</summary>
        public bool IsPrimaryProcess() => true;
    }
}

namespace Autodesk.Revit.DB
{
    public partial class FamilyManager
    {
    }

    public static partial class BuiltInFailures
    {
        public static partial class SteelElementFailures
        {
        }

        public static partial class StructuralCustomConnectionFailures
        {
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class ItemFactoryBase
    {
    }

    public partial class FamilyItemFactory : ItemFactoryBase
    {
    }
}
