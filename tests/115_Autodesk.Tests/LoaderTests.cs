/*
 * Drives the loader's Integrator and Manager against a throwaway engine root. Each test instance
 * makes its own temp folder and points REX_ROOT, XDG_CONFIG_HOME and REX_TEST_LOG at it, and
 * Dispose clears the variables and deletes the folder. Modules are compiled from C# source at test
 * time. Each module appends one line per loader call to the log file, so a test checks which calls
 * the loader made, and in what order, by comparing the log's lines. A Run without Init returns -1.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using Autodesk.REX.Loader;
using REX.Manager.Resources.Dialogs;
using Xunit;

namespace Autodesk.REX.Loader.Tests
{
    /// <summary>
    /// An engine root in a temp folder (REX_ROOT) with modules compiled at test time:
    /// Modules/&lt;Name&gt;/&lt;Name&gt;.dll holding REX.&lt;Name&gt;.Application. Each module writes what
    /// the loader asks of it to the file REX_TEST_LOG names.
    /// </summary>
    public class LoaderTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the folder name gives each test instance an empty Modules folder and
        /// log, so modules and log lines left by one test are not seen by another.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "rex115-" + Guid.NewGuid().ToString("N"));
        private readonly string log;

        public LoaderTests()
        {
            // The log sits inside root, so deleting root in Dispose removes it as well.
            log = Path.Combine(root, "log.txt");
            Directory.CreateDirectory(root);
            // These variables are process-wide, so they reach the loader and the compiled modules
            // without being passed. XDG_CONFIG_HOME keeps any per-user configuration inside root.
            Environment.SetEnvironmentVariable("REX_ROOT", root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "user"));
            Environment.SetEnvironmentVariable("REX_TEST_LOG", log);
        }

        public void Dispose()
        {
            // Setting a variable to null removes it, so a later test does not inherit this
            // instance's root or log.
            Environment.SetEnvironmentVariable("REX_ROOT", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("REX_TEST_LOG", null);
            // Only IOException is swallowed: a folder that cannot be deleted is left behind rather
            // than failing the test, while other exceptions still propagate.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        private void Compile(string file, string source)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // References System, System.Core and the assembly holding IREXApplication so the
            // source can implement the framework's interfaces; the second argument is the output
            // path.
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll", typeof(IREXApplication).Assembly.Location }, file);
            CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            // On failure, the message joins every compiler error, one per line, so the broken
            // source shows in the test output.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));
        }

        /// <summary>A module; its answer to the "UserInterface" user command says whether it has a UI.</summary>
        private void AddModule(string name, bool hasUserInterface)
        {
            // Create logs the extension name, the REX_RunContext and REX_RunContext.1 references
            // and whether the engine's System and Preferences are both set. An absent reference
            // logs as empty, because TryGetValue leaves null and null concatenates as an empty
            // string. Command logs its type and object, answers the user command with
            // hasUserInterface and answers every other command with true.
            Compile(Path.Combine(root, "Modules", name, name + ".dll"),
                "using System; using System.IO; using Autodesk.REX.Framework;\n" +
                "namespace REX." + name + " { public class Application : IREXApplication2 {\n" +
                " static void Log(string s) { File.AppendAllText(Environment.GetEnvironmentVariable(\"REX_TEST_LOG\"), s + \"\\n\"); }\n" +
                " public bool Create(ref REXContext c) { object rc; c.Extension.References.TryGetValue(\"REX_RunContext\", out rc);\n" +
                "  object part; c.Extension.References.TryGetValue(\"REX_RunContext.1\", out part);\n" +
                "  Log(\"Create \" + c.Extension.Name + \" context=\" + rc + \" part1=\" + part + \" engine=\" + (c.Engine.System != null && c.Engine.Preferences != null)); return true; }\n" +
                " public bool Show() { Log(\"Show\"); return true; }\n" +
                " public object Control() { return null; }\n" +
                " public object Command(ref REXCommand c) { Log(\"Command \" + c.Type + \" \" + c.CommandObject);\n" +
                "  if (c.Type == REXCommandType.REX_CMD_USER) return " + (hasUserInterface ? "true" : "false") + "; return true; }\n" +
                " public object Event(ref REXEvent e) { return null; }\n" +
                " public void Close() { } } }");
        }

        private string[] Log()
        {
            // A missing file means no module has been called yet, which reads as an empty log
            // rather than an exception.
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        [Fact]
        public void Init_loads_the_engine_and_Run_creates_then_shows_the_module()
        {
            AddModule("Beams", true);
            Integrator integrator = new Integrator();
            object host = new object();

            Assert.Equal(0, integrator.Init(ref host, 0L, "common2015"));
            Assert.Equal(0, integrator.Run("Beams", ""));

            // With an empty context, the module is created with no run-context references and then
            // its own Show method is called, not a show command.
            Assert.Equal(new[] { "Create Beams context= part1= engine=True", "Show" }, Log());
        }

        [Fact]
        public void A_run_context_asks_the_module_for_its_user_interface_and_sends_show_without_one()
        {
            AddModule("Loads", false);
            Integrator integrator = new Integrator();
            object host = null;
            integrator.Init(ref host, 0L, "robot2015");

            // The whole context string arrives as REX_RunContext, and its second '|' piece, ULS,
            // arrives as REX_RunContext.1.
            Assert.Equal(0, integrator.Run("Loads", "Combinations|ULS|SLS"));

            // With a context, the loader sends the user command "UserInterface". The module
            // answers false, so the loader sends REX_CMD_SHOW instead of calling Show; its empty
            // object leaves the trailing space.
            Assert.Equal(new[] {
                "Create Loads context=Combinations|ULS|SLS part1=ULS engine=True",
                "Command REX_CMD_USER UserInterface",
                "Command REX_CMD_SHOW " }, Log());
        }

        [Fact]
        public void Run_reports_a_missing_module_and_a_run_before_init()
        {
            Integrator integrator = new Integrator();
            Assert.Equal(-1, integrator.Run("Beams", ""));

            object host = null;
            integrator.Init(ref host, 0L, "common2015");
            // An unknown name gives REX_R_ERR_NOT_FOUND, while a dll that is not an assembly gives
            // REX_R_ERR_LOAD_FAIL, so the two failures can be told apart.
            Assert.Equal((int)REXResultType.REX_R_ERR_NOT_FOUND, integrator.Run("Nothing", ""));

            // Modules/Broken/Broken.dll exists but holds text, so the module is found yet cannot
            // be loaded.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(root, "Modules", "Broken")).FullName, "Broken.dll"), "not an assembly");
            Assert.Equal((int)REXResultType.REX_R_ERR_LOAD_FAIL, integrator.Run("Broken", ""));
        }

        [Fact]
        public void An_unknown_product_name_is_split_at_its_version_and_Extension_wraps_the_module()
        {
            AddModule("Beams", true);
            Integrator integrator = new Integrator();
            object host = null;
            Assert.Equal(0, integrator.Init(ref host, 0L, "asd2015"));

            // Create(true, false) on the returned wrapper, followed by Run, gives the same log
            // lines as Integrator.Run.
            IRexExtensionCOM extension = integrator.Extension("Beams", "");
            Assert.True(((Extension)extension).Create(true, false));
            Assert.True(((Extension)extension).Run());

            Assert.Equal(new[] { "Create Beams context= part1= engine=True", "Show" }, Log());
        }

        [Fact]
        public void A_short_unknown_product_name_is_split_at_its_version()
        {
            AddModule("Beams", true);
            Integrator integrator = new Integrator();
            object host = null;
            Assert.Equal(0, integrator.Init(ref host, 0L, "asd5"));
            Assert.Equal(0, integrator.Run("Beams", ""));

            Assert.Equal(new[] { "Create Beams context= part1= engine=True", "Show" }, Log());
        }

        /// <summary>
        /// The product's manager (Modules/&lt;product&gt;/NORNEREN&lt;product&gt;Mngr.dll) lists one module;
        /// the loader wraps it, and running the wrapper runs the module through a loader of its own.
        /// </summary>
        [Fact]
        public void Manager_Extensions_wrap_the_product_managers_modules_and_run_them()
        {
            AddModule("Beams", true);
            // The product manager is compiled into Modules/demo/NORNERENdemoMngr.dll. Its Module
            // describes Beams at version 1.2, and its Manager logs each Extensions and Execute
            // call.
            Compile(Path.Combine(root, "Modules", "demo", "NORNERENdemoMngr.dll"),
                "using System; using System.Collections.Generic; using System.IO; using Autodesk.REX.Framework;\n" +
                "namespace REX.NORNERENdemoMngr {\n" +
                " class Module : IREXExtensionModule { public string Name { get { return \"Beams\"; } } public string Description { get { return \"Beams module\"; } }\n" +
                "  public string FullDescription { get { return \"\"; } } public string CategoryName { get { return \"Design\"; } } public string CategoryDescription { get { return \"\"; } }\n" +
                "  public string ImageLargePath { get { return \"\"; } } public string ImagePath { get { return \"\"; } } public long ImageLarge { get { return 0; } } public long Image { get { return 0; } }\n" +
                "  public string ProductContextName { get { return \"demo\"; } } public string VersionName { get { return \"2015\"; } } public Version Version { get { return new Version(1, 2); } }\n" +
                "  public string FullPath { get { return \"\"; } } public bool IsExternal { get { return false; } } public REXResultType Run(string c) { return REXResultType.eCancel; } }\n" +
                " public class Manager {\n" +
                "  public List<IREXExtensionModule> Extensions(string applicationName, object application, string versionName) {\n" +
                "   File.AppendAllText(Environment.GetEnvironmentVariable(\"REX_TEST_LOG\"), \"Extensions \" + applicationName + \" \" + versionName + \"\\n\");\n" +
                "   return new List<IREXExtensionModule> { new Module() }; }\n" +
                "  public REXResultType Execute(string applicationName, object application, string versionName) {\n" +
                "   File.AppendAllText(Environment.GetEnvironmentVariable(\"REX_TEST_LOG\"), \"Execute \" + applicationName + \" \" + versionName + \"\\n\");\n" +
                "   return REXResultType.eOK; } } }");

            // The arguments go as product, version, application, while the compiled Extensions
            // takes name, application, version. The logged "Extensions demo 2015" shows that the
            // loader passes them on in the manager's order.
            object[] modules = new Manager().Extensions("demo", "2015", null);

            ExtensionModule module = (ExtensionModule)modules.Single();
            Assert.Equal("Beams", module.Name);
            Assert.Equal("Design", module.CategoryName);
            Assert.Equal("1.2", module.Version);
            // This is true although the manager's Module.Run returns eCancel: the log shows Create
            // and Show of the Beams dll, so the wrapper runs that module itself.
            Assert.True(module.Run(""));
            new Manager().Show("demo", "2015", null);

            Assert.Equal(new[] { "Extensions demo 2015", "Create Beams context= part1= engine=True", "Show", "Execute demo 2015" }, Log());
        }

        /// <summary>
        /// Show through the product manager stand-in (Modules/common/NORNERENcommonMngr.dll): it loads the engine
        /// and hands on to the engine's manager, whose dialog lists the module that the module's REX.xml places.
        /// </summary>
        [Fact]
        public void Manager_Show_opens_the_engine_managers_dialog_through_the_product_manager()
        {
            // REX.xml under Modules/Beams/Configuration places Beams in the Design category, with
            // the descriptions the dialog shows.
            AddModule("Beams", true);
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(root, "Modules", "Beams", "Configuration")).FullName, "REX.xml"),
                "<category name=\"ROOT\"><category name=\"Design\" description=\"Design modules\">" +
                "<module name=\"Beams\" class=\"REX.Beams.Application\" description=\"Beams module\" version=\"1.0\" /></category></category>");
            // The prebuilt product manager and the tree file come from the test output folder. The
            // tree file is renamed to tree_eproductwindows.xml under Resources/eproductwindows.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NORNERENcommonMngr.dll"),
                Path.Combine(Directory.CreateDirectory(Path.Combine(root, "Modules", "common")).FullName, "NORNERENcommonMngr.dll"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "tree.xml"),
                Path.Combine(Directory.CreateDirectory(Path.Combine(root, "Resources", "eproductwindows")).FullName, "tree_eproductwindows.xml"));
            List<string> listed = new List<string>();
            // Starting from null lets the lambda refer to itself in order to unsubscribe.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Show returns only once the dialog closes, so the dialog is read from
                // Application.Idle while Show waits. Idle events before a DMngr is open are
                // ignored.
                DMngr dialog = Application.OpenForms.OfType<DMngr>().FirstOrDefault();
                if (dialog == null) return;
                // Unsubscribing first makes the handler run only once.
                Application.Idle -= idle;
                foreach (TreeNode category in dialog.Tree.Nodes)
                    foreach (TreeNode node in category.Nodes)
                        listed.Add(category.Text + "/" + node.Text);
                // Cancel closes the dialog and lets Show return to the assert.
                dialog.CancelButton.PerformClick();
            };
            Application.Idle += idle;

            new Manager().Show("common", "2015", null);

            // Tree nodes carry descriptions, not names: the category reads "Design modules" and
            // the module reads "Beams module".
            Assert.Equal(new[] { "Design modules/Beams module" }, listed);
        }
    }
}
