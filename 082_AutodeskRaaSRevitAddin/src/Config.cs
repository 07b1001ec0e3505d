/*
 * Resolves the add-in's settings by reading keys from the appSettings section of the add-in
 * assembly's own .config file. When a key is absent or blank, it falls back to built-in constants.
 * Every property getter reopens that configuration through CurrentConfig and getAppSettingValue,
 * so nothing is cached and edits to the file are seen on the next read. The class also decides
 * whether this build of the add-in has been run before, using a stamp file under local application
 * data. It maps the Revit language number stored in LanguageType to a language code.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace Autodesk.RaaS.RevitAddin
{
    static class Config
    {
        /// <summary>
        /// Built-in values returned when the matching appSettings key is missing, empty or
        /// whitespace only.
        /// </summary>
        const string ServiceUrl_PRO = "https://render-service.example";
        const string StorageLocation_PRO = "https://storage-api.example";
        const string WebSiteUrl_PRO = "https://rendering-site.example";
        const string AccountUrl_PRO = "https://accounts.example";
        /// <summary>
        /// The unit is seconds; DftTimeout returns this when no DefaultTimeout setting is present.
        /// </summary>
        const int Default_Timeout = 10 * 60; // 10 Min
    
        internal static string ServiceUrl
        {
            get
            {
                string value = getAppSettingValue("RenderServiceUrl");
                // Whitespace-only values count as unset, so a key stored as a single space still
                // yields the built-in value.
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = ServiceUrl_PRO;
                }
                return value;
            }
        }
        internal static string WebSiteUrl
        {
            get
            {
                string value = getAppSettingValue("NeonWebSiteUrl");
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = WebSiteUrl_PRO;
                }
                return value;
            }
        }
        internal static int DftTimeout
        {
            get
            {
                int timeout = Default_Timeout;
                string value = getAppSettingValue("DefaultTimeout");
                // A present, non-blank DefaultTimeout is parsed as a whole number of seconds and
                // replaces the default.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    int.TryParse(value, out timeout);
                }
                return timeout;
            }
        }
        internal static string AccountUrl
        {
            get
            {
                string value = getAppSettingValue("AccountUrl");
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = AccountUrl_PRO;
                }
                return value;
            }
        }
        internal static bool DeployForProduction
        {
            get
            {
                string value = getAppSettingValue("DeployForProduction");
                // Only the exact string "0" selects non-production; a missing key, an empty value,
                // "false" or any other text all return true.
                if (value != null && value == "0")
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Returns true when the add-in should be treated as running for the first time, and passes
        /// back the stamp path whose existence marks it as seen. The stamp is named after the
        /// last-write tick count of the executing assembly, so replacing the add-in DLL with a
        /// newer file produces a new name and the check reports a first run again.
        /// </summary>
        internal static bool CheckFirstExperience(out string appStampFile)
        {
            string myAppdataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string raasSubFolder = Path.Combine(myAppdataFolder, "RaaSForRevitAddin");
            try
            {
                if (!Directory.Exists(raasSubFolder))
                {
                    Directory.CreateDirectory(raasSubFolder);
                }
            }
            catch(Exception)
            {
                // If the folder cannot be created there is nowhere to keep a stamp, so the result
                // is a first run with a null path, which the caller has to cope with.
                appStampFile = null;
                return true;
            }

            string thisAssemblyPath = Assembly.GetExecutingAssembly().Location;
            long ticks = File.GetLastWriteTime(thisAssemblyPath).Ticks;
            appStampFile = Path.Combine(raasSubFolder, ticks.ToString());
            if (File.Exists(appStampFile))
            {
                return false; //not the first experience
            }
            else
            {
                return true; //the first experience
            }
        }
        /// <summary>
        /// Holds Revit's language as an integer; EApplication.OnStartup sets it from the
        /// application language at startup.
        /// </summary>
        internal static int LanguageType { get; set; }
        internal static string GetLanguage()
        {
            string[] LanguageName = {
                                        "en-us",  //LanguageType.English_USA
                                        "de",     //LanguageType.German
                                        "es",     //LanguageType.Spanish
                                        "fr",     //LanguageType.French
                                        "it",     //LanguageType.Italian
                                        "nl",     //LanguageType.Dutch
                                        "zh-cn",  //LanguageType.Chinese_Simplified
                                        "zh-tw",     //LanguageType.Chinese_Traditional
                                        "ja",     //LanguageType.Japanese
                                        "ko",     //LanguageType.Korean
                                        "ru",     //LanguageType.Russian
                                        "cs",     //LanguageType.Czech
                                        "pl",     //LanguageType.Polish
                                        "hu",     //LanguageType.Hungarian
                                        "pt-br",     //LanguageType.Brazilian_Portuguese
                                    };
            // Indexes outside 0 to 14, the bounds of the 15-entry table, fall back to "en-us"; for
            // example, 6 returns "zh-cn" and 20 returns "en-us".
            if (Config.LanguageType < 0 || Config.LanguageType > 14)
            {
                return LanguageName[0];
            }
            return LanguageName[Config.LanguageType];
        }
        /// <summary>
        /// Opens the configuration that belongs to the add-in assembly's path, not the host
        /// program's, and does so anew on each access.
        /// </summary>
        static System.Configuration.Configuration CurrentConfig
        {
            get
            {
                string thisAssemblyPath = Assembly.GetExecutingAssembly().Location;
                return ConfigurationManager.OpenExeConfiguration(thisAssemblyPath);
            }
        }
        static private string getAppSettingValue(string key)
        {
            KeyValueConfigurationElement element = CurrentConfig.AppSettings.Settings[key];
            // Returns null when the key is absent, which every caller treats as an unset value.
            return element != null ? element.Value : null;
        }
    }
}
