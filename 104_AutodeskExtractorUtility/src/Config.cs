/*
 * Central settings reader for the extractor. Most values come from a configuration file that is
 * opened once, lazily, beside ExecutorAssembly. A few keys are read from the running application's
 * own config through ConfigurationManager.AppSettings instead. Each getter reads its key on every
 * access and falls back to a default, logging at debug or warn level, when the key is missing or
 * does not parse; timeouts are also raised to at least MIN_TIMEOUT. Any assignment to
 * ExecutorAssembly must happen before the first read from the lazy file, because that file is then
 * cached for the process.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Autodesk.ExtractorUtility
{
    public static class Config
    {
        private static readonly ILog logger;
        /// <summary>
        /// Falls back to the entry assembly whenever no assembly has been assigned; assigning null
        /// restores that fallback.
        /// </summary>
        public static Assembly ExecutorAssembly
        {
            get
            {
                return executorAssembly ?? Assembly.GetEntryAssembly();
            }
            set
            {
                executorAssembly = value;
            }
        }
        private static Assembly executorAssembly = null;

        public static string ForgeOAuthBaseUrl(EnvironmentCode envCode)
        {
            // The key is the prefix plus the enum member's name in lower case, so each environment
            // has its own entry. A missing entry yields null rather than an exception.
            return ConfigurationManager.AppSettings["ForgeOAuthBaseUrl." + envCode.ToString().ToLower()];
        }


        /// <summary>
        /// Resolved on first use from ExecutorAssembly.Location and reused for every later read, so
        /// later changes to ExecutorAssembly or to the file on disk are not seen.
        /// </summary>
        private static readonly Lazy<Configuration> config = new Lazy<Configuration>(
            () =>
            {
                string location = ExecutorAssembly.Location;
                return ConfigurationManager.OpenExeConfiguration(location);
            });

        /// <summary>
        /// MIN_TIMEOUT is the floor that each timeout getter applies, and also the value it returns
        /// when the setting cannot be read.
        /// </summary>
        public static readonly int MIN_TIMEOUT = 60;
        public static readonly int DEFAULT_MAX_PARALLELISM = 4;
        public static readonly long DEFAULT_MULTI_PROCESS_FLOOR_FILE_SIZE = 10 * 1024 * 1024;  // 10MB
        public static readonly long DEFAULT_MULTI_PROCESS_CEILING_TOTAL_FILES_SIZE = 500 * 1024 * 1024;  // 500MB

        static Config()
        {
            logger = LogManager.GetLogger(typeof(Config));
        }

        /// <summary>
        /// Resolves the Revit Core Engine folder in priority order. First comes the
        /// RevitInstalledDirectory environment variable, used only when IsRunningRegression is
        /// exactly "1". Next is the RevitFolder setting, and last the registry for the given
        /// version. Problems are only logged, so callers can get null or a path that does not
        /// exist.
        /// </summary>
        public static string GetDynamoInstallationPath(string versionString)
        {
            string dynamoPath = null;
            string isRunningRegression = System.Environment.GetEnvironmentVariable("IsRunningRegression");
            if (isRunningRegression == "1")
            {
                dynamoPath = System.Environment.GetEnvironmentVariable("RevitInstalledDirectory");
            }
            if (string.IsNullOrEmpty(dynamoPath))
            {
                try
                {
                    // A missing RevitFolder key makes the indexer return null, so .Value throws;
                    // the catch turns that into null so the registry lookup below runs.
                    dynamoPath = config.Value.AppSettings.Settings["RevitFolder"].Value;
                }
                catch
                {
                    dynamoPath = null;
                }
            }

            // if the expected folder is not specified in config or not existed, fallback on registry.
            if (string.IsNullOrEmpty(dynamoPath)
                || !System.IO.Directory.Exists(dynamoPath))
            {
                // When the registry has nothing, the earlier unusable value is kept, so the log
                // below can report which path was missing.
                dynamoPath = GetRevitInstallationPathFromRegistry(versionString) ?? dynamoPath;
            }

            // We should find at least one dynamo installation.
            if (string.IsNullOrEmpty(dynamoPath))
            {
                logger.Error("Revit Core Engine is not specified.");
            }
            else if (!System.IO.Directory.Exists(dynamoPath))
            {
                logger.Error("Specified Revit Core Engine does not exist: " + dynamoPath);
            }
            else
            {
                logger.Info("Find Revit Core Engine at " + dynamoPath);
            }

            return dynamoPath;
        }

        /// <summary>
        /// bool.Parse accepts only true or false, in any letter case. Values such as "1" or "yes"
        /// throw and give false, and so does a missing key.
        /// </summary>
        public static bool TimeKeeperEnabled
        {
            get
            {
                bool result;
                try
                {
                    result = bool.Parse(config.Value.AppSettings.Settings["TimeKeeperEnabled"].Value);
                }
                catch
                {
                    result = false;
                    logger.DebugFormat(
                        "Failed to read configuration variable: TimeKeeperEnabled. Default to {0}",
                        result);
                }

                return result;
            }
        }

        /// <summary>
        /// The parsed value is clamped up to MIN_TIMEOUT: "30" gives 60, "120" gives 120, and a
        /// missing or non-numeric value gives 60. The other timeout getters below follow the same
        /// pattern with their own keys.
        /// </summary>
        public static int JobTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                        int.Parse(config.Value.AppSettings.Settings["JobTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                        "Failed to read configuration variable: JobTimeout. Default to {0}",
                        result);
                }

                return result;
            }
        }

        public static int OpenFileTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                        int.Parse(config.Value.AppSettings.Settings["OpenFileTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                        "Failed to read configuration variable: OpenFileTimeout. Default to {0}",
                        result);
                }

                return result;
            }
        }

        public static int CreateInitialBubbleTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                        int.Parse(config.Value.AppSettings.Settings["CreateInitialBubbleTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                        "Failed to read configuration variable: CreateInitialBubbleTimeout. Default to {0}",
                        result);
                }

                return result;
            }
        }

        public static int ExportPngTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                        int.Parse(config.Value.AppSettings.Settings["ExportPngTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                        "Failed to read configuration variable: ExportPngTimeout. Default to {0}",
                        result);
                }

                return result;
            }
        }

        //svf timeout setting
        public static int ExportSvfTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                            int.Parse(config.Value.AppSettings.Settings["ExportSvfTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                            "Failed to read configuration variable: ExportSvfTimeout. Default to {0}",
                            result);
                }

                return result;
            }
        }

        public static int Export2DViewTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                            int.Parse(config.Value.AppSettings.Settings["Export2DViewTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                            "Failed to read configuration variable: Export2DViewTimeout. Default to {0}",
                            result);
                }

                return result;
            }
        }

        public static int ExportToAimTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                            int.Parse(config.Value.AppSettings.Settings["ExportToAimTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    // The doubled braces survive string interpolation as {0}, which DebugFormat
                    // then fills with result.
                    logger.DebugFormat(
                            $"Failed to read configuration variable: {nameof(ExportToAimTimeout)}. Default to {{0}}",
                            result);
                }

                return result;
            }
        }

        public static int CloseFileTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                            int.Parse(config.Value.AppSettings.Settings["CloseFileTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                            "Failed to read configuration variable: CloseFileTimeout. Default to {0}",
                            result);
                }

                return result;
            }
        }

        public static int ExportViewportTimeout
        {
            get
            {
                int result;
                try
                {
                    result = Math.Max(MIN_TIMEOUT,
                            int.Parse(config.Value.AppSettings.Settings["ExportViewportTimeout"].Value));
                }
                catch
                {
                    result = MIN_TIMEOUT;
                    logger.DebugFormat(
                            "Failed to read configuration variable: ExportViewportTimeout. Default to {0}",
                            result);
                }

                return result;
            }
        }

        public static bool WerEnabled
        {
            get
            {
                bool result;
                try
                {
                    result = bool.Parse(config.Value.AppSettings.Settings["WerEnabled"].Value);
                }
                catch
                {
                    result = false;
                    logger.DebugFormat(
                        "Failed to read configuration variable: WerEnabled. Default to {0}",
                        result);
                }

                return result;
            }
        }

        public static bool ResumeOnError
        {
            get
            {
                bool result;
                try
                {
                    result = bool.Parse(config.Value.AppSettings.Settings["ResumeOnError"].Value);
                }
                catch
                {
                    result = false;
                    logger.DebugFormat(
                        "Failed to read configuration variable: ResumeOnError. Default to {0}",
                        result);
                }

                return result;
            }
        }

        /// <summary>
        /// Unlike the timeouts, there is no floor here. result starts at the ConvertionOptions
        /// default, which survives only when parsing fails; any parsed integer, zero or negative
        /// included, is returned as is.
        /// </summary>
        public static int SvfGeometryPackSize
        {
            get
            {
                int result = ConvertionOptions.DEFAULT_SVF_GEOMETRYPACK_SIZE;
                try
                {
                    result = int.Parse(config.Value.AppSettings.Settings["SvfGeometryPackSize"].Value);
                }
                catch
                {
                    logger.DebugFormat(
                        "Failed to read configuration variable: SvfGeometryPackSize. Default to {0}",
                        result);
                }
                return result;
            }
        }

        /// <summary>
        /// Same pattern as SvfGeometryPackSize but with bool.Parse; a failed parse leaves the
        /// ConvertionOptions default in place.
        /// </summary>
        public static bool ExportInstanceofAttribute
        {
            get
            {
                bool result = ConvertionOptions.DEFAULT_EXPORTINSTANCEOF;
                try
                {
                    result = bool.Parse(config.Value.AppSettings.Settings["ExportInstanceofAttribute"].Value);
                }
                catch
                {
                    logger.DebugFormat(
                        "Failed to read configuration variable: ExportInstanceofAttribute. Default to {0}",
                        result);
                }
                return result;
            }
        }

        /// <summary>
        /// No parsing or validation is done: any value present, an empty string included, replaces
        /// the default, and only a missing key keeps it.
        /// </summary>
        public static string RasterQualityType2D
        {
            get
            {
                string result = ConvertionOptions.DEFAULT_RASTERQUALITYTYPE2D;
                try
                {
                    result = config.Value.AppSettings.Settings["RasterQualityType2D"].Value;
                }
                catch
                {
                    logger.DebugFormat(
                        "Failed to read configuration variable: RasterQualityType2D. Default to {0}",
                        result);
                }
                return result;
            }
        }

        // 默认值换行为“,”分隔的字符串
        private static Lazy<int[]> s_excludeElementsForGivenCategoriesOn = new Lazy<int[]>(() =>
        {
            // Read from the application's own AppSettings once per process. Entries are trimmed
            // and kept only if they parse as integers, so "2021, 2022,x" yields [2021, 2022], and
            // an absent or empty setting yields an empty array.
            string str = ConfigurationManager.AppSettings["ExcludeElementsForGivenCategoriesOn"];
            if (string.IsNullOrEmpty(str))
            {
                return new int[0];
            }
            List<int> list = new List<int>();
            string[] versions = str.Split(',');
            foreach (string v in versions)
            {
                if (int.TryParse(v.Trim(), out int version))
                {
                    list.Add(version);
                }
            }
            return list.ToArray();
        });

        /// <summary>
        /// Takes the major version from the text before the first dot, so "2023.1" becomes "2023".
        /// Versions 2022 and later are read from a key named after the version under RevitEngine,
        /// and earlier ones from a fixed subkey below it. "Rx" is then appended to the
        /// InstallationLocation value.
        /// </summary>
        private static string GetRevitInstallationPathFromRegistry(string versionString = "2014")
        {
            const string softKey = "SOFTWARE\\Autodesk\\RevitEngine\\";
            // This split runs outside the try, so a null versionString throws to the caller
            // instead of being logged.
            string majorVersion = versionString.Split('.')[0];
            string location = null;
            try
            {
                Microsoft.Win32.RegistryKey rootKey = null;
                if (Convert.ToInt32(majorVersion) >= 2022)
                {
                    rootKey = Microsoft.Win32.Registry.LocalMachine
                            .OpenSubKey($"{softKey}{majorVersion}");
                }
                else
                {
                    rootKey = Microsoft.Win32.Registry.LocalMachine
                        .OpenSubKey($"{softKey}{majorVersion}\\"+ "\\RX-01:0000");
                }

                if (rootKey != null)
                {
                    location = (string)rootKey.GetValue("InstallationLocation");
                    location = Path.Combine(location, "Rx");
                }
            }
            catch (Exception e)
            {
                // A non-numeric major version, a missing InstallationLocation value (Path.Combine
                // rejects null) or a registry access error all land here and leave location null.
                logger.Error("Failed to read Dynamo path from Registry.", e);
            }
            // Directory.Exists returns false for null, so both a failed lookup and a path that is
            // not on disk yield null.
            return Directory.Exists(location) ? location : null;
        }

        /// <summary>
        /// Always ends in a folder named after the executor assembly, placed under the TempRoot
        /// setting when that key exists and otherwise under the user's temp path. The path is only
        /// built, not created.
        /// </summary>
        public static string TempRoot
        {
            get
            {
                var assemblyName = ExecutorAssembly.GetName().Name;
                if (config.Value.AppSettings.Settings.AllKeys.Contains("TempRoot"))
                {
                    return Path.Combine(
                        config.Value.AppSettings.Settings["TempRoot"].Value,
                        assemblyName);
                }
                return Path.Combine(
                    Path.GetTempPath(),
                    assemblyName);
            }
        }

        /// <summary>
        /// Any integer is accepted, zero and negatives included. The warning is logged, and the
        /// default 4 returned, for an unparsable value as well as for a missing key.
        /// </summary>
        public static int MaxParallelism
        {
            get
            {
                string key = "MaxParallelism";
                if (config.Value.AppSettings.Settings.AllKeys.Contains(key) &&
                    int.TryParse(config.Value.AppSettings.Settings[key].Value, out int res))
                {
                    return res;
                }
                logger.WarnFormat("Cannot find {0} in {1}, use default value {2}.", key, config.Value.FilePath, DEFAULT_MAX_PARALLELISM);
                return DEFAULT_MAX_PARALLELISM;
            }
        }

        /// <summary>
        /// The value is a byte count; with no valid setting the floor is 10 * 1024 * 1024 =
        /// 10,485,760 bytes.
        /// </summary>
        public static long MultiProcessFloorFileSize
        {
            get
            {
                var key = "MultiProcessFloorFileSize";
                if (config.Value.AppSettings.Settings.AllKeys.Contains(key)
                    && long.TryParse(config.Value.AppSettings.Settings[key].Value, out long res))
                {
                    return res;
                }
                logger.WarnFormat("Cannot find {0} in {1}, use default value {2}.", key, config.Value.FilePath, DEFAULT_MULTI_PROCESS_FLOOR_FILE_SIZE);
                return DEFAULT_MULTI_PROCESS_FLOOR_FILE_SIZE;
            }
        }

        /// <summary>
        /// Same lookup as MultiProcessFloorFileSize, with a default of 500 * 1024 * 1024 =
        /// 524,288,000 bytes.
        /// </summary>
        public static long MultiProcessCeilingTotalFilesSize
        {
            get
            {
                var key = "MultiProcessCeilingTotalFilesSize";
                if (config.Value.AppSettings.Settings.AllKeys.Contains(key)
                    && long.TryParse(config.Value.AppSettings.Settings[key].Value, out long res))
                {
                    return res;
                }
                logger.WarnFormat("Cannot find {0} in {1}, use default value {2}.", key, config.Value.FilePath, DEFAULT_MULTI_PROCESS_CEILING_TOTAL_FILES_SIZE);
                return DEFAULT_MULTI_PROCESS_CEILING_TOTAL_FILES_SIZE;
            }
        }

        /// <summary>
        /// The null-conditional turns a missing key into TryParse(null), which fails. Because this
        /// default is int.MaxValue and the one in LatestRevitFileVersion is int.MinValue, no
        /// version n satisfies Earliest &lt;= n &lt;= Latest when neither key is set.
        /// </summary>
        public static int EarliestRevitFileVersion
        {
            get
            {
                if (!int.TryParse(config.Value.AppSettings.Settings["EarliestRevitFileVersion"]?.Value, out int res))
                {
                    res = int.MaxValue;
                }
                return res;
            }
        }

        public static int LatestRevitFileVersion
        {
            get
            {
                if (!int.TryParse(config.Value.AppSettings.Settings["LatestRevitFileVersion"]?.Value, out int res))
                {
                    res = int.MinValue;
                }
                return res;
            }
        }

        /// <summary>
        /// Defaults to 30 when the key is missing or not an integer; parsed values are not clamped.
        /// </summary>
        public static int ThresholdFor10000ElementsInSeconds
        {
            get
            {
                int result = 30;
                try
                {
                    result = int.Parse(config.Value.AppSettings.Settings["ThresholdFor10000ElementsInSeconds"].Value);
                }
                catch
                {
                    logger.DebugFormat(
                        "Failed to read configuration variable: ThresholdFor10000ElementsInSeconds. Default to {0}",
                        result);
                }
                return result;
            }
        }

        public static int[] ExcludeElementsForGivenCategoriesOn
        {
            get
            {
                return s_excludeElementsForGivenCategoriesOn.Value;
            }
        }

        /// <summary>
        /// True only when the number is listed exactly: with the setting "2021,2022", 2022 gives
        /// true and 2023 gives false.
        /// </summary>
        public static bool ShouldExcludeElementsForGivenCategoriesOn(int currentRevitVersionNumber)
        {
            return ExcludeElementsForGivenCategoriesOn.Contains(currentRevitVersionNumber);
        }

        /// <summary>
        /// True only when the setting parses as true; an absent, empty or non-boolean value such as
        /// "yes" gives false. This flag and the next two read the application's own AppSettings,
        /// not the lazily opened file.
        /// </summary>
        public static bool AimLogToFile
        {
            get
            {
                bool result = false;
                var setting = ConfigurationManager.AppSettings["AimLogToFile"];
                return !string.IsNullOrEmpty(setting) && bool.TryParse(setting, out result) && result;
            }
        }

        public static bool IgnorePermissionContext
        {
            get
            {
                bool result = false;
                var setting = ConfigurationManager.AppSettings["IgnorePermissionContext"];
                return !string.IsNullOrEmpty(setting) && bool.TryParse(setting, out result) && result;
            }
        }

        public static bool PrintExportedElementDetailInfo
        {
            get
            {
                bool result = false;
                var setting = ConfigurationManager.AppSettings["PrintExportedElementDetailInfo"];
                return !string.IsNullOrEmpty(setting) && bool.TryParse(setting, out result) && result;
            }
        }

        /// <summary>
        /// Returned raw, with no parsing; it is null when the application's AppSettings has no such
        /// key.
        /// </summary>
        public static string AimLogLevel
        {
            get
            {
                var setting = ConfigurationManager.AppSettings["AimLogLevel"];
                return setting;
            }
        }
    }
}
