// Stand-in for the host's macro store: the macro modules held for the application (one list per host
// run, from the host's --macros folder) and for each document (from its model file). Part 083
// (RevitAPIMacros) lists them through its macro manager and iterators; its stand-in half reaches these
// lists through InternalsVisibleTo.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("RevitAPIMacros")]

namespace Autodesk.Revit
{
    /// <summary>One macro module: its name, language (the number of a MacroLanguageType) and the names of its macros.</summary>
    internal class HostMacroModule
    {
        internal HostMacroModule(string name, int languageType, params string[] macros)
        {
            Name = name;
            LanguageType = languageType;
            Macros = new List<string>(macros);
        }

        internal string Name { get; }
        internal int LanguageType { get; }
        internal List<string> Macros { get; }
    }

    internal partial class HostContext
    {
        /// <summary>The application's macro modules.</summary>
        internal readonly List<HostMacroModule> MacroModules = new List<HostMacroModule>();
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The document's macro modules.</summary>
        internal readonly List<HostMacroModule> MacroModules = new List<HostMacroModule>();
    }
}
