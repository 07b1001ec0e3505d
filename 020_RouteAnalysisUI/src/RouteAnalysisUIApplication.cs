/*
 * Registers the add-in's route analysis commands when the host application starts. On startup it
 * builds six command bindings, passes each the controlled application, and keeps them in a list
 * for as long as the application object lives. Shutdown does no cleanup and reports success.
 */
using Autodesk.Revit.UI;
using RouteAnalysisUI.Commands;
using System.Collections.Generic;

namespace RouteAnalysisUI
{
    public class RouteAnalysisUIApplication : IExternalApplication
    {
        /// <summary>
        /// Holds the bindings created in OnStartup so they stay referenced after that method
        /// returns.
        /// </summary>
        private List<AnalysisCmdBinding> CommandBindings { get; } = new List<AnalysisCmdBinding>();

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            CommandBindings.Add(new MultiplePathsCmd(application));
            CommandBindings.Add(new OneWayIndicatorCmd(application));
            CommandBindings.Add(new PeopleContentCmd(application));
            CommandBindings.Add(new SpatialGridCmd(application));
            CommandBindings.Add(new RouteAnalysisSettingsCmd(application));
            CommandBindings.Add(new DebugDistanceMapModeCmd(application));

            return Result.Succeeded;
        }
    }
}
