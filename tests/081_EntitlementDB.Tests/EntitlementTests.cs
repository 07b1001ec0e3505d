/*
 * Runs the host's whole Main with the entitlement add-in and the HOST_OPEN_CLOUD_MODEL step, then
 * reads the exit code, the captured console and the journal. The constructor copies the assembly
 * and manifest into a fresh addins folder and redirects the console; Dispose restores the console
 * and deletes the folder. No session object is kept, since Main runs from start to end inside the
 * test.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace EntitlementDB.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest; the host asks the entitlement server before
    /// opening a cloud model (HOST_OPEN_CLOUD_MODEL). The management client's stand-in always refuses: the
    /// refusal, journaled by the server, is the run.
    /// </summary>
    public class EntitlementTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ent-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public EntitlementTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "EntitlementDB.dll", "081_EntitlementDB.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void OpenCloudModel_IsRefusedAndTheRefusalJournaled()
        {
            string journal = Path.Combine(m_dir, "journal.txt");
            int failed = Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", journal, "HOST_OPEN_CLOUD_MODEL"
            });

            // Main returns 1, so the refused open marks the run as failed.
            Assert.Equal(1, failed);
            string console = m_console.ToString();
            Assert.Contains("EntitlementExternalServer: cloud model refused, workshared cloud model refused", console);
            Assert.Contains("[Entitlement] the cloud model is not opened", console);
            // Only journal lines with the exact fault text are counted, so other entitlement lines
            // do not affect the count.
            string[] faults = File.ReadAllLines(journal).Where(l => l.Contains("Entitlement Validation: Fault when trying to get entitlements.")).ToArray();
            // Exactly two fault lines, as many as the refusals named in the console line above.
            Assert.Equal(2, faults.Length);
        }
    }
}
