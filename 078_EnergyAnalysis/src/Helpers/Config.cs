/*
 * Supplies the service URLs that the add-in calls, kept in one lazily built instance whose source
 * depends on whether AdWebServicesBase reports a staging server. Each read of instance asks for
 * that flag again and rebuilds the object whenever the flag differs from the one it was built
 * with. Callers should therefore read instance when they need a URL instead of holding on to the
 * object.
 */
using Autodesk.Revit;
using Autodesk.Revit.DB;
using System.Configuration;
using System.Reflection;

namespace EnergyAnalysis.Helpers
{
    public class Config
    {
        private static Config _Config;
        /// <summary>
        /// Remembers which source filled this object, so instance can tell when the staging flag
        /// has flipped since it was built.
        /// </summary>
        private bool m_isStagingServer = false;

        public string Insight360Url { get; private set; }
        public string SSOUrl { get; private set; }
        public string InsightXUrl { get; private set; }
        public string ForgeApiUrl { get; private set; }
        public string InsightForgeApiBasePath { get; private set; }

        public static Config instance
        {
            get 
            {
                AdWebServicesBase adWebServicesBase = AdWebServicesBase.GetInstance();
                bool isStagingServer = adWebServicesBase.IsUsingStagingServer();
                if (_Config == null || _Config.m_isStagingServer != isStagingServer)
                {
                    _Config = _ReadConfig(isStagingServer);
                }
                return _Config;
            }
        }

        private Config()
        {
        }

        private static Config _ReadConfig(bool isUsingStagingServer)
        {
            Config config = new Config();
            config.m_isStagingServer = isUsingStagingServer;

            if (isUsingStagingServer)
            {
                // Staging values come from the .config file beside this assembly's DLL (for X.dll,
                // the file X.dll.config), not from the host process's own configuration file.
                string filepath = config.GetType().Assembly.Location + ".config";
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = filepath;
                Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                // All five keys must be present in that file: an absent key makes Settings[...]
                // return null, and reading .Value then throws NullReferenceException out of
                // instance.
                config.Insight360Url = cfg.AppSettings.Settings["Insight360UrlStaging"].Value;
                config.SSOUrl = cfg.AppSettings.Settings["SSOUrlStaging"].Value;
                config.InsightXUrl = cfg.AppSettings.Settings["InsightXUrlStaging"].Value;
                config.ForgeApiUrl = cfg.AppSettings.Settings["ForgeApiStagingUrl"].Value;
                config.InsightForgeApiBasePath = cfg.AppSettings.Settings["InsightForgeApiBasePath"].Value;
            }
            else
            {
                // Non-staging values come from the generated Properties.Settings defaults, where
                // the API URL is stored under the name ForgAPIUrl.
                config.Insight360Url = Properties.Settings.Default.Insight360Url;
                config.SSOUrl = Properties.Settings.Default.SSOUrl;
                config.InsightXUrl = Properties.Settings.Default.InsightXUrl;
                config.ForgeApiUrl = Properties.Settings.Default.ForgAPIUrl;
                config.InsightForgeApiBasePath = Properties.Settings.Default.InsightForgeApiBasePath;
            }
            return config;
        }
    }
}
