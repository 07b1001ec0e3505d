// Stand-in for the host API's context help (Autodesk.Revit.UI.ContextualHelp): launching writes the help
// target to the console.
using System;

namespace Autodesk.Revit.UI
{
    public enum ContextualHelpType { None, Url, ContextId, ChmFile }

    public partial class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; set; }
        public string HelpPath { get; set; }

        public void Launch() => Console.WriteLine("[Help] " + HelpType + " " + HelpPath);
    }
}
