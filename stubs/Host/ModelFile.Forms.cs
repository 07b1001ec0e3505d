// Stand-in for the host CAD program: the model file's forms for families with their types and for macro modules.
//  - A family and its types are element lines: a line whose parameter Family names another line's id is a
//    type (FamilySymbol) of that family (Family), as Document.LoadFamily makes them and --save writes them.
//  - A macro module of the document (083) is a line with an empty id and the category MacroModule: its name,
//    and the parameters Language (CSharp, VBNet or Python) and Macros (the macros' names separated by ',').
//    The application's modules are those of the files (*.txt, read as model files) in the folder --macros names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace Host
{
    public static partial class ModelFile
    {
        private const string MacroModuleCategory = "MacroModule";

        /// <summary>The macro languages by their number (MacroLanguageType of 083).</summary>
        private static readonly string[] MacroLanguages = { "", "CSharp", "VBNet", "", "Python" };

        private static void ReadFamilies(Document doc)
        {
            foreach (Element type in doc.AllElements.Where(e => long.TryParse(e.GetValue("Family"), out long id) && doc.GetElement(new ElementId(id)) != null).ToList())
            {
                Element family = doc.GetElement(new ElementId(long.Parse(type.GetValue("Family"))));
                if (!(family is Family)) Renew(doc, family, (d, i, c) => new Family(d, i, c));
                if (!(type is FamilySymbol)) Renew(doc, type, (d, i, c) => new FamilySymbol(d, i, c));
            }
        }

        /// <summary>Puts an element of another class in the element's place, with the element's state.</summary>
        private static void Renew(Document doc, Element e, Func<Document, ElementId, Category, Element> make)
        {
            doc.RemoveElement(e.Id);
            doc.AddElement(e.Id, e.Category, make).RestoreState(e.CaptureState());
        }

        private static HostMacroModule ReadMacroModule(string[] f, string where)
        {
            Dictionary<string, string> v = f[4].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0].Trim(), pair => pair.Length > 1 ? pair[1].Trim() : "");
            int language = v.TryGetValue("Language", out string name) && name.Length > 0 ? Array.IndexOf(MacroLanguages, name) : -1;
            if (language < 0) throw new FormatException(where + ": a macro module has Language=CSharp, VBNet or Python");
            string macros = v.TryGetValue("Macros", out string m) ? m : "";
            return new HostMacroModule(f[2], language, macros.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray());
        }

        private static void WriteMacroModules(Document doc, StringBuilder sb)
        {
            foreach (HostMacroModule module in doc.MacroModules)
                sb.Append(" | ").Append(MacroModuleCategory).Append(" | ").Append(module.Name).Append(" |  | Language=")
                  .Append(MacroLanguages[module.LanguageType]).Append(";Macros=").Append(string.Join(",", module.Macros)).AppendLine(" |");
        }

        /// <summary>The application's macro modules: those of each *.txt file in the folder, read as a model file.</summary>
        internal static void ReadMacroFolder(HostContext context, string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.txt").OrderBy(p => p, StringComparer.Ordinal))
                context.MacroModules.AddRange(Read(context, file).MacroModules);
        }
    }

    public partial class Options
    {
        /// <summary>The folder of the application's macro modules (--macros).</summary>
        public string MacrosFolder;
    }
}
