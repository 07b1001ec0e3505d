// Stand-in for the host CAD program: its route analysis tools, which ask the server that an add-in adds to
// the path-of-travel calculation service.
//  - HOST_PATH_OF_TRAVEL: the path-of-travel tool in the active plan view; its two points are the next two
//    picks (--pick x,y,z). In one transaction the host creates the path (PathOfTravel.Create) and prints
//    its points, or that no path was found.
//  - HOST_REVEAL_OBSTACLES: switches the reveal-obstacles mode of the active plan view: the host asks the
//    server for the view's mode (SetRevealObstacles) and has it set the other one (RestoreRevealObstacles),
//    in one transaction, then prints the status and the obstacles the view's analysis results show.
// Settings: --pick values (and --library NAME=DIR for content libraries); the model's view (OST_Views) is the
// active plan of its level.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;

namespace Host
{
    public partial class Options
    {
        /// <summary>The user's picks (--pick, repeatable): "x,y,z" a point, "#id" an element, else a file chosen in a file dialog.</summary>
        public List<string> Picks = new List<string>();
        /// <summary>Content libraries (--library NAME=DIR, repeatable).</summary>
        public List<string> Libraries = new List<string>();
    }

    public partial class Session
    {
        /// <summary>Hands the user's picks and the content libraries of the command line to the API.</summary>
        private void GivePicksAndLibraries()
        {
            foreach (string pick in Options.Picks) m_context.Picks.Enqueue(pick);
            foreach (string library in Options.Libraries)
            {
                string[] pair = library.Split(new[] { '=' }, 2);
                m_context.LibraryPaths[pair[0]] = pair.Length > 1 ? System.IO.Path.GetFullPath(pair[1]) : "";
            }
        }

        private bool TryPathOfTravelCommand(string name, out bool ok)
        {
            ok = true;
            switch (name)
            {
                case "HOST_PATH_OF_TRAVEL": ok = CreatePathOfTravel(); return true;
                case "HOST_REVEAL_OBSTACLES": ok = ToggleRevealObstacles(); return true;
                default: return false;
            }
        }

        private ViewPlan ActivePlan()
        {
            ViewPlan plan = Document?.ActiveView as ViewPlan;
            if (plan == null) Console.WriteLine("  no plan view is active");
            return plan;
        }

        private static string Text(XYZ p) => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", p.X, p.Y, p.Z);

        /// <summary>The path-of-travel tool; false when no path was made.</summary>
        public bool CreatePathOfTravel()
        {
            ViewPlan plan = ActivePlan();
            if (plan == null) return false;
            UIDocument uiDoc = new UIDocument(Document);
            XYZ from, to;
            try
            {
                from = uiDoc.Selection.PickPoint("Path of travel: start point");
                to = uiDoc.Selection.PickPoint("Path of travel: end point");
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                Console.WriteLine("  cancelled");
                return true;
            }
            using (Transaction t = new Transaction(Document, "Path of Travel"))
            {
                t.Start();
                PathOfTravel path = PathOfTravel.Create(plan, from, to);
                if (path == null)
                {
                    Console.WriteLine("[PathOfTravel] no path from " + Text(from) + " to " + Text(to));
                    return false;
                }
                t.Commit();
                Console.WriteLine("[PathOfTravel] " + path.Id + " (" + path.Status + "): " + string.Join(" ", path.GetCurves().Select(c => Text(c.GetEndPoint(0))).Concat(new[] { Text(path.PathEnd) })));
                return true;
            }
        }

        /// <summary>Switches the active plan's reveal-obstacles mode through the server; false when the server fails.</summary>
        public bool ToggleRevealObstacles()
        {
            ViewPlan plan = ActivePlan();
            if (plan == null) return false;
            PathOfTravelCalculationServiceData ask = new PathOfTravelCalculationServiceData(plan, PathOfTravelCalculationRequestType.SetRevealObstacles);
            ask.Run();
            using (Transaction t = new Transaction(Document, "Reveal Obstacles"))
            {
                t.Start();
                PathOfTravelCalculationServiceData set = new PathOfTravelCalculationServiceData(plan, PathOfTravelCalculationRequestType.RestoreRevealObstacles);
                set.TemporaryMode = !ask.TemporaryMode;
                set.Run();
                PathOfTravelCalculationStatus status = set.GetStatus().DefaultIfEmpty(PathOfTravelCalculationStatus.Failed).First();
                if (status != PathOfTravelCalculationStatus.Succeeded)
                {
                    Console.WriteLine("[RevealObstacles] " + status);
                    return false;
                }
                t.Commit();
                SpatialFieldManager sfm = SpatialFieldManager.GetSpatialFieldManager(plan);
                Console.WriteLine("[RevealObstacles] " + (set.TemporaryMode ? "on" : "off") + ": " + (sfm == null ? 0 : sfm.ShownPoints.Count) + " obstacle segments shown"
                    + (set.TemporaryMode ? " (" + plan.TemporaryViewModes.CustomTitle + ")" : ""));
                return true;
            }
        }
    }
}
