// Stand-in for the maker's export view selector add-in (Autodesk.Revit.Addin.ExportViewSelector:
// ExportViewOptionHelper, ExportViewOptionData): the views and view sheet sets a user chose to
// publish, saved with the document. Here they are read from the project information parameters
// "ExportViews" (comma separated view ids) and "ExportViewSets" (comma separated set names);
// without them no selection was saved (MajorVersion 0).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Addin.ExportViewSelector
{
    public class ExportViewOptionData
    {
        public int MajorVersion { get; internal set; }
        public List<View> ExportViews { get; } = new List<View>();
        public List<ViewSheetSet> ExportViewSets { get; } = new List<ViewSheetSet>();
    }

    public static class ExportViewOptionHelper
    {
        public static ExportViewOptionData GetExportViewData(Document document)
        {
            var data = new ExportViewOptionData();
            ProjectInfo info = document.ProjectInformation;
            string views = info?.LookupParameter("ExportViews")?.AsString();
            string sets = info?.LookupParameter("ExportViewSets")?.AsString();
            if (views == null && sets == null) return data;
            data.MajorVersion = 1;
            foreach (string id in (views ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (document.GetElement(new ElementId(long.Parse(id.Trim(), CultureInfo.InvariantCulture))) is View view)
                    data.ExportViews.Add(view);
            var names = new HashSet<string>((sets ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
            using (var collector = new FilteredElementCollector(document))
                data.ExportViewSets.AddRange(collector.OfClass(typeof(ViewSheetSet)).Cast<ViewSheetSet>().Where(s => names.Contains(s.Name)));
            return data;
        }
    }
}
