namespace SiteLinkerUI.Properties
{
    /// <summary>
    /// The user's settings of the link dialog: the drive folder browsed last.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string LastPath
        {
            get { return (string)this["LastPath"]; }
            set { this["LastPath"] = value; }
        }
    }
}
