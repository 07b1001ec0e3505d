/*
 * Tests a viewer-link add-in by copying its assembly and manifest into a per-test add-ins folder,
 * then running the host's Main with that folder, a journal, a one-level model and the command ids
 * to run. Console output goes to a StringWriter, and the tests match the dialog and forwarding
 * lines printed there. Whether the viewer counts as installed depends on an App Paths key under
 * the current user's registry, which Dispose deletes along with the temp folder. When a test needs
 * the plugin command that bound ids forward to, a manifest registering
 * DirectLinkSynchronizeCommand is written first.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using Xunit;

namespace TwinmotionForRevit.Tests
{
    /// <summary>
    /// Stands in for the viewer's direct link plugin (not part of this project): the external command
    /// that the bound command ids forward to.
    /// </summary>
    public class DirectLinkSynchronizeCommand : IExternalCommand
    {
        /// <summary>
        /// Prints the active document's title so a test can see that the forwarded command ran and
        /// on which model; it always returns Succeeded.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Console.WriteLine("direct link synchronize on " + commandData.Application.ActiveUIDocument.Document.Title);
            return Result.Succeeded;
        }
    }

    /// <summary>Runs the host stand-in's start with the part's manifest and runs the command ids it binds.</summary>
    public class TwinmotionTests : IDisposable
    {
        /// <summary>
        /// Its default value points at the viewer's exe; only the plugin test writes it.
        /// </summary>
        private const string AppPathsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Twinmotion2023.1.exe";

        /// <summary>
        /// Unique per test instance, so no test sees another's add-ins, journal or model.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "twinmotion-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the real console after the capture.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public TwinmotionTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "TwinmotionForRevit.dll", "031_TwinmotionForRevit.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // One level at elevation 0; the file name is what the forwarded command later prints
            // as the document title "model".
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            // Done last, so failures while copying files still print to the real console.
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            // Passing false avoids an exception when the key was never created, as in the tests
            // that do not write it.
            Registry.CurrentUser.DeleteSubKeyTree(AppPathsKey, false);
            Directory.Delete(m_dir, true);
        }

        private void AddDirectLinkPlugin()
        {
            // The manifest points at this test assembly and the command's full class name, so the
            // host loads DirectLinkSynchronizeCommand under the AddInId that the forwarding test
            // expects to see posted in lowercase.
            File.WriteAllText(Path.Combine(m_dir, "addins", "DirectLink.addin"),
                "<RevitAddIns><AddIn Type=\"Command\"><Assembly>" + typeof(DirectLinkSynchronizeCommand).Assembly.Location + "</Assembly>" +
                "<FullClassName>" + typeof(DirectLinkSynchronizeCommand).FullName + "</FullClassName>" +
                "<AddInId>CB3186CC-1714-497A-9A54-A5D4B726524A</AddInId><VendorId>TEST</VendorId><Name>DirectLinkSynchronize</Name></AddIn></RevitAddIns>");
        }

        private int RunHost(params string[] commands)
        {
            string[] args = new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", Path.Combine(m_dir, "model.txt")
            };
            // Host options come first, followed by the command ids in the order given.
            string[] all = new string[args.Length + commands.Length];
            args.CopyTo(all, 0);
            commands.CopyTo(all, args.Length);
            // Main's return code is the result: the tests expect 0 when the commands ran and 1
            // when a command could not execute.
            return Host.Program.Main(all);
        }

        [Fact]
        public void OpenInViewer_WhenViewerIsNotInstalled_OffersItsDownload()
        {
            // No App Paths key exists here, so the viewer is treated as not installed.
            Assert.Equal(0, RunHost("ID_OPEN_IN_TWINMOTION"));

            string output = m_console.ToString();
            Assert.Contains("[TaskDialog] Twinmotion (ID_TWINMOTION_HELP)", output);
            Assert.Contains("Twinmotion is not installed", output);
            Assert.Contains("[CommandLink1] Download Twinmotion", output);
        }

        [Fact]
        public void OpenInViewer_WhenViewerIsInstalledButNotItsPlugin_OffersThePlugin()
        {
            string exe = Path.Combine(m_dir, "Twinmotion2023.1.exe");
            File.WriteAllText(exe, "");
            // Writing the unnamed default value with the exe path makes the viewer look installed;
            // the exe is an empty file and is never started.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppPathsKey))
                key.SetValue(null, exe);

            Assert.Equal(0, RunHost("ID_OPEN_IN_TWINMOTION"));

            Assert.Contains("The Twinmotion direct link plugin is not installed", m_console.ToString());
            Assert.Contains("Download the direct link plugin -- ", m_console.ToString());
        }

        [Fact]
        public void BoundCommand_IsForwardedToThePluginCommand()
        {
            AddDirectLinkPlugin();

            Assert.Equal(0, RunHost("ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE"));

            string output = m_console.ToString();
            Assert.Contains("> (posted) cb3186cc-1714-497a-9a54-a5d4b726524a", output);
            Assert.Contains("direct link synchronize on model", output);
        }

        [Fact]
        public void BoundCommand_WithoutThePlugin_CannotExecute()
        {
            // No plugin manifest is written, so the bound id has nothing to forward to and Main
            // returns 1.
            Assert.Equal(1, RunHost("ID_TWINMOTION_MESSAGES"));
            Assert.Contains("ID_TWINMOTION_MESSAGES cannot execute now", m_console.ToString());
        }
    }
}
