/*
 * Chooses the 2D views to publish and records each one as a View2DInformation in the shared
 * Context.ViewsInformation, with the file its export should write. List2DViewIdsForPublish pairs
 * each view id with the names of the sheet sets that hold it. Add2DViewInformation turns a view
 * and its sheet-set names into an entry with a staging path, and reads phase names through a
 * helper built once per task.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.Addin.ExportViewSelector;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Task
{
    internal partial class CreateInitialBubbleTask
    {
        /// <summary>
        /// Backing field for phaseNameHelper; it stays null until a view first needs its phase
        /// names.
        /// </summary>
        private PhaseNameHelper m_phaseNameHelper;

        private PhaseNameHelper phaseNameHelper => m_phaseNameHelper ?? (m_phaseNameHelper = new PhaseNameHelper(Document));

        /// <summary>
        /// The 2D views to publish with the names of the sheet sets that hold them: the views chosen
        /// for this translation, else the 2D views chosen in the export view selector, else every
        /// printable sheet. None when no 2D output is asked for.
        /// </summary>
        private IEnumerable<KeyValuePair<ElementId, List<string>>> List2DViewIdsForPublish()
        {
            var result = new List<KeyValuePair<ElementId, List<string>>>();
            // Without 2D output the empty list is returned, not null, so callers can still
            // enumerate it.
            if (!Options.dwfx) return result;

            ExportViewOptionData viewData = ExportViewOptionHelper.GetExportViewData(Document);
            // When the selector has no sets, this set is empty, and GetViewSetsForView then keeps
            // every sheet set that holds the view.
            var wantedSetNames = new HashSet<string>(viewData.ExportViewSets.Select(x => x.Name));
            var views = new List<View>();
            // A non-null selection wins even when it is empty, in which case no views are
            // published and the selector and sheet fallbacks are skipped.
            if (IndexJSON.Selected2DViewIdsToExport != null)
            {
                foreach (ElementIdOrUniqueId idOrUniqueId in IndexJSON.Selected2DViewIdsToExport)
                {
                    // A string id is read as a unique id; any other value is converted to a 64-bit
                    // element id.
                    View view = idOrUniqueId.Id is string uniqueId
                        ? Document.GetElement(uniqueId) as View
                        : Document.GetElement(RevitIdUtils.Int64ToElementId(System.Convert.ToInt64(idOrUniqueId.Id))) as View;
                    // Ids that resolve to nothing, to a non-view or to a 3D view are dropped
                    // without a report.
                    if (view != null && !(view is View3D)) views.Add(view);
                }
            }
            else if (viewData.MajorVersion > 0 && viewData.ExportViews.Any(v => !(v is View3D)))
            {
                // The selector is used only when its data has a version above 0 and holds at least
                // one non-3D view.
                views.AddRange(viewData.ExportViews.Where(v => !(v is View3D)));
            }
            else
            {
                // Fallback: the printable non-template 2D views, narrowed to sheets; the ViewSet
                // is disposed once they are copied out.
                using (ViewSet all = ViewResolver.GetViews(Document, VIEW_EXPORT_OPTION.EXPORT_DWFX_2D))
                    views.AddRange(all.Cast<View>().Where(v => v is ViewSheet));
            }

            // The sheet sets are read once here rather than once per view.
            Dictionary<string, ViewSet> sheetSets = ViewResolver.GetViewSheetSets(Document);
            // Distinct drops views that compare equal, so a view listed twice is published once.
            foreach (View view in views.Distinct())
                result.Add(new KeyValuePair<ElementId, List<string>>(view.Id, ViewResolver.GetViewSetsForView(view, sheetSets, wantedSetNames)));
            return result;
        }

        /// <summary>Adds a 2D view to the views to export, with its file path in its staging folder.</summary>
        private void Add2DViewInformation(View view, List<string> viewSets)
        {
            // A null view adds nothing.
            if (view == null) return;
            string name = ViewResolver.GetViewDisplayName(view);
            var vi = new View2DInformation(name, view.Title, view.DisplayStyle.ToString(), view.Id.Value, view.UniqueId, phaseNameHelper.GetPhaseNames(view), viewSets);
            vi.ViewType = Utility.ConverTo(view.ViewType);
            if (view.Category != null) vi.CategoryName = view.Category.Name;
            // With svf false and no sub folder, the view is staged under Resource/Sheet/<view id>.
            string folder = Folders.getStagingFolder(view, false, false, null);
            // On failure FilePath stays unset, which makes PDFTask skip this view.
            if (folder == null)
                Save2DViewError(vi, "Error detected when exporting View [" + name + "]: staging folder for this view doesn't exist.", name);
            else
                vi.FilePath = Path.Combine(folder, Utility.encodeFileName(name) + (IndexJSON.F2D ? ".dwfx" : ".pdf"));
            // Failed views are added too, so their error messages travel with them.
            Context.ViewsInformation.Add(vi);
        }
    }
}
