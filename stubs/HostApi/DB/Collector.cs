// Stand-in for the host API's element collector and filters (Autodesk.Revit.DB.FilteredElementCollector,
// ElementFilter, ElementCategoryFilter, ElementClassFilter).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract partial class ElementFilter
    {
        public bool PassesFilter(Element element) => Passes(element);
        internal abstract bool Passes(Element element);
    }

    public partial class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory m_category;
        public ElementCategoryFilter(BuiltInCategory category) { m_category = category; }
        internal override bool Passes(Element element) => element.Category != null && element.Category.BuiltInCategory == m_category;
    }

    public partial class ElementClassFilter : ElementFilter
    {
        private readonly Type m_type;
        public ElementClassFilter(Type type) { m_type = type; }
        internal override bool Passes(Element element) => m_type.IsInstanceOfType(element);
    }

    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document m_document;
        private readonly List<ElementFilter> m_filters = new List<ElementFilter>();

        public FilteredElementCollector(Document document) { m_document = document; }

        public FilteredElementCollector WherePasses(ElementFilter filter) { m_filters.Add(filter); return this; }
        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));

        /// <summary>
        /// With no filter, every element matches in this stub. The host throws when a collector is
        /// read before any filter is applied.
        /// </summary>
        private IEnumerable<Element> Matches() => m_document.AllElements.Where(e => m_filters.All(f => f.Passes(e))).ToList();

        public IList<Element> ToElements() => Matches().ToList();
        public ICollection<ElementId> ToElementIds() => Matches().Select(e => e.Id).ToList();
        public Element FirstElement() => Matches().FirstOrDefault();
        public int GetElementCount() => Matches().Count();

        public IEnumerator<Element> GetEnumerator() => Matches().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
