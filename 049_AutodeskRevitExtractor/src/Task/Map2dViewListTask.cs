using System.IO;
using System.Linq;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// Builds the list of 2D views (sheets and printable 2D views) to export when the views are
    /// shared among several client processes, each with its file path in its staging folder.
    /// </summary>
    internal class Map2dViewListTask : AbstractTask
    {
        public Map2dViewListTask(TaskContext context) : base(context, "Map the 2D view list.") { }

        public override bool IsEnabled() => Options.dwfx && Context.Get2DViews().Count == 0;

        public override void Run()
        {
            string extension = IndexJSON.F2D ? ".dwfx" : ".pdf";
            using (ViewSet views = ViewResolver.GetViews(Document, VIEW_EXPORT_OPTION.EXPORT_DWFX_2D))
            {
                foreach (View view in views.Cast<View>().OrderBy(v => v.Id))
                {
                    string name = ViewResolver.GetViewDisplayName(view);
                    var info = new View2DInformation(name, view.Name, string.Empty, view.Id.ElementIdToInt64(), view.UniqueId, null, null);
                    info.ViewType = Utility.ConverTo(view.ViewType);
                    string folder = Folders.getStagingFolder(view, false, false, null);
                    if (folder != null) info.FilePath = Path.Combine(folder, Utility.encodeFileName(name) + extension);
                    Context.ViewsInformation.Add(info);
                }
            }
            Log.InfoFormat("{0} 2D views to export.", Context.Get2DViews().Count);
        }
    }
}
