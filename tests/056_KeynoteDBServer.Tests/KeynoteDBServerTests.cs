/*
 * Copies the keynote server assembly and its manifest into a per-test add-ins folder, then runs
 * the host's Main on a model whose keynote table, assembly-code table and link lines point at
 * files the test writes. Loading happens when the model opens, and again when
 * HOST_RELOAD_RESOURCES is passed after it. Console output is captured so the tests can check the
 * status lines and the loaded entries; the journal and saved model are read for the load kind and
 * the Version parameter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace KeynoteDBServer.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest on a model whose keynote table, assembly-code
    /// table and link reference files made by the test; the host loads them through the server at open
    /// (automatic) and on HOST_RELOAD_RESOURCES (explicit).
    /// </summary>
    public class KeynoteDBServerTests : IDisposable
    {
        /// <summary>
        /// Every resource line sends its load to the server with this GUID.
        /// </summary>
        private const string Server = "Server=BD4F0F53-394A-4468-B37E-1E7949013382";
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "kdb-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public KeynoteDBServerTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "KeynoteDBServer.dll", "056_KeynoteDBServer.addin" })
                System.IO.File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Returns the full path so the file can be placed in a model line's Path= value.
        /// </summary>
        private string Write(string name, string text)
        {
            string path = Path.Combine(m_dir, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Extra commands go after the model and save options; with none, only the load at open
        /// happens.
        /// </summary>
        private string[] RunHost(string model, params string[] commands)
        {
            string modelPath = Write("model.txt", model);
            string savedPath = Path.Combine(m_dir, "saved.txt");
            // The exit code is not checked; the tests judge the result from the console lines
            // only.
            Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", modelPath, "--save", savedPath
            }.Concat(commands).ToArray());
            return System.IO.File.ReadAllLines(savedPath);
        }

        [Fact]
        public void Open_LoadsTablesAndLinkThroughTheServer()
        {
            // Keynote lines are tab-separated as key, text and an optional parent; the console
            // prints them as key | parent | text.
            string keynotes = Write("keynotes.txt", "A\tDivision A\nA10\tFoundations\tA\n");
            string codes = Write("codes.txt", "B\tShell\t1\nB10\tSuperstructure\t2\tFloors\n");
            // The link files are left empty; the tests check only the paths reported for them.
            string link = Write("link.ifc", "");
            string model = Write("linked.rvt", "");
            string[] saved = RunHost(
                "5 | KeynoteTable | Keynotes | | " + Server + ";Path=" + keynotes + ";PathType=Absolute | \n" +
                "6 | AssemblyCodeTable | Codes | | " + Server + ";Path=" + codes + ";PathType=Absolute | \n" +
                "7 | IFCLink | Link | | " + Server + ";Path=" + link + ";PathType=Absolute | \n" +
                "8 | RevitLink | Model | | " + Server + ";Path=" + model + ";PathType=Absolute | \n");

            string console = m_console.ToString();
            Assert.Contains("[Resource] KeynoteTable 'Keynotes' (5) from Revit Default DB Server: Success", console);
            Assert.Contains("  A10 | A | Foundations", console);
            Assert.Contains("  B10 | B | Superstructure", console);
            Assert.Contains("  link path " + link, console);
            Assert.Contains("  link opened from " + model, console);
            string version = new FileInfo(keynotes).LastWriteTimeUtc.ToString(new CultureInfo("en-us"));
            Assert.Contains("Version=" + version, saved.Single(l => l.StartsWith("5 |")));
            // The journal marks the load at open as automated.
            Assert.Contains("The current load request is an automated one.", System.IO.File.ReadAllText(Path.Combine(m_dir, "journal.txt")));
        }

        [Fact]
        public void MissingFile_GivesFailure()
        {
            // The path points to a file that was never written.
            RunHost("5 | KeynoteTable | Keynotes | | " + Server + ";Path=" + Path.Combine(m_dir, "none.txt") + ";PathType=Absolute | \n");

            Assert.Contains("[Resource] KeynoteTable 'Keynotes' (5) from Revit Default DB Server: Failure", m_console.ToString());
        }

        [Fact]
        public void ExplicitReload_OfUnchangedFile_IsAlreadyCurrent()
        {
            string keynotes = Write("keynotes.txt", "A\tDivision A\n");
            // The file is unchanged since the load at open, so the explicit reload reports
            // "already current" and names no server.
            RunHost("5 | KeynoteTable | Keynotes | | " + Server + ";Path=" + keynotes + ";PathType=Absolute | \n", "HOST_RELOAD_RESOURCES");

            Assert.Contains("[Resource] KeynoteTable 'Keynotes' (5): already current", m_console.ToString());
        }
    }
}
