/*
 * The host program runs with a manifest, written at setup, that loads LinkApplication from this
 * test assembly, and with a model holding one external data link, element 7, at Version 1.
 * Commands run in the order given after the fixed options. HOST_EXTERNAL_DATA lists the type
 * server's properties and each link with its status, and HOST_EXTERNAL_DATA_MANAGER=name runs a
 * manager command. Each run saves the model to saved.txt and returns the host's count of failed
 * commands.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AutodeskRevit.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with an add-in (this assembly) that registers an external data
    /// type server and a data manager server; the host asks them through the external-data API.
    /// </summary>
    public class ExternalDataTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "edt-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public ExternalDataTests()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "addins"));
            // The manifest names this assembly's location and LinkApplication's full name, so the
            // host loads the test's own servers.
            File.WriteAllText(Path.Combine(m_dir, "addins", "links.addin"),
                "<RevitAddIns><AddIn Type=\"Application\"><Assembly>" + typeof(LinkApplication).Assembly.Location + "</Assembly>" +
                "<FullClassName>" + typeof(LinkApplication).FullName + "</FullClassName><AddInId>7d3e9a1b-2c4f-4a6e-9b8d-0e1f2a3b4c05</AddInId>" +
                "<VendorId>TEST</VendorId><Name>Links</Name></AddIn></RevitAddIns>");
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private int RunHost(params string[] commands)
        {
            string model = Path.Combine(m_dir, "model.txt");
            // Server= must equal LinkTypeServer.Id for the link to belong to that server, and
            // Version=1 makes its status OutOfDate.
            File.WriteAllText(model,
                "7 | ExternalData | Model A | | Server=" + LinkTypeServer.Id + ";InstanceId=5e6f7a8b-9c0d-4e1f-a2b3-c4d5e6f7a809;DataSource=urn:a;ModelName=A;Version=1 | \n");
            return Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", model, "--save", Path.Combine(m_dir, "saved.txt")
            }.Concat(commands).ToArray());
        }

        [Fact]
        public void ServersAreAskedForPropertiesAndInstances_ReloadCommandUpdatesTheLink()
        {
            // The sequence is list, reload, list again, so the second listing shows Version 2 and
            // status Ok.
            int failed = RunHost("HOST_EXTERNAL_DATA", "HOST_EXTERNAL_DATA_MANAGER=Reload", "HOST_EXTERNAL_DATA");

            string console = m_console.ToString();
            Assert.Equal(0, failed);
            Assert.Contains("[ExternalData] Link server: properties ModelName (Model), Version (Version)", console);
            Assert.Contains("  7 'Model A' urn:a: OutOfDate; ModelName=A; Version=1", console);
            Assert.Contains("[ExternalDataManager] Links", console);
            Assert.Contains("  | Name | Model", console);
            Assert.Contains("  | Model A | A", console);
            Assert.Contains("  commands: Add, Reload (rows), Remove (rows)", console);
            // Reload calls UpdateToLatestVersion with the element id, which prints this line.
            Assert.Contains("[Test] updated 7", console);
            Assert.Contains("  7 'Model A' urn:a: Ok; ModelName=A; Version=2", console);
            Assert.Contains("Version=2", File.ReadAllLines(Path.Combine(m_dir, "saved.txt")).Single(l => l.StartsWith("7 |")));
        }
    
        [Fact]
        public void AddAndRemoveCommandsGoThroughTheTypeServer_ACommandNoServerOffersFails()
        {
            // Add creates Model B through AddData, Remove acts on both listed links, and Rename is
            // not among the manager's commands, so it is the one failure.
            int failed = RunHost("HOST_EXTERNAL_DATA_MANAGER=Add", "HOST_EXTERNAL_DATA", "HOST_EXTERNAL_DATA_MANAGER=Remove", "HOST_EXTERNAL_DATA_MANAGER=Rename");

            string console = m_console.ToString();
            Assert.Equal(1, failed);
            Assert.Contains("'Model B' urn:b: Ok; ModelName=B; Version=2", console);
            Assert.Contains("[Test] removed Model A", console);
            Assert.Contains("[Test] removed Model B", console);
            // With both links removed, the saved model has no ExternalData line.
            Assert.DoesNotContain(File.ReadAllLines(Path.Combine(m_dir, "saved.txt")), l => l.Contains("ExternalData"));
        }
    }
}
