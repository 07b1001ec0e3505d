/*
 * Checks macro listing from a started host. A modules.txt in the --macros folder supplies the
 * application's macro manager, and MacroModule lines in the model file supply the document's. List
 * walks a manager's modules and each module's macros into flat names: the module name first, then
 * Module.Macro for each of its macros. It disposes the manager when done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB.Macros;
using Xunit;

namespace RevitAPIMacros.Tests
{
    public class MacroIteratorTests
    {
        private static List<string> List(MacroManager manager)
        {
            var listed = new List<string>();
            // The manager is disposed after listing, so each List call is given a fresh
            // GetMacroManager result.
            using (manager)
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
            return listed;
        }

        /// <summary>
        /// From the host's start: the application's macro manager lists the modules of the host's macros folder,
        /// the document's those of the model file (also after a save), and each module its macros.
        /// </summary>
        [Fact]
        public void ListsModulesAndTheirMacros()
        {
            string dir = Path.Combine(Path.GetTempPath(), "macros-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "macros"));
            File.WriteAllText(Path.Combine(dir, "macros", "modules.txt"),
                " | MacroModule | Sheets | | Language=CSharp;Macros=Renumber,Export |\n | MacroModule | Empty | | Language=VBNet |\n");
            File.WriteAllText(Path.Combine(dir, "model.txt"),
                "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n | MacroModule | Rooms | | Language=Python;Macros=Tag |\n");
            var session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(dir, "addins"), "--user-addins", Path.Combine(dir, "user"),
                "--journal", Path.Combine(dir, "journal.txt"), "--macros", Path.Combine(dir, "macros") }));
            try
            {
                session.Start();
                session.OpenModel(Path.Combine(dir, "model.txt"));
                // The order follows the file: Sheets, its two macros in listed order, then Empty.
                Assert.Equal(new[] { "Sheets", "Sheets.Renumber", "Sheets.Export", "Empty" }, List(MacroManager.GetMacroManager(session.Document.Application)));
                Assert.Equal(new[] { "Rooms", "Rooms.Tag" }, List(MacroManager.GetMacroManager(session.Document)));

                // Saving, closing and reopening proves that the document's module lines are
                // written into the saved file.
                session.SaveModel(Path.Combine(dir, "saved.txt"));
                session.CloseModel();
                session.OpenModel(Path.Combine(dir, "saved.txt"));
                Assert.Equal(new[] { "Rooms", "Rooms.Tag" }, List(MacroManager.GetMacroManager(session.Document)));
            }
            finally
            {
                // After the reopen, the saved model is open, so it is closed before shutdown and
                // before the folder is deleted.
                session.CloseModel();
                session.Shutdown();
                Directory.Delete(dir, true);
            }
        }
    }
}
