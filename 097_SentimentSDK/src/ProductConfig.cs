using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using Newtonsoft.Json;
using SentimentSDK;

namespace SentimentSDK
{
    internal class ProductConfig
    {
        /// <summary>
        /// Relative expanded APP data path -> Default path to sentiment directory
        /// </summary>
        private readonly string ExpandedAppDataPath = "";

        /// <summary>
        /// Relative absolute path -> Default path to Config.json
        /// </summary>
        private readonly string ConfigPath = "";

        /// <summary>
        /// Relative absolute path -> Default path to logs directory
        /// </summary>
        private readonly string DefaultLogPath = "";

        /// <summary>
        /// Name of the product using the SDK.
        /// </summary>
        private readonly string ProductLine = "";

        /// <summary>
        /// Unique per-user identifier for Product. Used to determin what product a user is on if they use more than one at a Time.
        /// </summary>
        private readonly string UserId = "";

        /// <summary>
        /// Key received from Gainsight for the specific product in which the SDK is implemented.
        /// </summary>
        private string ProductKey = "";

        /// <summary>
        /// Determined by end user through EnableEnvironmentOverride.
        /// </summary>
        internal BuildEnvironment BuildEnv { get; private set; }

        /// <summary>
        /// Sentiment SDK config settings defined in Config.json
        /// </summary>
        private Config AppConfig;

        /// <summary>
        /// Has the SDK been initialized?
        /// </summary>
        internal bool IsInitialized { get; private set; }

        internal ProductConfig(string productLine, BuildEnvironment buildEnv, string userId)
        {
            ProductLine = productLine;
            BuildEnv = buildEnv;
            UserId = userId;
            // The paths below are concatenated with "/" separators, which SysUtils supplies by
            // normalizing backslashes.
            ExpandedAppDataPath = SysUtils.ExpandedAppDataPath;
            ConfigPath = ExpandedAppDataPath + "Config.json";
            DefaultLogPath = ExpandedAppDataPath + "Logs/";

            // The app directory must exist before LoadConfig can write a default Config.json into
            // it.
            InitAppDirectory();
            LoadConfig();
            // LogManager is set up here, so logging is not available until a ProductConfig has
            // been constructed.
            LogManager.Initialize(ProductLine, AppConfig.Logging);
        }

        internal string GetProductKey()
        {
            return ProductKey;
        }

        internal string GetUserId()
        {
            return UserId;
        }

        internal Config GetAppConfig()
        {
            return AppConfig;
        }

        /// <summary>
        /// Only the first key is kept; IsInitialized stays true for the life of the object.
        /// </summary>
        internal void Initialize(string productKey)
        {
            if (IsInitialized) {
                return;
            }
            ProductKey = productKey;
            IsInitialized = true;
        }

        private void InitAppDirectory()
        {
            try
            {
                var appDirectory = new DirectoryInfo(ExpandedAppDataPath);
                if (!appDirectory.Exists)
                {
                    appDirectory.Create();
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes the default config only when no file exists; returns true when it did, so the
        /// caller skips reading it back.
        /// </summary>
        private bool CreateConfig()
        {
            if (File.Exists(ConfigPath)) {
                return false;
            }
            AppConfig = GetDefaultConfig();
            using (var writer = File.CreateText(ConfigPath))
            {
                var serializer = new JsonSerializer
                {
                    Formatting = Formatting.Indented
                };
                serializer.Serialize(writer, AppConfig);
            }

            return true;
        }

        private void LoadConfig()
        {
            // A freshly written default config never applies the environment override, since its
            // EnableEnvironmentOverride is false.
            if (CreateConfig()) {
                return;
            }

            Config config = null;
            var success = false;

            try
            {
                using (var reader = File.OpenText(ConfigPath))
                {
                    var serializer = new JsonSerializer();
                    config         = (Config)serializer.Deserialize(reader, typeof(Config));
                    success        = true; 
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            // An unreadable or malformed file falls back to defaults and leaves BuildEnv as passed
            // in; the file itself is not rewritten.
            if (!success || config == null)
            {
                AppConfig = GetDefaultConfig();
            }
            else
            {
                AppConfig = config;
                // A file without a Logging section keeps its other settings and logs as by default.
                if (AppConfig.Logging == null) {
                    AppConfig.Logging = GetDefaultConfig().Logging;
                }
                // The file's environment replaces the caller's only when the override flag is set.
                if (AppConfig.EnableEnvironmentOverride) {
                    BuildEnv = AppConfig.BuildEnvironment;
                }
            }
        }

        private Config GetDefaultConfig()
        {
            // BuildEnvironment keeps its Production default here.
            return new Config
            {
                Logging = new LogConfig
                {
                    LogRootDirectory = DefaultLogPath,
                    LogOutputTemplate = "[{Timestamp:HH:mm:ss} {Level:u3}]" +
                                        "[{SourceContext}] {Message:lj}{NewLine}{Exception}"
                }
            };
        }
    }
}
