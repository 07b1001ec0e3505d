using System.Configuration;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    /// <summary>
    /// RevitServerToolConfiguration class. This holds the config 
    /// data for this project in the App.config file.
    /// </summary>
    internal class RevitServerToolConfiguration : ConfigurationSection
    {
        [ConfigurationProperty("AppDataFolder", IsRequired = true)]
        public string AppDataFolder
        {
            get { return (string)this["AppDataFolder"]; }
            set { this["AppDataFolder"] = value; }
        }
    }
}
