/*
 * Each test gets a temp folder holding an addins folder with the auto loader and its manifest, an
 * empty user folder and a journal path, and a Host.Session started over them with Console output
 * captured in a buffer. The tests then add manifests to the user folder and call IdleUntil, which
 * runs idle passes until a condition on command bindings or on the journal holds. Dispose shuts
 * the session down before it restores the console and deletes the folder.
 */
using System;
using System.IO;
using System.Threading;
using Autodesk.Revit.UI;
using Xunit;

namespace AutoLoader.Tests
{
    /// <summary>
    /// Starts the host stand-in with the auto loader's manifest, then drops a manifest into the current
    /// user's add-ins folder while the host idles.
    /// </summary>
    public class AutoLoaderTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "autoloader-" + Guid.NewGuid().ToString("N"));
        private readonly string m_bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Console.SetOut replaces the process-wide writer, so the previous one is kept here and
        /// put back in Dispose; otherwise later output would keep going into this test's buffer.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private readonly Host.Session m_session;

        public AutoLoaderTests()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "addins"));
            Directory.CreateDirectory(Path.Combine(m_dir, "user"));
            foreach (string file in new[] { "AutoLoader.dll", "002_AutoLoader.addin" })
                File.Copy(Path.Combine(m_bin, file), Path.Combine(m_dir, "addins", file));
            // The console is redirected before the session is built and started, so its startup
            // lines are already in m_console when a test begins.
            Console.SetOut(m_console);
            m_session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt")
            }));
            m_session.Start();
        }

        public void Dispose()
        {
            // The session was started over the addins, user and journal paths inside m_dir, so it
            // is shut down before that folder is deleted.
            m_session.Shutdown();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>Idles the host until the condition holds (10 s at most).</summary>
        private bool IdleUntil(Func<bool> condition)
        {
            // 100 passes with a 100 ms pause give the 10 seconds; the condition is checked right
            // after each Idle, so one that already holds returns after a single pass with no
            // pause.
            for (int i = 0; i < 100; i++)
            {
                m_session.Idle();
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void DroppedManifest_IsLoadedOnIdling()
        {
            Assert.Contains("AutoLoader.AutoLoader) Application: OnStartup -> Succeeded", m_console.ToString());
            // The assembly is copied before its manifest, so when the manifest shows up the DLL it
            // names is already in the folder.
            File.Copy(Path.Combine(m_bin, "SpaceNaming.dll"), Path.Combine(m_dir, "user", "SpaceNaming.dll"));
            File.Copy(Path.Combine(m_bin, "050_SpaceNaming.addin"), Path.Combine(m_dir, "user", "050_SpaceNaming.addin"));

            // A loaded manifest is recognised by its command id having a binding; the captured
            // console text is passed as the failure message.
            Assert.True(IdleUntil(() => RevitCommandId.LookupCommandId("ID_MEP_SPACE_NAMING_UTILITY").HasBinding), m_console.ToString());
            Assert.Contains("SpaceNaming.Command) Application: OnStartup -> Succeeded", m_console.ToString());
        }

        [Fact]
        public void ManifestThatFailsToLoad_IsWrittenToTheJournal()
        {
            string manifest = Path.Combine(m_dir, "user", "Broken.addin");
            // The manifest names an assembly that is not in the user folder, so loading it fails.
            File.WriteAllText(manifest,
                "<RevitAddIns><AddIn Type=\"Application\"><Assembly>Missing.dll</Assembly>" +
                "<FullClassName>Missing.App</FullClassName><AddInId>0d5c0b8e-1a8f-4c55-9d3e-7f2f6c1e0b02</AddInId>" +
                "<VendorId>TEST</VendorId><Name>Broken</Name></AddIn></RevitAddIns>");

            string journal = Path.Combine(m_dir, "journal.txt");
            // The journal may not exist yet on early passes, hence the File.Exists check before it
            // is read.
            Assert.True(IdleUntil(() => File.Exists(journal) && File.ReadAllText(journal).Contains("Can't load addin: " + manifest)), m_console.ToString());
            Assert.Contains("Missing.dll", File.ReadAllText(journal));
        }
    }
}
