/*
 * Runs a whole session for each route analysis UI command against a small text model, then checks
 * what is printed to the captured console and written to the saved model. The constructor fills a
 * private temporary folder with add-in files copied from the test output, a content library with
 * two people families and a loose sign family, and it redirects Console.Out. Dispose restores the
 * console and deletes the folder. Options rewrites the model file for each Run, while the journal
 * and save paths stay the same. The settings test calls Start, OpenModel and RunCommand itself so
 * it can reach the open document between steps.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using RouteAnalysisUI.Settings;
using Xunit;

namespace RouteAnalysisUI.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the UI add-in and its library add-in: OnStartup binds the six route
    /// analysis commands. The content commands load their family from a content library or a chosen file
    /// and post its types for placement; the distance map mode reaches the absent native engine. The
    /// settings, multiple paths and spatial grid commands open WPF dialogs, which do not run here; the
    /// settings dialog's view model is run on its own.
    /// </summary>
    public class RouteAnalysisUITests : IDisposable
    {
        /// <summary>
        /// Rooms 10 and 11 are boxes side by side that meet at x = 30. Wall 20 runs along that line
        /// from y 0 to 8, and door 30 sits at y 10. Element 2 is the plan view the commands need.
        /// </summary>
        private const string Plan = "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
                                    "2 | OST_Views | Level 1 | 1 | Scale=100 |\n" +
                                    "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 30,20,9\n" +
                                    "11 | OST_Rooms | Hall | 1 | Number=102 | box 30,0,0 40,20,9\n" +
                                    "20 | OST_Walls | Wall | 1 | Height=10 | line 30,0,3 30,8,3\n" +
                                    "30 | OST_Doors | Door | 1 | Facing=1,0,0 | pt 30,10,0\n";

        /// <summary>
        /// The Guid suffix gives each test instance its own folder, so parallel tests do not share
        /// files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "rau-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Console.Out is kept so Dispose can put it back after the constructor swaps in m_console.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public RouteAnalysisUITests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "RouteAnalysisUI.dll", "RouteAnalysisDB.dll", "SimulexNet.dll", "Autodesk.dll", "Autodesk.UI.Windows.dll", "020_RouteAnalysisUI.addin", "022_RouteAnalysisDB.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // Each family file holds one type name per line, and the tests expect each of those
            // names to come out as a placement line.
            Directory.CreateDirectory(Path.Combine(m_dir, "lib", "People"));
            // This folder is passed as the Imperial library in Options, and a model with no Units
            // setting loads this family from it.
            File.WriteAllLines(Path.Combine(m_dir, "lib", "People", "People Content RFA.rfa"), new[] { "Adult", "Child" });
            File.WriteAllLines(Path.Combine(m_dir, "lib", "People", "PeopleContent_Metric.rfa"), new[] { "Adult (metric)" });
            File.WriteAllLines(Path.Combine(m_dir, "Sign.rfa"), new[] { "Sign 900" });
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private Host.Options Options(string model, params string[] args)
        {
            string modelPath = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(modelPath, model);
            // --library ties the name Imperial to the lib folder. --save is where each Run writes
            // the model afterwards, which the tests read back. Extra args after the fixed ones
            // carry --pick values and command ids.
            return Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", modelPath, "--save", Path.Combine(m_dir, "saved.txt"),
                "--library", "Imperial=" + Path.Combine(m_dir, "lib") }.Concat(args).ToArray());
        }

        /// <summary>
        /// The returned value is 0 when the commands ran and 1 when the one command failed or was
        /// refused, as the tests below assert.
        /// </summary>
        private int Run(string model, params string[] args) => new Host.Session(Options(model, args)).Run();

        [Fact]
        public void Startup_BindsTheCommands_PeopleContentLoadsFromTheLibrary()
        {
            int failed = Run(Plan, "ID_PEOPLE_CONTENT");

            string console = m_console.ToString();
            Assert.Equal(0, failed);
            // All six command ids must appear as bindings in the startup output.
            foreach (string id in new[] { "ID_MULTIPLE_PATHS", "ID_ONE_WAY_INDICATOR", "ID_PEOPLE_CONTENT", "ID_SPATIAL_GRID", "ID_ROUTE_ANALYSIS_SETTINGS", "ID_DEBUG_PATH_OF_TRAVEL_DISTANCE_MAP_MODE" })
                Assert.Contains("[Binding] " + id, console);
            Assert.Contains("[Placement] Adult", console);
            Assert.Contains("[Placement] Child", console);
            Assert.Contains("| People Content RFA |", File.ReadAllText(Path.Combine(m_dir, "saved.txt")));

            // the saved model, opened again, has the family and its types: nothing is loaded a second time
            Assert.Equal(0, Run(File.ReadAllText(Path.Combine(m_dir, "saved.txt")), "ID_PEOPLE_CONTENT"));
            Assert.Single(File.ReadAllLines(Path.Combine(m_dir, "saved.txt")), l => l.Contains("| People Content RFA |"));
            // Both runs print into the same console. Distinct merges identical lines, so Single
            // passes only when every Adult placement line has the same text.
            Assert.Single(m_console.ToString().Split('\n').Where(l => l.StartsWith("[Placement] Adult (")).Distinct());
        }

        [Fact]
        public void MetricDocument_LoadsTheMetricFamily()
        {
            // A project information element with Units=Metric switches the lookup to
            // PeopleContent_Metric in the same library folder.
            int failed = Run(Plan + "3 | OST_ProjectInformation | Project | | Units=Metric |\n", "ID_PEOPLE_CONTENT");

            Assert.Equal(0, failed);
            Assert.Contains("[Placement] Adult (metric)", m_console.ToString());
        }

        [Fact]
        public void MissingContent_AsksForTheFile_ThenLoadsTheChosenOne()
        {
            // --pick answers the file dialog that opens when the one-way content is not in the
            // library; the printed message is matched exactly as the command writes it.
            int failed = Run(Plan, "--pick", Path.Combine(m_dir, "Sign.rfa"), "ID_ONE_WAY_INDICATOR");

            string console = m_console.ToString();
            Assert.Equal(0, failed);
            Assert.Contains("Create Path. OneWay Content Not Foundin The selected path.", console);
            Assert.Contains("[Placement] Sign 900", console);
        }

        [Fact]
        public void MissingContent_FileDialogCancelled_LoadsNothing()
        {
            // With no --pick, the dialog reports cancelled, and the command still succeeds but
            // places nothing.
            int failed = Run(Plan, "ID_ONE_WAY_INDICATOR");

            Assert.Equal(0, failed);
            Assert.Contains("[FileOpenDialog]   cancelled", m_console.ToString());
            Assert.DoesNotContain("[Placement]", m_console.ToString());
        }

        [Fact]
        public void WithoutAPlanView_TheCommandsCannotRun()
        {
            // A model with only a level has no plan view, so the command is refused before it
            // runs, and the refusal counts as one failure.
            int failed = Run("1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n", "ID_PEOPLE_CONTENT");

            Assert.Equal(1, failed);
            Assert.Contains("ID_PEOPLE_CONTENT cannot execute now", m_console.ToString());
        }

        [Fact]
        public void DistanceMapMode_TakesTheDoorsBetweenRooms_AndNeedsTheNativeEngine()
        {
            // The command first asks whether all doors are destinations, then fails with
            // DllNotFoundException before any analysis result reaches the saved model.
            int failed = Run(Plan, "ID_DEBUG_PATH_OF_TRAVEL_DISTANCE_MAP_MODE");

            string saved = File.ReadAllText(Path.Combine(m_dir, "saved.txt"));
            Assert.Equal(1, failed);
            Assert.Contains("Do you want ALL doors to be destination points?", m_console.ToString());
            Assert.Contains("ID_DEBUG_PATH_OF_TRAVEL_DISTANCE_MAP_MODE failed: DllNotFoundException", m_console.ToString());
            Assert.DoesNotContain("OST_AnalysisResults", saved);
        }

        [Fact]
        public void DistanceMapMode_SkipsALinkWhoseModelIsUnloaded()
        {
            // Element 40 is a link with no loaded model. The run ends with the same
            // DllNotFoundException, so the link does not stop the command earlier.
            int failed = Run(Plan + "40 | OST_RvtLinks | Site link | 1 | |\n", "ID_DEBUG_PATH_OF_TRAVEL_DISTANCE_MAP_MODE");

            Assert.Equal(1, failed);
            Assert.Contains("ID_DEBUG_PATH_OF_TRAVEL_DISTANCE_MAP_MODE failed: DllNotFoundException", m_console.ToString());
        }

        [Fact]
        public void SettingsViewModel_IgnoringWalls_LeavesTheWallOutOfTheObstacles()
        {
            // Start and OpenModel are called directly instead of through Run, so the document
            // stays open until CloseModel and Shutdown in finally.
            Host.Session session = new Host.Session(Options(Plan));
            session.Start();
            session.OpenModel(session.Options.ModelPath);
            try
            {
                RouteAnalysisSettingsBinding binding = new RouteAnalysisSettingsBinding(session.Document);
                // The category list includes the imports entry but leaves out levels.
                Assert.Contains(binding.Categories, c => c.Id == CategoryBinding.IMPORTS_ID);
                Assert.DoesNotContain(binding.Categories, c => c.Id == new ElementId(BuiltInCategory.OST_Levels));

                // EnableIgnoredCategoryIds is turned on before walls are marked ignored.
                // SaveChanges then writes both to the document's settings, as the read-back below
                // shows.
                binding.EnableIgnoredCategoryIds = true;
                binding.Categories.Single(c => c.Id == new ElementId(BuiltInCategory.OST_Walls)).IsIgnoredByPathOfTravel = true;
                binding.SaveChanges();

                RouteAnalysisSettings settings = RouteAnalysisSettings.GetRouteAnalysisSettings(session.Document);
                Assert.Equal(new[] { new ElementId(BuiltInCategory.OST_Walls) }, settings.GetIgnoredCategoryIds());
                // With walls ignored, the reveal command shows no obstacle segments even though
                // the model has wall 20.
                Assert.True(session.RunCommand("HOST_REVEAL_OBSTACLES"));
                Assert.Contains("[RevealObstacles] on: 0 obstacle segments shown", m_console.ToString());
            }
            finally
            {
                session.CloseModel();
                session.Shutdown();
            }
        }
    }
}
