using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.REX.Framework;
using Autodesk.Revit.DB;
using REX.ApplicationServices;
using REX.Common.Revit.Storage;
using Xunit;

namespace REX.ApplicationServices.Tests
{
    /// <summary>The modules' host add-in as far as these services go: it makes the application service at start.</summary>
    public class ModulesStartup : IExternalDBApplication
    {
        public ExternalDBApplicationResult OnStartup(Autodesk.Revit.ApplicationServices.ControlledApplication application)
        {
            new RevitApplicationService(application).UpdaterModules = new Dictionary<string, string> { { "Beams", "Beam design" }, { "Slabs", "Slab design" } };
            return ExternalDBApplicationResult.Succeeded;
        }

        public ExternalDBApplicationResult OnShutdown(Autodesk.Revit.ApplicationServices.ControlledApplication application)
        {
            return ExternalDBApplicationResult.Succeeded;
        }
    }

    public class DynamicUpdateTests
    {
        private const string Model = "1 | OST_ProjectInformation | Project Information | | |\n7 | OST_StructuralFraming | B1 | | | pt 0,0,0\n";

        private static Host.Session Start(bool open)
        {
            // The storage header holds the module class, whose fields are WPF types: Mono has none.
            WpfTypeShim.Resolver.Install();
            string dir = Path.Combine(Path.GetTempPath(), "rex113-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "modules.addin"),
                "<RevitAddIns><AddIn Type=\"DBApplication\"><Assembly>" + typeof(ModulesStartup).Assembly.Location + "</Assembly>"
                + "<FullClassName>" + typeof(ModulesStartup).FullName + "</FullClassName><AddInId>5C1A0F3E-2B44-4D8A-9E61-0113A5D00113</AddInId>"
                + "<VendorId>TEST</VendorId></AddIn></RevitAddIns>");
            File.WriteAllText(Path.Combine(dir, "model.txt"), Model);
            Host.Session session = new Host.Session(new Host.Options { AddInsFolder = dir, UserAddInsFolder = dir, JournalPath = Path.Combine(dir, "journal.txt") });
            session.Start();
            if (open) session.OpenModel(Path.Combine(dir, "model.txt"));
            return session;
        }

        /// <summary>The manager as the preferences' update page reaches it: the service class created from its assembly file.</summary>
        private static IREXDynamicUpdateManager Manager()
        {
            object service = REXApplicationCaller.CreateAssemblyClass(typeof(REXApplicationService).Assembly.Location, "REX.ApplicationServices.REXApplicationService");
            return service.GetType().GetMethod("GetRevitDynamicUpdateManager").Invoke(service, null) as IREXDynamicUpdateManager;
        }

        // Started by the host's add-in, opened document: the settings of the update page are kept on the project and read back.
        [Fact]
        public void Update_settings_of_the_modules_are_kept_on_the_opened_project()
        {
            Host.Session session = Start(true);
            IREXDynamicUpdateManager manager = Manager();
            Assert.Equal(new[] { "Beams", "Slabs" }, manager.UpdaterModules.Keys);

            manager.SetDynamicUpdateSettings(new Dictionary<string, bool> { { "Beams", false }, { "Slabs", true } }, true);
            Dictionary<string, bool> read = manager.GetDynamicUpdateSettings(out bool global);

            Assert.True(global);
            Assert.False(read["Beams"]);
            RevitDynamicUpdateManager dmu = RevitApplicationService.Current.DynamicUpdateManager;
            Assert.False(dmu.IsModuleDynamicUpdateEnabled("Beams", session.Document));
            Assert.True(dmu.IsModuleDynamicUpdateEnabled("Columns", session.Document));
            dmu.EnableGlobalDynamicUpdate(false, session.Document);
            Assert.False(dmu.IsGlobalDynamicUpdateEnabled(session.Document));
        }

        // An element's switch is its module's data header; an element without the module's data has none to set.
        [Fact]
        public void An_elements_update_switch_is_the_header_of_its_module_data()
        {
            Host.Session session = Start(true);
            RevitDynamicUpdateManager dmu = RevitApplicationService.Current.DynamicUpdateManager;
            Element beam = session.Document.GetElement(new ElementId(7L));
            string id = Guid.NewGuid().ToString();

            dmu.EnableDynamicUpdate("Beams", beam, true);
            Assert.False(dmu.IsDynamicUpdateEnabled("Beams", beam));

            using (REXStorageExtensions list = new REXStorageExtensions(beam) { ReadOnly = false })
                list.Extensions["Beams"] = id;
            using (new REXStorageExtensionHeader(beam, id, false, false) { ReadOnly = false, Name = "Beams", Guid = id }) { }
            Assert.Equal(id, dmu.GetExtensionId("Beams", beam));
            Assert.False(dmu.IsDynamicUpdateEnabled("Beams", beam));

            dmu.EnableDynamicUpdate("Beams", beam, true);
            Assert.True(dmu.IsDynamicUpdateEnabled("Beams", beam));
            Assert.Null(dmu.GetExtensionId("Slabs", beam));
        }

        // Before any document is opened the manager has no storage: no settings, and the switches read off.
        [Fact]
        public void Without_an_opened_document_there_are_no_settings()
        {
            Start(false);
            IREXDynamicUpdateManager manager = Manager();

            Assert.Null(manager.GetDynamicUpdateSettings(out bool global));
            Assert.False(global);
            Assert.False(RevitApplicationService.Current.DynamicUpdateManager.IsGlobalDynamicUpdateEnabled());
        }
    }
}
