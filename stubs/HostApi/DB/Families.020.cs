// Stand-in for the host API's families and the members the route analysis UI reads (Autodesk.Revit.DB.Family,
// FamilySymbol, Document.LoadFamily, Document.GetUnits, ValueParsingOptions.AllowedValues, AllowedValues,
// Categories indexer, Category.IsVisibleInUI, Application.GetLibraryPaths; Autodesk.Revit.UI.FileOpenDialog,
// ItemSelectionDialogResult, UIDocument.CanPlaceElementType, PostRequestForElementTypePlacement).
// A family file (.rfa) of the stand-in is plain text: one type name a line; the family is named after the
// file. The user's choice in a file dialog is the next of the host's --pick values that is no point or
// element; none left: the dialog is cancelled. Library paths are the host's --library NAME=DIR values.
// A placement request is recorded and printed; the host places nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Family
    {
        public ISet<ElementId> GetFamilySymbolIds()
            => new HashSet<ElementId>(Document.AllElements.OfType<FamilySymbol>().Where(s => s.FamilyId == Id).Select(s => s.Id));
    }

    public partial class FamilySymbol : ElementType
    {
        internal FamilySymbol(Document document, ElementId id, Category category) : base(document, id, category) { }
        internal override ElementType MakeCopy(Document document, ElementId id, Category category) => new FamilySymbol(document, id, category);
        internal ElementId FamilyId => long.TryParse(GetValue("Family"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
        public Family Family => Document.GetElement(FamilyId) as Family;
    }

    public partial class Document
    {
        /// <summary>Loads a family file (one type name a line, or a family document's file); false when a family of that name is loaded already.</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            EnsureModifiable();
            family = null;
            string name = Path.GetFileNameWithoutExtension(filename);
            if (AllElements.OfType<Family>().Any(f => f.Name == name)) return false;
            if (!File.Exists(filename)) throw new Exceptions.ArgumentException("The family file " + filename + " does not exist.");
            Family made = CreateElement(BuiltInCategory.OST_GenericModel, name, (d, id, c) => new Family(d, id, c));
            string[] lines = File.ReadAllLines(filename);
            // A family document's SaveAs (Families.030.cs) writes "# family" and one "TYPE name" line a type.
            IEnumerable<string> typeNames = lines.Length > 0 && lines[0] == "# family"
                ? lines.Where(l => l.StartsWith("TYPE ", StringComparison.Ordinal)).Select(l => l.Substring(5))
                : lines.Select(l => l.Trim()).Where(l => l.Length > 0);
            foreach (string typeName in typeNames)
            {
                FamilySymbol symbol = CreateElement(BuiltInCategory.OST_GenericModel, typeName, (d, id, c) => new FamilySymbol(d, id, c));
                symbol.Values["Family"] = made.Id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            family = made;
            return true;
        }

        private Units m_units;

        /// <summary>The document's units: those set (SetUnits), else metric or imperial as the document shows.</summary>
        public Units GetUnits() => m_units ?? new Units(DisplayUnitSystem == DisplayUnit.METRIC ? UnitSystem.Metric : UnitSystem.Imperial);
    }

    public enum AllowedValues { All = 0, Positive = 1, NonNegative = 2 }

    public partial class ValueParsingOptions
    {
        public AllowedValues AllowedValues { get; set; } = AllowedValues.All;
    }

    public partial class Categories
    {
        /// <summary>The built-in category; null when the document has none of it.</summary>
        public Category this[BuiltInCategory categoryId] => m_categories.FirstOrDefault(c => c.BuiltInCategory == categoryId);
    }

    public partial class Category
    {
        public bool IsVisibleInUI => BuiltInCategory != BuiltInCategory.INVALID;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>The content libraries by name (the host's --library values).</summary>
        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(Context.LibraryPaths);
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;

    public enum ItemSelectionDialogResult { Canceled = 0, Confirmed = 1 }

    public partial class FileOpenDialog
    {
        private string m_selected;
        public FileOpenDialog(string filter) { Filter = filter; }
        public string Filter { get; }
        public string DefaultFilterEntry { get; set; }
        public string Title { get; set; }

        public ItemSelectionDialogResult Show()
        {
            Queue<string> picks = HostContext.Current?.Picks;
            Console.WriteLine("[FileOpenDialog] " + Title + " (" + Filter + ")");
            if (picks == null || picks.Count == 0 || picks.Peek().StartsWith("#") || char.IsDigit(picks.Peek()[0]) || picks.Peek()[0] == '-')
            {
                Console.WriteLine("[FileOpenDialog]   cancelled");
                return ItemSelectionDialogResult.Canceled;
            }
            m_selected = picks.Dequeue();
            Console.WriteLine("[FileOpenDialog]   " + m_selected);
            return ItemSelectionDialogResult.Confirmed;
        }

        public ModelPath GetSelectedModelPath() => m_selected == null ? null : ModelPathUtils.ConvertUserVisiblePathToModelPath(m_selected);
    }

    public partial class UIDocument
    {
        public bool CanPlaceElementType(ElementType elementType) => elementType is FamilySymbol && elementType.Document == Document;

        /// <summary>Asks the host to let the user place instances of the type; the stand-in records the request.</summary>
        public void PostRequestForElementTypePlacement(ElementType elementType)
        {
            if (!CanPlaceElementType(elementType)) throw new Exceptions.ArgumentException("The type cannot be placed.");
            HostContext.Current?.PlacementRequests.Add(elementType.Id);
            Console.WriteLine("[Placement] " + elementType.Name + " (" + elementType.Id + ") posted for placement");
        }
    }
}

namespace Autodesk.Revit
{
    using Autodesk.Revit.DB;

    internal partial class HostContext
    {
        /// <summary>Content libraries by name (the host's --library NAME=DIR values).</summary>
        internal readonly Dictionary<string, string> LibraryPaths = new Dictionary<string, string>();
        /// <summary>The types add-ins posted for placement, in order.</summary>
        internal readonly List<ElementId> PlacementRequests = new List<ElementId>();
    }
}
