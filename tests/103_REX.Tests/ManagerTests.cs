/*
 * Tests the manager's module discovery, dialogs and launch tools against a module tree built in a
 * temp folder. The constructor points REX_ROOT and XDG_CONFIG_HOME at that folder and copies the
 * base tree and manager settings into it. AddModule then writes each module's REX.xml and can
 * compile a small module assembly whose static fields record how it was created, shown and
 * commanded. Tests that open a modal dialog attach an Application.Idle handler beforehand, which
 * finds the dialog, detaches itself, reads or sets its controls and closes it so Run can return.
 * Results are read from the user tree file or, through ModuleApplication, from the compiled
 * module's statics.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Autodesk.REX.Framework;
using REX.Manager.Resources.Dialogs;
using Xunit;

namespace REX.Manager.Tests
{
    /// <summary>
    /// An engine root in a temp folder (REX_ROOT): Resources/&lt;product&gt;/tree_&lt;product&gt;.xml (the
    /// shipped base tree), Modules/&lt;Name&gt;/Configuration/REX.xml and Modules/&lt;Name&gt;/&lt;Name&gt;.dll.
    /// The user folder (XDG_CONFIG_HOME) is a temp folder too.
    /// </summary>
    public class ManagerTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance, so modules and the user tree never carry over between
        /// tests.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "rex103-" + Guid.NewGuid().ToString("N"));
        private const string Product = "eproductwindows";

        /// <summary>
        /// The environment variables are process-wide; setting them per instance works because
        /// xUnit runs one class's tests one after another. tree.xml and manager.xml come from the
        /// Data folder beside the test assembly.
        /// </summary>
        public ManagerTests()
        {
            Environment.SetEnvironmentVariable("REX_ROOT", root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "user"));
            string resources = Path.Combine(root, "Resources", Product);
            Directory.CreateDirectory(resources);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "tree.xml"), Path.Combine(resources, "tree_" + Product + ".xml"));
            Directory.CreateDirectory(Path.Combine(root, "Settings"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "manager.xml"), Path.Combine(root, "Settings", "manager.xml"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("REX_ROOT", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            // An IOException during cleanup is ignored, so a file that can't be removed doesn't
            // turn into a test failure.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>
        /// Writes a configuration with a ROOT category holding one category and one module, whose
        /// descriptions become the dialog texts "&lt;category&gt; modules" and "&lt;name&gt;
        /// module". With withAssembly false only the configuration exists, the case the Run test
        /// expects to show as missing.
        /// </summary>
        private void AddModule(string name, string category, bool withAssembly)
        {
            string dir = Path.Combine(root, "Modules", name);
            Directory.CreateDirectory(Path.Combine(dir, "Configuration"));
            File.WriteAllText(Path.Combine(dir, "Configuration", "REX.xml"),
                "<category name=\"ROOT\"><category name=\"" + category + "\" description=\"" + category + " modules\">" +
                "<module name=\"" + name + "\" class=\"REX." + name + ".Application\" description=\"" + name + " module\" version=\"1.0\" />" +
                "</category></category>");
            if (!withAssembly) return;
            // Compiled against System.dll and the framework assembly into
            // Modules/<name>/<name>.dll. The generated Application keeps the last context passed
            // to Create and counts Show calls. It records each command as "Type:CommandObject" and
            // sets the extension result to eOK.
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", typeof(IREXApplication).Assembly.Location }, Path.Combine(dir, name + ".dll"));
            CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "namespace REX." + name + " { using Autodesk.REX.Framework; public class Application : IREXApplication2 {" +
                " public static REXContext Created; public static int Shown; public static System.Collections.Generic.List<string> Commands = new System.Collections.Generic.List<string>();" +
                " public bool Create(ref REXContext c) { Created = c; return true; } public bool Show() { Shown++; return true; }" +
                " public object Control() { return null; }" +
                " public object Command(ref REXCommand c) { Commands.Add(c.Type + \":\" + c.CommandObject); Created.Extension.Result = REXResultType.eOK; return null; }" +
                " public object Event(ref REXEvent e) { return null; } public void Close() { } } }");
            // On failure the message lists every compiler error.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));
        }

        /// <summary>
        /// Each call builds a new context whose system is an EngineSystem pointing back at it.
        /// </summary>
        private static REXContext Context()
        {
            REXContext context = new REXContext();
            context.Product.Type = REXInterfaceType.eProductWindows;
            context.Product.VersionName = "2015";
            context.Control.CultureInfoName = "en-US";
            context.Engine.System = new EngineSystem { Context = context };
            return context;
        }

        /// <summary>
        /// Single fails unless exactly one tree file for the product exists anywhere under the user
        /// folder.
        /// </summary>
        private string UserTree()
        {
            return Directory.GetFiles(Path.Combine(root, "user"), "tree_" + Product + ".xml", SearchOption.AllDirectories).Single();
        }

        [Fact]
        public void Extensions_rebuilds_the_tree_from_the_module_folders()
        {
            AddModule("Beams", "Design", true);
            AddModule("Columns", "Design", false);
            AddModule("Loads", "Analysis", true);

            // Besides returning the modules, Extensions writes the user tree that the rest of the
            // test reads.
            List<IREXExtensionModule> modules = new Manager().Extensions(Context());

            // Names are sorted before comparing, so the order in which the folders are found
            // doesn't matter.
            Assert.Equal(new[] { "Beams", "Columns", "Loads" }, modules.Select(m => m.Name).OrderBy(n => n));
            IREXExtensionModule beams = modules.Single(m => m.Name == "Beams");
            Assert.Equal("Design", beams.CategoryName);
            Assert.Equal("Design modules", beams.CategoryDescription);
            // The version attribute 1.0 becomes Version(1, 0).
            Assert.Equal(new Version(1, 0), beams.Version);

            XmlDocument tree = new XmlDocument();
            tree.Load(UserTree());
            Assert.Equal("1", tree.DocumentElement.GetAttribute("version"));
            // Two categories, Design and Analysis, each appear once under the root even though
            // Design has two modules.
            Assert.Equal(2, tree.DocumentElement.SelectNodes("category").Count);
            XmlElement module = (XmlElement)tree.SelectSingleNode("/category/category[@name='Design']/module[@name='Columns']");
            Assert.NotNull(module);
            // Columns was added without an assembly and is the module expected to carry updater
            // false.
            Assert.Equal("false", module.GetAttribute("updater"));
        }

        [Fact]
        public void A_module_whose_configuration_names_no_category_is_left_out()
        {
            AddModule("Beams", "Design", true);
            string dir = Path.Combine(root, "Modules", "Stray", "Configuration");
            Directory.CreateDirectory(dir);
            // This configuration has no ROOT wrapper and no category around the module, unlike the
            // ones AddModule writes.
            File.WriteAllText(Path.Combine(dir, "REX.xml"), "<category name=\"OTHER\"><module name=\"Stray\" /></category>");

            List<IREXExtensionModule> modules = new Manager().Extensions(Context());

            Assert.Equal(new[] { "Beams" }, modules.Select(m => m.Name));
        }

        [Fact]
        public void Run_shows_the_tree_with_each_module_protection_state_and_close_cancels()
        {
            AddModule("Beams", "Design", true);
            AddModule("Columns", "Design", false);
            List<string> seen = new List<string>();
            // Declared before assignment so the lambda can remove itself; without the removal it
            // would run again on every later idle moment.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Run shows the dialog modally, so the handler runs inside its message loop; until
                // the dialog is open it returns and waits for the next idle event.
                DMngr dialog = Application.OpenForms.OfType<DMngr>().FirstOrDefault();
                if (dialog == null) return;
                Application.Idle -= idle;
                foreach (TreeNode category in dialog.Tree.Nodes)
                    foreach (TreeNode node in category.Nodes)
                        seen.Add(category.Text + "/" + node.Text + ":" + node.ImageIndex);
                // Cancelling closes the dialog, and Run then returns eCancel.
                dialog.CancelButton.PerformClick();
            };
            Application.Idle += idle;

            REXContext context = Context();
            REXResultType result = new Manager().Run(context);

            Assert.Equal(REXResultType.eCancel, result);
            // Image 4: the module's assembly is there; 5: it is missing.
            Assert.Equal(new[] { "Design modules/Beams module:4", "Design modules/Columns module:5" }, seen.OrderBy(s => s));
        }

        private static Type ModuleApplication(string name)
        {
            // The generated type lives in an assembly loaded at run time, so every loaded assembly
            // is searched; Single fails if none or more than one defines the name.
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("REX." + name + ".Application")).Single(t => t != null);
        }

        [Fact]
        public void Modifier_launches_the_one_module_named()
        {
            AddModule("Frames", "Design", true);
            // Builds the user tree from the module folders before the modifier runs.
            new Manager().Extensions(Context());

            // No idle handler is attached here: with one module named, the modifier is expected to
            // launch it without a dialog.
            Modifier modifier = new Modifier { Modules = new List<string> { "Frames" } };
            Assert.Equal(REXResultType.eOK, modifier.Run(Context()));

            Type application = ModuleApplication("Frames");
            Assert.Equal(1, (int)application.GetField("Shown").GetValue(null));
            // The context handed to Create names the launched extension.
            Assert.Equal("Frames", ((REXContext)application.GetField("Created").GetValue(null)).Extension.Name);
        }

        /// <summary>With several modules the modifier asks which one (DModifier) and launches it.</summary>
        [Fact]
        public void Modifier_asks_which_of_several_modules_to_launch()
        {
            AddModule("Plates", "Design", true);
            AddModule("Slabs", "Design", true);
            new Manager().Extensions(Context());
            List<string> offered = new List<string>();
            EventHandler idle = null;
            idle = (s, e) =>
            {
                DModifier dialog = Application.OpenForms.OfType<DModifier>().FirstOrDefault();
                if (dialog == null) return;
                Application.Idle -= idle;
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                foreach (TreeNode node in tree.Nodes) offered.Add(node.Text);
                // Selecting the node and pressing the accept button chooses Slabs, so only its
                // Shown count is checked.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Slabs module");
                ((Button)dialog.AcceptButton).PerformClick();
            };
            Application.Idle += idle;

            // Missing has no module folder and must not be offered, as the expected list of two
            // shows.
            Modifier modifier = new Modifier { Modules = new List<string> { "Plates", "Slabs", "Missing" } };
            Assert.Equal(REXResultType.eOK, modifier.Run(Context()));

            Assert.Equal(new[] { "Plates module", "Slabs module" }, offered);
            Assert.Equal(1, (int)ModuleApplication("Slabs").GetField("Shown").GetValue(null));
        }

        /// <summary>A module with an icon of its own is offered with that icon.</summary>
        [Fact]
        public void Modifier_offers_a_module_with_its_own_icon()
        {
            AddModule("Girders", "Design", true);
            AddModule("Roofs", "Design", true);
            string icon = Path.Combine(root, "Roofs.ico");
            using (FileStream file = File.Create(icon)) System.Drawing.SystemIcons.Application.Save(file);
            string config = Path.Combine(root, "Modules", "Roofs", "Configuration", "REX.xml");
            // The icon attribute is inserted ahead of version by text replacement, and Extensions
            // runs only after the edit.
            File.WriteAllText(config, File.ReadAllText(config).Replace("version=", "icon=\"" + icon + "\" version="));
            new Manager().Extensions(Context());
            int images = -1;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                DModifier dialog = Application.OpenForms.OfType<DModifier>().FirstOrDefault();
                if (dialog == null) return;
                Application.Idle -= idle;
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                // One image in the tree's list is expected for the two modules offered.
                images = tree.ImageList.Images.Count;
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Roofs module");
                ((Button)dialog.AcceptButton).PerformClick();
            };
            Application.Idle += idle;

            Modifier modifier = new Modifier { Modules = new List<string> { "Girders", "Roofs" } };
            REXResultType result = modifier.Run(Context());
            Application.Idle -= idle;

            Assert.Equal(REXResultType.eOK, result);

            Assert.Equal(1, images);
            Assert.Equal(1, (int)ModuleApplication("Roofs").GetField("Shown").GetValue(null));
        }

        [Fact]
        public void Configuration_keeps_the_chosen_language_through_save_and_load()
        {
            string file = Path.Combine(root, "arexmngr.xml");
            // guiBaseRef is set before Save; Language is then read back through a separate
            // Configuration's Load.
            new Configuration { Language = Configuration.Codes.POLAND, guiBaseRef = new GUIBase() }.Save(file);

            Configuration loaded = new Configuration();
            loaded.Load(file);
            Assert.Equal(Configuration.Codes.POLAND, loaded.Language);
        }

        /// <summary>
        /// Walks every descendant depth-first, each control before its children, so buttons inside
        /// panels are found.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// The remover asks to confirm (a message box naming the module), then loads the module with
        /// the run context "OperationClear" and sends it the clear command.
        /// </summary>
        [Fact]
        public void Remover_clears_the_module_with_the_OperationClear_run_context()
        {
            AddModule("Walls", "Design", true);
            new Manager().Extensions(Context());
            List<string> asked = new List<string>();
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // The confirmation is recognised by a Yes button; "&" is stripped because it marks
                // a keyboard shortcut in button text.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => All(f).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes"));
                if (box == null) return;
                Application.Idle -= idle;
                // Collects every non-empty text outside the buttons, falling back to the window
                // caption when there is none.
                asked.AddRange(All(box).Where(c => !(c is Button)).Select(c => c.Text).Where(t => t != ""));
                if (asked.Count == 0) asked.Add(box.Text);
                All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
            };
            Application.Idle += idle;

            Remover remover = new Remover { Modules = new List<string> { "Walls" } };
            Assert.Equal(REXResultType.eOK, remover.Run(Context()));

            Assert.NotEmpty(asked);
            Type walls = ModuleApplication("Walls");
            REXContext created = (REXContext)walls.GetField("Created").GetValue(null);
            // The run context reference and the single recorded menu command show the module was
            // cleared, and Shown 0 shows its window never opened.
            Assert.Equal("OperationClear", created.Extension.References["REX_RunContext"]);
            Assert.Equal(new[] { "eCommandMenu:OperationClear" }, (List<string>)walls.GetField("Commands").GetValue(null));
            Assert.Equal(0, (int)walls.GetField("Shown").GetValue(null));
        }

        [Fact]
        public void Run_starts_the_selected_module()
        {
            AddModule("Beams", "Design", true);
            EventHandler idle = null;
            idle = (s, e) =>
            {
                DMngr dialog = Application.OpenForms.OfType<DMngr>().FirstOrDefault();
                if (dialog == null) return;
                Application.Idle -= idle;
                // Selects the first module under the first category and runs it directly, instead
                // of through a button.
                dialog.Tree.SelectedNode = dialog.Tree.Nodes[0].Nodes[0];
                dialog.RunSelected();
            };
            Application.Idle += idle;

            REXContext context = Context();
            REXResultType result = new Manager().Run(context);

            Assert.Equal(REXResultType.eOK, result);
            Type application = ModuleApplication("Beams");
            Assert.Equal(1, (int)application.GetField("Shown").GetValue(null));
            Assert.Equal("Beams", ((REXContext)application.GetField("Created").GetValue(null)).Extension.Name);
        }
    }

    /// <summary>
    /// The engine's system as far as the manager's dialogs use it (the engine icon, none here: the
    /// engine's own EngineIcon refers to a WPF image type, which Mono can't load).
    /// </summary>
    internal class EngineSystem : IREXSystem, IREXSystemResources
    {
        /// <summary>
        /// Set by the Context helper to the context that holds this object.
        /// </summary>
        public REXContext Context { get; set; }
        public IREXSystemModules Modules { get { return null; } }
        public IREXSystemTools Tools { get { return null; } }
        /// <summary>
        /// The object serves as its own resources; modules, tools and errors are null, so dialogs
        /// can use only the context and resources.
        /// </summary>
        public IREXSystemResources Resources { get { return this; } }
        public IREXSystemErrors Errors { get { return null; } }
        /// <summary>
        /// Returns the key itself, so every resource text a dialog asks for shows up as its key.
        /// </summary>
        public string Text(string Name) { return Name; }
        public object Image(string Name) { return null; }
        public object Icon(string Name) { return null; }
        public object ModuleIcon(string Name) { return null; }
        public object EngineIcon() { return null; }
        /// <summary>
        /// Reports false for any module name.
        /// </summary>
        public bool IsExternalModule(string ModuleName) { return false; }
    }
}
