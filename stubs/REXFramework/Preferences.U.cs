// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): the contracts of the
// preferences component (units, regional settings, catalogues of databases, their dialogs' events),
// the environment's regional list, and the product's regional-settings service (database paths).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace Autodesk.REX.Framework
{
    public partial interface IREXPreferences
    {
        IREXUnits Units();
    }

    public partial interface IREXPreferences2
    {
        IREXRegionalSettings RegionalSettings { get; }
    }

    /// <summary>Unit conversion between base, display and interface units of a category.</summary>
    public partial interface IREXUnits
    {
        double Base(double DisplayValue, string CategoryName);
        double Base(double InterfaceValue, string CategoryName, string InterfaceName);
        double Display(double BaseValue, string CategoryName);
        double Interface(double BaseValue, string CategoryName, string InterfaceName);
        double Calculate(double Value, double Power, string CategoryName, string FromDefinition, string ToDefinition);
        string DisplayName(string CategoryName);
        string BaseName(string CategoryName);
        string FormatDisplayValue(string CategoryName, double Value);
        REXUnitsSystemType UnitsSystem { get; set; }
    }

    public partial interface IREXUnits2 : IREXUnits
    {
        bool SetCategories(string InterfaceName);
        string GetExternalUnitId(string CategoryName);
        event REXUnitsCategorySettingsHandler CategoryEventHandler;
    }

    public partial class REXUnitsSettings
    {
        public bool Exponential;
    }

    public delegate void REXUnitsCategorySettingsHandler(object sender, ref REXUnitsCategorySettingsEventArgs e);

    public partial class REXUnitsCategorySettingsEventArgs : EventArgs
    {
        public object ExternalUnitId;
        public string Name;
        public bool Exponential;
        public double Precision;
        public REXUnitsDisplayTypes DisplayType;
        public REXUnitsSystemType DisplaySystem;
        public string Definition;
        public Dictionary<string, object> Data = new Dictionary<string, object>();
    }

    public partial interface IREXRegionalSettings
    {
        IREXRegionalSettingsForm Form { get; }
        REXCatalogues Catalogues { get; }
        REXRegional Selected { get; }
        List<REXRegional> Regionals { get; }
        bool Load(string FullPath);
        bool Save(string FullPath);
        bool LoadDefaults();
        bool SaveDefaults();
    }

    public partial interface IREXRegionalSettings2 : IREXRegionalSettings { }
    public partial interface IREXRegionalSettings3 : IREXRegionalSettings2 { }

    public delegate void REXRegionalSettingsFormEventHandler(object sender, REXRegionalSettingsFormEventArgs e);

    public partial class REXRegionalSettingsFormEventArgs : EventArgs
    {
        public string Name;
        public object Object;
        public REXDialogResult DialogResult;
    }

    public partial interface IREXRegionalSettingsForm
    {
        event REXRegionalSettingsFormEventHandler Event;
        REXDialogResult ShowDialog(object ParentWindow);
        REXDialogResult ShowDialog();
    }

    public partial interface IREXRegionalSettingsCatalogueControl
    {
        event REXRegionalSettingsCatalogueControlEvent Event;
        List<REXDatabase> GetDatabases();
    }

    public delegate void REXRegionalSettingsCatalogueControlEvent(object sender, REXRegionalSettingsCatalogueControlEventArgs e);

    public partial class REXRegionalSettingsCatalogueControlEventArgs : EventArgs
    {
        public enum EventType
        {
            DATABASE_ADD, DATABASE_DELETE_SELECTED, DATABASE_SET_CURRENT, DATABASE_UP, DATABASE_DOWN, DATABASE_SELECTION_CHANGED
        }

        public REXRegionalSettingsCatalogueControlEventArgs(EventType type, object data) { Type = type; Data = data; }
        public EventType Type;
        public object Data;
    }

    /// <summary>Dynamic model update settings: on/off globally and per module.</summary>
    public partial class REXDMUData
    {
        public Dictionary<string, bool> Modules;
        public bool Global;
    }

    public partial interface IREXDynamicUpdateManager
    {
        Dictionary<string, bool> GetDynamicUpdateSettings(out bool Global);
        void SetDynamicUpdateSettings(Dictionary<string, bool> Modules, bool Global);
        Dictionary<string, string> UpdaterModules { get; }
    }

    /// <summary>A region the engine knows (culture name, country and its number).</summary>
    public partial class REXRegional
    {
        public string Name = "";
        public string Country = "";
        public int CountryCode;
    }

    /// <summary>One database of a catalogue.</summary>
    public partial class REXDatabase
    {
        public REXDatabase() { }
        public REXDatabase(REXDatabase source)
        {
            Name = source.Name; FullName = source.FullName; Description = source.Description; FullPath = source.FullPath;
            IsUser = source.IsUser; Selected = source.Selected; Related = source.Related;
            Regions = source.Regions == null ? null : new List<string>(source.Regions);
        }

        public string Name = "";
        public string FullName = "";
        public string Description = "";
        public string FullPath = "";
        public bool IsUser;
        public bool Selected;
        /// <summary>The regions the database is for; null for every region.</summary>
        public List<string> Regions;
        public REXDatabase Related;
    }

    public partial class REXDatabases : List<REXDatabase>
    {
        /// <summary>The first database of that name, or null.</summary>
        public REXDatabase this[string Name] { get { return GetByNameOne(Name); } }

        public REXDatabase GetByNameOne(string Name)
        {
            return Find(db => db.Name == Name);
        }

        public List<REXDatabase> GetByName(string Name)
        {
            return FindAll(db => db.Name == Name);
        }

        /// <summary>The databases for a region: those listing it and those for every region; none for no region.</summary>
        public List<REXDatabase> GetByRegion(string Region)
        {
            if (string.IsNullOrEmpty(Region)) return new List<REXDatabase>();
            return FindAll(db => db.Regions == null || db.Regions.Contains(Region));
        }
    }

    public partial class REXCatalogue
    {
        public string Name = "";
        public string Description = "";
        public string FullPath = "";
        public bool Visible = true;
        public bool UseCertificatedFamilies;
        public bool UserDatabases;
        public REXCatalogue Related;
        public REXCatalogues Catalogues;
        public REXDatabases Databases = new REXDatabases();
    }

    public partial class REXCatalogues : IEnumerable<REXCatalogue>
    {
        public enum KnownNames { Regionals, Modules, Docs, Temp, Sections, Materials, Holes, Welds, Raw }

        private readonly List<REXCatalogue> list = new List<REXCatalogue>();

        /// <summary>The regional settings object that owns the catalogues.</summary>
        public object Settings;
        /// <summary>The folder of the user's own databases.</summary>
        public string UserFullPath = "";

        public REXCatalogue this[string Name] { get { return list.Find(c => c.Name == Name); } }

        public REXCatalogue GetOne(KnownNames Name) { return this[Name.ToString()]; }

        public void Add(REXCatalogue Catalogue) { Catalogue.Catalogues = this; list.Add(Catalogue); }

        public void Clear() { list.Clear(); }

        public int Count { get { return list.Count; } }

        public IEnumerator<REXCatalogue> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public partial class REXEnvironmentSettings
    {
        public List<REXRegional> Regionals = new List<REXRegional>();
    }

    public partial class REXEnvironment
    {
        private REXEnvironmentSettings settings;

        public REXEnvironmentSettings Settings
        {
            get { if (settings == null) LoadSettings(); return settings; }
        }

        public void LoadSettings() { LoadSettings(false); }

        /// <summary>
        /// The regions come from Settings/regionals.xml (&lt;regional name="en-US" country="United States"
        /// code="1"/&gt;); without the file the engine knows the region of its culture only.
        /// </summary>
        public void LoadSettings(bool Reload)
        {
            if (settings != null && !Reload) return;
            settings = new REXEnvironmentSettings();
            string file = Path.Combine(GetPath(PathType.eSETTINGS), "regionals.xml");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement e in doc.GetElementsByTagName("regional"))
                {
                    int code;
                    int.TryParse(e.GetAttribute("code"), out code);
                    settings.Regionals.Add(new REXRegional { Name = e.GetAttribute("name"), Country = e.GetAttribute("country"), CountryCode = code });
                }
            }
            if (settings.Regionals.Count == 0)
            {
                string culture = GetCultureInfo();
                string country = culture;
                try { country = new RegionInfo(culture).EnglishName; } catch (ArgumentException) { }
                settings.Regionals.Add(new REXRegional { Name = culture, Country = country });
            }
        }
    }

    /// <summary>The product's regional-settings service: where catalogue databases live, which files are databases.</summary>
    public partial interface IREXLocalRegionalSettings2
    {
        bool ValidateDataBase(REXDatabase Database, REXCatalogue Catalogue);
        void SetDataBasePath(REXCatalogue Catalogue);
        void SetDataBasePath(REXCatalogues Catalogues);
        void SetDataBasePath(REXDatabase Database);
    }

    public partial interface IREXLocalCommon
    {
        object RegionalSettings { get; }
    }
}

namespace REX.Common
{
    using Autodesk.REX.Framework;

    public partial class REXLocalCommon
    {
        private static readonly REXLocalRegionalSettings regionalSettings = new REXLocalRegionalSettings();
        public object RegionalSettings { get { return regionalSettings; } }
    }

    /// <summary>
    /// Database paths under the engine's data folder: a catalogue's system path (relative, "\" or "/"
    /// separated) is made absolute there, a database's file is &lt;path&gt;/&lt;name&gt;.xml, the user's
    /// databases are in the user folder's Databases. A user database is valid when its file is an XML
    /// document whose root names the catalogue (&lt;database catalogue="Regionals"&gt;) or names none.
    /// </summary>
    public partial class REXLocalRegionalSettings : IREXLocalRegionalSettings2
    {
        private static REXEnvironment Env { get { return REXEnvironment.Current ?? new REXEnvironment(""); } }

        private static string Absolute(string path)
        {
            if (string.IsNullOrEmpty(path)) return Env.GetPath(REXEnvironment.PathType.Data);
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            return Path.IsPathRooted(path) ? path : Path.Combine(Env.GetPath(REXEnvironment.PathType.Data), path);
        }

        public void SetDataBasePath(REXCatalogue Catalogue) { Catalogue.FullPath = Absolute(Catalogue.FullPath); }

        public void SetDataBasePath(REXCatalogues Catalogues)
        {
            Catalogues.UserFullPath = Path.Combine(Env.GetUserLocation(true, false), "Databases");
        }

        public void SetDataBasePath(REXDatabase Database)
        {
            Database.FullPath = Path.Combine(Absolute(Database.FullPath), Database.Name + ".xml");
        }

        public bool ValidateDataBase(REXDatabase Database, REXCatalogue Catalogue)
        {
            if (Catalogue == null || Database == null || !File.Exists(Database.FullPath)) return false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Database.FullPath);
                string catalogue = doc.DocumentElement.GetAttribute("catalogue");
                return catalogue == "" || string.Equals(catalogue, Catalogue.Name, StringComparison.OrdinalIgnoreCase);
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
