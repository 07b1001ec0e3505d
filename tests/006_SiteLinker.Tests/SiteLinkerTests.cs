/*
 * Tests drive the site-linking add-in through the host, each in a fresh temporary folder holding
 * an addins folder with copies of the add-in's assembly, manifest and the assemblies it loads,
 * with the console redirected into a buffer. Link tests run the host's command-line entry with a
 * link command on a LandXML file written by the test, then check the exit code, the console text
 * and the saved model's lines. Export tests open a model in a session, call the export on its
 * document and read the written XML back. Reader tests load a zipped viewer package or a LandXML
 * file directly and inspect the surfaces.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SiteLinker.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest (both applications) and the host's link
    /// topography command on a LandXML file made by the test; reads the saved model and the console. The
    /// conversion's export writes a model's toposurfaces to LandXML.
    /// </summary>
    public class SiteLinkerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder; the "N"
        /// format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "slk-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor replaces the console, so Dispose can put the real one
        /// back.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        /// <summary>
        /// Everything the host and add-in print during a test collects here and is searched with
        /// ToString.
        /// </summary>
        private readonly StringWriter m_console = new StringWriter();

        public SiteLinkerTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            // Also creates the test folder itself, since CreateDirectory makes every missing
            // parent.
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // File.Copy throws if any of these is missing from the build output, so a broken build
            // fails in the constructor rather than in a test.
            foreach (string file in new[] { "SiteLinker.dll", "006_SiteLinker.addin", "AdpSDKCSharpWrapper.dll", "Autodesk.DesktopConnector.API.dll", "LMVTKInterop.dll" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // Redirected per test, so one test's messages never show up in another's buffer.
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            // Restored before deleting, and the recursive delete removes models, saved files,
            // journal and copied add-ins together.
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Four corner points of a 100 by 100 square at elevations 9 to 12 joined by two triangles;
        /// the link test expects the counts Surfaces=1;Points=4;Faces=2 from exactly this surface.
        /// </summary>
        private const string Surface =
            "<Surfaces><Surface name=\"Ground\"><Definition surfType=\"TIN\"><Pnts>" +
            "<P id=\"1\">0 0 10</P><P id=\"2\">0 100 12</P><P id=\"3\">100 100 11</P><P id=\"4\">100 0 9</P>" +
            "</Pnts><Faces><F>1 2 3</F><F>1 3 4</F></Faces></Definition></Surface></Surfaces>";

        /// <summary>
        /// Wraps a body in a LandXML 1.2 root; the export tests look up elements in this same
        /// namespace.
        /// </summary>
        private static string LandXml(string body) =>
            "<?xml version=\"1.0\"?><LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\" version=\"1.2\">" + body + "</LandXML>";

        /// <summary>
        /// Main gets the add-in folders, a journal, a model and a save path, then the test's
        /// commands; it returns 0 when everything succeeds and 1 otherwise, and the saved model
        /// comes back line by line.
        /// </summary>
        private int RunHost(out string[] saved, params string[] commands)
        {
            string model = Path.Combine(m_dir, "model.txt");
            string savedPath = Path.Combine(m_dir, "saved.txt");
            // With only element 1 in the model, the link test expects the new link type and link
            // to get ids 2 and 3.
            File.WriteAllText(model, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            int failed = Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", model, "--save", savedPath
            }.Concat(commands).ToArray());
            // Read even when Main fails, so the failure tests rely on the host still saving the
            // model; a missing file would throw here.
            saved = File.ReadAllLines(savedPath);
            return failed;
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LinkTopography_LinksTheLandXmlSurfacesThroughTheSiteServer()
        {
            // Metric units are given so the reader needs no answer about units, unlike the test
            // without them.
            string file = Write("site.xml", LandXml("<Units><Metric linearUnit=\"meter\" areaUnit=\"squareMeter\" volumeUnit=\"cubicMeter\" /></Units>" + Surface));

            Assert.Equal(0, RunHost(out string[] saved, "HOST_LINK_TOPOGRAPHY=" + file));

            Assert.Contains("[Service] SiteInsertService: active server: Insert from 3D topography", m_console.ToString());
            // The link type records the file name and the counts read from the surface.
            Assert.Contains(saved, l => l.StartsWith("2 | TopographyLinkType | site.xml |") && l.Contains("Surfaces=1;Points=4;Faces=2"));
            // The link instance points at the type by its id, 2.
            Assert.Contains(saved, l => l.StartsWith("3 | TopographyLink | site.xml |  | Type=2"));
            Assert.Contains(saved, l => l.Contains("| ProjectLocation | DefaultLocation |"));
        }

        [Fact]
        public void NotLandXml_ShowsTheInvalidFileErrorAndLinksNothing()
        {
            // Well-formed XML, but with no LandXML root or surfaces.
            string file = Write("bad.xml", "<Drawing><Line /></Drawing>");

            Assert.Equal(1, RunHost(out string[] saved, "HOST_LINK_TOPOGRAPHY=" + file));

            Assert.Contains("Failed to read the selected file. Make sure it has LandXML configuration.", m_console.ToString());
            // Checks every saved line, so neither a link type nor a link may appear.
            Assert.DoesNotContain(saved, l => l.Contains("Topography"));
        }

        [Fact]
        public void NoUnits_AsksHowToLink_AndTheDefaultAnswerCancels()
        {
            // Same surface but no Units element, which makes the host ask how to link; the default
            // answer is expected to cancel, hence exit code 1.
            string file = Write("nounits.xml", LandXml(Surface));

            Assert.Equal(1, RunHost(out string[] saved, "HOST_LINK_TOPOGRAPHY=" + file));

            Assert.Contains("How would you like to link the 3D topography file?", m_console.ToString());
            Assert.DoesNotContain(saved, l => l.Contains("TopographyLink"));
        }

        [Fact]
        public void ExportToLandXml_WritesTheModelsToposurfaceTriangulated()
        {
            // The four corners of the link test plus a centre point 50,50,20; a triangulation
            // around it should give four faces, each using point 5.
            string model = Write("topo.txt", "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
                "5 | OST_Site | Ground | | Type Name=Ground;Mark=G1 | points 0,0,10 0,100,12 100,100,11 100,0,9 50,50,20\n");
            // A session instead of Main, so the export can be called on the open document between
            // OpenModel and CloseModel.
            var session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"),
                "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") }));
            session.Start();
            session.OpenModel(model);
            string xml = Path.Combine(m_dir, "ground.xml");
            new SiteExportApp().ExportSiteElementsToLandXML(session.Document, SiteExportApp.GetSiteElementInCurrentDoc(session.Document), xml);
            session.CloseModel();
            session.Shutdown();

            XNamespace ns = "http://www.landxml.org/schema/LandXML-1.2";
            XElement surface = XDocument.Load(xml).Descendants(ns + "Surface").Single();
            // Name comes from the type name, desc from the Mark parameter, and state is proposed.
            Assert.Equal("Ground G1 proposed", (string)surface.Attribute("name") + " " + (string)surface.Attribute("desc") + " " + (string)surface.Attribute("state"));
            // LandXML points are written northing first, so the fourth corner 100,0,9 comes out as
            // "0 100 9".
            Assert.Equal("0 100 9", (string)surface.Descendants(ns + "P").ElementAt(3));
            // Every face touching the centre point (id 5) is counted; four means it is joined to
            // all four sides.
            Assert.Equal(4, surface.Descendants(ns + "F").Count(f => ((string)f).Split(' ').Contains("5")));
        }

        [Fact]
        public void ExportToLandXml_FractionalInchesUnderACommaCulture_WritesInchesWithDecimalPoints()
        {
            // The fourth point now has a fractional y, 1.0625, to show both the inch conversion
            // and the decimal separator.
            string model = Write("topo.txt", "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
                "5 | OST_Site | Ground | | Type Name=Ground;Mark=G1 | points 0,0,10 0,100,12 100,100,11 100,1.0625,9\n");
            var session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"),
                "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") }));
            session.Start();
            session.OpenModel(model);
            Autodesk.Revit.DB.Units units = session.Document.GetUnits();
            // Length is shown in fractional inches; SetUnits changes the document, so it runs
            // inside a transaction.
            units.SetFormatOptions(Autodesk.Revit.DB.SpecTypeId.Length, new Autodesk.Revit.DB.FormatOptions(Autodesk.Revit.DB.UnitTypeId.FractionalInches));
            using (var transaction = new Autodesk.Revit.DB.Transaction(session.Document, "Units"))
            {
                transaction.Start();
                session.Document.SetUnits(units);
                transaction.Commit();
            }
            string xml = Path.Combine(m_dir, "ground.xml");
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as decimal separator; the finally puts the original
            // culture back even if the export throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                new SiteExportApp().ExportSiteElementsToLandXML(session.Document, SiteExportApp.GetSiteElementInCurrentDoc(session.Document), xml);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            session.CloseModel();
            session.Shutdown();

            XNamespace ns = "http://www.landxml.org/schema/LandXML-1.2";
            XDocument landXml = XDocument.Load(xml);
            // The export follows the document's length unit, so inches are written as the Imperial
            // linear unit.
            Assert.Equal("inch", (string)landXml.Descendants(ns + "Imperial").Single().Attribute("linearUnit"));
            // In inches, 1.0625 × 12 = 12.75, 100 × 12 = 1200 and 9 × 12 = 108, written northing
            // first and with a decimal point despite the comma culture.
            Assert.Equal("12.75 1200 108", (string)landXml.Descendants(ns + "P").ElementAt(3));
        }

        [Fact]
        public void ViewerPackage_WithTwoSurfaces_EachSurfaceKeepsOnlyItsOwnPoints()
        {
            // Each surfaces.txt line is a name and nine numbers, three vertices forming one
            // triangle; Ground lies at x 0 to 100 and Pond at x 200 to 300.
            string package = Path.Combine(m_dir, "package");
            Directory.CreateDirectory(package);
            File.WriteAllText(Path.Combine(package, "surfaces.txt"),
                "Ground | 0 0 10 0 100 12 100 100 11\nPond | 200 0 5 200 100 6 300 100 7\n");
            // A unique zip name keeps the temporary folder the loader extracts into, named after
            // the zip, apart from other runs.
            string zip = Path.Combine(m_dir, "site-" + Guid.NewGuid().ToString("N") + ".zip");
            System.IO.Compression.ZipFile.CreateFromDirectory(package, zip);
            var file = new LMVZipFile(zip);
            try
            {
                file.Load();
            }
            finally
            {
                // The extracted folder is removed even if Load throws; Delete throws when the
                // folder is absent, so the test expects Load to have created it.
                Directory.Delete(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(zip)), true);
            }

            // Each surface holds its own three points, not the six of the whole package.
            Assert.Equal(new[] { 3, 3 }, file.Surfaces.Select(s => s.Points.Count));
            // Pond's first face resolves to Pond's own points, at x 200, 200 and 300.
            Assert.Equal(new[] { 200.0, 200.0, 300.0 }, file.Surfaces[1].Faces[0].Indices.Select(i => file.Surfaces[1].Points[i].X));
        }

        [Fact]
        public void LandXml_TwoSurfacesSharingAGuid_MergeWithTheSecondSurfacesOwnPoints()
        {
            // A has three points and one face, B four points and two faces, and both share the
            // same desc.
            string file = Write("dup.xml", LandXml("<Surfaces>" +
                "<Surface name=\"A\" desc=\"6f9619ff-8b86-d011-b42d-00cf4fc964ff\"><Definition surfType=\"TIN\"><Pnts>" +
                "<P id=\"1\">0 0 10</P><P id=\"2\">0 100 12</P><P id=\"3\">100 100 11</P></Pnts><Faces><F>1 2 3</F></Faces></Definition></Surface>" +
                "<Surface name=\"B\" desc=\"6f9619ff-8b86-d011-b42d-00cf4fc964ff\"><Definition surfType=\"TIN\"><Pnts>" +
                "<P id=\"1\">200 0 10</P><P id=\"2\">200 100 12</P><P id=\"3\">300 100 11</P><P id=\"4\">300 0 9</P></Pnts>" +
                "<Faces><F>1 2 3</F><F>1 3 4</F></Faces></Definition></Surface></Surfaces>"));
            var landXml = new LandXMLFile(file);
            landXml.Load();

            // Surfaces sharing a desc merge into one with 3 + 4 = 7 points.
            SiteSurface merged = landXml.Surfaces.Single();
            Assert.Equal(7, merged.Points.Count);
            // Face 2 is B's second face, "1 3 4"; it must resolve to B's points, whose northings
            // 200, 300, 300 are read into Y, not to A's points with the same ids.
            Assert.Equal(new[] { 200.0, 300.0, 300.0 }, merged.Faces[2].Indices.Select(i => merged.Points[i].Y));
        }

        [Fact]
        public void ConvertToLink_WithoutAModel_CannotExecute()
        {
            // No --model is passed, so no document is open when the convert command runs.
            int failed = Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "ID_FILE_TOPOSURFACE_CONVERT_TO_LINK"
            });

            // The host refuses the command and Main returns 1.
            Assert.Equal(1, failed);
            Assert.Contains("ID_FILE_TOPOSURFACE_CONVERT_TO_LINK cannot execute now", m_console.ToString());
        }
    }
}
