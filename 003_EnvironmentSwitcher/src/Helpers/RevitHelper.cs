/*
 * Reads and edits the current user's Revit.ini and detects a running Revit. The ini folder is
 * built from roaming AppData and a year derived from this assembly's file version.
 * UpdateRevitIniFile writes UseIdSDK as 1 for Commercial or 0 for FedRamp. IsRevitIniInSync checks
 * for that exact line, and RemoveRecentFiles drops the [Recent File List] section. Every
 * read-modify-write first detects the file's encoding from its byte-order mark and writes back
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using EnvironmentSwitcher.Constants;
using Environment = System.Environment;
using Path = System.IO.Path;

namespace EnvironmentSwitcher.Helpers
{
    public class RevitHelper
    {
        private const string RevitProcessName = "Revit";
        private const string UseIdSdkKey = "UseIdSDK";
        private const string SystemKey = "[System]";

        private readonly OutputFileAppender _outputFileAppender;

        public RevitHelper(OutputFileAppender outputFileAppender)
        {
            _outputFileAppender = outputFileAppender;
        }

        public static string GetRevitIniFileLocation()
        {
            var majorVersion = 2000 + GetRevitMajorVersion(); // only works for 2000+ version
            var currentUserApplicationDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(currentUserApplicationDataFolderPath, "Autodesk", RevitProcessName, $"{"Autodesk"} {RevitProcessName} {majorVersion}");
        }

        public static int GetRevitMajorVersion()
        {
            var currentModule = Assembly.GetExecutingAssembly();
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(currentModule.Location);
            // Version's constructor throws if FileVersion is null or not a dotted number.
            var version = new Version(fileVersionInfo.FileVersion);
            return version.Major;
        }
        
        public void UpdateRevitIniFile(AutodeskEnvironments environment)
        {
            var revitIdSDkLineContent = GetUseIdSdkValue(environment);
            var revitIniFile = GetRevitIniFilePath();
            _outputFileAppender.Append("UpdateRevitIniFile - Revit.ini path = " + revitIniFile);

            var currentEncoding = GetEncoding(revitIniFile);
            _outputFileAppender.Append("UpdateRevitIniFile - Encoding = " + currentEncoding.EncodingName);

            var lines = File.ReadAllLines(revitIniFile, currentEncoding);
            var indexUseIdSdk = -1;
            var indexSystem = -1;
            // The loop does not stop at a match, so the last line containing each key wins.
            // Matching is by substring, so any line merely containing "UseIdSDK" or "[System]"
            // counts.
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line.Contains(UseIdSdkKey))
                {
                    indexUseIdSdk = i;
                }

                if (line.Contains(SystemKey))
                {
                    indexSystem = i;
                }
            }

            var exists = indexUseIdSdk != -1;
            if (exists)
            {
                _outputFileAppender.Append("UpdateRevitIniFile - UseIdSDK exists with value = '" + lines[indexUseIdSdk] + "'");
                // The whole matched line is replaced, whatever section it sits in.
                lines[indexUseIdSdk] = $"{UseIdSdkKey}={revitIdSDkLineContent}";
                File.WriteAllLines(revitIniFile, lines, currentEncoding);
            }
            else
            {
                _outputFileAppender.Append("UpdateRevitIniFile - UseIdSDK does not exist.");

                var listOfLines = lines.ToList();
                var stringToAdd = $"{UseIdSdkKey}={revitIdSDkLineContent}";

                var isIndexSystemDefined = indexSystem != -1;
                if (isIndexSystemDefined)
                {
                    // The key goes right after the [System] header. For example,
                    // ["[System]","A=1"] becomes ["[System]","UseIdSDK=1","A=1"] for Commercial.
                    listOfLines.Insert(indexSystem + 1, stringToAdd);
                }
                else
                {
                    // With no [System] header anywhere, a new section holding only the key is
                    // appended at the end of the file.
                    listOfLines.AddRange(new[] { SystemKey, stringToAdd });
                }

                File.WriteAllLines(revitIniFile, listOfLines, currentEncoding);
            }

            _outputFileAppender.Append($"{nameof(UpdateRevitIniFile)} - Revit.ini file updated with new value = 'UseIdSDK={revitIdSDkLineContent}'");
        }

        /// <summary>
        /// Returns true only when some line equals "UseIdSDK=&lt;value&gt;" exactly, so "UseIdSDK =
        /// 1" or a missing key both give false.
        /// </summary>
        public bool IsRevitIniInSync(AutodeskEnvironments environment)
        {
            var relevantSDKLineValue = GetUseIdSdkValue(environment);
            var revitIniFile = GetRevitIniFilePath();
            var currentEncoding = GetEncoding(revitIniFile);

            var contents = File.ReadAllLines(revitIniFile, currentEncoding);
            foreach (var content in contents)
            {
                if (!content.Contains(UseIdSdkKey))
                {
                    continue;
                }

                if (content == $"{UseIdSdkKey}={relevantSDKLineValue}")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Commercial maps to 1 and FedRamp to 0. Any other value, such as a cast 0, throws
        /// ArgumentException.
        /// </summary>
        private static int GetUseIdSdkValue(AutodeskEnvironments environment)
        {

            switch (environment)
            {
                case AutodeskEnvironments.Commercial:
                    return 1;
                case AutodeskEnvironments.FedRamp:
                    return 0;
            }

            throw new ArgumentException($"{nameof(UpdateRevitIniFile)} - Invalid environment = '{environment}'");
        }

        public void RemoveRecentFiles()
        {
            var revitIniFile = GetRevitIniFilePath();
            _outputFileAppender.Append("UpdateRevitIniFile - Revit.ini path = " + revitIniFile);

            var currentEncoding = GetEncoding(revitIniFile);
            _outputFileAppender.Append("UpdateRevitIniFile - Encoding = " + currentEncoding.EncodingName);

            var lines = File.ReadAllLines(revitIniFile, currentEncoding);
            var recentFilesLineIndex = -1;
            var firstNewTag = -1;
            // Headers before [Recent File List] are passed over. After it, the first line
            // containing "[" ends the section and stops the loop.
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line.Contains("[Recent File List]"))
                {
                    recentFilesLineIndex = i;
                }
                else if (line.Contains("["))
                {
                    if (recentFilesLineIndex != -1)
                    {
                        firstNewTag = i;
                        break;
                    }
                }
            }

            // If there is no recent-files header, the file is left unwritten.
            if (recentFilesLineIndex == -1)
            {
                return;
            }

            // With no later section, the recent-files section runs to the end of the file.
            if (firstNewTag == -1)
            {
                firstNewTag = lines.Length;
            }

            // Keeps lines before the header and from the next section on. For ["[System]","[Recent
            // File List]","File1=a","[Other]"], indexes 1 and 2 go and ["[System]","[Other]"]
            // remains.
            var listOfLines = lines.Where((t, index) => index < recentFilesLineIndex || index >= firstNewTag).ToList();
            _outputFileAppender.Append("UpdateRevitIniFile - Removing recent files");
            File.WriteAllLines(revitIniFile, listOfLines, currentEncoding);
        }

        private static Encoding GetEncoding(string filename)
        {
            // Byte-order-mark detection is enabled, with Encoding.Default as the fallback, so a
            // file without a BOM, or an empty one, reports Encoding.Default.
            using (var reader = new StreamReader(filename, System.Text.Encoding.Default, true))
            {
                // CurrentEncoding reflects detection only after the reader has read from the
                // stream, so a character is read first.
                if (reader.Peek() >= 0) // you need this!
                {
                    reader.Read();
                }

                return reader.CurrentEncoding;
            }
        }

        public bool RevitIsRunning()
        {
            // Only Revit processes in this process's session count, so Revit open in another
            // user's session does not block a switch.
            var currentSessionId = Process.GetCurrentProcess().SessionId;
            var process = Process.GetProcessesByName(RevitProcessName).FirstOrDefault(x => currentSessionId == x.SessionId);
            return process != null;
        }

        public bool RevitIniFileExists()
        {
            var revitIniFile = GetRevitIniFilePath();
            var exists = File.Exists(revitIniFile);
            if (!exists)
            {
                // Only a missing file is logged.
                _outputFileAppender.Append("RevitIniFileExists - Revit.ini missing at path = '" + revitIniFile + "'");
            }

            return exists;
        }

        private static string GetRevitIniFilePath()
        {
            var revitIniFileLocation = GetRevitIniFileLocation();
            return Path.Combine(revitIniFileLocation, "Revit.ini");
        }
    }
}
