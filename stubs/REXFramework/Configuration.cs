// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): REXConfiguration (the
// engine's version and product configuration read from REXConfiguration.xml beside the calling assembly) and
// REXAssemblies (resolves engine assemblies from the caller's folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Autodesk.REX.Framework
{
    public partial class REXConfigurationProduct
    {
        public string Platform;
        public string Versions;
        public string ProgId;
        public string Connection;
    }

    public partial class REXConfigurationControl
    {
        public string VersionName = "";
        public string CompatibileVersionName = "";
        public Dictionary<string, REXConfigurationProduct> Products = new Dictionary<string, REXConfigurationProduct>();
    }

    public static partial class REXConfiguration
    {
        public const string FileName = "REXConfiguration.xml";
        public static REXConfigurationControl Control { get; private set; } = new REXConfigurationControl();

        /// <summary>
        /// Reads REXConfiguration.xml beside the assembly:
        /// &lt;Configuration VersionName="" CompatibileVersionName=""&gt;&lt;Product Name="" Platform="" Versions="" ProgId="" Connection=""/&gt;.
        /// Without the file the control stays empty.
        /// </summary>
        public static void Initialize(Assembly assembly)
        {
            REXConfigurationControl control = new REXConfigurationControl();
            string file = Path.Combine(Path.GetDirectoryName(assembly.Location), FileName);
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement root = doc.DocumentElement;
                control.VersionName = root.GetAttribute("VersionName");
                control.CompatibileVersionName = root.GetAttribute("CompatibileVersionName");
                foreach (XmlElement p in root.GetElementsByTagName("Product"))
                    control.Products[p.GetAttribute("Name").ToLower()] = new REXConfigurationProduct
                    {
                        Platform = p.GetAttribute("Platform"), Versions = p.GetAttribute("Versions"),
                        ProgId = p.GetAttribute("ProgId"), Connection = p.GetAttribute("Connection")
                    };
            }
            Control = control;
        }
    }

    public static partial class REXAssemblies
    {
        /// <summary>Loads the requested assembly from the caller's folder or the engine root, or gives null.</summary>
        public static Assembly Resolve(object sender, ResolveEventArgs args, string versionName, Assembly caller)
        {
            string name = new AssemblyName(args.Name).Name + ".dll";
            foreach (string folder in new[] { Path.GetDirectoryName(caller.Location), REXEnvironment.RootFolder })
            {
                string file = Path.Combine(folder, name);
                if (File.Exists(file)) return Assembly.LoadFrom(file);
            }
            return null;
        }
    }
}
