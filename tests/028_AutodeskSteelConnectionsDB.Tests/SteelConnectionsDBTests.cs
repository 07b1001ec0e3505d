/*
 * One test starts a Host.Session with the steel connections DB add-in copied into a temporary
 * add-ins folder. It checks the process-wide registries that the add-in fills on start and empties
 * on shutdown. Between those two points it opens a model with a level and a beam, moves the beam's
 * end in a rolled-back transaction and then in a committed one, and closes the model, reading the
 * captured console for the updater and closing messages. A second test checks PaletteItem's
 * category lookup directly, without the host.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB;
using Xunit;

namespace SteelConnectionsDB.Tests
{
    /// <summary>
    /// Starts the host stand-in with the part's manifest (a DB application) and reads what its start
    /// registered with the host: the steel model updater, the structural connections provider and the
    /// steel model callback and library; a beam moved in a transaction runs the steel updater at commit and is
    /// back in place after a roll back; closing the model passes the add-in's closing/closed check; shutdown
    /// takes them back.
    /// </summary>
    public class SteelConnectionsDBTests : IDisposable
    {
        /// <summary>
        /// This is the add-in id combined with the updater's own guid; both must match what the
        /// add-in registers for the registration checks to succeed.
        /// </summary>
        private static readonly UpdaterId SteelUpdater = new UpdaterId(
            new Autodesk.Revit.DB.AddInId(new Guid("9f2e732a-289e-4185-b701-15d33c31653f")), new Guid("6EAEAFDE-25A1-4167-8FC0-855C51264DA1"));

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "scdb-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public SteelConnectionsDBTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "Autodesk.SteelConnectionsDB.dll", "028_AutodeskSteelConnectionsDB.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void HostStart_RegistersUpdaterProviderAndSteelModelServices_ShutdownTakesThemBack()
        {
            string model = Path.Combine(m_dir, "model.txt");
            // Element 10 is a W10x12 beam on level 1, running from (0,0,10) to (20,0,10), and the
            // transactions move its end point.
            File.WriteAllText(model, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n10 | OST_StructuralFraming | W10x12 | 1 | | line 0,0,10 20,0,10\n");
            // The options are set directly instead of parsed, and with no model option the model
            // is opened after Start.
            var session = new Host.Session(new Host.Options
            {
                AddInsFolder = Path.Combine(m_dir, "addins"),
                UserAddInsFolder = Path.Combine(m_dir, "user"),
                JournalPath = Path.Combine(m_dir, "journal.txt"),
            });

            session.Start();
            // The console line records the result of the add-in's OnStartup, and the registry
            // checks below depend on that start.
            Assert.Contains("SteelConnectionsDB (Autodesk.SteelConnectionsDB.Main) DBApplication: OnStartup -> Succeeded", m_console.ToString());
            Assert.True(UpdaterRegistry.IsUpdaterRegistered(SteelUpdater));
            Assert.Equal("Autodesk.SteelConnectionsDB.StructuralConnectionsProvider", StructuralConnectionsProviderRegistry.GetConnectionsProvider()?.GetType().FullName);
            Assert.Equal("Autodesk.SteelConnectionsDB.SteelModelLibrary", SteelModelManager.GetInstance().GetExtModelLibrary()?.GetType().FullName);
            Assert.NotNull(SteelModelManager.GetInstance().GetExtModelCallback());

            session.OpenModel(model);
            // The LocationCurve is kept across both transactions, and its Curve is read again
            // after the roll back.
            LocationCurve beam = (LocationCurve)session.Document.GetElement(new ElementId(10)).Location;
            using (Transaction t = new Transaction(session.Document, "Move end"))
            {
                t.Start();
                beam.Curve = Line.CreateBound(new XYZ(0, 0, 10), new XYZ(50, 0, 10));
                // Rolling back undoes the move, so the end is back at x = 20 rather than 50.
                t.RollBack();
            }
            Assert.True(beam.Curve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(20, 0, 10)));
            using (Transaction t = new Transaction(session.Document, "Move end"))
            {
                t.Start();
                beam.Curve = Line.CreateBound(new XYZ(0, 0, 10), new XYZ(50, 0, 10));
                // Commit is where the registered updater runs and prints the [Updater] line
                // checked next.
                t.Commit();
            }
            Assert.Contains("[Updater] running Steel Fabrication Updater", m_console.ToString());
            session.CloseModel();
            // The add-in prints this message when the document closing events do not arrive in the
            // order it expects.
            Assert.DoesNotContain("Wrong assumption about documents closing events order", m_console.ToString());
            session.Shutdown();

            // After Shutdown the updater, the provider and the model library are all gone; the
            // callback is not checked again.
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(SteelUpdater));
            Assert.Null(StructuralConnectionsProviderRegistry.GetConnectionsProvider());
            Assert.Null(SteelModelManager.GetInstance().GetExtModelLibrary());
        }

        [Fact]
        public void PaletteItem_Category_IsTheNamedStyle_ElseStructuralConnections()
        {
            var item = new PaletteItem();
            // With no style set, the category defaults to OST_StructConnections.
            Assert.Equal(BuiltInCategory.OST_StructConnections, item.GetRvtCategory());

            item.RvtObjectStyle = "OST_StructuralFraming";
            Assert.Equal(BuiltInCategory.OST_StructuralFraming, item.GetRvtCategory());

            // Matching is case-sensitive: the lower-case name matches no category, so the default
            // comes back.
            item.RvtObjectStyle = "ost_structuralframing";
            Assert.Equal(BuiltInCategory.OST_StructConnections, item.GetRvtCategory());
        }
    }
}
