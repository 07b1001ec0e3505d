/*
 * Runs the coordination model add-ins inside a host Session built from options, opens a model
 * holding two links and one placed instance, and exercises the links view model and the model
 * browser constructor against the opened document. The constructor installs the WPF type resolver
 * from the aliased shim assembly before any add-in type loads, then copies both add-in assemblies
 * with their manifests and writes a small Site.nwd and the model. Open starts the session, opens
 * the model and keeps the session in m_session, so each test shuts it down after acting and before
 * asserting. Dispose restores the console, clears the debug-mode variable and removes the temp
 * folder.
 */
extern alias shim;
using System;
using System.IO;
using System.Linq;
using Autodesk.CoordinationModelDB;
using Autodesk.CoordinationModelUI;
using Autodesk.CoordinationModelUI.LinksManagement;
using Autodesk.Revit.DB;
using Xunit;

namespace CoordinationModelUI.Tests
{
    /// <summary>
    /// Starts the host stand-in with the coordination model add-ins (074 and 032) on a model that links
    /// two coordination model files, and runs the links dialog's view model and the model browser's page
    /// object on it (the WPF windows do not run here; Mono's WPF types come from the test shim).
    /// </summary>
    public class CoordinationModelUITests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "cmui-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private Host.Session m_session;

        public CoordinationModelUITests()
        {
            // The shim assembly is referenced under an extern alias, so its resolver is named
            // through shim::.
            shim::WpfTypeShim.Resolver.Install();
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "Autodesk.CoordinationModelDB.dll", "074_AutodeskCoordinationModelDB.addin",
                                            "Autodesk.CoordinationModelUI.dll", "032_AutodeskCoordinationModelUI.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // Site.nwd only needs to exist at the absolute path that element 8 records.
            File.WriteAllText(Path.Combine(m_dir, "Site.nwd"), "0123456789");
            // Element 8 links Site.nwd by absolute path and element 9 (Type=8) is an instance of
            // it; element 11 links Gone.nwd by a bare relative path to a file never written, so
            // its row lists as NotFound with a Relative saved path.
            File.WriteAllText(Path.Combine(m_dir, "model.txt"),
                "8 | OST_Coordination_Model | Site.nwd | | Path=" + Path.Combine(m_dir, "Site.nwd") + " | \n" +
                "9 | OST_Coordination_Model | Site.nwd | | Type=8 | \n" +
                "11 | OST_Coordination_Model | Gone.nwd | | Path=Gone.nwd | \n");
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            // Clearing the variable keeps the debug mode from leaking into later tests in the same
            // process.
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", null);
            Directory.Delete(m_dir, true);
        }

        private Document Open()
        {
            // The options carry no model; OpenModel loads it once Start has run.
            m_session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user", "Addins"),
                "--journal", Path.Combine(m_dir, "journal.txt")
            }));
            m_session.Start();
            m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
            // m_session stays set so tests can run commands and call Shutdown.
            return m_session.Document;
        }

        /// <summary>
        /// Single throws when no row, or more than one, has this name, so a missing or duplicated
        /// link fails the test here.
        /// </summary>
        private NavisworksLink Row(LinksManagementViewModel viewModel, string name) => viewModel.Links.Single(l => l.LinkName == name);

        [Fact]
        public void HostStart_BindsTheCommand_AndGivesTheCloudModelServerItsBrowser()
        {
            // Set before Open so the session starts with the LinkCloudSvf debug mode; Dispose
            // clears it.
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", "LinkCloudSvf");
            Open();
            bool ran = m_session.RunCommand("ID_COORDINATION_MODEL");
            // The assertions come after Shutdown and read everything the session printed.
            m_session.Shutdown();

            string console = m_console.ToString();
            Assert.Contains("CoordinationModelUIApplication) Application: OnStartup -> Succeeded", console);
            Assert.Contains("[Binding] ID_COORDINATION_MODEL", console);
            Assert.Contains("[Service] ExternalUIService: active server: External UI Provider", console);
            Assert.NotNull(BIM360ExternalDataTypeServer.UIProxy);
            Assert.True(ran);
        }

        [Fact]
        public void LinksDialog_ListsTheLinks_PlacesAnInstanceAndUnloads()
        {
            Document document = Open();
            LinksManagementViewModel viewModel = new LinksManagementViewModel(document);
            NavisworksLink site = Row(viewModel, "Site.nwd");

            // Places one more instance of Site.nwd and then unloads it; the server for handle 8
            // then reports two instance ids, element 9 plus the new one, and IsUnloaded.
            viewModel.PlaceInstance(site, NavisworksLinkPositionType.Auto);
            viewModel.Unload(site);
            NavisworksServer server = NavisworksServerManagement.GetListOfServers(document).Single(s => s.HandleId.IntegerValue == 8);
            m_session.Shutdown();

            // The row still reads Loaded after Unload, so the unload is checked on the server
            // instead.
            Assert.Equal(NavisworksLinkStatusType.Loaded, site.Status);
            Assert.Equal(1, site.InstancesCount);
            Assert.Equal(NavisworksLinkStatusType.NotFound, Row(viewModel, "Gone.nwd").Status);
            Assert.Equal(NavisworksLinkPathType.Relative, Row(viewModel, "Gone.nwd").SavedPathType);
            Assert.Equal(2, server.InstanceIds.Count);
            Assert.True(server.IsUnloaded);
            // Placing and unloading leave nothing pending for Save, unlike RemoveFiles below.
            Assert.False(viewModel.IsDirty);
        }

        [Fact]
        public void RemoveAndSave_DeletesTheLinksHandleAndInstances()
        {
            Document document = Open();
            LinksManagementViewModel viewModel = new LinksManagementViewModel(document);

            // The removal is held as a pending change, shown by IsDirty, until Save applies it.
            viewModel.RemoveFiles(new[] { Row(viewModel, "Site.nwd") });
            Assert.True(viewModel.IsDirty);
            viewModel.Save();
            m_session.Shutdown();

            // Save deletes handle 8 and its instance 9, which leaves Gone.nwd's handle 11 as the
            // only server.
            Assert.Null(document.GetElement(new ElementId(8)));
            Assert.Null(document.GetElement(new ElementId(9)));
            Assert.NotNull(document.GetElement(new ElementId(11)));
            Assert.Equal(new[] { 11 }, NavisworksServerManagement.GetListOfServers(document).Select(s => s.HandleId.IntegerValue));
            Assert.False(viewModel.IsDirty);
        }

        [Fact]
        public void SavedPathMadeRelative_IsKeptByTheHandleOnSave()
        {
            Document document = Open();
            LinksManagementViewModel viewModel = new LinksManagementViewModel(document);
            NavisworksLink site = Row(viewModel, "Site.nwd");

            // Both the row's property and the view model's change handler are updated, as a choice
            // in the dialog would do; Save then writes the relative form.
            site.SavedPathType = NavisworksLinkPathType.Relative;
            viewModel.OnSavedPathTypeChanged(site, NavisworksLinkPathType.Relative);
            viewModel.Save();
            m_session.Shutdown();

            // Site.nwd and model.txt share m_dir, so the relative form is the bare file name.
            Assert.Equal("Site.nwd", site.SavedPath);
            Assert.Equal("Site.nwd", document.GetElement(new ElementId(8)).get_Parameter(BuiltInParameter.INVALID_PROGRESS_PARAM).AsString());
        }

        [Fact]
        public void ReloadOfAMissingFile_TellsTheUserItFailedToOpen()
        {
            Document document = Open();
            LinksManagementViewModel viewModel = new LinksManagementViewModel(document);

            // Gone.nwd does not exist, so Reload fails and shows an error dialog, which the host
            // prints to the console.
            viewModel.Reload(Row(viewModel, "Gone.nwd"));
            m_session.Shutdown();

            Assert.Contains("[TaskDialog] Error", m_console.ToString());
            Assert.Contains("Failed to open Gone.nwd.", m_console.ToString());
        }

        [Fact]
        public void ModelBrowserPage_SignedOut_IsCancelled()
        {
            Document document = Open();
            // Passes null as the first argument with the language "de"; the test expects the
            // constructor itself to throw CancelUIException.
            Exception refused = Record.Exception(() => new BIM360ModelBrowserInterop(null, document, "de"));
            m_session.Shutdown();

            Assert.IsType<CancelUIException>(refused);
        }
    }
}
