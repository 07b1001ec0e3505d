using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit;
using Autodesk.Revit.DB.Macros;
using Xunit;

namespace RevitAPIMacros.Tests
{
    public class MacroIteratorTests
    {
        private static HostContext NewHost()
        {
            string dir = Path.Combine(Path.GetTempPath(), "macros-" + Guid.NewGuid().ToString("N"));
            return new HostContext(Path.Combine(dir, "user"), Path.Combine(dir, "addins"), Path.Combine(dir, "journal.txt"), null);
        }

        /// <summary>The application's macro manager lists the host's modules, and each module its macros.</summary>
        [Fact]
        public void ListsModulesAndTheirMacros()
        {
            HostContext host = NewHost();
            host.MacroModules.Add(new HostMacroModule("Sheets", (int)MacroLanguageType.CSharp, "Renumber", "Export"));
            host.MacroModules.Add(new HostMacroModule("Empty", (int)MacroLanguageType.VBNet));

            var listed = new List<string>();
            using (MacroManager manager = MacroManager.GetMacroManager(host.Application))
            {
                foreach (MacroModule module in manager)
                {
                    listed.Add(module.Name);
                    foreach (Macro macro in module)
                    {
                        listed.Add(module.Name + "." + macro.Name);
                    }
                }
            }
            Assert.Equal(new[] { "Sheets", "Sheets.Renumber", "Sheets.Export", "Empty" }, listed);
        }
    }
}
