// The common library's registry and project-file helpers (REX.Common), missing from its sources: whether the
// system is 64-bit, opening a registry key in the 64-bit view, and reading a C# project file (the project
// wizard 092 calls them).
using System;
using System.Xml;
using Autodesk.REX.Framework;
using Microsoft.Win32;

namespace REX.Common
{
    public static class Wow
    {
        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }

    public static class REXRegistry
    {
        public enum RegWow64Options
        {
            KEY_WOW64_64KEY = 0x0100
        }

        /// <summary>
        /// The subkey Name of Key (a machine or user key) opened in the 64-bit registry view, or null when it does not exist.
        /// </summary>
        public static RegistryKey OpenSubKey(RegistryKey Key, string Name, bool Writable, RegWow64Options Options)
        {
            string path = Key.Name;
            int slash = path.IndexOf('\\');
            string hiveName = slash < 0 ? path : path.Substring(0, slash);
            string subPath = slash < 0 ? Name : path.Substring(slash + 1) + "\\" + Name;
            RegistryHive hive = hiveName == "HKEY_LOCAL_MACHINE" ? RegistryHive.LocalMachine : RegistryHive.CurrentUser;
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
                return root.OpenSubKey(subPath, Writable);
        }
    }

    /// <summary>A C# project file read into memory.</summary>
    public class CSProj
    {
        public XmlDocument Document { get; private set; }

        /// <summary>The context names the product version; reading the file does not need it.</summary>
        public CSProj(REXContext Ctx)
        {
        }

        /// <summary>Reads the project file; false when it is missing or not XML.</summary>
        public bool Load(string FullPath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(FullPath);
                Document = doc;
                return true;
            }
            catch (Exception Ex)
            {
                REXLogger.Log("Load project file exception!", Ex);
                return false;
            }
        }
    }
}
