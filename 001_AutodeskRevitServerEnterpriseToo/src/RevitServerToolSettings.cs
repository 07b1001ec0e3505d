using System.Configuration;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    /// <summary>
    /// Methods and properties to access stored settings in a RevitServerTool project's App.Config file.
    /// </summary>
    public class RevitServerToolSettings
    {

        #region private Fields

        private RevitServerToolConfiguration m_serviceConfig;

        #endregion

        #region constructor

        /// <summary>
        /// Represents an instance of the RevitServerToolSettings class
        /// </summary>
        public RevitServerToolSettings()
        {
            this.AppDataFolder = this.ServiceConfig.AppDataFolder;
        }

        #endregion

        private RevitServerToolConfiguration ServiceConfig
        {
            get
            {
                if (this.m_serviceConfig == null)
                {
                    string configName = "RevitServerToolConfiguration";
                    // The section is refreshed so the file on disk is read rather than a cached
                    // copy.
                    ConfigurationManager.RefreshSection(configName);
                    this.m_serviceConfig = (RevitServerToolConfiguration)ConfigurationManager.GetSection(configName);
                    if (this.m_serviceConfig == null)
                    {
                        throw new ConfigurationErrorsException(configName + " section not found in application config file");
                    }
                }
                return this.m_serviceConfig;
            }
        }

        #region public Properties

        /// <summary>
        /// Represents the value of the AppDataFolder parameter in the  
        /// App.Config XML
        /// </summary>
        public string AppDataFolder { get; private set; }

        #endregion
    }
}
