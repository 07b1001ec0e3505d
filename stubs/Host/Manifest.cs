// Stand-in for the host CAD program: reading an add-in manifest (*.addin):
// <RevitAddIns><AddIn Type="Application|Command|DBApplication"><Assembly/><FullClassName/><AddInId/><VendorId/><Name/></AddIn></RevitAddIns>
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Host
{
    public partial class AddInEntry
    {
        public string Type;
        public string AssemblyPath;
        public string FullClassName;
        public Guid AddInId;
        public string VendorId;
        public string Name;
        public string Text;
        public string ManifestPath;

        public override string ToString() => (Name ?? FullClassName) + " (" + FullClassName + ")";
    }

    public static partial class Manifest
    {
        /// <summary>The entries of a manifest; the Assembly path is taken relative to the manifest's folder.</summary>
        public static List<AddInEntry> Read(string path)
        {
            XDocument doc = XDocument.Load(path);
            if (doc.Root == null || doc.Root.Name.LocalName != "RevitAddIns")
                throw new FormatException("Not an add-in manifest: " + path);
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            List<AddInEntry> entries = new List<AddInEntry>();
            foreach (XElement e in doc.Root.Elements("AddIn"))
            {
                string type = (string)e.Attribute("Type");
                if (type != "Application" && type != "Command" && type != "DBApplication")
                    throw new FormatException("Unknown add-in type '" + type + "' in " + path);
                string assembly = Child(e, "Assembly") ?? throw new FormatException("No Assembly in " + path);
                string id = Child(e, "AddInId") ?? Child(e, "ClientId") ?? throw new FormatException("No AddInId in " + path);
                // Only these tags are read; other tags a host manifest can carry, such as
                // Description or VisibilityMode, are ignored here, unlike the host, which reads
                // them.
                entries.Add(new AddInEntry
                {
                    Type = type,
                    AssemblyPath = Path.IsPathRooted(assembly) ? assembly : Path.Combine(dir, assembly),
                    FullClassName = Child(e, "FullClassName") ?? throw new FormatException("No FullClassName in " + path),
                    AddInId = Guid.Parse(id),
                    VendorId = Child(e, "VendorId"),
                    Name = Child(e, "Name"),
                    Text = Child(e, "Text"),
                    AvailabilityClassName = Child(e, "AvailabilityClassName"),
                    ManifestPath = path,
                });
            }
            return entries;
        }

        private static string Child(XElement e, string name) => e.Element(name)?.Value.Trim();
    }
}
