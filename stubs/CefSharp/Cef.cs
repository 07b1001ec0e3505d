// Stands in for CefSharp (the embedded Chromium browser library): process-wide start-up and its settings.
using System.Collections.Generic;

namespace CefSharp
{
    public enum LogSeverity
    {
        Default,
        Disable
    }

    public class CefSettings
    {
        public int RemoteDebuggingPort { get; set; }

        public LogSeverity LogSeverity { get; set; }

        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();

        public string CachePath { get; set; } = "";
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>The settings the browser was started with.</summary>
        internal static CefSettings Settings { get; private set; }

        public static bool Initialize(CefSettings settings)
        {
            if (IsInitialized)
            {
                return false;
            }
            Settings = settings;
            IsInitialized = true;
            return true;
        }
    }
}
