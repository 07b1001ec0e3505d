/*
 * Tests a sketch importer add-in by copying its assembly and manifest into a temp add-ins folder
 * and running the host on a one-level model with a HOST_IMPORT argument that names a sketch file.
 * Import writes the model and the sketch, runs Main with a --save path and returns the saved
 * model's lines, which the tests filter by category column and name. The constructor points
 * analytics at a local port that is not reached. One test drives a Session and Document.Import
 * directly inside a Transaction to import the same file twice. Dispose restores the console and
 * deletes the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AXMImporterWrapper.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest: at ApplicationInitialized the add-in's server joins
    /// the host's sketch importer service, and HOST_IMPORT=<file> imports a sketch through it (the engine and the
    /// converter are stand-ins; a sketch file is the engine's text form). Analytics go to 127.0.0.1 (unreached).
    /// </summary>
    public class AXMImporterTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "axm-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        /// <summary>
        /// Level 1 at elevation 0 plus a floor plan view owned by it; the first import test expects
        /// the sketch's elevation-0 level to reuse element 1.
        /// </summary>
        private const string Model =
            "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
            "2 | OST_Views | Level 1 | 1 | ViewType=FloorPlan |\n";

        public AXMImporterTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "AXMImporterWrapper.dll", "033_AXMImporterWrapper.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // Loopback port 9; no test depends on the analytics arriving.
            FormItConversionAnalytics.FormItAddInAnalytics.CollectUrl = "http://127.0.0.1:9/collect";
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private string[] Import(string sketch)
        {
            string modelPath = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(modelPath, Model);
            string sketchPath = Path.Combine(m_dir, "site.axm");
            // A null sketch writes no file, leaving the import to name a path that does not exist.
            if (sketch != null) File.WriteAllText(sketchPath, sketch);
            string saved = Path.Combine(m_dir, "saved.txt");
            // Main's return code is ignored; the results come from the saved model file.
            Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", modelPath, "--save", saved,
                "HOST_IMPORT=" + sketchPath
            });
            // Throws FileNotFoundException if the host never wrote the save file.
            return File.ReadAllLines(saved);
        }

        [Fact]
        public void Import_MakesLevelsBodiesAndEdgesOfTheSketch()
        {
            // Levels Ground at 0 and Roof at 12, layer Massing, body Tower, free edge 5, edge 6 on
            // Massing, and group 7 placed by instances 8 and 9 from history 1, which holds body
            // Tree and one edge. So Tree is made twice, and the default layer gets edge 5 plus the
            // history edge at each instance: 1 + 2 = 3 curves.
            string[] saved = Import(
                "level 1 name=Ground;elevation=0\nlevel 2 name=Roof;elevation=12\nlayer 3 name=Massing\n" +
                "body 4 name=Tower;levels=1,2;layers=3\nedge 5 from=0,0,0;to=20,0,0\nedge 6 from=20,0,0;to=20,10,0;layers=3\n" +
                "group 7 history=1\ninstance 8 owner=7;at=30,0,0\ninstance 9 owner=7;at=40,0,0\n" +
                "history 1\nbody 1 name=Tree\nedge 2 from=0,0,0;to=0,0,5\n");

            Assert.Contains("[Service] AXMImporterService: active server: AXM Importer", m_console.ToString());
            // the level at 0 is reused and named after the sketch's, the one at 12 is made
            Assert.Contains(saved, l => l.StartsWith("1 | OST_Levels | Ground |"));
            // Nothing sits at elevation 12 in the model, so Roof is made as a new level.
            Assert.Contains(saved, l => l.Contains("| OST_Levels | Roof |") && l.Contains("Elevation=12"));
            // the tower and the group's body once per instance
            Assert.Equal(new[] { "Tower", "Tree", "Tree" }, saved.Where(l => l.Contains("| OST_GenericModel |")).Select(l => l.Split('|')[2].Trim()));
            // edges per layer: the free edge and the group's edge at each instance on the default layer, one on Massing
            Assert.Contains(saved, l => l.Contains("| OST_Lines | By AXM Mesh |") && l.Contains("Curves=3"));
            // Only edge 6 is on Massing.
            Assert.Contains(saved, l => l.Contains("| OST_Lines | Massing |") && l.Contains("Curves=1"));
            // the converted file's temp folder is removed after the edges are made
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "HostStandIn", "site")));
        }

        [Fact]
        public void MassFloorImport_OfTheSameFileOnceMore_ConvertsItsObjectAgain()
        {
            // Works with the session directly, not through Import, so it can import twice inside
            // one transaction.
            string modelPath = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(modelPath, Model);
            string sketchPath = Path.Combine(m_dir, "site.axm");
            File.WriteAllText(sketchPath, "level 1 name=Ground;elevation=0\nbody 2 name=Tower;levels=1\n");
            var session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt")
            }));
            session.Start();
            session.OpenModel(modelPath);
            var document = session.Document;
            // Levels are not imported and mass floors are created for the one body.
            var options = new Autodesk.Revit.DB.AXMImportOptions { ImportLevels = false, CreateMassfloors = true };
            Autodesk.Revit.DB.ElementId first, second;
            using (var transaction = new Autodesk.Revit.DB.Transaction(document, "Import"))
            {
                transaction.Start();
                // one object: the first run converts it, the second starts over with the file
                first = document.Import(sketchPath, options, document.ActiveView);
                // Same path again; both calls must return a non-null id.
                second = document.Import(sketchPath, options, document.ActiveView);
                transaction.Commit();
            }
            // Shut down before asserting, once the transaction has been committed.
            session.Shutdown();

            Assert.NotNull(first);
            Assert.NotNull(second);
        }

        [Fact]
        public void Import_LeavesOutObjectsOnALayerNotLoadedAndHiddenObjects()
        {
            // Layer Notes has LoadInRevit=false, so Skipped on it is dropped, and Hidden has
            // visible=false, which leaves only Kept as a generic model.
            string[] saved = Import(
                "layer 1 name=Notes;attr.LoadInRevit=false\nbody 2 name=Kept\nbody 3 name=Skipped;layers=1\nbody 4 name=Hidden;visible=false\n");

            Assert.Equal(new[] { "Kept" }, saved.Where(l => l.Contains("| OST_GenericModel |")).Select(l => l.Split('|')[2].Trim()));
        }

        [Fact]
        public void Import_OfAnUnreadableFile_ShowsTheFailureAndImportsNothing()
        {
            // The importer cannot read this text, so it shows a dialog and writes a journal line.
            string[] saved = Import("not a sketch\n");

            string console = m_console.ToString();
            Assert.Contains("[TaskDialog] FormIt Importer", console);
            Assert.Contains("site.axm was not imported", console);
            // The host writes the journal to the path given with --journal.
            Assert.Contains("FormItConverter: Failed to load axm file", File.ReadAllText(Path.Combine(m_dir, "journal.txt")));
            // No import object styles appear in the saved model, so nothing from the file was
            // brought in.
            Assert.DoesNotContain(saved, l => l.Contains("OST_ImportObjectStyles"));
        }
    }
}
