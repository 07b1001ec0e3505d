// Stand-in for the host CAD program: a command's availability class (the manifest's AvailabilityClassName,
// or a push button's). Before it runs a command the host asks the class whether the command is available
// now (with the categories of the selection: none); a command not available is not run.
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Host
{
    public partial class AddInEntry
    {
        public string AvailabilityClassName;
    }

    public partial class Session
    {
        private bool IsAvailable(string assemblyPath, string className)
        {
            if (string.IsNullOrEmpty(className)) return true;
            if (!Path.IsPathRooted(assemblyPath)) assemblyPath = Path.Combine(Options.AddInsFolder, assemblyPath);
            IExternalCommandAvailability check = (IExternalCommandAvailability)CreateInstance(assemblyPath, className);
            bool available = check.IsCommandAvailable(m_context.UIApplication, new CategorySet());
            if (!available) Console.WriteLine("  " + className + ": the command is not available now");
            return available;
        }
    }
}
