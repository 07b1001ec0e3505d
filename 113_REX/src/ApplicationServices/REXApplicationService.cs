/*
 * Static entry point that hands out the dynamic update manager held by the current Revit
 * application service, plus one shared table of module disable flags.
 */
using Autodesk.REX.Framework;
using Autodesk.Revit.DB;
using REX.Common;
using System.Collections.Generic;


namespace REX.ApplicationServices
{
    public class REXApplicationService
    {
        /// <summary>
        /// There is one table for the whole process, and the property returns this same instance,
        /// so every caller reads and changes the same entries.
        /// </summary>
        private static Dictionary<string, bool> disabledModules = new Dictionary<string, bool>();

        public static IREXDynamicUpdateManager GetRevitDynamicUpdateManager()
        {
            RevitApplicationService app = RevitApplicationService.Current;
            // Returns null while no service has been constructed, and also until UpdaterModules is
            // given a non-empty dictionary, because only that creates the manager.
            if (app != null && app.DynamicUpdateManager != null)
            {
                return app.DynamicUpdateManager;
            }
            return null;
        }

        /// <summary>
        /// dictionary with name of modules and disable status
        /// </summary>
        public static Dictionary<string, bool> DisabledModules => disabledModules;
    }
}
