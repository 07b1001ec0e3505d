// Stand-in for the host API's view/sheet sets and project browser organizations (Autodesk.Revit.DB.ViewSheetSet,
// IViewSheetSet, BrowserOrganization, BrowserOrganizationType, FilteredElementIterator, NamingUtils, View.Title,
// ViewSheet.SheetNumber) and the view/sheet set UI service (Autodesk.Revit.UI.IViewSheetSetUIServer,
// ViewSheetSetUIData; the preview control is in stubs/HostApiWpf).
// Model file:
//   a view/sheet set:  30 | ViewSheetSet | Set A | | Views=11,12;Automatic=0 |
//                      (Automatic=1 with "Sheet Organization"/"View Organization" = organization ids: auto sorted)
//   an organization:   40 | BrowserOrganization | By number | | Type=Sheets;Sort By=Sheet Number;Current=1 |
//   a 3D view:         13 | View3D | {3D} | | |      (a sheet: OST_Sheets with "Sheet Number")
// An organization orders its kind by the value of its "Sort By" parameter ("Name", "Sheet Number" or any
// parameter), then by name. Without an organization (invalid id) sheets go by sheet number, views by name.
// An auto-sorted list holds the sheets first, then the views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("042_AutodeskRevitAddinViewSheetSetUI.Tests")]

namespace Autodesk.Revit.DB
{
    public enum BrowserOrganizationType { Views = 0, Sheets = 1 }

    public partial class BrowserOrganization : Element
    {
        internal BrowserOrganization(Document document, ElementId id, Category category) : base(document, id, category) { }

        public BrowserOrganizationType Type => Enum.TryParse(GetValue("Type"), out BrowserOrganizationType t) ? t : BrowserOrganizationType.Views;

        internal string SortBy => GetValue("Sort By") ?? "Name";

        public static BrowserOrganization GetCurrentBrowserOrganizationForSheets(Document document) => Current(document, BrowserOrganizationType.Sheets);
        public static BrowserOrganization GetCurrentBrowserOrganizationForViews(Document document) => Current(document, BrowserOrganizationType.Views);

        /// <summary>The organization of the kind marked Current=1, else the first; without one the host's own "All" (no element).</summary>
        private static BrowserOrganization Current(Document document, BrowserOrganizationType type)
        {
            List<BrowserOrganization> all = document.AllElements.OfType<BrowserOrganization>().Where(b => b.Type == type).ToList();
            BrowserOrganization current = all.FirstOrDefault(b => b.GetValue("Current") == "1") ?? all.FirstOrDefault();
            if (current != null) return current;
            BrowserOrganization builtIn = new BrowserOrganization(document, ElementId.InvalidElementId, Category.FromText("BrowserOrganization"));
            builtIn.SetNameQuietly("All");
            builtIn.Values["Type"] = type.ToString();
            builtIn.Values["Sort By"] = type == BrowserOrganizationType.Sheets ? "Sheet Number" : "Name";
            return builtIn;
        }

        /// <summary>The ids ordered as the print set's auto sort does: sheets by the sheet organization, then views by the view organization.</summary>
        internal static List<ElementId> AutoSort(Document document, IEnumerable<ElementId> ids, ElementId sheetOrganizationId, ElementId viewOrganizationId)
        {
            List<View> views = ids.Select(document.GetElement).OfType<View>().Distinct().ToList();
            string sheetKey = (document.GetElement(sheetOrganizationId) as BrowserOrganization)?.SortBy ?? "Sheet Number";
            string viewKey = (document.GetElement(viewOrganizationId) as BrowserOrganization)?.SortBy ?? "Name";
            IEnumerable<View> sheets = views.Where(v => v is ViewSheet).OrderBy(v => Key(v, sheetKey), StringComparer.OrdinalIgnoreCase).ThenBy(v => v.Name, StringComparer.OrdinalIgnoreCase);
            IEnumerable<View> others = views.Where(v => !(v is ViewSheet)).OrderBy(v => Key(v, viewKey), StringComparer.OrdinalIgnoreCase).ThenBy(v => v.Name, StringComparer.OrdinalIgnoreCase);
            return sheets.Concat(others).Select(v => v.Id).ToList();
        }

        private static string Key(View view, string sortBy)
            => sortBy == "Name" ? view.Name : sortBy == "Sheet Number" ? (view as ViewSheet)?.SheetNumber ?? "" : view.GetValue(sortBy) ?? "";
    }

    public interface IViewSheetSet
    {
        IList<View> OrderedViewList { get; }
    }

    /// <summary>A saved set of views and sheets (parameters Views, Automatic, Sheet Organization, View Organization).</summary>
    public partial class ViewSheetSet : Element, IViewSheetSet
    {
        internal ViewSheetSet(Document document, ElementId id, Category category) : base(document, id, category) { }

        public bool IsAutomatic => GetValue("Automatic") == "1";
        public ElementId SheetOrganizationId => IsAutomatic ? ViewSheet.ParseIds(GetValue("Sheet Organization")).FirstOrDefault() ?? ElementId.InvalidElementId : ElementId.InvalidElementId;
        public ElementId ViewOrganizationId => IsAutomatic ? ViewSheet.ParseIds(GetValue("View Organization")).FirstOrDefault() ?? ElementId.InvalidElementId : ElementId.InvalidElementId;

        /// <summary>The set's views in print order (auto sorted when automatic); ids of deleted views are skipped.</summary>
        public IList<View> OrderedViewList
        {
            get
            {
                List<ElementId> ids = ViewSheet.ParseIds(GetValue("Views"));
                if (IsAutomatic) ids = BrowserOrganization.AutoSort(Document, ids, SheetOrganizationId, ViewOrganizationId);
                return ids.Select(Document.GetElement).OfType<View>().ToList();
            }
        }

        /// <summary>Stores the views and the sort (needs an open transaction).</summary>
        internal void Store(IEnumerable<ElementId> viewIds, bool automatic, ElementId sheetOrganizationId, ElementId viewOrganizationId)
        {
            SetValue("Views", string.Join(",", viewIds.Select(i => i.ToString())));
            SetValue("Automatic", automatic ? "1" : "0");
            if (automatic)
            {
                SetValue("Sheet Organization", (sheetOrganizationId ?? ElementId.InvalidElementId).ToString());
                SetValue("View Organization", (viewOrganizationId ?? ElementId.InvalidElementId).ToString());
            }
            else
            {
                Values.Remove("Sheet Organization");
                Values.Remove("View Organization");
            }
        }
    }

    public partial class ViewSheet : View
    {
        public string SheetNumber => GetValue("Sheet Number") ?? "";
    }

    public partial class View
    {
        /// <summary>The title shown in lists: the kind of view and its name ("Sheet: number - name" for a sheet).</summary>
        public string Title => this is ViewSheet sheet ? "Sheet: " + sheet.SheetNumber + " - " + Name : ViewType + ": " + Name;
    }

    public partial class Element
    {
        /// <summary>The element classes of categories named by text in the model file (view/sheet sets, organizations, 3D views).</summary>
        internal static Element CreatePrintSetElement(Document document, ElementId id, Category category)
        {
            switch (category.Name)
            {
                case "ViewSheetSet": return new ViewSheetSet(document, id, category);
                case "BrowserOrganization": return new BrowserOrganization(document, id, category);
                case "View3D": return new View3D(document, id, category);
                default: return null;
            }
        }
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementIterator GetElementIterator() => new FilteredElementIterator(ToElements());
    }

    public partial class FilteredElementIterator : IEnumerator<Element>
    {
        private readonly IList<Element> m_elements;
        private int m_index = -1;
        internal FilteredElementIterator(IList<Element> elements) { m_elements = elements; }
        public Element Current => m_elements[m_index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++m_index < m_elements.Count;
        public void Reset() { m_index = -1; }
        public void Dispose() { }
    }

    public static partial class NamingUtils
    {
        private const string Prohibited = "\\:{}[]|;<>?`~";

        /// <summary>A name the host accepts for an element: not blank, none of the characters \ : { } [ ] | ; &lt; &gt; ? ` ~.</summary>
        public static bool IsValidName(string name) => !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(Prohibited.ToCharArray()) < 0;
    }

    public partial class Document
    {
        /// <summary>The document's print state of this session: the current set and the in-session set.</summary>
        internal ElementId CurrentViewSheetSetId = ElementId.InvalidElementId;
        internal List<ElementId> InSessionViewIds = new List<ElementId>();
        internal bool InSessionAutoSort;
        internal ElementId InSessionSheetOrganizationId = ElementId.InvalidElementId;
        internal ElementId InSessionViewOrganizationId = ElementId.InvalidElementId;
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId ViewSheetSetUIService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000042"), "ViewSheetSetUIService", false);
        }
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB.ExternalService;

    public interface IViewSheetSetUIServer : IExternalServer
    {
        bool ShowDialog(Document document, ViewSheetSetUIData data);
    }

    /// <summary>What the view/sheet set dialog reads and changes: the document's sets (in its open transaction),
    /// its current set and its in-session set.</summary>
    public partial class ViewSheetSetUIData
    {
        private readonly Document m_document;

        internal ViewSheetSetUIData(Document document) { m_document = document; }

        /// <summary>Set by UseCurrentElement: the host prints the current set.</summary>
        internal bool CurrentElementUsed { get; private set; }

        public IntPtr GetParentHwnd() => IntPtr.Zero;

        public ElementId GetDefaultViewSheetSetId() => m_document.CurrentViewSheetSetId;
        public void SetDefaultViewSheetSetId(ElementId id) { m_document.CurrentViewSheetSetId = id ?? ElementId.InvalidElementId; }

        /// <summary>The in-session views; auto sorted by the in-session organizations when in auto sort mode.</summary>
        public IList<ElementId> GetInSessionViewIds()
            => m_document.InSessionAutoSort
                ? BrowserOrganization.AutoSort(m_document, m_document.InSessionViewIds, m_document.InSessionSheetOrganizationId, m_document.InSessionViewOrganizationId)
                : new List<ElementId>(m_document.InSessionViewIds);
        public void SetInSessionViewIds(IList<ElementId> viewIds) { m_document.InSessionViewIds = new List<ElementId>(viewIds); }
        public bool GetInSessionIsAutoSortMode() => m_document.InSessionAutoSort;
        public void SetInSessionIsAutoSortMode(bool isAutoSort) { m_document.InSessionAutoSort = isAutoSort; }
        public ElementId GetInSessionSheetSchemaId() => m_document.InSessionSheetOrganizationId;
        public ElementId GetInSessionViewSchemaId() => m_document.InSessionViewOrganizationId;
        public void SetInSessionAutoSortSchemas(ElementId sheetSchemaId, ElementId viewSchemaId)
        {
            m_document.InSessionSheetOrganizationId = sheetSchemaId ?? ElementId.InvalidElementId;
            m_document.InSessionViewOrganizationId = viewSchemaId ?? ElementId.InvalidElementId;
        }

        /// <summary>A new set in manual order; invalid id when the name is empty or taken.</summary>
        public ElementId Create(string name, IList<ElementId> viewIds) => CreateSet(name, viewIds, false, null, null);

        /// <summary>A new auto-sorted set; invalid id when the name is empty or taken.</summary>
        public ElementId Create(string name, ElementId sheetSchemaId, ElementId viewSchemaId, IList<ElementId> viewIds) => CreateSet(name, viewIds, true, sheetSchemaId, viewSchemaId);

        private ElementId CreateSet(string name, IList<ElementId> viewIds, bool automatic, ElementId sheetSchemaId, ElementId viewSchemaId)
        {
            m_document.EnsureModifiable();
            if (string.IsNullOrWhiteSpace(name) || NameTaken(name, null)) return ElementId.InvalidElementId;
            ViewSheetSet set = (ViewSheetSet)m_document.AddElement(null, Category.FromText("ViewSheetSet"));
            set.SetNameQuietly(name);
            set.Store(viewIds, automatic, sheetSchemaId, viewSchemaId);
            return set.Id;
        }

        public bool Save(ElementId id, IList<ElementId> viewIds) => SaveSet(id, viewIds, false, null, null);
        public bool Save(ElementId id, ElementId sheetSchemaId, ElementId viewSchemaId, IList<ElementId> viewIds) => SaveSet(id, viewIds, true, sheetSchemaId, viewSchemaId);

        private bool SaveSet(ElementId id, IList<ElementId> viewIds, bool automatic, ElementId sheetSchemaId, ElementId viewSchemaId)
        {
            if (!(m_document.GetElement(id) is ViewSheetSet set)) return false;
            set.Store(viewIds, automatic, sheetSchemaId, viewSchemaId);
            return true;
        }

        /// <summary>Renames a set; false when it is no set or the name is empty or taken by another set.</summary>
        public bool Rename(ElementId id, string name)
        {
            if (!(m_document.GetElement(id) is ViewSheetSet set) || string.IsNullOrWhiteSpace(name) || NameTaken(name, id)) return false;
            set.Name = name;
            return true;
        }

        /// <summary>Deletes a set; false when the id is no set. The current set deleted, the in-session set is current.</summary>
        public bool Delete(ElementId id)
        {
            if (!(m_document.GetElement(id) is ViewSheetSet)) return false;
            m_document.Delete(id);
            if (m_document.CurrentViewSheetSetId == id) m_document.CurrentViewSheetSetId = ElementId.InvalidElementId;
            return true;
        }

        public void UseCurrentElement() { CurrentElementUsed = true; }

        private bool NameTaken(string name, ElementId except)
            => m_document.AllElements.OfType<ViewSheetSet>().Any(s => s.Id != except && string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
    }

}
