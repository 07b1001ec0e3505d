/*
 * Runs the host's Main end to end with the translation server's add-in folder and a one-level
 * model holding a room and a wall, passing HOST_ATF_TRANSLATE with an output path. The tests check
 * from the console that the server became the active translation server. They also check, from the
 * exit code and the output file, that an .stl is written and an unsupported extension fails.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ATFTranslationServer.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest: on ApplicationInitialized the server joins the
    /// host's translation service as its active server, and HOST_ATF_TRANSLATE asks it to translate the model.
    /// </summary>
    public class TranslationServerTests : IDisposable
    {
        private const string Model = "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
                                     "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" +
                                     "30 | OST_Walls | Wall | 1 | Mark=W1 | line 0,0,0 20,0,0\n";

        /// <summary>
        /// A per-instance temp folder gives each test its own add-ins, model, journal and output;
        /// Dispose removes it.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "atfts-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public TranslationServerTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The server assembly, its translator dependencies and its manifest are copied
            // together, so the host can load them all from one add-ins folder.
            foreach (string file in new[] { "ATFTranslationServer.dll", "ATFRevitProducerTranslator.dll", "ATF.dll", "059_ATFTranslationServer.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Rewrites the model, then runs Main in-process; the tests expect an exit code of 0 when
        /// translation succeeds and 1 when it fails.
        /// </summary>
        private int Run(string output)
        {
            string modelPath = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(modelPath, Model);
            return Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", modelPath, "HOST_ATF_TRANSLATE=" + output
            });
        }

        [Fact]
        public void Startup_MakesTheServerActive_AndTheModelIsTranslated()
        {
            string output = Path.Combine(m_dir, "out.stl");
            Assert.Equal(0, Run(output));

            Assert.Contains("[Service] ATFTranslationService: active server: ATFTranslationServer", m_console.ToString());
            string[] stl = File.ReadAllLines(output);
            // the room's box as 12 triangles, in centimetres without options
            Assert.Equal(12, stl.Count(l => l == "facet normal 0 0 0"));
            // The room's far corner (20, 10, 9) is in feet; at 30.48 cm per foot this gives 609.6,
            // 304.8 and 274.32.
            Assert.Contains("vertex 609.6 304.8 274.32", stl);
        }

        [Fact]
        public void AnUnsupportedOutputName_FailsTheTranslation()
        {
            string output = Path.Combine(m_dir, "out.doc");
            Assert.Equal(1, Run(output));

            Assert.Contains("out.doc: failed", m_console.ToString());
            // A failed translation must leave no output file behind.
            Assert.False(File.Exists(output));
        }
    }
}
