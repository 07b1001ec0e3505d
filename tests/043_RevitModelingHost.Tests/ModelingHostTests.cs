extern alias shim;
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Xunit;

namespace RevitModelingHost.Tests
{
    /// <summary>
    /// Starts the host stand-in with the part's manifest in a temp add-ins folder (WPF's base types come from
    /// the test shim, as Mono has no WPF) and runs the add-in's jobs on small models.
    /// </summary>
    public class ModelingHostTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "pnid-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        static ModelingHostTests()
        {
            shim::WpfTypeShim.Resolver.Install();
        }

        public ModelingHostTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "RevitModelingHost.dll", "PnIDModeler.dll", "043_RevitModelingHost.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private Host.Session Start(params string[] options)
        {
            var args = new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") };
            var session = new Host.Session(Host.Options.Parse(args.Concat(options).ToArray()));
            session.Start();
            return session;
        }

        private string Model(string text)
        {
            string path = Path.Combine(m_dir, "model.txt");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void StartRegistersPaneBindingsAndUpdaters_ShutdownRemovesThem()
        {
            Host.Session session = Start();
            string output = m_console.ToString();
            Assert.Contains("OnStartup -> Succeeded", output);
            Assert.Contains("[Pane] Dock Window Title", output);
            Assert.Contains("ID_MEP_PNID_MODELER", output);
            Assert.Contains("ID_MEP_PNID_SETTINGS", output);
            Assert.Equal(2, UpdaterRegistry.Registered.Count);
            Assert.IsType<RevitHostApp>(PnIDModeler.ClientApp.HostApp);

            session.Shutdown();
            Assert.Contains("OnShutdown -> Succeeded", m_console.ToString());
            Assert.Empty(UpdaterRegistry.Registered);
        }
    }
}
