// Stand-in for the maker's scene-package (SPD) file writer (Autodesk.Revit.DB.SPD.SPDFile, SPDBlock) that the
// scene exporter (part 018) writes with. The stand-in writes the package as plain XML: one <block type name>
// per block with its <param>, <link> and <binary> entries, and keeps the binary data (meshes, blobs, textures)
// as files in the folder "<package>.data" beside it. Block names are unique in a package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Autodesk.Revit.DB.SPD
{
    public class SPDFile
    {
        private readonly string m_path;
        private readonly string m_dataFolder;
        private readonly XmlDocument m_xml = new XmlDocument();
        private readonly Dictionary<string, SPDBlock> m_blocks = new Dictionary<string, SPDBlock>(StringComparer.Ordinal);
        private bool m_closed;

        private SPDFile(string path)
        {
            m_path = path;
            m_dataFolder = path + ".data";
            m_xml.AppendChild(m_xml.CreateElement("spd"));
        }

        /// <summary>Starts a package at the path (its folder must exist); msg tells what was done.</summary>
        public static SPDFile Create(string fileName, string libraryFolder, ref string msg)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(folder)) throw new DirectoryNotFoundException("The package's folder does not exist: " + folder);
            msg = "SPD package started: " + fileName;
            return new SPDFile(fileName);
        }

        internal XmlDocument Xml => m_xml;
        internal string DataFolder => m_dataFolder;

        public bool BlockExists(string name) => m_blocks.ContainsKey(name);

        public SPDBlock AddBlock(string type, string name)
        {
            if (m_closed) throw new InvalidOperationException("The package is closed.");
            if (m_blocks.ContainsKey(name)) throw new InvalidOperationException("A block of this name exists: " + name);
            XmlElement e = m_xml.CreateElement("block");
            e.SetAttribute("type", type);
            e.SetAttribute("name", name);
            m_xml.DocumentElement.AppendChild(e);
            SPDBlock block = new SPDBlock(this, e);
            m_blocks.Add(name, block);
            return block;
        }

        /// <summary>Copies a file into the package's data; returns its name there. A missing file throws.</summary>
        public string AddBinaryData(string sourcePath, string name)
        {
            if (!File.Exists(sourcePath)) throw new FileNotFoundException("No such file to add to the package.", sourcePath);
            string stored = Path.GetFileName(name);
            Directory.CreateDirectory(m_dataFolder);
            File.Copy(sourcePath, Path.Combine(m_dataFolder, stored), true);
            return stored;
        }

        internal void WriteData(string name, byte[] data)
        {
            Directory.CreateDirectory(m_dataFolder);
            File.WriteAllBytes(Path.Combine(m_dataFolder, Path.GetFileName(name)), data);
        }

        /// <summary>Writes the package file.</summary>
        public void CloseFile()
        {
            if (m_closed) return;
            m_xml.Save(m_path);
            m_closed = true;
        }
    }

    public class SPDBlock
    {
        private readonly SPDFile m_file;
        private readonly XmlElement m_element;

        internal SPDBlock(SPDFile file, XmlElement element) { m_file = file; m_element = element; }

        private XmlElement Add(string kind, params string[] attributes)
        {
            XmlElement e = m_file.Xml.CreateElement(kind);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
                if (!string.IsNullOrEmpty(attributes[i + 1])) e.SetAttribute(attributes[i], attributes[i + 1]);
            m_element.AppendChild(e);
            return e;
        }

        public void AddExtraAttribute(string name, string value) => m_element.SetAttribute(name, value);

        public void AddParameter(string name, int value) => Add("param", "name", name, "type", "int", "value", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public void AddParameter(string name, float value) => Add("param", "name", name, "type", "float", "value", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public void AddParameter(string name, string value) => Add("param", "name", name, "type", "string", "value", value);
        public void AddParameter(string name, string type, string value, string unit) => Add("param", "name", name, "type", type, "value", value, "unit", unit);

        public void AddLink(string name, string target) => Add("link", "name", name, "target", target);
        public void AddLink(string name, string target, string library) => Add("link", "name", name, "target", target, "library", library);
        public void AddLinkWithTag(string name, string target, string tag) => Add("link", "name", name, "target", target, "tag", tag);

        public void AddBinaryLink(string name, string file, string library) => Add("binary", "name", name, "file", file, "library", library);

        /// <summary>Links data copied from memory into the package's data under the file name.</summary>
        public void AddBinaryLinkWithData(string name, string file, IntPtr data, int length)
        {
            byte[] bytes = new byte[length];
            if (length > 0) Marshal.Copy(data, bytes, 0, length);
            m_file.WriteData(file, bytes);
            Add("binary", "name", name, "file", Path.GetFileName(file), "size", length.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>Links a file's data copied into the package; the source file must exist.</summary>
        public void AddBinaryLinkWithData(string name, string file, string sourcePath)
        {
            string stored = m_file.AddBinaryData(sourcePath, file);
            Add("binary", "name", name, "file", stored);
        }
    }
}

// The cloud rendering library's namespaces that the exporter's files import; it uses no type of them.
namespace Autodesk.Revit.CloudRendering.SPD.Enum { internal static class Namespace { } }
namespace Autodesk.Revit.CloudRendering.SPD.Data { internal static class Namespace { } }
namespace Autodesk.Revit.CloudRendering.SPD.Utils { internal static class Namespace { } }
namespace Autodesk.Revit.CloudRendering.SPD.Utils.SPD { internal static class Namespace { } }
