// Stand-in for Autodesk.Common.AResourcesControl (Manager, CultureManager) of the maker's resources
// control library: it picks the culture of an assembly's resources by language id or culture name.
// Language id 1 is English (en-US); other ids are Windows LCIDs.
using System;
using System.Globalization;
using System.Reflection;

namespace Autodesk.Common.AResourcesControl
{
    public partial class CultureManager
    {
        private readonly Assembly assembly;
        private readonly string cultureName;

        public CultureManager(Assembly mainAssembly, long language) : this(mainAssembly, Manager.GetCultureName(language)) { }

        public CultureManager(Assembly mainAssembly, string cultureInfoName)
        {
            assembly = mainAssembly;
            cultureName = cultureInfoName ?? "";
        }

        public long Language
        {
            get { return Manager.GetLanguage(cultureName); }
            set { }
        }

        /// <summary>The culture of the resources, or null when the name is no known culture.</summary>
        public CultureInfo Check()
        {
            try
            {
                return cultureName == "" ? null : CultureInfo.GetCultureInfo(cultureName);
            }
            catch (CultureNotFoundException)
            {
                return null;
            }
        }
    }

    public partial class Manager
    {
        private readonly Assembly assembly;
        private readonly string subPath;

        public Manager(Assembly mainAssembly, long language, string subPath)
        {
            assembly = mainAssembly;
            Language = language;
            this.subPath = subPath;
        }

        public long Language { get; set; }

        /// <summary>The language id of a culture name: 1 for en-US, else the culture's LCID (1 when unknown).</summary>
        public static long GetLanguage(string cultureInfoName)
        {
            if (string.IsNullOrEmpty(cultureInfoName) || cultureInfoName == "en-US") return 1;
            try { return CultureInfo.GetCultureInfo(cultureInfoName).LCID; }
            catch (CultureNotFoundException) { return 1; }
        }

        internal static string GetCultureName(long language)
        {
            if (language <= 1) return "en-US";
            try { return CultureInfo.GetCultureInfo((int)language).Name; }
            catch (ArgumentException) { return "en-US"; }
        }

        public CultureInfo Check()
        {
            return CultureInfo.GetCultureInfo(GetCultureName(Language));
        }
    }
}
