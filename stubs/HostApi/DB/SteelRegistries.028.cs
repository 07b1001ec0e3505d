// Stands in for the host API's updater registry, change types, element filters, the structural
// connections provider registry and the host side of the steel model manager, as the steel
// connections part (028) uses them. Registrations are kept so the host stand-in and tests can read them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ChangeType
    {
        internal static readonly ChangeType Deletion = new ChangeType("Deletion");

        /// <summary>A trigger on either change.</summary>
        public static ChangeType ConcatenateChangeTypes(ChangeType first, ChangeType second) => new ChangeType(first + "+" + second);
    }

    public partial class Element
    {
        protected Element() { }
        public static ChangeType GetChangeTypeElementDeletion() => ChangeType.Deletion;
    }

    public partial class UpdaterId
    {
        public AddInId GetAddInId() => AddInId;
    }

    public partial class ElementMulticategoryFilter : ElementFilter
    {
        private readonly HashSet<BuiltInCategory> m_categories;
        private readonly bool m_inverted;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) : this(categories, false) { }
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories, bool inverted) { m_categories = new HashSet<BuiltInCategory>(categories); m_inverted = inverted; }
        public ElementMulticategoryFilter(ICollection<ElementId> categoryIds, bool inverted = false) : this(categoryIds.Select(c => (BuiltInCategory)c.Value).ToList(), inverted) { }
        internal override bool Passes(Element element) => (element.Category != null && m_categories.Contains(element.Category.BuiltInCategory)) != m_inverted;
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

    public partial class LogicalOrFilter : ElementFilter, IDisposable
    {
        /// <summary>
        /// Dispose does nothing in this stub, unlike the Revit API, where disposing a filter
        /// releases the native object behind it.
        /// </summary>
        public void Dispose() { }
        private readonly List<ElementFilter> m_filters;
        public LogicalOrFilter(ElementFilter first, ElementFilter second) { m_filters = new List<ElementFilter> { first, second }; }
        public LogicalOrFilter(IList<ElementFilter> filters) { m_filters = filters.ToList(); }
        internal override bool Passes(Element element) => m_filters.Any(f => f.PassesFilter(element));
    }

    public partial class ElementIsElementTypeFilter : ElementFilter, IDisposable
    {
        /// <summary>
        /// As with LogicalOrFilter here, Dispose is empty in this stub, while Revit's Dispose frees
        /// the filter's native object.
        /// </summary>
        public void Dispose() { }
        private readonly bool m_inverted;
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) { m_inverted = inverted; }
        internal override bool Passes(Element element) => (element is ElementType) != m_inverted;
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
}
