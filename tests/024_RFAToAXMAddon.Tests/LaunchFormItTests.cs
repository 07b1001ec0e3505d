/*
 * Each test runs the whole host program with the sketch-program add-in and its manifest copied
 * into a fresh temporary add-ins folder, a small model written for that run, and a command name
 * added after the fixed options. The host's console output goes to a StringWriter, and the tests
 * search that text. The constructor prepares the folder and redirects Console.Out, and Dispose
 * puts the console back and deletes the folder. Run returns the host's exit code, which is 1 when
 * the command cannot execute.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace RFAToAXMAddon.Tests
{
    /// <summary>
    /// The sketch program link's commands (ID_LAUNCH_FORMIT), bound at the host start by part 039's ribbon, run
    /// through the host stand-in on a small model. No sketch program is installed here (no registry key).
    /// </summary>
    public class LaunchFormItTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and Dispose
        /// deletes it recursively.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "lfi-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is the real console, kept so that Dispose can restore it after the capture.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public LaunchFormItTests()
        {
            WpfTypeShim.Resolver.Install();
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // File.Copy throws if the target name already exists, which cannot happen in this
            // freshly created folder.
            foreach (string file in new[] { "FormItConverter.dll", "039_FormItConverter.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // The collection URL is a static setting, so it is set before any Run and keeps this
            // value for the rest of the process.
            FormItConversionAnalytics.FormItAddInAnalytics.CollectUrl = "http://127.0.0.1:9/collect";
            // This is redirected last, so only output from Run onward lands in m_console.
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private int Run(string viewType, params string[] commands)
        {
            string model = Path.Combine(m_dir, "model.txt");
            // The model is rewritten on each call, and only the second element's ViewType changes
            // between tests (ThreeD or FloorPlan), which decides whether the launch command can
            // execute.
            File.WriteAllText(model, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n2 | OST_Views | View | 1 | ViewType=" + viewType + " |\n");
            // The commands go after the options, so the host runs them once add-ins are loaded and
            // the model is open.
            return Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", model
            }.Concat(commands).ToArray());
        }

        [Fact]
        public void LaunchFormIt_InA3DView_WithoutTheProgram_ShowsTheInstallDialog()
        {
            // The exit code is not checked here; the console shows the command ran and then opened
            // the install task dialog.
            Run("ThreeD", "ID_LAUNCH_FORMIT");

            string console = m_console.ToString();
            Assert.Contains("ID_LAUNCH_FORMIT executed through its binding", console);
            Assert.Contains("[TaskDialog] Launch Form It Msg Install Title", console);
            Assert.Contains("Launch Form It Msg Install Instruction", console);
        }

        [Fact]
        public void LaunchFormIt_InAPlanView_CannotExecute()
        {
            // In a plan view the command is refused, and the host reports it through an exit code
            // of 1.
            Assert.Equal(1, Run("FloorPlan", "ID_LAUNCH_FORMIT"));

            Assert.Contains("ID_LAUNCH_FORMIT cannot execute now", m_console.ToString());
        }
    }
}
