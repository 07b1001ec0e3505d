/*
 * Expands the per-user %APPDATA% path to the SDK folder once, when the type is initialized, and
 * reports whether a network is available.
 */
using System;
using System.Net.NetworkInformation;

namespace SentimentSDK
{
    internal static class SysUtils
    {
        internal static readonly string ShortAppDataPath = "%APPDATA%/Autodesk/SentimentSDK/";
        internal static readonly string ExpandedAppDataPath = "";

        static SysUtils()
        {
            // Backslashes become forward slashes so that later joins with "/" stay consistent. If
            // APPDATA is undefined, the token is left as is.
            ExpandedAppDataPath = ExpandEnvVars(ShortAppDataPath).Replace("\\", "/");
        }

        internal static string ExpandEnvVars(string path)
        {
            return Environment.ExpandEnvironmentVariables(path);
        }

        internal static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
