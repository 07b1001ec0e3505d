/*
 * Reads an optional page path from the running executable's own .config file, once per process,
 * through a lazily created singleton. Initialize must run before PagePath is read; otherwise
 * PagePath stays null, as it also does when the setting is missing, empty or unreadable.
 */
using System.Configuration;
using System.Diagnostics;

namespace Autodesk.CoordinationModelDB
{
    public class ConfigurationHelper
    {
        private static ConfigurationHelper _Instance = null;
        private bool _bInitialized = false;

        public static ConfigurationHelper Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ConfigurationHelper();
                }
                return _Instance;
            }
        }

        public string PagePath { get; internal set; }

        #region Constructor
        private ConfigurationHelper()
        {
        }
        #endregion

        public void Initialize()
        {
            if(!_bInitialized)
            {
                try
                {
                    // The path follows the process's main module, so inside a host such as
                    // Host.exe the file read is Host.exe.config, not one beside this assembly.
                    string strAddIn = Process.GetCurrentProcess().MainModule.FileName;
                    string strConf = strAddIn + ".config";

                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = strConf;

                    var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // A missing key makes the indexer return null, so .Value throws and the catch
                    // leaves PagePath unset.
                    string strPagePath = config.AppSettings.Settings["CloudCoordinationModelPagePath"].Value;

                    if (!string.IsNullOrEmpty(strPagePath))
                    {
                        PagePath = strPagePath;
                    }
                }
                catch(System.Exception)
                {

                }

                // Set even after a failure, so later calls never retry the read.
                _bInitialized = true;
            }
        }
    }
}
