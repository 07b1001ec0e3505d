// Stand-in for the host API members that the sketch program link (parts 024 and 039) reads and sets: the 3D
// view's orientation (ViewOrientation3D, View3D.GetOrientation/SetOrientation/IsPerspective), the open UI
// views (UIView, UIDocument.GetOpenUIViews, ActiveGraphicalView, RefreshActiveView), hiding elements in a
// view, the export of a view to the translation framework's XML (.atfx, one <Body> per shown model element),
// linking and reloading a sketch file (Document.Link, CADLinkType.Reload, the link's file reference), the
// application's language, ExecutedEventArgs.Cancel, ModificationForbiddenException. A 3D view keeps its eye, forward and up
// directions as parameters (Eye, Forward, Up: "x,y,z"; default an isometric view from (-1,-1,1)*100).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class ViewOrientation3D
    {
        public ViewOrientation3D(XYZ eyePosition, XYZ upDirection, XYZ forwardDirection)
        {
            EyePosition = eyePosition;
            UpDirection = upDirection;
            ForwardDirection = forwardDirection;
        }

        public XYZ EyePosition { get; }
        public XYZ UpDirection { get; }
        public XYZ ForwardDirection { get; }
        public bool IsValidObject => EyePosition != null && UpDirection != null && ForwardDirection != null;
    }

    public partial class View3D
    {
        private static XYZ Point(string text, XYZ fallback)
        {
            if (string.IsNullOrEmpty(text)) return fallback;
            double[] v = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new XYZ(v[0], v[1], v[2]);
        }

        private static string Text(XYZ p) => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", p.X, p.Y, p.Z);

        public bool IsPerspective => GetValue("Perspective") == "1";

        public ViewOrientation3D GetOrientation() => new ViewOrientation3D(
            Point(GetValue("Eye"), new XYZ(-100, -100, 100)),
            Point(GetValue("Up"), new XYZ(1, 1, 2).Normalize()),
            Point(GetValue("Forward"), new XYZ(1, 1, -1).Normalize()));

        public void SetOrientation(ViewOrientation3D orientation)
        {
            SetValue("Eye", Text(orientation.EyePosition));
            SetValue("Up", Text(orientation.UpDirection));
            SetValue("Forward", Text(orientation.ForwardDirection));
        }
    }
}

namespace Autodesk.Revit.Exceptions
{
    public partial class ModificationForbiddenException : InvalidOperationException
    {
        public ModificationForbiddenException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public LanguageType Language => Context.ControlledApplication.Language;
    }
}

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        private IEnumerable<long> HiddenIds => (GetValue("HiddenElements") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse);

        public bool CanBePrinted => ViewType != ViewType.Undefined && ViewType != ViewType.DrawingSheet;

        public void HideElements(ICollection<ElementId> elementIds)
        {
            HashSet<long> hidden = new HashSet<long>(HiddenIds);
            foreach (ElementId id in elementIds) hidden.Add(id.Value);
            SetValue("HiddenElements", string.Join(",", hidden.OrderBy(v => v)));
        }

        internal bool IsHiddenInView(ElementId id) => HiddenIds.Contains(id.Value);
    }

    public partial class Element
    {
        /// <summary>Elements hosted by or owned by this one (parameter "Host" or "Owner View" naming it).</summary>
        public IList<ElementId> GetDependentElements(ElementFilter filter)
        {
            string id = Id.Value.ToString(CultureInfo.InvariantCulture);
            return Document.AllElements.Where(e => e.GetValue("Host") == id || e.GetValue("Owner View") == id).Select(e => e.Id).ToList();
        }

        public bool CanBeHidden(View view) => !(this is View) && !(this is ElementType) && Category != null && Category.BuiltInCategory != BuiltInCategory.INVALID;
    }

    public partial class ATFXMLExportOptions
    {
        public ElementId ViewId { get; set; }
    }

    public partial class SATExportOptions
    {
    }

    public partial class Document
    {
        /// <summary>Writes the view's shown model elements as an .atfx (one body each); false when the view is missing.</summary>
        public bool Export(string folder, string name, ATFXMLExportOptions options)
        {
            View view = GetElement(options.ViewId) as View;
            if (view == null) return false;
            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("ATFX", new System.Xml.Linq.XAttribute("source", Title ?? ""));
            foreach (Element e in new FilteredElementCollector(this, view.Id).ToElements())
                if (e.CanBeHidden(view) && !(e is Level) && !view.IsHiddenInView(e.Id))
                    root.Add(new System.Xml.Linq.XElement("Body", new System.Xml.Linq.XAttribute("name", e.Name), new System.Xml.Linq.XAttribute("layer", e.Category.Name)));
            System.IO.Directory.CreateDirectory(folder);
            root.Save(System.IO.Path.Combine(folder, name));
            return true;
        }

        /// <summary>SAT is not written by the stand-in.</summary>
        public bool Export(string folder, string name, ICollection<ElementId> views, SATExportOptions options) => false;

        /// <summary>Links a sketch file: an import whose instance is linked and whose type keeps the file's path.</summary>
        public ElementId Link(string file, AXMImportOptions options, View view)
        {
            ElementId id = Import(file, options, view);
            if (id == null) return ElementId.InvalidElementId;
            Element instance = GetElement(id);
            instance.Values["Linked"] = "1";
            GetElement(instance.GetTypeId()).Values["Path"] = System.IO.Path.GetFullPath(file);
            return id;
        }
    }

    public partial class AXMImportOptions
    {
        public XYZ ReferencePoint { get; set; } = XYZ.Zero;
    }

    public enum LinkLoadResultType { LinkLoaded = 0, LinkNotFound = 1, LinkOpenFailed = 2, LinkRootNotFound = 3 }

    public partial class LinkLoadResult
    {
        internal LinkLoadResult(LinkLoadResultType result) { LoadResult = result; }
        public LinkLoadResultType LoadResult { get; }
    }

    public partial class CADLinkType
    {
        /// <summary>Reads the linked file again through the importer service; its instances keep their ids.</summary>
        public LinkLoadResult Reload()
        {
            string path = GetValue("Path");
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return new LinkLoadResult(LinkLoadResultType.LinkNotFound);
            ElementId fresh = Document.Import(path, new AXMImportOptions(), Document.ActiveView);
            if (fresh == null) return new LinkLoadResult(LinkLoadResultType.LinkOpenFailed);
            Element made = Document.GetElement(fresh);
            ElementId madeType = made.GetTypeId();
            Document.Delete(fresh);
            Document.Delete(madeType);
            return new LinkLoadResult(LinkLoadResultType.LinkLoaded);
        }

        public ExternalResourceReference GetExternalResourceReference(ExternalResourceType resourceType)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> v in Values.Where(v => v.Key.StartsWith("CDX_"))) info[v.Key] = v.Value;
            return new ExternalResourceReference(Guid.Empty, info, "", GetValue("Path") ?? "");
        }
    }

    public partial class ExternalFileReference
    {
        private readonly string m_path;
        internal ExternalFileReference(string path) { m_path = path; }
        public ModelPath GetAbsolutePath() => ModelPathUtils.ConvertUserVisiblePathToModelPath(m_path);
    }

    public static partial class ExternalFileUtils
    {
        /// <summary>Whether the element is a link type with a file path (parameter "Path").</summary>
        public static bool IsExternalFileReference(Document document, ElementId elementId) => !string.IsNullOrEmpty(document.GetElement(elementId)?.GetValue("Path"));

        public static ExternalFileReference GetExternalFileReference(Document document, ElementId elementId)
        {
            string path = document.GetElement(elementId)?.GetValue("Path");
            if (string.IsNullOrEmpty(path)) throw new Exceptions.ArgumentException("The element is no external file reference.");
            return new ExternalFileReference(path);
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class ExecutedEventArgs
    {
        public bool Cancel { get; set; }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIView
    {
        internal UIView(View view) { ViewId = view.Id; }
        public ElementId ViewId { get; }
        public void ZoomToFit() { }
    }

    public partial class UIDocument
    {
        /// <summary>The view shown: the document's active view.</summary>
        public View ActiveGraphicalView => Document.ActiveView;

        public void RefreshActiveView() { }

        public IList<UIView> GetOpenUIViews() => Document.ActiveView == null ? new List<UIView>() : new List<UIView> { new UIView(Document.ActiveView) };
    }
}
