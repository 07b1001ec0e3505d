// Stand-in for the maker's resources-control library (Autodesk.Common.AResourcesControl): picks the
// language resources of an assembly by numeric language id or culture name.
using System;
using System.Globalization;
using System.Reflection;

namespace Autodesk.Common.AResourcesControl
{
    /// <summary>Language resources of an assembly (in a resources sub-path), chosen by language id (1 = English).</summary>
    public partial class Manager
    {
        private long language;

        public Manager(Assembly assembly, long language, string subPath)
        {
            Assembly = assembly;
            SubPath = subPath;
            Language = language;
        }

        protected Manager(Assembly assembly, string cultureInfoName)
        {
            Assembly = assembly;
            SetCulture(cultureInfoName);
        }

        public Assembly Assembly { get; private set; }
        public string SubPath { get; private set; }
        public CultureInfo Culture { get; private set; }

        public long Language
        {
            get { return language; }
            set { language = value; SetCulture(CultureOf(value)); }
        }

        /// <summary>The culture when the assembly has resources for it (its neutral ones count for English), else null.</summary>
        public object Check()
        {
            if (Culture == null || Assembly == null) return null;
            if (Culture.TwoLetterISOLanguageName == "en" || Culture.Name == "") return Culture;
            try { Assembly.GetSatelliteAssembly(Culture); return Culture; }
            catch (Exception) { return null; }
        }

        /// <summary>The three-letter Windows language name of a culture (ENU for an unknown one).</summary>
        public static string GetLanguage(string cultureInfoName)
        {
            try { return new CultureInfo(cultureInfoName ?? "en-US").ThreeLetterWindowsLanguageName; }
            catch (CultureNotFoundException) { return "ENU"; }
        }

        /// <summary>Language ids are Windows LCIDs, with 1 meaning English.</summary>
        protected static string CultureOf(long language)
        {
            if (language <= 1) return "en-US";
            try { return new CultureInfo((int)language).Name; }
            catch (Exception) { return "en-US"; }
        }

        private void SetCulture(string name)
        {
            try { Culture = new CultureInfo(name ?? ""); }
            catch (CultureNotFoundException) { Culture = null; }
        }
    }

    /// <summary>Language resources of an assembly chosen by culture name or language id.</summary>
    public partial class CultureManager : Manager
    {
        public CultureManager(Assembly assembly, long language) : base(assembly, CultureOf(language)) { }

        public CultureManager(Assembly assembly, string cultureInfoName) : base(assembly, cultureInfoName) { }
    }
}
