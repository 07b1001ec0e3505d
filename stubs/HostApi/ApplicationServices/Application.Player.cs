// Stand-in for the host API's application members the graph player add-ins read (version, build,
// interface language, ini settings, preview release) — Autodesk.Revit.ApplicationServices.
using System;
using System.IO;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public enum LanguageType
    {
        Unknown = -1, English_USA = 0, German, Spanish, French, Italian, Dutch, Chinese_Simplified, Chinese_Traditional,
        Japanese, Korean, Russian, Czech, Polish, Hungarian, Brazilian_Portuguese, English_GB
    }

    public partial class Application
    {
        /// <summary>
        /// A value of the host's settings file: "Host.ini" beside the host program, "[section]" lines
        /// and "key=value" lines. Null when the file, section or key is missing.
        /// </summary>
        public static string ReadRevitIniString(string section, string key)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.ini");
            if (!File.Exists(path)) return null;
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); continue; }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return null;
        }

        /// <summary>The stand-in host is a release build.</summary>
        public static bool IsPreviewRelease() => false;
    }

    public partial class ControlledApplication
    {
        public string VersionNumber => "2025";
        public string VersionBuild => "25.0.0.0";
        public LanguageType Language => LanguageType.English_USA;

        public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs;
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSavedAsEventArgs : RevitAPIEventArgs
    {
        internal DocumentSavedAsEventArgs(Autodesk.Revit.DB.Document document) { Document = document; }
        public Autodesk.Revit.DB.Document Document { get; }
    }
}
