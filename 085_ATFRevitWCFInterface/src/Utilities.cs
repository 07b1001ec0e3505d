/*
 * Shared helpers for the host and broker processes. They derive the host version from the assembly
 * file version, read file versions from disk, and look up processes by id. They also turn timeout
 * text into a TimeSpan and resolve a language argument to an LCID. The language lookup is checked
 * against the culture-named folders found under a given directory.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace ATFRevitWCFInterface
{
    using System.Collections.Generic;
    using System.Globalization;

    public static class Utilities
    {
        /// <summary>
        /// Filled on the first call to GetVersion and returned as-is afterwards.
        /// </summary>
        static private Version s_HostVersion;
        public static Version GetVersion()
        {
            if (s_HostVersion == null)
            {
                System.Reflection.Assembly executing = System.Reflection.Assembly.GetExecutingAssembly();
                object[] attributes = executing.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
                if (attributes.Length > 0)
                {
                    System.Reflection.AssemblyFileVersionAttribute version = attributes[0] as System.Reflection.AssemblyFileVersionAttribute;
                    var originalVersion = new Version(version.Version);
                    // Revit no longer supports versioning year starting at 1900. 
                    s_HostVersion = new Version(originalVersion.Major + 2000, originalVersion.Minor, originalVersion.Build, originalVersion.Revision);
                }
                else
                    throw new ApplicationException(string.Format("Assembly '{0}' must have file version (AssemblyFileVersionAttribute) specified.", executing));
            }
            return s_HostVersion;
        }

        public static Version GetFileVersion(string filePath)
        {
            // Search for file name pattern in specified directory. 
            // Use actual name of the file found and NOT the name specified. 
            // Some files in Revit have extension in uppercase, while we can specify extension in lowercase.
            // FileVersionInfo.GetVersionInfo takes pain to find the file but stores only lowercase version.
            string folder = Path.GetDirectoryName(filePath);
            string name = Path.GetFileName(filePath);
            // The file name is passed as a search pattern, so the match carries the casing found
            // on disk. If nothing matches, the method returns null instead of a version.
            string[] found = Directory.GetFiles(folder, name);
            if (found.Length > 0)
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(found[0]);
                return new Version(info.FileVersion);
            }
            else
                return null;
        }

        public static Process FindProcess(int pid)
        {
            try
            {
                // GetProcessById throws when no process has this id. The catch turns that, and any
                // other failure, into null.
                return Process.GetProcessById(pid);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts the id as text. Text that isn't an integer throws InvalidCastException. A valid
        /// number returns the id of a running process, or null when none exists.
        /// </summary>
        public static int? FindProcess(string pid)
        {
            int value;
            if (int.TryParse(pid, out value))
            {
                Process process = Utilities.FindProcess(value);
                return (process == null) ? (int?)null : process.Id;
            }
            else
                throw new InvalidCastException("pid");
        }

        public static TimeSpan ValidateTimeSpan(string timeout)
        {
            long seconds;
            // The text is read as whole seconds: "90" gives 1 minute 30 seconds. Text that isn't a
            // number throws ArgumentOutOfRangeException.
            if (!long.TryParse(timeout, out seconds))
                throw new ArgumentOutOfRangeException("timeout");
            TimeSpan value = TimeSpan.FromSeconds(seconds);
            // Zero means no explicit limit, so "0" yields WcfCommon.OperationTimeout of 24 hours.
            if (value == TimeSpan.Zero)
                value = ATFRevitWCFInterface.WcfCommon.OperationTimeout;
            return value;
        }

        /// <summary>
        /// Resolves a language argument against the cultures installed under rcePath. It returns
        /// the LCID of the first culture that matches, or null when the argument is blank or
        /// matches none. For example, "de-DE", "deu", "DEU" or "1031" all return 1031 if a de-DE
        /// folder exists.
        /// </summary>
        public static int? FindLanguage(string rcePath, string languageId)
        {
            if (string.IsNullOrWhiteSpace(rcePath))
                throw new System.ArgumentNullException("rcePath");
            if (string.IsNullOrWhiteSpace(languageId))
                return null;
            int id;
            int.TryParse(languageId, out id); // will be '0' if parsing fails

            // compare values
            foreach (CultureInfo culture in GetInstalledLanguages(rcePath))
            {
                if (string.Equals(languageId, culture.Name, System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(languageId, culture.ThreeLetterISOLanguageName, System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(languageId, culture.ThreeLetterWindowsLanguageName, System.StringComparison.OrdinalIgnoreCase) ||
                    ((id != 0) && (culture.LCID == id)))
                    return culture.LCID;
            }
            return null;
        }

        /// <summary>
        /// Unlike FindLanguage, this checks only that a numeric id names a known culture,
        /// regardless of installed folders. "1033" returns 1033, while "en-US" returns null because
        /// it isn't numeric.
        /// </summary>
        public static int? ValidateLCID(string languageId)
        {
            if (string.IsNullOrWhiteSpace(languageId))
                return null;
            int id;
            if (!int.TryParse(languageId, out id)) // will be '0' if parsing fails
                return null;
            try
            {
                // The CultureInfo constructor throws for an unknown id, which the catch maps to
                // null.
                return (new CultureInfo(id)).LCID;
            }
            catch
            {
                return null;
            }
        }

        private static IEnumerable<CultureInfo> GetInstalledLanguages(string rcePath)
        {
            var resources = new List<CultureInfo>();
            DirectoryInfo rceDirectory = new DirectoryInfo(rcePath);
            // Only subfolders whose names fit the ??-?? pattern, such as en-US, are considered.
            // Names that aren't valid cultures are then dropped through CreateCultureInfo.
            var folders = rceDirectory.GetDirectories("??-??");
            foreach (DirectoryInfo dir in folders)
            {
                CultureInfo culture = CreateCultureInfo(dir.Name);
                if (culture != null)
                {
                    Trace.TraceInformation(string.Format("{0}: {1}", culture.LCID, culture.Name));
                    resources.Add(culture);
                }
            }
            return resources;
        }

        /// <summary>
        /// Returns null instead of throwing when the name isn't a culture, so callers can simply
        /// filter on null.
        /// </summary>
        private static CultureInfo CreateCultureInfo(string isoName)
        {
            CultureInfo culture = null;
            try
            {
                culture = new CultureInfo(isoName);
            }
            catch
            { }
            return culture;
        }
    }
}
