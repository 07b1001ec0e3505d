/*
 * Caches REXUnitEngine instances by interface name in one static dictionary shared by all REXUnits
 * objects, and creates and loads engines only on demand. The empty name holds the default engine
 * that Initialize creates, and "RCad" in any letter case is stored under "ASD".
 */
using System;
using System.Collections.Generic;

using Autodesk.REX.Framework;
using REX.Common;

namespace REX.Preferences.Units
{
    public partial class REXUnits
    {
        /// <summary>
        /// Never creates an engine, so it returns null until a successful Initialize has cached the
        /// default engine.
        /// </summary>
        internal REXUnitEngine GetEngine() { return (GetEngine("", false)); }

        internal REXUnitEngine GetEngine(string Interface, bool Create)
        {
            if (Interface.ToLower() == "RCad".ToLower()) { Interface = "ASD"; }
            
            REXUnitEngine Engine = null;
            // A cached engine is returned whatever Create says and whichever instance's
            // preferences built it.
            if (UnitEngines.TryGetValue(Interface, out Engine)) { return (Engine); } 
            
            // Only create a new unit engine when it's needed.
            if (Create)
            {
                Engine = new REXUnitEngine(PreferencesRef);

                // Only engines that load successfully are cached, so a failed load is tried again
                // on the next call.
                if (Engine.LoadUnits(Interface))
                {
                    UnitEngines.Add(Interface, Engine);
                    return (Engine);
                }
            }

            return (null);
        }

        /// <summary>
        /// Same cache, but a new engine is loaded from the XML path; if the name is already cached,
        /// the path is ignored.
        /// </summary>
        internal REXUnitEngine GetEngine(string PathXML, string InterfaceName)
        {
            if (InterfaceName.ToLower() == "RCad".ToLower()) { InterfaceName = "ASD"; }

            REXUnitEngine Engine = null;
            if (UnitEngines.TryGetValue(InterfaceName, out Engine)) { return (Engine); }

            // Only create a new unit engine when it's needed.
            Engine = new REXUnitEngine(PreferencesRef);

            if (Engine.LoadUnitsFromXML(PathXML))
            {
                UnitEngines.Add(InterfaceName, Engine);
                return (Engine);
            }

            return (null);
        }

        /// <summary>
        /// Preferences are stored before the default engine is created because its constructor
        /// receives PreferencesRef. Returns false when the default units cannot be loaded.
        /// </summary>
        public bool Initialize(REXPreferences Preferences)
        {
            PreferencesRef = Preferences;
            if (GetEngine("", true) == null) { return (false); }
            
            return (true);
        }

        /// <summary>
        /// Keys use the default case-sensitive string comparison.
        /// </summary>
        static Dictionary<string, REXUnitEngine> UnitEngines = new Dictionary<string, REXUnitEngine>();
    }
}
