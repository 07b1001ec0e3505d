using System;
using System.IO;
using System.Linq;
using Autodesk.CoordinationModelDB;
using Xunit;

namespace CoordinationModelDB.Tests
{
    /// <summary>Starts the host stand-in with the coordination model DB application (its manifest naming the assembly in this folder).</summary>
    public class CoordinationModelTests : IDisposable
    {
        const string Model =
            "7 | ExternalData | Model A | | Server=4ba88162-e72e-4901-b446-1e25081ad74a;InstanceId=5e6f7a8b-9c0d-4e1f-a2b3-c4d5e6f7a809;" +
            "DataSource=urn:a;ModelName=A;ViewName=3D;ProjectId=b.p1;ItemId=urn:item;Version=3 |\n" +
            "40 | OST_Coordination_Model | Site | | Path=site.nwc;Loaded=1 |\n" +
            "41 | OST_Coordination_Model | Site | | Handle=40 | pt 0,0,0\n";

        readonly string m_dir = Path.Combine(Path.GetTempPath(), "cm074-" + Guid.NewGuid().ToString("N"));
        readonly TextWriter m_out = Console.Out;
        readonly StringWriter m_console = new StringWriter();
        readonly string[] m_options;

        public CoordinationModelTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(m_dir, "addins"));
            File.WriteAllText(Path.Combine(m_dir, "addins", "074.addin"), File.ReadAllText(Path.Combine(bin, "074_AutodeskCoordinationModelDB.addin"))
                .Replace("<Assembly>Autodesk.CoordinationModelDB.dll", "<Assembly>" + Path.Combine(bin, "Autodesk.CoordinationModelDB.dll")));
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
            m_options = new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt"), "--model", Path.Combine(m_dir, "model.txt") };
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", null);
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void CloudLinkMode_RegistersTheLinkServer_TheHostAsksItAboutTheLink()
        {
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", "LinkCloudSvf");

            int failed = Host.Program.Main(m_options.Concat(new[] { "HOST_EXTERNAL_DATA" }).ToArray());

            string console = m_console.ToString();
            Assert.Equal(0, failed);
            Assert.Contains("[Service] ExternalDataTypeService: server added: BIM 360 Docs", console);
            Assert.Contains("CoordinationModelDB (Autodesk.CoordinationModelDB.CoordinationModelDBApplication) DBApplication: OnStartup -> Succeeded", console);
            Assert.Contains("  7 'Model A' urn:a: LOADED; ModelName=A; ViewName=3D", console);
        }

        [Fact]
        public void OpeningTheModel_MakesAServerForEachLinkHandle_ClosingRemovesThem()
        {
            var session = new Host.Session(Host.Options.Parse(m_options));
            session.Start();
            session.OpenModel(Path.Combine(m_dir, "model.txt"));
            var doc = session.Document;

            var server = Assert.Single(NavisworksServerManagement.GetListOfServers(doc));
            Assert.Equal(40L, server.HandleId.Value);
            Assert.Equal(new[] { 41L }, server.Instances.Select(i => i.Value));
            Assert.Equal(Path.Combine(m_dir, "site.nwc"), server.LoadedFilePath);
            Assert.DoesNotContain("[Service]", m_console.ToString());   // no cloud link server without the mode

            session.CloseModel();
            session.Shutdown();
            Assert.Empty(NavisworksServerManagement.GetListOfServers(doc));
        }
    }
}
