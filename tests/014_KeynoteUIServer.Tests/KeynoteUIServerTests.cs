using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace KeynoteUIServer.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the UI server and the DB server it is paired with (056) on a model
    /// whose keynote table references a file made by the test. The host hands each load (automatic at open,
    /// explicit on HOST_RELOAD_RESOURCES) to the UI server, which reports it in task dialogs and posts failures.
    /// </summary>
    public class KeynoteUIServerTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "kui-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public KeynoteUIServerTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "KeynoteUIServer.dll", "014_KeynoteUIServer.addin", "KeynoteDBServer.dll", "056_KeynoteDBServer.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>Runs the host on a model with one table (type) of the file; returns the console after the model opened.</summary>
        private string RunHost(string type, string keynotesFile, params string[] commands)
        {
            string modelPath = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(modelPath, "5 | " + type + " | Table | | Server=BD4F0F53-394A-4468-B37E-1E7949013382;Path="
                + Path.Combine(m_dir, keynotesFile) + ";PathType=Absolute | \n");
            Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", modelPath
            }.Concat(commands).ToArray());
            string console = m_console.ToString();
            return console.Substring(console.IndexOf("[Model] opened", StringComparison.Ordinal));
        }

        private static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

        [Fact]
        public void ExplicitReload_OfChangedAndOfCurrentTable_ReportsSuccess()
        {
            string codes = Path.Combine(m_dir, "codes.txt");
            File.WriteAllText(codes, "B\tShell\t1\n");
            string modelPath = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(modelPath, "5 | AssemblyCodeTable | Table | | Server=BD4F0F53-394A-4468-B37E-1E7949013382;Path=" + codes + ";PathType=Absolute | \n");
            Host.Session session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt")
            }));
            session.Start();
            session.OpenModel(modelPath);
            File.WriteAllText(codes, "B\tShell\t1\nB10\tSuperstructure\t2\n");
            File.SetLastWriteTimeUtc(codes, DateTime.UtcNow.AddDays(1));
            session.RunCommand("HOST_RELOAD_RESOURCES");
            session.RunCommand("HOST_RELOAD_RESOURCES");
            session.Shutdown();
            string console = m_console.ToString();

            // no dialog for the automatic load at open; one for the changed table, one for the current one
            Assert.Equal(2, Count(console, "[TaskDialog] Reload Successful"));
            Assert.Equal(2, Count(console, "  Assembly code reload successful"));
            Assert.Equal(1, Count(console, "already current"));
        }

        [Fact]
        public void MissingFile_ExplicitReloadReportsUnsuccessfulAndPostsTheReadFailure()
        {
            string console = RunHost("KeynoteTable", "none.txt", "HOST_RELOAD_RESOURCES");

            Assert.Contains("[TaskDialog] Reload Unsuccessful", console);
            Assert.Contains("  Reload unsuccessful: keynote table", console);
            // the automatic load at open leaves "cannot open" unposted; the explicit reload posts it
            Assert.Equal(1, Count(console, "[Failure] Cannot open the file"));
        }

        [Fact]
        public void UnreadableLine_PostsTheFailureWithoutDialog()
        {
            File.WriteAllText(Path.Combine(m_dir, "keynotes.txt"), "A\tDivision A\nno text\n");
            string console = RunHost("KeynoteTable", "keynotes.txt", "HOST_RELOAD_RESOURCES");

            Assert.DoesNotContain("[TaskDialog]", console);
            Assert.Equal(2, Count(console, "[Failure] Line 2 of"));
        }
    }
}
