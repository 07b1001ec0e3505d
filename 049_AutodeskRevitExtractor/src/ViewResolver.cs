using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// Finds the views of a document to export, their display names and the view sheet sets that
    /// hold them.
    /// </summary>
    public static class ViewResolver
    {
        /// <summary>"Type: Name" for a view with a type (e.g. "3D View: {3D}"), else the view's name.</summary>
        public static string GetViewDisplayName(View view)
        {
            if (view == null) return string.Empty;
            Element type = view.Document.GetElement(view.GetTypeId());
            return type == null ? view.Name : type.Name + ": " + view.Name;
        }

        public static int GetViewCount(Document document, Func<View, bool> filter)
        {
            using (var collector = new FilteredElementCollector(document))
                return collector.OfClass(typeof(View)).Cast<View>().Count(filter);
        }

        /// <summary>The printable, non-template views of the kinds asked for.</summary>
        public static ViewSet GetViews(Document document, VIEW_EXPORT_OPTION option)
        {
            var set = new ViewSet();
            using (var collector = new FilteredElementCollector(document))
            {
                foreach (View view in collector.OfClass(typeof(View)).Cast<View>())
                {
                    if (view.IsTemplate || !view.CanBePrinted) continue;
                    bool is3D = view is View3D;
                    if ((is3D && option.HasFlag(VIEW_EXPORT_OPTION.EXPORT_SVF_3D)) ||
                        (!is3D && (option.HasFlag(VIEW_EXPORT_OPTION.EXPORT_DWFX_2D) || option.HasFlag(VIEW_EXPORT_OPTION.EXPORT_PNG) || option.HasFlag(VIEW_EXPORT_OPTION.EXPORT_DWG))))
                        set.Insert(view);
                }
            }
            return set;
        }

        /// <summary>The document's view sheet sets by name.</summary>
        public static Dictionary<string, ViewSet> GetViewSheetSets(Document document)
        {
            var result = new Dictionary<string, ViewSet>();
            using (var collector = new FilteredElementCollector(document))
            {
                foreach (ViewSheetSet sheetSet in collector.OfClass(typeof(ViewSheetSet)).Cast<ViewSheetSet>())
                    result[sheetSet.Name] = sheetSet.Views;
            }
            return result;
        }

        /// <summary>The names of the sheet sets (among those wanted) that hold the view.</summary>
        public static List<string> GetViewSetsForView(View view, Dictionary<string, ViewSet> viewSheetSets, HashSet<string> wantedNames)
        {
            var names = new List<string>();
            if (view == null || viewSheetSets == null) return names;
            foreach (var pair in viewSheetSets)
            {
                if (wantedNames != null && wantedNames.Count > 0 && !wantedNames.Contains(pair.Key)) continue;
                if (pair.Value != null && pair.Value.Cast<View>().Any(v => v.Id == view.Id)) names.Add(pair.Key);
            }
            return names;
        }
    }
}
