// Stand-in for the host's UI framework services that the sketch program link (parts 039 and 024) uses:
// DebugModeService (the host's debug modes: those named in the environment variable HOST_DEBUG_MODES,
// separated by ';' or ',') and VisibleFilterService (named conditions that show or hide ribbon items; the
// stand-in keeps their values; the entitlement check of 047 always refuses).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UIFrameworkServices
{
    public static class DebugModeService
    {
        public static bool isDebugModeEnabled(string debugMode)
        {
            string modes = Environment.GetEnvironmentVariable("HOST_DEBUG_MODES") ?? "";
            return modes.Split(';', ',').Any(m => string.Equals(m.Trim(), debugMode, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class VisibleFilterService
    {
        private static readonly Dictionary<string, bool> s_conditions = new Dictionary<string, bool>();

        public static void SetConditionVisible(string condition, bool visible)
        {
            lock (s_conditions) s_conditions[condition] = visible;
        }

        public static bool IsConditionVisible(string condition)
        {
            lock (s_conditions) return s_conditions.TryGetValue(condition, out bool v) && v;
        }

        /// <summary>The entitlement check that the add-ins' subscription gate asks (047): the stand-in host has no
        /// such entitlement, so it always refuses.</summary>
        public static bool usingSkedpk39x2JDkngdnfll() => false;
    }
}
