// Stand-in for EnvironmentSwitcherCLR.IdSdkCSharp, the native wrapper of the identity SDK that
// tells whether sign-in runs on the commercial or the federal environment. Here the identity
// manager's environment is the text file "environment" in the identity manager's folder (the
// Location value under HKLM\SOFTWARE\Autodesk\JalranixIdentityManager, or under its highest
// version subkey), as written by the environment scripts that run there: "1" is the federal
// environment, anything else or no file the commercial one.
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace EnvironmentSwitcherCLR
{
    public static partial class IdSdkCSharp
    {
        const int Ok = 0;
        const int Commercial = 0;
        const int Federal = 1;
        const string Key = @"SOFTWARE\Autodesk\JalranixIdentityManager";

        static bool initialized;

        public static int IdSdkInit()
        {
            initialized = true;
            return Ok;
        }

        public static int IdSdkDeInit()
        {
            initialized = false;
            return Ok;
        }

        /// <summary>1 for the federal environment, 0 for the commercial one.</summary>
        public static int IdSdkGetEnvironment()
        {
            if (!initialized)
                throw new InvalidOperationException("IdSdkInit has not been called.");

            var location = GetLocation();
            var file = location == null ? null : Path.Combine(location, "environment");
            if (file == null || !File.Exists(file))
                return Commercial;
            return File.ReadAllText(file).Trim() == "1" ? Federal : Commercial;
        }

        static string GetLocation()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(Key))
            {
                if (key == null)
                    return null;
                var latest = key.GetSubKeyNames()
                    .Select(n => Version.TryParse(n, out var v) ? v : null)
                    .Where(v => v != null)
                    .OrderByDescending(v => v)
                    .FirstOrDefault();
                if (latest == null)
                    return key.GetValue("Location") as string;
                using (var sub = key.OpenSubKey(latest.ToString()))
                    return sub?.GetValue("Location") as string;
            }
        }
    }
}
