using System;
using System.IO;
using Xunit;

namespace LightboxUI.Tests
{
    /// <summary>
    /// In the debug mode LinkCloudSvf the start hooks ViewActivated and then fails before its pane is registered (its
    /// pane page is XAML, which doesn't run here); the view the host activates on open makes the handler throw.
    /// The host reports the handler's failure, and the run goes on.
    /// </summary>
    [Collection("host")]
    public class DebugModeTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lightbox017-" + Guid.NewGuid().ToString("N"));
        readonly TextWriter m_out = Console.Out;
        readonly StringWriter m_console = new StringWriter();

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", null);
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void ViewActivatedHandlerThatThrows_IsReported_AndTheRunGoesOn()
        {
            WpfTypeShim.Resolver.Install();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            File.WriteAllText(Path.Combine(addins, "017_AutodeskLightboxUI.addin"), File.ReadAllText(Path.Combine(bin, "017_AutodeskLightboxUI.addin"))
                .Replace("<Assembly>", "<Assembly>" + bin + Path.DirectorySeparatorChar));
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n2 | OST_Views | Level 1 | 1 | Scale=100 |\n");
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", "LinkCloudSvf");
            Console.SetOut(m_console);

            int failed = Host.Program.Main(new[]
            {
                "--addins", addins, "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt"),
                "--model", Path.Combine(m_dir, "model.txt"), "--save", Path.Combine(m_dir, "saved.txt")
            });

            Assert.Equal(0, failed);
            string failure = "ViewActivated: the handler Autodesk.LightboxUI.Main.Application_ViewActivated of Autodesk.LightboxUI failed";
            Assert.Contains("[Event] " + failure, m_console.ToString());
            Assert.Contains(failure, File.ReadAllText(Path.Combine(m_dir, "journal.txt")));
            Assert.True(File.Exists(Path.Combine(m_dir, "saved.txt")));
        }
    }
}
