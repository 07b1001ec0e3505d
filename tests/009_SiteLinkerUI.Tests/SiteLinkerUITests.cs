/*
 * Tests the site linker add-in's dialog server and its page interop without WPF, by running the
 * host program on add-ins copied into a per-test temp folder and a model holding one level. The
 * constructor installs the WPF type shim, copies every manifest and DLL, writes the model and
 * redirects the console, which Dispose restores before deleting the folder. Args builds the shared
 * command line that every host run uses. One test runs the whole host with the link topography
 * command. The others call JSInteropObject.NewError and SiteLinkerUIInterop directly on a session
 * that was started by hand.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SiteLinkerUI.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest and the site linker's (006), then the
    /// host's link topography command, which asks the part's server for the link dialog. The dialog is
    /// WPF and does not run here; the page interop behind it is driven directly (WPF base types from the shim).
    /// </summary>
    public class SiteLinkerUITests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder under a new
        /// GUID, and Dispose removes that folder.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "slui-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The console writer is captured before the constructor redirects output, so Dispose can
        /// put it back.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public SiteLinkerUITests()
        {
            // The shim is installed before the host loads any add-in, so the WPF base types the
            // add-in needs resolve from the shim.
            WpfTypeShim.Resolver.Install();
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Every manifest and every DLL from the test output folder goes into the new add-ins
            // folder, so the host finds the part and the site linker side by side.
            foreach (string file in Directory.GetFiles(bin, "*.addin").Concat(Directory.GetFiles(bin, "*.dll")))
                File.Copy(file, Path.Combine(addins, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            // Output is redirected last, so the console the tests read holds only what the host
            // writes.
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// The fixed options point every host path into the temp folder, and extra arguments are
        /// appended after them, so Args("HOST_LINK_TOPOGRAPHY") gives nine entries ending with the
        /// command.
        /// </summary>
        private string[] Args(params string[] more) => new[]
        {
            "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
            "--journal", Path.Combine(m_dir, "journal.txt"), "--model", Path.Combine(m_dir, "model.txt")
        }.Concat(more).ToArray();

        [Fact]
        public void LinkTopography_AsksThePartsDialogServer_WhichCannotShowWithoutWpf()
        {
            int failed = Host.Program.Main(Args("HOST_LINK_TOPOGRAPHY"));

            // Main returns 1 because the dialog cannot show without WPF, yet the console still
            // records that the server was added and that nothing was linked.
            Assert.Equal(1, failed);
            string console = m_console.ToString();
            Assert.Contains("[Service] SiteLinkerUIService: server added: SiteLinkerUI", console);
            Assert.Contains("[SiteLink] no file chosen: nothing linked", console);
            Assert.Contains("SiteLinkerUI: ", File.ReadAllText(Path.Combine(m_dir, "journal.txt")));
        }

        [Fact]
        public void PageError_UserMismatchClosesTheDialog_OtherFailuresGetTheConnectorMessage()
        {
            // NewError turns an exception into the page's error JSON. A user mismatch yields "User
            // Mismatched" with AutoClose set, and any other exception, such as this
            // InvalidOperationException, yields the generic connector error with AutoClose
            // cleared.
            JObject mismatch = JObject.Parse(JSInteropObject.NewError(new SiteLinker.UserMismatchedException()));
            JObject other = JObject.Parse(JSInteropObject.NewError(new InvalidOperationException("drive failed")));

            Assert.Equal("User Mismatched", (string)mismatch["Error"]);
            Assert.True((bool)mismatch["AutoClose"]);
            Assert.Equal("Desktop Connector Error", (string)other["Error"]);
            Assert.False((bool)other["AutoClose"]);
        }

        [Fact]
        public void ConnectorNotRunning_PageGetsTheNotAvailableHelp_AndDriveCallsAnError()
        {
            // The session is started and the model opened by hand so the interop can take
            // session.Document, and the finally block shuts the host down even when an assertion
            // fails.
            Host.Session session = new Host.Session(Host.Options.Parse(Args()));
            session.Start();
            session.OpenModel(Path.Combine(m_dir, "model.txt"));
            try
            {
                // Signed out, but with the connector failing the sign-in is not asked for.
                SiteLinkerUIInterop interop = new SiteLinkerUIInterop(null, session.Document, false, "de");

                JObject status = JObject.Parse(interop.GetDCStatus());
                Assert.Equal("Desktop Connector Not Available Title", (string)status["Title"]);
                Assert.Equal(new[] { "https://www.downloads.example/desktop-connector", "HID_PrepareDC" },
                    status["Helps"].Select(h => (string)h["Path"]).ToArray());
                // With the connector unavailable, ListDCHubs returns error JSON instead of
                // throwing.
                Assert.Equal("Desktop Connector Error", (string)JObject.Parse(interop.ListDCHubs())["Error"]);
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
