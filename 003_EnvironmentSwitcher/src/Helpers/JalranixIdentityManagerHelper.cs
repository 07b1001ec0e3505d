/*
 * Finds the folder of the JalranixIdentityManager executable, first from a running instance in the
 * caller's session and otherwise from the local-machine registry. In the registry it prefers the
 * subkey whose name is the highest version. It falls back to the base key when no subkey name
 * parses as a version. Both registry paths end by reading the "Location" value, and a missing key
 * or an empty value throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace EnvironmentSwitcher.Helpers
{
    public class JalranixIdentityManagerHelper
    {
        private readonly OutputFileAppender _outputFileAppender;
        
        public JalranixIdentityManagerHelper(OutputFileAppender outputFileAppender)
        {
            _outputFileAppender = outputFileAppender;
        }

        public string GetJalranixIdentityManagerLocation()
        {
            // Only processes in the same session count, so an instance running for another
            // signed-in user is ignored.
            var currentSessionId = Process.GetCurrentProcess().SessionId;

            var process = Process.GetProcessesByName("JalranixIdentityManager")
                .FirstOrDefault(x => x.SessionId == currentSessionId);

            // When no process is found, process is null and the code goes on to the registry
            // search.
            if (process?.MainModule != null)
            {
                var location = Path.GetDirectoryName(process.MainModule.FileName);
                _outputFileAppender.Append($"{nameof(GetJalranixIdentityManagerLocation)} - JalranixIdentityManager sessionid={currentSessionId}, path = '{location}' .");
                return location;
            }
            
            _outputFileAppender.Append($"{nameof(GetJalranixIdentityManagerLocation)} - JalranixIdentityManager process is not running. Searching registry for path.");
            
            var key = @"SOFTWARE\Autodesk\JalranixIdentityManager";

            using (var registryKey = Registry.LocalMachine.OpenSubKey(key))
            {
                if (registryKey == null)
                {
                    throw new Exception($"JalranixIdentityManager Registry missing.");
                }

                var subkeyNames = registryKey.GetSubKeyNames();
                var versions = new System.Collections.Generic.List<Version>();

                foreach (var subkeyName in subkeyNames)
                {
                    // Names that are not versions are logged and skipped, so a key holding only
                    // such subkeys uses the fallback below.
                    if (Version.TryParse(subkeyName, out var version))
                    {
                        versions.Add(version);
                    }
                    else
                    {
                        _outputFileAppender.Append($"{nameof(GetJalranixIdentityManagerLocation)} - subkey = '{subkeyName}' is not a valid version.");
                    }
                }

                if (versions.Count > 0)
                {
                    // Version compares component by component as numbers. Of the subkeys "2.9" and
                    // "2.10", 2.10 wins, where string order would pick 2.9.
                    var maxVersion = versions.Max();
                    _outputFileAppender.Append($"{nameof(GetJalranixIdentityManagerLocation)} - Max version = {maxVersion}");

                    using (var maxVersionSubKey = Registry.LocalMachine.OpenSubKey($"{key}\\{maxVersion}"))
                    {
                        return GetLocationFromRegistry(maxVersionSubKey);
                    }
                }

                _outputFileAppender.Append($"{nameof(GetJalranixIdentityManagerLocation)} - Fallback key without version");
                // Reached only when no subkey name parsed as a version.
                return GetLocationFromRegistry(registryKey);
            }
        }

        /// <summary>
        /// Reads the "Location" value. A value that is not a string also counts as missing, because
        /// the cast with as yields null, and both cases throw.
        /// </summary>
        private string GetLocationFromRegistry(RegistryKey registryKey)
        {
            var location = registryKey.GetValue("Location") as string;
                
            if (string.IsNullOrEmpty(location))
            {
                throw new Exception($"JalranixIdentityManager Location is null or empty.");
            }
                
            _outputFileAppender.Append($"{nameof(GetJalranixIdentityManagerLocation)} - JalranixIdentityManager location = {location}");
            return location;
        }
    }
}
