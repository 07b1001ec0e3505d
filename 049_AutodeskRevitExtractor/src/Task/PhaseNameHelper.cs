/*
 * Resolves the phase names of a Revit view. A sheet yields the distinct, non-blank phases of the
 * views placed on it through viewports, and any other view yields its own phase. The viewport list
 * is collected once, on the first sheet lookup, and then reused for later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Task
{
    public class PhaseNameHelper
    {
        private readonly Document document;
        private readonly Lazy<IList<Viewport>> viewports;

        public PhaseNameHelper(Document document)
        {
            this.document = document;
            this.viewports = new Lazy<IList<Viewport>>(() =>
            {
                using (var collector = new FilteredElementCollector(document))
                {
                    collector.OfClass(typeof(Viewport));

                    return collector.Cast<Viewport>().ToArray(); // casting viewport list
                }
            });
        }

        public List<string> GetPhaseNames(View view)
        {
            // For a non-sheet view, the single entry may be null when the view has no phase
            // parameter, because only the sheet branch filters out blank names.
            return view.ViewType == ViewType.DrawingSheet ?
                this.viewports.Value.Where(vp => vp != null && vp.SheetId.Value == view.Id.Value)
                    .Select(vp => (View)document.GetElement(vp.ViewId))
                    .Select(GetViewPhaseName).Distinct().Where(name => !string.IsNullOrWhiteSpace(name)).ToList() :
                new List<string>() { GetViewPhaseName(view) };
        }

        private static string GetViewPhaseName(View view)
        {
            var parameter = view?.get_Parameter(BuiltInParameter.VIEW_PHASE);

            return parameter == null ? null : parameter.AsValueString();
        }
    }
}
