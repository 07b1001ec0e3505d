/*
 * Starts sessions with only the path-of-travel add-in installed and checks route, obstacle and
 * cache behaviour through the console output. It also calls the server's status helpers and the
 * geometry and point adjustment routines directly. The constructor copies three add-in files into
 * a private temporary folder and captures Console.Out, and Dispose restores it and deletes the
 * folder. Room is a level plus a 30 by 20 office, Wall adds a wall inside it, and each test
 * appends the plan view line, sometimes with crop or display style settings. The cache test drives
 * the session step by step so it can change elements in transactions between checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using RouteAnalysisDB.Calculation;
using RouteAnalysisDB.Utilities;
using SimulexNet;
using Xunit;

namespace RouteAnalysisDB.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest: OnStartup adds the path-of-travel server to the
    /// host's service, and the host's route analysis tools ask that server. The distance map is the native
    /// engine's (Simulex.dll, absent here): a view with obstacles reaches it and fails as DllNotFoundException.
    /// </summary>
    public class PathOfTravelTests : IDisposable
    {
        private const string Room = "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
                                    "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 30,20,9\n";
        /// <summary>
        /// The wall runs at x = 15 from y 0 to 15. It lies between the picked points (2, 2) and
        /// (28, 18) and stops 5 short of the room's far side at y = 20.
        /// </summary>
        private const string Wall = "20 | OST_Walls | Wall | 1 | Height=10 | line 15,0,3 15,15,3\n";

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "pot-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public PathOfTravelTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "RouteAnalysisDB.dll", "SimulexNet.dll", "022_RouteAnalysisDB.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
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
            return Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", modelPath }.Concat(args).ToArray());
        }

        private int Run(string model, params string[] args) => new Host.Session(Options(model, args)).Run();

        [Fact]
        public void Startup_AddsServer_AndAnEmptyPlanGivesAStraightPath()
        {
            // The two --pick values are the start and end points in that order; with no obstacles,
            // the result is the straight segment between them.
            int failed = Run(Room + "2 | OST_Views | Level 1 | 1 | Scale=100 |\n", "--pick", "2,2,0", "--pick", "28,18,0", "HOST_PATH_OF_TRAVEL");

            string console = m_console.ToString();
            Assert.Equal(0, failed);
            Assert.Contains("[Service] PathOfTravelCalculationService: server added: Smart Path Calculation Server", console);
            Assert.Contains("(Succeeded): (2, 2, 0) (28, 18, 0)", console);
        }

        [Fact]
        public void PlanWithAWall_NeedsTheNativeDistanceMap()
        {
            // Adding the wall gives the view obstacles, and the calculation then fails with
            // DllNotFoundException.
            int failed = Run(Room + Wall + "2 | OST_Views | Level 1 | 1 | Scale=100 |\n", "--pick", "2,2,0", "--pick", "28,18,0", "HOST_PATH_OF_TRAVEL");

            Assert.Equal(1, failed);
            Assert.Contains("HOST_PATH_OF_TRAVEL failed: DllNotFoundException", m_console.ToString());
        }

        [Fact]
        public void StartOutsideTheCrop_GivesNoPath()
        {
            // The view gets a crop box from 0,0 to 10,10, after which the command finds no path
            // and counts as failed.
            int failed = Run(Room + "2 | OST_Views | Level 1 | 1 | Scale=100;CropBox=0,0 10,10 |\n", "--pick", "2,2,0", "--pick", "28,18,0", "HOST_PATH_OF_TRAVEL");

            Assert.Equal(1, failed);
            Assert.Contains("[PathOfTravel] no path from (2, 2, 0) to (28, 18, 0)", m_console.ToString());
        }

        [Fact]
        public void SameStartAndEnd_IsCancelled()
        {
            // Identical start and end points give no path, and the run counts as failed.
            int failed = Run(Room + "2 | OST_Views | Level 1 | 1 | Scale=100 |\n", "--pick", "5,5,0", "--pick", "5,5,0", "HOST_PATH_OF_TRAVEL");

            Assert.Equal(1, failed);
            Assert.Contains("[PathOfTravel] no path", m_console.ToString());
        }

        [Fact]
        public void RevealObstacles_ShowsTheWall_ThenSwitchesOff()
        {
            // Two runs toggle the mode: the first shows the one wall segment, and the second
            // switches off and shows none.
            int failed = Run(Room + Wall + "2 | OST_Views | Level 1 | 1 | Scale=100 |\n", "HOST_REVEAL_OBSTACLES", "HOST_REVEAL_OBSTACLES");

            string console = m_console.ToString();
            Assert.Equal(0, failed);
            Assert.Contains("[RevealObstacles] on: 1 obstacle segments shown (Reveal Obstacles Mode Title)", console);
            Assert.Contains("[RevealObstacles] off: 0 obstacle segments shown", console);
        }

        [Fact]
        public void RevealObstacles_InWireframe_IsRefused()
        {
            // A wireframe display style makes the command refuse and count as failed.
            int failed = Run(Room + Wall + "2 | OST_Views | Level 1 | 1 | Scale=100;DisplayStyle=Wireframe |\n", "HOST_REVEAL_OBSTACLES");

            Assert.Equal(1, failed);
            Assert.Contains("[RevealObstacles] WireFrameViewIsNotSupported", m_console.ToString());
        }

        [Fact]
        public void ChangingAWall_DropsTheViewsExportedGeometry()
        {
            Host.Session session = new Host.Session(Options(Room + Wall + "2 | OST_Views | Level 1 | 1 | Scale=100 |\n", "HOST_REVEAL_OBSTACLES"));
            session.Start();
            session.OpenModel(session.Options.ModelPath);
            try
            {
                Document doc = session.Document;
                // Reveal Obstacles puts view 2's exported geometry into ExportedViewsCache, keyed
                // by document and view id.
                Assert.True(session.RunCommand("HOST_REVEAL_OBSTACLES"));
                Assert.True(ExportedViewsCache.Contains(doc, new ElementId(2L)));

                using (Transaction t = new Transaction(doc, "Rename"))
                {
                    t.Start();
                    // Renaming the level, element 1, leaves the view in the cache.
                    doc.GetElement(new ElementId(1L)).Name = "Ground";
                    t.Commit();
                }
                Assert.True(ExportedViewsCache.Contains(doc, new ElementId(2L)));

                using (Transaction t = new Transaction(doc, "Rename"))
                {
                    t.Start();
                    // Renaming the wall, element 20, removes view 2 from the cache, while the
                    // level rename above did not.
                    doc.GetElement(new ElementId(20L)).Name = "Partition";
                    t.Commit();
                }
                Assert.False(ExportedViewsCache.Contains(doc, new ElementId(2L)));
            }
            finally
            {
                session.CloseModel();
                session.Shutdown();
            }
        }

        [Fact]
        public void StatusKinds()
        {
            // A cropped but successful path counts as success, Failed_note3d counts as a common
            // failure, and a point outside the crop box counts as a failure. IsStatusFailure is
            // false for a view geometry that is too big.
            Assert.True(SmartPathCalculationServer.IsStatusSuccess(Autodesk.Revit.DB.Analysis.PathOfTravelCalculationStatus.SucceededButViewCropAffectedPath));
            Assert.True(SmartPathCalculationServer.IsStatusCommonFailure(Autodesk.Revit.DB.Analysis.PathOfTravelCalculationStatus.Failed_note3d));
            Assert.True(SmartPathCalculationServer.IsStatusFailure(Autodesk.Revit.DB.Analysis.PathOfTravelCalculationStatus.RequestedPointIsOutsideCropBox));
            Assert.False(SmartPathCalculationServer.IsStatusFailure(Autodesk.Revit.DB.Analysis.PathOfTravelCalculationStatus.Failed_ViewGeometryTooBig));
        }

        [Fact]
        public void PointInPolygon_CountsCrossings()
        {
            // The L covers x 0 to 10 for y 0 to 4, and only x 0 to 4 above that. So (2, 8) is in
            // the upright arm, while (8, 8) is in the cut-out corner.
            List<UV> lShape = new List<UV> { new UV(0, 0), new UV(10, 0), new UV(10, 4), new UV(4, 4), new UV(4, 10), new UV(0, 10) };
            Assert.True(GeomUtils.PntInsidePolygon(lShape, new UV(2, 8)));
            Assert.False(GeomUtils.PntInsidePolygon(lShape, new UV(8, 8)));
        }

        [Fact]
        public void AdjustPoint_FreePointStays_PointInAWallsClearanceMovesOutOnItsOwnSide()
        {
            // The wall is a single segment along y = 0 from x = -1 to 2; both calls pass false as
            // the last argument.
            List<LINE> wall = new List<LINE> { new LINE(-1f, 0f, 2f, 0f) };

            List<FPOINT3D> stays = Adjustment.AdjustPoint(new FPOINT3D(0.5f, 1f, 0f), wall, false);
            // At y = 1 the point is clear of the wall and comes back unchanged.
            Assert.Equal(1f, Assert.Single(stays).Y);

            FPOINT3D moved = Assert.Single(Adjustment.AdjustPoint(new FPOINT3D(0.5f, -0.1f, 0f), wall, false));
            // At y = -0.1 the point is inside the clearance on the negative side. It moves further
            // out, to between -0.4 and -0.3, while x stays near 0.5.
            Assert.InRange(moved.Y, -0.4f, -0.3f);
            Assert.InRange(moved.X, 0.48f, 0.52f);
        }

        [Fact]
        public void AdjustPoint_PointJustBeyondEitherEndOfAWall_MovesOutOfTheRoundClearance()
        {
            List<LINE> wall = new List<LINE> { new LINE(0f, 0f, 3f, 0f) };

            // Points 0.2 past either end, on the wall's line, move outward along that line to
            // between 0.34 and 0.4 from the end.
            FPOINT3D beforeStart = Assert.Single(Adjustment.AdjustPoint(new FPOINT3D(-0.2f, 0f, 0f), wall, false));
            Assert.InRange(beforeStart.X, -0.4f, -0.34f);
            FPOINT3D afterEnd = Assert.Single(Adjustment.AdjustPoint(new FPOINT3D(3.2f, 0f, 0f), wall, false));
            Assert.InRange(afterEnd.X, 3.34f, 3.4f);
        }
    }
}
