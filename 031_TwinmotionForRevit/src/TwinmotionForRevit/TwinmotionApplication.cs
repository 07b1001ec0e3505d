using System.Reflection;
using Autodesk.Revit.UI;

namespace TwinmotionForRevit
{
    /// <summary>
    /// A class that hook the Twinmotion plugin on the Revit landing page.
    /// </summary>
    public class TwinmotionApplication : IExternalApplication
    {
        /// <summary>
        /// Return the path of the TwinmotionForRevit dll.
        /// </summary>
        public static string AssemblyPath => Assembly.GetExecutingAssembly().Location;

        /// <summary>
        /// Return the directory of the TwinmotionForRevit dll.
        /// </summary>
        public static string AssemblyDir => System.IO.Path.GetDirectoryName(AssemblyPath);

        /// <summary>
        /// First function called by Revit when starting. This function hook the Twinmotion plugin on the landing page.
        /// </summary>
        public Result OnStartup(UIControlledApplication application)
        {
            // Override the "Open Twinmotion" Button of the Twinmotion plugin.
            TwinmotionCommands.OverrideCommands(application);
            // Command overrides are registered only here, at startup; the bindings stay in place
            // for the whole session.
            return Result.Succeeded;
        }

        /// <summary>
        /// Nothing to do when Revit is shutting down here.
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            // Bindings and the static command map are left as they are, since Revit is closing
            // anyway.
            return Result.Succeeded;
        }
    }
}
