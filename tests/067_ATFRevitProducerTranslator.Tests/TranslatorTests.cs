/*
 * Each test builds a fresh temp folder with a three-element text model (a level, a room and a
 * wall), starts a host session whose add-in, user and journal paths lie inside that folder and
 * opens the model. Console output goes to a throwaway writer for the test's life; Dispose closes
 * the model, shuts the session down, restores the console and deletes the folder. Translate wraps
 * the session's document, an output file name and export options in translator arguments, and each
 * test checks the file that export writes.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Xunit;

namespace ATFRevitProducerTranslator.Tests
{
    /// <summary>
    /// The translator on a model the host stand-in opens: the options pick the format and the consumer's
    /// settings (units, flattening, structure only); the data exchange format runs a full export or an update.
    /// </summary>
    public class TranslatorTests : IDisposable
    {
        /// <summary>
        /// Elements 1, 10 and 30; the room and wall carry 1 in the fourth field, which shows up as
        /// the room's "Level":"1" in the data exchange export.
        /// </summary>
        private const string Model = "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
                                     "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" +
                                     "30 | OST_Walls | Wall | 1 | Mark=W1 | line 0,0,0 20,0,0\n";

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "atfpt-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can restore the real console after the constructor redirects it.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly Host.Session m_session;

        public TranslatorTests()
        {
            Directory.CreateDirectory(m_dir);
            Console.SetOut(new StringWriter());
            string modelPath = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(modelPath, Model);
            m_session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt") }));
            m_session.Start();
            m_session.OpenModel(modelPath);
        }

        public void Dispose()
        {
            m_session.CloseModel();
            m_session.Shutdown();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// The output name's extension must match the format the options pick, or Translate throws
        /// ArgumentException.
        /// </summary>
        private bool Translate(string name, ATFBaseExportOptions options) =>
            new ATFPTranslator(m_session.Document.Application).Translate(new ATFPTranslationArguments(m_session.Document, Path.Combine(m_dir, name), options));

        [Fact]
        public void OptionsPickTheFormat_AndANameOfAnotherFormatIsRefused()
        {
            // STL options with an .obj name are refused before anything is written.
            ArgumentException e = Assert.Throws<ArgumentException>(() => Translate("out.obj", new STLExportOptions()));
            Assert.Equal("Desired output filename is incompatible with options.", e.Message);

            // The same .obj name with OBJ options succeeds and writes one object per element.
            Assert.True(Translate("out.obj", new OBJExportOptions { TargetUnit = ExportUnit.Foot }));
            string[] obj = File.ReadAllLines(Path.Combine(m_dir, "out.obj"));
            Assert.Equal(new[] { "o Level 1", "o Office", "o Wall" }, obj.Where(l => l.StartsWith("o ")));
            Assert.Contains("v 20 10 9", obj);
            // The wall's geometry is a line segment, written as an OBJ line element between two
            // vertex indices.
            Assert.Contains("l 37 38", obj);
        }

        [Fact]
        public void WithoutGeometry_OnlyTheStructureIsWritten_InTheOptionsUnit()
        {
            // Geometry off writes only the node tree.
            Assert.True(Translate("out.atfx", new ATFBaseExportOptions { ShouldExportGeometry = false, TargetUnit = ExportUnit.Meter }));

            string xml = File.ReadAllText(Path.Combine(m_dir, "out.atfx"));
            // A Meter target gives the scale 0.3048, metres per foot.
            Assert.Contains("unitScale=\"0.3048\"", xml);
            Assert.Contains("<node name=\"Office\" id=\"10\">", xml);
            Assert.DoesNotContain("<triangle>", xml);
        }

        [Fact]
        public void DataExchange_UpdateAppendsToAnEarlierExport_AndNeedsOne()
        {
            // An incremental export with no earlier file fails and creates nothing.
            Assert.False(Translate("first.fdxj", new FDXBaseExportOptions { IsIncrementalExport = true }));
            Assert.False(File.Exists(Path.Combine(m_dir, "first.fdxj")));

            Assert.True(Translate("first.fdxj", new FDXBaseExportOptions()));
            Assert.True(Translate("first.fdxj", new FDXBaseExportOptions { IsIncrementalExport = true }));
            string[] lines = File.ReadAllLines(Path.Combine(m_dir, "first.fdxj"));
            // The update appends to the full export instead of rewriting it; the second line is
            // the room's record.
            Assert.Equal(6, lines.Length);
            Assert.Equal("{\"id\":\"10\",\"name\":\"Office\",\"Category\":\"Rooms\",\"Level\":\"1\"}", lines[1]);
        }
    }
}
