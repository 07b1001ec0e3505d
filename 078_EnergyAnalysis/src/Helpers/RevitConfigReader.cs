/*
 * Reads values from Revit.ini through the Win32 GetPrivateProfileString call, and uses that to
 * decide whether InsightX tools are hidden. The ini path is searched for first beside the running
 * executable, then under roaming AppData for the nearest ancestor folder whose name contains
 * "revit". A found path is cached in s_IniFullName; a path never found stays empty, so later calls
 * search again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace EnergyAnalysis.Helpers
{
    public static class RevitConfigReader
    {
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section,
            string key, string def, StringBuilder retVal,
            int size, string filePath);

        /// <summary>
        /// Maximum characters read per value; longer values come back truncated by the API.
        /// </summary>
        private const int BufferSize = 65536;
        private const string IniShortName = "Revit.ini";
        private static string s_IniFullName = string.Empty;

        public static string ReadValue(string section,
            string key, string iniFilePath)
        {
            StringBuilder temp = new StringBuilder(BufferSize);
            // A missing file, section or key yields the empty default, so callers see an empty
            // string rather than an error.
            GetPrivateProfileString(section, key, "", temp, BufferSize, iniFilePath);

            return temp.ToString();
        }

        private static void GetIniFilePath()
        {
            if (!string.IsNullOrEmpty(s_IniFullName))
            {
                return;
            }

            Process currentProcess = Process.GetCurrentProcess();
            string executableLoc = currentProcess.MainModule.FileName;
            string executableDir = Path.GetDirectoryName(executableLoc);
            string iniFullName = executableDir + Path.DirectorySeparatorChar + IniShortName;
            if (File.Exists(iniFullName))
            {
                s_IniFullName = iniFullName;
                return;
            }

            // Walks up from the executable's folder, matching "revit" case-insensitively against
            // each folder name.
            DirectoryInfo execDir = new DirectoryInfo(Path.GetDirectoryName(executableLoc));
            // Without an ancestor whose name contains "revit" there is no per-user ini to look for.
            while (execDir != null && !execDir.Name.ToLower().Contains("revit"))
            {
                execDir = execDir.Parent;
            }
            if (execDir == null)
            {
                return;
            }

            // Example: an ancestor named "Revit Foo" gives AppData\Autodesk\Revit\Autodesk Revit
            // Foo\Revit.ini.
            string revitVersion = execDir.Name;

            iniFullName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + Path.DirectorySeparatorChar + "Autodesk" + Path.DirectorySeparatorChar + "Revit"
                + Path.DirectorySeparatorChar + "Autodesk " + revitVersion + Path.DirectorySeparatorChar
                + IniShortName;

            if (File.Exists(iniFullName))
            {
                s_IniFullName = iniFullName;
                return;
            }
        }

        public static bool HideInsightXTools()
        {
            if (string.IsNullOrEmpty(s_IniFullName))
            {
                GetIniFilePath();
            }

            if (string.IsNullOrEmpty(s_IniFullName))
            {
                return false;
            }

            // Only a value of exactly "0" hides the tools. A missing file, an empty value or
            // anything else, such as "1" or "false", returns false.
            string displayInsightXTools = ReadValue("Misc", "ShowInsightXTools", s_IniFullName);
            if (string.IsNullOrEmpty(displayInsightXTools))
            {
                return false;
            }

            if (displayInsightXTools.Equals("0"))
            {
                return true;
            }

            return false;
        }
    }

}
