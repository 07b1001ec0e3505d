// Stand-in for the host API members the family content add-ins (041, 047) use: loading a family file
// (Family.LoadFamilyX, Family.CanLoadFamilies), the subscription check (Application.IsOnSubscription: the
// stand-in host has no subscription, so it always refuses), ini values (GetIniVarString, WriteRevitIniString
// on "Host.ini" beside the host), the product type and the BeforeExecuted event of a command binding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class Family
    {
        /// <summary>Loads a family file into the document (see Document.LoadFamily); the options are not read.</summary>
        public static bool LoadFamilyX(Document document, string filename, IDictionary<string, string> options, ref IDictionary<string, string> results)
        {
            return document.LoadFamily(filename, out Family _);
        }

        /// <summary>Families can be loaded into a document that can be changed.</summary>
        public static bool CanLoadFamilies(Document document) => document != null && !document.IsReadOnly;
    }
}

namespace Autodesk.Revit.ApplicationServices
{

    public partial class Application
    {
        /// <summary>The stand-in host has no subscription: always false.</summary>
        public static bool IsOnSubscription() => false;

        /// <summary>An ini value (see ReadRevitIniString); empty when missing.</summary>
        public static string GetIniVarString(string section, string key) => ReadRevitIniString(section, key) ?? "";

        /// <summary>Sets a value in the host's settings file ("Host.ini" beside the host program).</summary>
        public static void WriteRevitIniString(string section, string key, string value)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.ini");
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            int start = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
                if (end < 0) end = lines.Count;
                int at = lines.FindIndex(start + 1, end - start - 1, l => l.Contains("=") &&
                    string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase));
                if (at >= 0) lines[at] = key + "=" + value; else lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(path, lines);
        }
    }

    public partial class ControlledApplication
    {
        public ProductType Product => ProductType.Revit;
    }
}

namespace Autodesk.Revit.UI
{
    public partial class BeforeExecutedEventArgs : EventArgs
    {
        internal BeforeExecutedEventArgs(RevitCommandId commandId, Document activeDocument)
        {
            CommandId = commandId;
            ActiveDocument = activeDocument;
        }

        public RevitCommandId CommandId { get; }
        public Document ActiveDocument { get; }
        public bool UsingCommandData { get; set; }
    }

    public partial class AddInCommandBinding
    {
        public event EventHandler<BeforeExecutedEventArgs> BeforeExecuted;

        internal void RaiseBeforeExecuted(UIApplication sender, Document activeDocument)
        {
            BeforeExecuted?.Invoke(sender, new BeforeExecutedEventArgs(FiredCommandId, activeDocument));
        }
    }
}
