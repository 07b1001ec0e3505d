// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): REXEnvironment, the engine's
// folders, settings and culture for one product version, and the loading of the engine components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Autodesk.REX.Framework
{
    public partial class REXEnvironment
    {
        public enum PathType
        {
            ROOT, Root, REX, Engine, SysVersion,
            REX_PATH_PRODUCT, ModulesCatalogue,
            Data, Help, Sources, eRESOURCES, eSETTINGS, DedicatedFolders,
            User, ClientData, APPSERVREMOVE,
            COMMON, pt_global, pt_local, pt_shared_local, RegionalsCatalogue
        }

        /// <summary>The three engine components LoadEngine creates: assembly name and type name.</summary>
        public static readonly string[] SystemComponent = { "REX.Engine", "REX.Engine.REXSystem" };
        public static readonly string[] PreferencesComponent = { "REX.Preferences", "REX.Preferences.REXPreferences" };
        public static readonly string[] ManagerComponent = { "REX.Manager", "REX.Manager.Manager" };

        /// <summary>The environment created last.</summary>
        public static REXEnvironment Current { get; private set; }

        /// <summary>The engine root: the REX_ROOT environment variable, else the folder of this assembly.</summary>
        public static string RootFolder
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("REX_ROOT");
                if (!string.IsNullOrEmpty(root)) return root;
                return Path.GetDirectoryName(typeof(REXEnvironment).Assembly.Location);
            }
        }

        private readonly string versionName;
        private string cultureName;

        public REXEnvironment(string versionName)
        {
            this.versionName = versionName ?? "";
            Current = this;
        }

        public string GetVersionName() { return versionName; }

        public string GetEngineVersion()
        {
            return typeof(REXEnvironment).Assembly.GetName().Version.ToString();
        }

        public string GetPath(PathType type)
        {
            string root = RootFolder;
            switch (type)
            {
                case PathType.REX_PATH_PRODUCT:
                case PathType.ModulesCatalogue: return Path.Combine(root, "Modules");
                case PathType.Data: return Path.Combine(root, "Data");
                case PathType.Help: return Path.Combine(root, "Help");
                case PathType.Sources: return Path.Combine(root, "Sources");
                case PathType.eRESOURCES: return Path.Combine(root, "Resources");
                case PathType.eSETTINGS:
                case PathType.DedicatedFolders: return Path.Combine(root, "Settings");
                case PathType.User:
                case PathType.ClientData: return GetUserLocation(true, false);
                case PathType.APPSERVREMOVE: return root + Path.DirectorySeparatorChar;
                case PathType.COMMON:
                case PathType.pt_global:
                case PathType.pt_local:
                case PathType.pt_shared_local:
                case PathType.RegionalsCatalogue: return GetCommonDataLocation(true, false);
                default: return root;
            }
        }

        public string GetPath(PathType type, string name)
        {
            string path = GetPath(type);
            return string.IsNullOrEmpty(name) ? path : Path.Combine(path, name);
        }

        /// <summary>The folder of one module: its own folder under the given kind of path.</summary>
        public string GetModulePath(PathType type, string name)
        {
            if (type == PathType.REX || type == PathType.ROOT || type == PathType.Root || type == PathType.Engine) type = PathType.REX_PATH_PRODUCT;
            return GetPath(type, name);
        }

        /// <summary>Module name to module folder, for every folder under the modules path.</summary>
        public Dictionary<string, string> GetAllModulesList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            string modules = GetPath(PathType.REX_PATH_PRODUCT);
            if (Directory.Exists(modules))
                foreach (string dir in Directory.GetDirectories(modules)) list[Path.GetFileName(dir)] = dir;
            return list;
        }

        public string GetUserLocation(bool version, bool resources)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "REX");
            if (version) path = Path.Combine(path, versionName);
            if (resources) path = Path.Combine(path, GetResourcesName());
            return path;
        }

        public string GetUserLocationModules(bool resources)
        {
            return Path.Combine(GetUserLocation(true, resources), "Modules");
        }

        public string GetCommonDataLocation(bool version, bool resources)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "REX");
            if (version) path = Path.Combine(path, versionName);
            if (resources) path = Path.Combine(path, GetResourcesName());
            return path;
        }

        public string GetDocumentsLocation()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>The culture the engine runs in: the one set, else the current UI culture.</summary>
        public string GetCultureInfo()
        {
            if (!string.IsNullOrEmpty(cultureName)) return cultureName;
            string name = CultureInfo.CurrentUICulture.Name;
            return string.IsNullOrEmpty(name) ? "en-US" : name;
        }

        public void SetCultureInfo(string name)
        {
            cultureName = name;
        }

        /// <summary>The resources (language) folder name: the culture's three-letter Windows name.</summary>
        public string GetResourcesName()
        {
            try { return new CultureInfo(GetCultureInfo()).ThreeLetterWindowsLanguageName; }
            catch (ArgumentException) { return "ENU"; }
        }

        /// <summary>
        /// Creates the engine components in the context: the system (REX.Engine), then the preferences
        /// (REX.Preferences) bound to the system, then the manager (REX.Manager). Gives false when the
        /// system or the preferences can't be created.
        /// </summary>
        public bool LoadEngine(ref REXContext context)
        {
            if (context == null) context = new REXContext();
            if (string.IsNullOrEmpty(context.Product.VersionName)) context.Product.VersionName = versionName;
            if (string.IsNullOrEmpty(context.Control.CultureInfoName)) context.Control.CultureInfoName = GetCultureInfo();

            IREXSystem system = context.Engine.System ?? CreateComponent(SystemComponent) as IREXSystem;
            if (system == null) return false;
            system.Context = context;
            context.Engine.System = system;

            IREXPreferences preferences = context.Engine.Preferences ?? CreateComponent(PreferencesComponent) as IREXPreferences;
            if (preferences == null) return false;
            preferences.System = system;
            context.Engine.Preferences = preferences;

            if (context.Engine.Manager == null) context.Engine.Manager = CreateComponent(ManagerComponent) as IREXManager;
            return true;
        }

        /// <summary>
        /// Fills the product section of the context from the product's data file
        /// (Data/&lt;product&gt;/product.xml: &lt;Item Name="..." Value="..."/&gt; elements).
        /// </summary>
        public bool LoadProduct(ref REXContext context)
        {
            if (context == null) context = new REXContext();
            string file = Path.Combine(GetPath(PathType.Data, context.Product.Type.ToString().ToLower()), "product.xml");
            if (!File.Exists(file)) return false;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(file);
            foreach (System.Xml.XmlElement item in doc.GetElementsByTagName("Item"))
                context.Product.Data[item.GetAttribute("Name")] = item.GetAttribute("Value");
            return true;
        }

        private static object CreateComponent(string[] component)
        {
            Assembly assembly = null;
            try { assembly = Assembly.Load(component[0]); }
            catch (Exception)
            {
                string file = Path.Combine(RootFolder, component[0] + ".dll");
                if (File.Exists(file)) assembly = Assembly.LoadFrom(file);
            }
            if (assembly == null) return null;
            Type type = assembly.GetType(component[1]);
            return type == null ? null : Activator.CreateInstance(type);
        }

        /// <summary>A value under the engine's registry key (HKCU\Software\REX\&lt;version&gt;).</summary>
        public object GetRegistryData(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GetEngineKey()))
                return key == null ? null : key.GetValue(name);
        }

        public void SetRegistryData(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GetEngineKey()))
                key.SetValue(name, value);
        }

        public string GetEngineKey()
        {
            return @"Software\REX\" + versionName;
        }

        /// <summary>Writes the message to the engine's log file in the user folder.</summary>
        public static void ShowLogDialog(string message)
        {
            string folder = Current != null ? Current.GetUserLocation(true, false) : Path.GetTempPath();
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "log.txt"), message + Environment.NewLine);
        }
    }
}
