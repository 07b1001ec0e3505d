/*
 * Runs RevitExtractor.exe under mono in a child process and checks its exit code, its console
 * output and the bubble.json it writes under output. Each test gets its own temp folder holding an
 * empty index.json and a plain-text model file whose header lines set the format version and saved
 * path. Exit codes are compared after masking to the low byte, because a Unix process exit status
 * keeps only that byte.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Web.Script.Serialization;
using Autodesk.ExtractorUtility;
using Xunit;

namespace Autodesk.RevitExtractor.Tests
{
    // Runs the extractor program (RevitExtractor.exe) as its own process, as the translation
    // service starts it: mono RevitExtractor.exe <index.json> <model file>.
    public class ExtractorTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "k095-" + Guid.NewGuid().ToString("N"));

        public ExtractorTests()
        {
            Directory.CreateDirectory(m_dir);
            // The empty JSON object is the default index; a test overwrites it when it needs other
            // parameters.
            File.WriteAllText(Path.Combine(m_dir, "index.json"), "{}");
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private static int Run(out string output, params string[] args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "RevitExtractor.exe");
            // Each argument is wrapped in double quotes so that paths with spaces stay one
            // argument.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(start))
            {
                // Standard error is drained asynchronously while standard output is read to the
                // end, so neither pipe can fill and stall the child.
                var err = p.StandardError.ReadToEndAsync();
                output = p.StandardOutput.ReadToEnd();
                // Waits at most two minutes, so a hung child fails the test instead of blocking
                // it.
                Assert.True(p.WaitForExit(120000));
                output += err.Result;
                return p.ExitCode;
            }
        }

        // The exit code as the shell sees it.
        private static int Exit(ErrorCodes code) => (int)code & 0xFF;

        private string Model(params string[] header)
        {
            string path = Path.Combine(m_dir, "model.rvt");
            // Header lines come first, then a level record and a wall record; the tests differ
            // only in the header.
            var lines = new List<string>(header)
            {
                "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0",
                "30 | OST_Walls | Wall | 1 | Mark=W1 | line 0,0,0 20,0,0"
            };
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Reads the bubble.json that the extractor leaves in the test folder's output directory.
        /// </summary>
        private Dictionary<string, object> Bubble() =>
            new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(Path.Combine(m_dir, "output", "bubble.json")));

        /// <summary>
        /// Gives an empty string when there is no messages entry, so a Contains check fails with a
        /// readable message instead of a KeyNotFoundException.
        /// </summary>
        private static string Messages(Dictionary<string, object> bubble) =>
            bubble.TryGetValue("messages", out var m) ? new JavaScriptSerializer().Serialize(m) : "";

        [Fact]
        public void NoArgumentsGiveTheUsageAndWrongParameters()
        {
            Assert.Equal(Exit(ErrorCodes.WRONG_PARAMETERS), Run(out string output));
            Assert.Contains("Usage: RevitExtractor.exe <index.json path / folder>  <input file path>", output);
        }

        // The client beside the program joins its pipe; the engine's gate refuses it, which the
        // client reports over the pipe and both logs (in LogPath) record.
        [Fact]
        public void ExtractionOfAModelStartsTheClientWhichTheEngineRefuses()
        {
            string model = Model("# Format: 2023");
            int exit = Run(out string output, Path.Combine(m_dir, "index.json"), model, "-LogPath", m_dir);

            // Reported properties appear in the output as single-key JSON objects; these check the
            // version, the path type and the client's exit code.
            Assert.Contains("{\"rvt-VersionNumber\":\"2023\"}", output);
            Assert.Contains("{\"rvt-FilePathType\":\"Others\"}", output);
            Assert.Contains("{\"rvt-ClientExitCode\":\"" + Exit(ErrorCodes.V2S_CONVERSION_UNKOWNERROR) + "\"}", output);
            Assert.Equal(Exit(ErrorCodes.V2S_CONVERSION_UNKOWNERROR), exit);
            var bubble = Bubble();
            Assert.Equal("model.rvt", bubble["name"]);
            Assert.Equal("failed", bubble["status"]);
            Assert.Contains("RVTVersion", new JavaScriptSerializer().Serialize(bubble["properties"]));
            Assert.Contains("not authorized", File.ReadAllText(Path.Combine(m_dir, "RevitExtractor_Client_0.log")));
            Assert.Contains("not authorized", File.ReadAllText(Path.Combine(m_dir, "RevitExtractor.log")));
        }

        // An index asking for no 2D or 3D viewing leaves every parallelism provider disabled;
        // the extraction still runs one client.
        [Fact]
        public void AnIndexWithoutViewingStillStartsOneClient()
        {
            File.WriteAllText(Path.Combine(m_dir, "index.json"), "{\"metadata\":{\"parameters\":{\"derivative_type\":{\"thumbnail\":{}}}}}");
            int exit = Run(out string output, Path.Combine(m_dir, "index.json"), Model("# Format: 2023"), "-LogPath", m_dir);

            Assert.Contains("{\"rvt-ClientExitCode\":\"" + Exit(ErrorCodes.V2S_CONVERSION_UNKOWNERROR) + "\"}", output);
            Assert.Equal(Exit(ErrorCodes.V2S_CONVERSION_UNKOWNERROR), exit);
        }

        [Fact]
        public void AFamilySavedUnderAnotherNameIsRefused()
        {
            string model = Model("# Format: 2023", "# LastSavedPath: /models/door.rfa");
            // Here the index folder, not the index file, is passed, which the usage text allows.
            Assert.Equal(Exit(ErrorCodes.UNSUPPORTED_FORMAT_FAMILY), Run(out _, m_dir, model));
            var bubble = Bubble();
            Assert.Equal("failed", bubble["status"]);
            Assert.Contains("Unsupported format: family", Messages(bubble));
        }

        [Fact]
        public void VersionsOutsideTheRangeAreRefused()
        {
            // 2017 lies below the supported range and 2026 above it, and each bound has its own
            // exit code.
            Assert.Equal(Exit(ErrorCodes.INVALID_REVITFILE_VERSION_V2), Run(out _, m_dir, Model("# Format: 2017")));
            Assert.Contains("Model file version older than 2018", Messages(Bubble()));

            Assert.Equal(Exit(ErrorCodes.INVALID_REVITFILE_VERSION_2024), Run(out _, m_dir, Model("# Format: 2026")));
        }

        [Fact]
        public void AFileThatIsNoModelOrNoFileAtAllIsRefused()
        {
            string text = Path.Combine(m_dir, "notes.rvt");
            File.WriteAllText(text, "just some text\n");
            // A .rvt file with no format header counts as an invalid version, which is a different
            // exit code from a path that does not exist.
            Assert.Equal(Exit(ErrorCodes.INVALID_REVITFILE_VERSION), Run(out _, m_dir, text));

            Assert.Equal(Exit(ErrorCodes.FILE_DOESN_T_EXISTS), Run(out _, m_dir, Path.Combine(m_dir, "missing.rvt")));
        }
    }
}
