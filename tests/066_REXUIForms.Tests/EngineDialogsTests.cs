/*
 * Compiles a small module assembly at run time into an engine root under the temp folder, starts
 * the engine through the loader's Integrator and runs that module. The module's Show asks the
 * engine for its About box and then fills and shows the engine's unhandled-exception dialog. Both
 * dialogs are modal, so a WinForms timer on the same message loop reads each open form's private
 * labels by reflection, records one string per dialog and closes it. The constructor sets REX_ROOT
 * and XDG_CONFIG_HOME before anything starts the engine, and Dispose clears them and deletes the
 * root.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using Autodesk.REX.Loader;
using REX.UI;
using REX.UI.Forms;
using Xunit;

namespace REXUIForms.Tests
{
    /// <summary>
    /// The engine started as a host starts it (loader Init, then Run of a module, in an engine root in a temp
    /// folder), with its default Forms presentation: the module asks the engine for its About and shows an
    /// exception in the engine's exception dialog. A timer reads each dialog while it is shown, then closes it.
    /// </summary>
    [Collection("WinForms")]
    public class EngineDialogsTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, so runs never share an engine root; it is created by
        /// the module path's CreateDirectory in the test, not here.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "rex066-" + Guid.NewGuid().ToString("N"));

        public EngineDialogsTests()
        {
            WpfTypeShim.Resolver.Install();
            // Must point at the temp root before Integrator.Init runs, because the module is
            // placed under root/Modules for the engine to find.
            Environment.SetEnvironmentVariable("REX_ROOT", root);
            // Keeps user configuration inside the temp root so it is deleted with it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "user"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("REX_ROOT", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            // An IOException from a file still in use is swallowed so cleanup cannot fail the
            // test; the folder may then remain.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>
        /// GetField returns null for an unknown field name, and the GetValue call on it then throws
        /// NullReferenceException, so a renamed control fails loudly.
        /// </summary>
        private static string Text(Form form, string field)
        {
            return ((Control)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
        }

        [Fact]
        public void The_engine_shows_the_modules_About_and_an_exception_in_its_WinForms_dialogs()
        {
            string module = Path.Combine(root, "Modules", "Beams", "Beams.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(module));
            // References the framework, engine and UI factory assemblies so the module can cast to
            // REXSystem and reach UIFactory; Show passes a tab-separated About string, then throws
            // and catches an InvalidOperationException to fill the exception dialog.
            CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(new[] { "System.dll", typeof(IREXApplication).Assembly.Location, typeof(REX.Engine.REXSystem).Assembly.Location, typeof(REXUIFactory).Assembly.Location }, module),
                "using System; using Autodesk.REX.Framework;\n" +
                "namespace REX.Beams { public class Application : IREXApplication2 {\n" +
                " REXContext context;\n" +
                " public bool Create(ref REXContext c) { context = c; return true; }\n" +
                " public bool Show() { context.Engine.System.Modules.About(\"Beams\\t\\tBeam design\\t1.2\");\n" +
                "  REX.UI.IREXUnhandledExceptionDialog dialog = ((REX.Engine.REXSystem)context.Engine.System).UIFactory.GetUnhandledException();\n" +
                "  try { throw new InvalidOperationException(\"Section too small\"); }\n" +
                "  catch (Exception e) { dialog.Initialize(); dialog.AppendTitleText(e.Message); dialog.SetDetailedText(e.ToString()); dialog.ShowDialog(); }\n" +
                "  return true; }\n" +
                " public object Control() { return null; } public object Command(ref REXCommand c) { return null; }\n" +
                " public object Event(ref REXEvent e) { return null; } public void Close() { } } }");
            // The compiler errors are joined into the failure message so a broken source shows
            // why.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));

            var seen = new List<string>();
            // A WinForms Timer ticks on the UI thread; the modal dialogs keep pumping messages, so
            // the handler runs while each one is shown.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies OpenForms first, because Close removes forms from that
                    // collection during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form is AboutForm)
                            seen.Add(string.Join("|", form.Text, Text(form, "labelProduct"), Text(form, "labelInformation"), Text(form, "labelCopyright")));
                        else if (form is UnhandledExceptionForm)
                            seen.Add(string.Join("|", form.Text, Text(form, "titleBox"), Text(form, "detailBox").Split('\n')[0].Trim()));
                        // Every open form is closed, recognised or not, so an unexpected dialog
                        // cannot block Run.
                        form.Close();
                    }
                };
                timer.Start();
                Integrator integrator = new Integrator();
                object host = null;
                // Both Init and Run must return 0; Run blocks until Show has shown and the timer
                // has closed both dialogs.
                Assert.Equal(0, integrator.Init(ref host, 0L, "common2015"));
                Assert.Equal(0, integrator.Run("Beams", ""));
            }

            string year = (int.Parse(REX.Common.REXConst.ENG_DedicatedVersionName) - 1).ToString();
            string copyright = new REXUIResources().GetText(REXUIResources.Keys.TextCopyrightInfo).Replace("2008", year);
            // On a wrong count the message also dumps every .txt file written under the root.
            Assert.True(seen.Count == 2, string.Join("\n", seen) + "\n" + string.Join("\n", Directory.GetFiles(root, "*.txt", SearchOption.AllDirectories).Select(File.ReadAllText)));
            Assert.Matches(@"^Beam design\|Beam design 2015   \(1\.2\)\|REX Engine \d+ \([\d.]+\)\|" + copyright + "$", seen[0]);
            // The detail box's first line is trimmed so a trailing carriage return does not break
            // the comparison.
            Assert.Equal("Unhandled exception|Section too small|System.InvalidOperationException: Section too small", seen[1]);
        }
    }
}
