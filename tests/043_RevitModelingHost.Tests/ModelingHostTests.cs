/*
 * Drives the add-in through a host session the way a user would. Each test copies the add-in's
 * assemblies and manifest into its own temp folder and starts a session with command-line style
 * options. It then opens a small text model, runs commands, idles the host or calls the add-in's
 * host object directly. Host output is captured from the console and searched for startup,
 * shutdown, command and error messages. LinkProject is the shared path for most tests: it writes a
 * cloud data folder, signs in with project picks, runs the project command and waits for the
 * fetched parts.
 */
extern alias shim;
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Xunit;

namespace RevitModelingHost.Tests
{
    /// <summary>
    /// Starts the host stand-in with the part's manifest in a temp add-ins folder (WPF's base types come from
    /// the test shim, as Mono has no WPF) and runs the add-in's jobs on small models.
    /// </summary>
    public class ModelingHostTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes again.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "pnid-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put the real console back after the capture below.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        /// <summary>
        /// Runs once, before any instance, so the resolver is in place before a session loads the
        /// add-in assemblies.
        /// </summary>
        static ModelingHostTests()
        {
            shim::WpfTypeShim.Resolver.Install();
        }

        public ModelingHostTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The session's add-ins folder must hold these three files; if one is missing,
            // File.Copy throws and the test fails in setup.
            foreach (string file in new[] { "RevitModelingHost.dll", "PnIDModeler.dll", "043_RevitModelingHost.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // Redirected last, so everything the session prints from here on can be searched by
            // the asserts.
            Console.SetOut(m_console);
        }

        /// <summary>
        /// Each Start sets this field, so Dispose closes and shuts down only the latest session.
        /// </summary>
        private Host.Session m_session;

        public void Dispose()
        {
            // A model still open is closed before shutdown; the Document check skips this for
            // tests that never opened one.
            if (m_session != null && m_session.Document != null) m_session.CloseModel();
            m_session?.Shutdown();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private Host.Session Start(params string[] options)
        {
            // The fixed folders come first and the caller's options are appended, so Start with
            // the sign-in option and its value ends the list with --journal, its path, then those
            // two.
            var args = new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") };
            var session = new Host.Session(Host.Options.Parse(args.Concat(options).ToArray()));
            session.Start();
            return m_session = session;
        }

        private string Model(string text)
        {
            // Every call writes the same model.txt, so a later model replaces an earlier one.
            string path = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Fields are split by '|'; the view's fourth field is 1, the id of the level line.
        /// </summary>
        private const string Plan =
            "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
            "2 | OST_Views | Plan 1 | 1 | |\n";

        /// <summary>A cloud data folder with the P&amp;ID project p1: one drawing, one line, a valve on it.</summary>
        private string Cloud()
        {
            // The JSON uses single quotes. It holds two parts, line part 7 and valve 12, and a
            // line end that joins part 12 to line group 7, which is why LinkProject waits for a
            // count of two.
            string dir = Path.Combine(m_dir, "cloud");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "p1.json"),
                "{ 'Id': 'p1', 'Name': 'Plant', 'Region': 'US', 'Items': [ { 'Id': 'i1', 'Name': 'D01', 'Sequence': 3 } ]," +
                "  'Classes': [ { 'Id': 'GateValve', 'DisplayName': 'Gate Valve', 'Path': 'HandValves.GateValve', 'MappingType': 'eAccessory' } ]," +
                "  'Drawings': [ { 'DrawingId': 'd1', 'DrawingName': 'D01', 'Lines': [ { 'LineId': '7', 'LineTag': 'L100', 'Parts': [" +
                "    { 'PartId': '7', 'RowType': 'eLine', 'PartTag': 'L100', 'EndType': 'Line' }," +
                "    { 'PartId': '12', 'RowType': 'ePipeAccessory', 'PartTag': 'V-1', 'EndType': 'Start', 'Properties': { 'PnPClassName': 'GateValve', 'Tag': 'V-1' } } ] } ] } ]," +
                "  'LineEnds': [ { 'Id': 'e1', 'Properties': { 'ConnectedPart': 12, 'PipeLineGroup': 7 } } ] }");
            return dir;
        }

        /// <summary>Lets the host idle until the condition holds (background work of the add-in), at most 10 s.</summary>
        private static void IdleUntil(Host.Session session, Func<bool> done)
        {
            // 100 rounds of idle plus a 100 ms sleep give the 10 s bound. The condition is checked
            // before each round; if it never holds, the loop just ends and the caller's asserts
            // fail.
            for (int i = 0; i < 100 && !done(); i++)
            {
                session.Idle();
                System.Threading.Thread.Sleep(100);
            }
        }

        [Fact]
        public void StartRegistersPaneBindingsAndUpdaters_ShutdownRemovesThem()
        {
            Host.Session session = Start();
            string output = m_console.ToString();
            Assert.Contains("OnStartup -> Succeeded", output);
            Assert.Contains("[Pane] Dock Window Title", output);
            Assert.Contains("ID_MEP_PNID_MODELER", output);
            Assert.Contains("ID_MEP_PNID_SETTINGS", output);
            // Startup registers two updaters, and shutdown must remove both.
            Assert.Equal(2, UpdaterRegistry.Registered.Count);
            Assert.IsType<RevitHostApp>(PnIDModeler.ClientApp.HostApp);

            session.Shutdown();
            Assert.Contains("OnShutdown -> Succeeded", m_console.ToString());
            Assert.Empty(UpdaterRegistry.Registered);
        }
    
        /// <summary>Starts signed in, opens the plan model and links the cloud project p1 through the project command.</summary>
        private Host.Session LinkProject(out PnIDModeler.Models.PnIdModelerContext context, string model = Plan, params string[] picks)
        {
            // The cloud folder is passed through a process-wide environment variable, which stays
            // set for later tests in this process.
            Environment.SetEnvironmentVariable("PNID_CLOUD_DATA", Cloud());
            // The project id p1 is picked first, then each extra pick in order; with picks {"#5"}
            // the options end with --pick p1 --pick #5.
            Host.Session session = Start(new[] { "--sign-in", "ann:token", "--pick", "p1" }.Concat(picks.SelectMany(p => new[] { "--pick", p })).ToArray());
            session.OpenModel(Model(model));
            // The captured console is the failure message, so a failed command shows the host
            // output.
            Assert.True(session.RunCommand("PnIDInterop"), m_console.ToString());
            // Contexts are looked up by the document's hash code.
            var found = PnIDModeler.Models.PnIdModelerContext.getPnIDModelerContext(session.Document.GetHashCode());
            // The fetch runs in the background. The ?. operator makes a list that is not there yet
            // count as not done, until both parts of p1 arrive.
            IdleUntil(session, () => found.getAllPartsByProject(PnIDModeler.Models.PnIDKey.NewProjectIdKey("p1"))?.Count == 2);
            context = found;
            return session;
        }

        [Fact]
        public void ProjectCommand_SignedIn_LinksThePickedProjectAndFetchesIt()
        {
            Host.Session session = LinkProject(out var context);
            var host = (RevitHostApp)PnIDModeler.ClientApp.HostApp;
            var projectKey = PnIDModeler.Models.PnIDKey.NewProjectIdKey("p1");

            // These values come from the Id, Name and Region fields of p1.json.
            Assert.Equal("p1", host.GetAssociatedPnIdProjectId());
            Assert.Equal("Plant", host.GetAssociatedProjectName());
            Assert.Equal("US", host.GetAssociatedPnIdProjectRegion());
            Assert.Equal("D01", context.getDrawingInfoList(projectKey).Single().DrawingName);
            Assert.Equal(2, context.getAllPartsByProject(projectKey).Count);
            Assert.True(DockableWindowUtils.IsDockableWindowVisible(GlobalInfo.s_UIApplication));
            session.CloseModel();
            session.Shutdown();
        }
    
        [Fact]
        public void BrowserIgnoresPart_OnIdling_PartReportsIgnored()
        {
            Host.Session session = LinkProject(out var context);
            var host = PnIDModeler.ClientApp.HostApp as RevitHostApp;
            // Part 12 is the gate valve from the cloud data.
            var valve = context.getAllPartsByProject(PnIDModeler.Models.PnIDKey.NewProjectIdKey("p1")).Single(p => p.PartId == "12");
            Assert.Equal(PnIDModeler.PartStatus.eNone, host.GetPartStatus(valve));

            host.IgnorePart(valve, true);
            // The ignore request takes effect on the host's idle, so the status is checked only
            // afterwards; the same holds when it is cleared below.
            session.Idle();

            Assert.Equal(PnIDModeler.PartStatus.eIgnored, host.GetPartStatus(valve));
            Assert.Contains(PnIDModeler.Models.PnIDWaypoint.Instance.Collected, d => d.ContainsKey(PnIDModeler.Models.PnIDWaypoint.att_ignorePartCommand));

            host.IgnorePart(valve, false);
            session.Idle();
            Assert.Equal(PnIDModeler.PartStatus.eNone, host.GetPartStatus(valve));
            session.CloseModel();
            session.Shutdown();
        }
    
        [Fact]
        public void BrowserMapsPartToPickedElement_PartReportsMapped()
        {
            // Element 5 is a pipe accessory on level 1, and the extra pick #5 follows p1 in the
            // options for the mapping to use.
            Host.Session session = LinkProject(out var context, Plan + "5 | OST_PipeAccessory | Gate Valve | 1 | | pt 1,2,0\n", "#5");
            var host = PnIDModeler.ClientApp.HostApp as RevitHostApp;
            var valve = context.getAllPartsByProject(PnIDModeler.Models.PnIDKey.NewProjectIdKey("p1")).Single(p => p.PartId == "12");

            host.MapPart(valve);
            session.Idle();

            Assert.Equal(PnIDModeler.PartStatus.eMapped, host.GetPartStatus(valve));
            Assert.Contains(PnIDModeler.Models.PnIDWaypoint.Instance.Collected, d => d.ContainsKey(PnIDModeler.Models.PnIDWaypoint.att_mapToExistingCommand));
            session.CloseModel();
            session.Shutdown();
        }

        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control parent)
        {
            // Each control is followed by its own descendants, which walks the whole tree
            // depth-first.
            return parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        [Fact]
        public void ExportXml_DrawingSelectionWithSearchText_WritesOneXmlDocumentWithDrawingsAndLines()
        {
            Host.Session session = LinkProject(out _);
            var viewModel = PnIDModeler.ClientApp.ModelerViewModel;
            viewModel.SetCurrentPageByIndex((int)PnIDModeler.Models.Pivot2IndexType.eDrawingSelection);
            var page = (PnIDModeler.ViewModels.DrawingSelectionViewModel)viewModel.CurrentPage;
            // The project name is a path under the test folder, and the assert below expects the
            // file at that path plus .xml.
            page.ProjectName = Path.Combine(m_dir, "Plant");
            page.DrawingCollectionExporter.Add(new PnIDModeler.ViewModels.DrawingInfoViewModelExporter { DrawingName = "D01" });
            page.LineCollectionExporter.Add(new PnIDModeler.ViewModels.LineInfoViewModelExporter { LineTag = "L100" });
            // The search text is static state, so the finally block resets it for later tests.
            PnIDModeler.ViewModels.SearchText.setSearchText("D0");
            // The user takes the suggested file name in the save dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // The command shows a save dialog and waits. Meanwhile this timer ticks on the message
            // loop, finds the form with a Save button and clicks it, which takes the suggested
            // name.
            timer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, since clicking Save can close a form while
                // the collection is being walked.
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                {
                    var save = Descendants(form).OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.Text == "Save");
                    if (save == null) continue;
                    // The timer is stopped before the click so the dialog is answered only once.
                    timer.Stop();
                    save.PerformClick();
                }
            };
            timer.Start();
            try
            {
                Assert.True(session.RunCommand("ExportDockableMainPageXml"), m_console.ToString());
            }
            finally
            {
                timer.Dispose();
                PnIDModeler.ViewModels.SearchText.setSearchText(null);
            }

            var exported = new System.Xml.XmlDocument();
            exported.Load(Path.Combine(m_dir, "Plant.xml"));
            Assert.Equal("D01", exported.SelectSingleNode("//DrawingInfoViewModelExporter/DrawingName").InnerText);
            Assert.Equal("L100", exported.SelectSingleNode("//LineInfoViewModelExporter/LineTag").InnerText);
            session.CloseModel();
            session.Shutdown();
        }

        [Fact]
        public void ErrorReportedWithoutADocument_IsShownWhenReportedAgainWithADocument()
        {
            Host.Session session = Start();
            var host = (RevitHostApp)PnIDModeler.ClientApp.HostApp;
            // A GUID makes the text unique, so no earlier output can match it.
            string instruction = "Could not reach the server " + Guid.NewGuid().ToString("N");
            host.ReportError(instruction);
            session.Idle();
            // With no document open, the report is not printed yet.
            Assert.DoesNotContain(instruction, m_console.ToString());

            session.OpenModel(Model(Plan));
            host.ReportError(instruction);
            session.Idle();

            // The host prints the instruction with a two-space indent, and it appears only once a
            // document is open.
            Assert.Contains("  " + instruction, m_console.ToString());
            session.CloseModel();
            session.Shutdown();
        }

        [Fact]
        public void SettingsSavedWithTwoPropertyMappingsOfOneType_ReadBackBoth()
        {
            Host.Session session = LinkProject(out _);
            var settings = new ViewModels.SettingsDialogViewModel(session.Document);
            var mechanical = ViewModels.TabbedObjectMappingViewModel.MappingType.eMechanical;
            Guid tag = Guid.NewGuid(), size = Guid.NewGuid();
            // Cleared so that only the two mappings below are saved and compared.
            settings.PropertyMappingVM.CurrentPropertyMapping.Clear();
            settings.PropertyMappingVM.CurrentPropertyMapping.Add(new ViewModels.PropertyMapping(mechanical, "Tag", tag));
            settings.PropertyMappingVM.CurrentPropertyMapping.Add(new ViewModels.PropertyMapping(mechanical, "Size", size));
            settings.saveSettingsData(session.Document);

            // A new view model on the same document reads the saved settings back; both entries of
            // the one type must come back in their order.
            var reopened = new ViewModels.SettingsDialogViewModel(session.Document);

            Assert.Equal(new[] { "Tag " + tag, "Size " + size }, reopened.PropertyMappingVM.CurrentPropertyMapping
                .Where(m => m.MappingType == mechanical).Select(m => m.PnIDPropertyName + " " + m.RevitPropertyID).ToArray());
            session.CloseModel();
            session.Shutdown();
        }

        [Fact]
        public void ProjectCommand_SignedOut_IsCancelled()
        {
            // Sign-out happens before Start, so the project command finds no user and is
            // cancelled.
            Autodesk.Revit.AdWebServicesBase.SignOut();
            Host.Session session = Start();
            session.OpenModel(Model(Plan));
            Assert.False(session.RunCommand("PnIDInterop"));
            Assert.Contains("RevitModelingHost.PnIDInterop: Cancelled", m_console.ToString());
            session.Shutdown();
        }

        [Fact]
        public void Entitlement_IsRefusedEvenWhenSignedIn()
        {
            Host.Session session = Start("--sign-in", "ann:token");
            var host = (RevitHostApp)PnIDModeler.ClientApp.HostApp;
            Assert.False(host.HasEntitlement());
            // A reset does not change the refusal.
            host.ResetEntitlement();
            Assert.False(host.HasEntitlement());
            session.Shutdown();
        }

        [Fact]
        public void ModelerCommand_CannotExecuteWithoutABrowserView()
        {
            Host.Session session = Start();
            // This model has only a level and no view line, unlike Plan.
            session.OpenModel(Model("1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n"));
            Assert.False(session.RunCommand("ID_MEP_PNID_MODELER"));
            Assert.Contains("ID_MEP_PNID_MODELER cannot execute now", m_console.ToString());
            session.Shutdown();
        }

        [Fact]
        public void AvailabilityNoOpenDocument_OnlyWithoutADocument()
        {
            Host.Session session = Start();
            var availability = new AvailabilityNoOpenDocument();
            var uiApp = Autodesk.Revit.HostContext.Current.UIApplication;
            Assert.True(availability.IsCommandAvailable(uiApp, new CategorySet()));
            // After the availability call, the global UI application is the one that was passed
            // in.
            Assert.Same(uiApp, GlobalInfo.s_UIApplication);
            session.OpenModel(Model(Plan));
            // Once a model is open, the same check reports the command as unavailable.
            Assert.False(availability.IsCommandAvailable(uiApp, new CategorySet()));
            session.Shutdown();
        }
    }
}
