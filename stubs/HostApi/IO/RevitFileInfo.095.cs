// Stand-in for the host's file information reader (Autodesk.Revit.IO: RvtVersionChecker,
// RevitFileInfo, Language), used by the extractor program (part 095) before it starts its clients.
// It reads the stand-in's model file (see stubs/Host/ModelFile.cs). The basic file information is
// kept in header comment lines "# Format: 2023", "# LastSavedPath: ...", "# CentralPath: ...",
// "# Language: English_USA"; without them the file was saved by this stand-in (format 2025,
// under its own path, English_USA, no central model).
using System;
using System.IO;

namespace Autodesk.Revit.IO
{
    public enum Language
    {
        Unknown = -1,
        English_USA = 0,
        German,
        Spanish,
        French,
        Italian,
        Dutch,
        Chinese_Simplified,
        Chinese_Traditional,
        Japanese,
        Korean,
        Russian,
        Czech,
        Polish,
        Hungarian,
        Brazilian_Portuguese,
        English_GB
    }

    public class RevitFileInfo
    {
        public string Format { get; internal set; }
        public string LastSavedPath { get; internal set; }
        public string CentralPath { get; internal set; }
        public Language LanguageWhenSaved { get; internal set; }
    }

    public static class RvtVersionChecker
    {
        internal const string SavedByFormat = "2025";

        /// <summary>
        /// The basic information of a model file. A file that is not a model file (a line that is
        /// neither a comment nor an element of six fields) throws NotSupportedException.
        /// </summary>
        public static RevitFileInfo GetFileInfo(string path)
        {
            var info = new RevitFileInfo
            {
                Format = SavedByFormat,
                LastSavedPath = Path.GetFullPath(path),
                CentralPath = string.Empty,
                LanguageWhenSaved = Language.English_USA
            };
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0) continue;
                if (line.StartsWith("#"))
                {
                    int colon = line.IndexOf(':');
                    if (colon < 0) continue;
                    string key = line.Substring(1, colon - 1).Trim();
                    string value = line.Substring(colon + 1).Trim();
                    switch (key)
                    {
                        case "Format": info.Format = value; break;
                        case "LastSavedPath": info.LastSavedPath = value; break;
                        case "CentralPath": info.CentralPath = value; break;
                        case "Language":
                            info.LanguageWhenSaved = Enum.TryParse(value, out Language language) ? language : Language.Unknown;
                            break;
                    }
                    continue;
                }
                if (line.Split('|').Length != 6)
                {
                    throw new NotSupportedException(path + " is not a model file.");
                }
            }
            return info;
        }
    }
}
