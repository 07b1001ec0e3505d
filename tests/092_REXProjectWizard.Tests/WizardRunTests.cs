using System;
using System.Collections.Generic;
using System.IO;
using DevEnv;
using Xunit;

namespace REXProjectWizard.Tests
{
    /// <summary>
    /// The project wizard run from the development environment's side (stubs/DevEnv, under Xvfb): RunStarted shows
    /// the form, the run presses it, and the new project goes through ProjectFinishedGenerating. The settings file
    /// (stubs/DevEnv/settings.xml) has two contexts that the form's "User interface" box chooses between.
    /// </summary>
    public class WizardRunTests : IDisposable
    {
        private readonly string Dir = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));

        public WizardRunTests()
        {
            // The settings reader tests "<root>/Configuration" + "\settings.xml" for existence and then loads it
            // as a URL (backslash read as a folder separator): on Linux both names are needed.
            string settings = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml"));
            Directory.CreateDirectory(Path.Combine(Dir, "root", "Configuration"));
            File.WriteAllText(Path.Combine(Dir, "root", "Configuration", "settings.xml"), settings);
            File.WriteAllText(Path.Combine(Dir, "root", "Configuration\\settings.xml"), settings);
            Environment.SetEnvironmentVariable("REX_ROOT", Path.Combine(Dir, "root"));
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        private TemplateRun Run(params string[] options)
        {
            List<string> args = new List<string> {
                "--template", Path.Combine(Dir, "Templates", "REXModule", "REXModule.vstemplate"), "--name", "Beams", "--dir", Path.Combine(Dir, "proj"),
                "--param", "$REXSDKVersion$=2025", "--ref", "System", "--ref", "REX.Common", "--ref", "REX.Controls", "--ref", "REX.Batch",
                "--item", "MainForm.cs", "--item", "Batch.cs", "--item", "Module.cs", "--show", "100" };
            args.AddRange(options);
            TemplateRun run = TemplateRun.Parse(args.ToArray());
            run.Run();
            return run;
        }

        private static string[] Names(TemplateRun run)
        {
            return run.Project.References.ConvertAll(r => r.Name).ToArray();
        }

        private static string[] Files(TemplateRun run)
        {
            return run.Project.Items.ConvertAll(i => Path.GetFileName(i.FullPath)).ToArray();
        }

        [Fact]
        public void OK_ProjectTakesTheChosenContext()
        {
            TemplateRun run = Run();

            Assert.Null(run.Error);
            Assert.Equal("REVIT Extension 2025 - Beams", run.FormTitle);
            Assert.Equal("Layout.Show();", run.Replacements["$REXShow$"]);
            Assert.Equal("", run.Replacements["$REXCalculate$"]);
            Assert.Equal("", run.Replacements["$REXBatch$"]);
            Assert.Equal("REX_UI", run.Replacements["$REXCompillationConditionsDefines$"]);
            Assert.Equal("true", run.Replacements["$REXUserInterface$"]);
            Assert.Equal("Analysis modules", run.Replacements["$REXModuleCategoryDescription$"]);
            Assert.Equal("ExampleVendor", run.Replacements["$REXVendorId$"]);
            // REX.Batch is only the other context's; REX.Common both list; both found beside the wizard are added again (last).
            Assert.Equal(new[] { "System", "REX.Common", "REX.Controls" }, Names(run));
            Assert.Equal(typeof(REX.Controls.Forms.REXImageComboBox).Assembly.Location, run.Project.References[2].Path);
            Assert.Equal(new[] { "MainForm.cs", "Module.cs" }, Files(run));
            Assert.True(run.Project.SuppressUI);
        }

        [Fact]
        public void OK_WithoutUserInterface_ProjectTakesTheOtherContext()
        {
            TemplateRun run = Run("--press", "checkBoxUI");

            Assert.Equal("// no dialog", run.Replacements["$REXShow$"]);
            Assert.Equal("Calculate();", run.Replacements["$REXCalculate$"]);
            // An option tied to a context is supported when that context is checked.
            Assert.Equal("Batch.Run();", run.Replacements["$REXBatch$"]);
            Assert.Equal("REX_NOUI;REX_BATCH", run.Replacements["$REXCompillationConditionsDefines$"]);
            Assert.Equal("false", run.Replacements["$REXUserInterface$"]);
            Assert.Equal(new[] { "System", "REX.Batch", "REX.Common" }, Names(run));
            Assert.Equal(new[] { "Batch.cs", "Module.cs" }, Files(run));
        }

        [Fact]
        public void Cancel_LeavesTheProjectUntouched()
        {
            TemplateRun run = Run("--cancel");

            Assert.Equal("REVIT Extension 2025 - Beams", run.FormTitle);
            Assert.Equal("Operation aborted by the user.", run.Error);
            Assert.False(run.Replacements.ContainsKey("$REXModuleDescription$"));
            Assert.Equal(new[] { "System", "REX.Common", "REX.Controls", "REX.Batch" }, Names(run));
            Assert.All(run.Project.References, r => Assert.Equal("", r.Path));
            Assert.Equal(new[] { "MainForm.cs", "Batch.cs", "Module.cs" }, Files(run));
        }
    }
}
