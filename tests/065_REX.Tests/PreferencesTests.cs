/*
 * Exercises the engine's preferences through the framework. The constructor points the root and
 * user config folders at a temp folder through environment variables, copies the units files into
 * the client-data folder and loads the engine into a REXContext. The unit tests read conversions
 * from Preferences.Units(), and the regional settings tests load, change, save and reload
 * catalogue files. The dialog test shows the preferences form, drives it from an Application.Idle
 * handler and clicks OK. SystemWithoutWpfIcon wraps the engine's system so the dialog can be built
 * without the engine icon.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using REX.Controls.Forms.CREXToolbox;
using Autodesk.REX.Framework;
using Xunit;

namespace REX.Preferences.Tests
{
    /// <summary>
    /// The engine loaded by the framework (REXEnvironment.LoadEngine) with the user folder
    /// (XDG_CONFIG_HOME) in a temp folder; the shipped units files are put in the client-data folder.
    /// </summary>
    public class PreferencesTests : IDisposable
    {
        /// <summary>
        /// A unique temp root per instance; REX_ROOT points at it and XDG_CONFIG_HOME points at its
        /// user subfolder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "rex065-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// LoadEngine takes this by ref and fills in its Engine, which every test reads.
        /// </summary>
        private REXContext context = new REXContext();

        public PreferencesTests()
        {
            // These variables are process-wide, so Dispose clears them again.
            Environment.SetEnvironmentVariable("REX_ROOT", root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "user"));
            REXEnvironment env = new REXEnvironment("2015");
            string clientData = env.GetPath(REXEnvironment.PathType.ClientData);
            // units_demo.xml goes into a demo subfolder; the interface test asks for the demo
            // interface.
            Directory.CreateDirectory(Path.Combine(clientData, "demo"));
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            File.Copy(Path.Combine(data, "units.xml"), Path.Combine(clientData, "units.xml"));
            File.Copy(Path.Combine(data, "units_demo.xml"), Path.Combine(clientData, "demo", "units_demo.xml"));
            // The culture is set on the context before the engine is loaded.
            context.Control.CultureInfoName = "en-US";
            Assert.True(env.LoadEngine(ref context));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("REX_ROOT", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            // An IOException while deleting is ignored, so leftover files cannot fail the test.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        private IREXUnits Units()
        {
            IREXUnits units = context.Engine.Preferences.Units();
            // The expected values below assume the metric system, so each test sets it explicitly.
            units.UnitsSystem = REXUnitsSystemType.Metric;
            return units;
        }

        [Fact]
        public void Units_of_the_engine_convert_between_base_and_display_units()
        {
            IREXUnits units = Units();

            // Dimension shows base 2.5 as 2500, so display is base times 1000, and Base divides by
            // 1000 again.
            Assert.Equal(2500, units.Display(2.5, "Dimension"), 9);
            Assert.Equal(2.5, units.Base(2500, "Dimension"), 9);
            // Section maps 12 display units to 0.0012 base, a factor of 10^-4.
            Assert.Equal(0.0012, units.Base(12, "Section"), 12);
            // 10 ft at 0.3048 m each is 3.048 m, and 100 C is 100 × 9/5 + 32 = 212 F.
            Assert.Equal(3.048, units.Calculate(10, 1, "Length", "ft", "m"), 9);
            Assert.Equal(212, units.Calculate(100, 1, "Temperature", "C", "F"), 9);
            // The expected string uses the current culture with two decimals, so 1234.567 rounds
            // to 1234.57.
            Assert.Equal(1234.57.ToString("N2"), units.FormatDisplayValue("Length", 1234.567));
        }

        [Fact]
        public void Squared_units_convert_with_their_power_both_ways()
        {
            IREXUnits units = Units();

            // 1 m2 is 10000 cm2: the power applies on the way to base units and on the way out.
            Assert.Equal(10000, units.Calculate(1, 2, "Length", "m", "cm"), 9);
            // Going from base 1 m² to cm² gives 100² = 10000; CalculateToBase reverses it back to
            // 1.
            Assert.Equal(10000, units.CalculateFromBase(1, 2, "cm"), 9);
            Assert.Equal(1, units.CalculateToBase(10000, 2, "cm"), 9);
        }

        [Fact]
        public void The_imperial_system_displays_its_own_units()
        {
            IREXUnits units = Units();
            // The same units object that Units() set to metric is switched to the imperial system
            // here.
            units.UnitsSystem = REXUnitsSystemType.REX_uSystemEnglishIso;

            // 0.3048 m is 1 ft, and 10 C is 10 × 9/5 + 32 = 50 F.
            Assert.Equal(1, units.Display(0.3048, "Length"), 9);
            Assert.Equal(50, units.Display(10, "Temperature"), 9);
            // 1 N/m2 in kip/in2.
            Assert.Equal(0.0254 * 0.0254 / 4448.2216152605, units.Display(1, "Stress"), 15);
        }

        [Fact]
        public void Interface_units_come_from_the_interface_file_and_an_unknown_interface_keeps_the_value()
        {
            IREXUnits units = Units();

            // The demo interface shows Length at 1000 times the base value, so 1.5 becomes 1500
            // and Base turns 2500 back into 2.5.
            Assert.Equal(1500, units.Interface(1.5, "Length", "demo"), 9);
            Assert.Equal(2.5, units.Base(2500, "Length", "demo"), 9);
            // An unknown interface, like the unknown category below, returns the value unchanged
            // instead of failing.
            Assert.Equal(1.5, units.Interface(1.5, "Length", "nosuch"), 9);
            Assert.Equal(7, units.Display(7, "NoSuchCategory"), 9);
        }

        [Fact]
        public void Regional_settings_load_catalogues_and_save_them_back()
        {
            // RegionalSettings is reached through the IREXPreferences2 view of the preferences.
            IREXRegionalSettings settings = ((IREXPreferences2)context.Engine.Preferences).RegionalSettings;
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "preferences.xml");

            Assert.True(settings.Load(file));
            REXCatalogue regionals = settings.Catalogues["Regionals"];
            // en-US lists AISC, ASTM and COMMON, while fr-FR lists EURO and COMMON, so COMMON
            // appears under both regions.
            Assert.Equal(new[] { "AISC", "ASTM", "COMMON" }, regionals.Databases.GetByRegion("en-US").Select(d => d.Name));
            Assert.Equal(new[] { "EURO", "COMMON" }, regionals.Databases.GetByRegion("fr-FR").Select(d => d.Name));
            REXCatalogue modules = settings.Catalogues["Modules"];
            // Related holds object references: Modules points at the Regionals catalogue itself,
            // and BOLTS at its AISC database.
            Assert.Same(regionals, modules.Related);
            Assert.Same(regionals.Databases["AISC"], modules.Databases["BOLTS"].Related);

            // Save must write this selection, and the reload below must bring it back.
            regionals.Databases["ASTM"].Selected = true;
            string saved = Path.Combine(root, "saved.xml");
            Assert.True(settings.Save(saved));
            Assert.True(settings.Load(saved));

            Assert.True(settings.Catalogues["Regionals"].Databases["ASTM"].Selected);
            Assert.Equal(new[] { "AISC", "ASTM", "COMMON" }, settings.Catalogues["Regionals"].Databases.GetByRegion("en-US").Select(d => d.Name));
            // Loading a file that does not exist returns false.
            Assert.False(settings.Load(Path.Combine(root, "missing.xml")));
        }

        [Fact]
        public void Loading_a_settings_file_replaces_the_catalogues_loaded_before()
        {
            IREXRegionalSettings settings = ((IREXPreferences2)context.Engine.Preferences).RegionalSettings;
            Assert.True(settings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "preferences.xml")));
            string other = Path.Combine(root, "other.xml");
            File.WriteAllText(other, "<ROXML version=\"1.0\"><catalogues><catalogue name=\"Regionals\" description=\"Sections\" syspaths=\"Catalogues/Regionals\" families=\"no\">" +
                "<regionals name=\"en-US\"><database name=\"CISC\" fullname=\"Canadian sections\" description=\"CISC shapes\" default=\"true\" /></regionals></catalogue></catalogues></ROXML>");

            // The second load replaces the earlier catalogues, so en-US now holds only CISC
            // instead of the three databases loaded before.
            Assert.True(settings.Load(other));

            Assert.Equal(new[] { "CISC" }, settings.Catalogues["Regionals"].Databases.GetByRegion("en-US").Select(d => d.Name));
        }

        /// <summary>
        /// Walks depth-first, yielding each control before its descendants.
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
        /// The preferences dialog (Xvfb) lists the catalogues of the modules catalogue file as pages;
        /// the catalogue page lists the region's databases, the current one first; OK raises the event.
        /// </summary>
        [Fact]
        public void The_preferences_dialog_shows_the_catalogues_and_OK_is_reported()
        {
            // The dialog builds its pages from the catalogue file in the modules catalogue folder,
            // so preferences.xml is copied there first.
            string modules = new REXEnvironment("2015").GetPath(REXEnvironment.PathType.ModulesCatalogue);
            Directory.CreateDirectory(modules);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "preferences.xml"), Path.Combine(modules, "preferences.xml"));
            // The wrapper is installed before the form is fetched, so the dialog is built against
            // a system whose engine icon is null.
            context.Engine.Preferences.System = new SystemWithoutWpfIcon(context.Engine.System);
            IREXRegionalSettingsForm form = ((IREXPreferences2)context.Engine.Preferences).RegionalSettings.Form;
            List<REXDialogResult> events = new List<REXDialogResult>();
            form.Event += (sender, e) => events.Add(e.DialogResult);
            List<string> pages = new List<string>();
            List<string> databases = new List<string>();
            EventHandler idle = null;
            // ShowDialog blocks until the form closes, so the form is driven from
            // Application.Idle, which fires while the dialog's message loop runs.
            idle = (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<REX.Preferences.Resources.Dialogs.Preferences>().FirstOrDefault();
                // Idle can fire before the dialog is listed in OpenForms, so the handler returns
                // until the dialog appears.
                if (dialog == null) return;
                // The handler unhooks itself at once, so its body runs a single time.
                Application.Idle -= idle;
                Toolbox toolbox = All(dialog).OfType<Toolbox>().Single();
                foreach (Toolbox.Tab tab in toolbox.Categories)
                    foreach (Toolbox.Item item in tab.Items)
                        pages.Add(tab.Name + "/" + item.Name);
                // Selecting the Regionals page fills the visible list with the region's databases.
                toolbox.Categories.Single(t => t.Name == "Catalogues").Items.Single(i => i.Name == "Regionals").Select();
                ListView list = All(dialog).OfType<ListView>().Single(l => l.Visible);
                // The current database is drawn in bold, and a trailing * records that for the
                // assertion.
                foreach (ListViewItem item in list.Items) databases.Add(item.Text + (item.Font.Bold ? "*" : ""));
                ((Button)dialog.AcceptButton).PerformClick();
            };
            Application.Idle += idle;

            // Returns once the accept button's click has closed the form.
            REXDialogResult result = form.ShowDialog(null);

            Assert.Equal(REXDialogResult.OK_DIALOG, result);
            // The Event handler is raised once, with the same OK result that ShowDialog returns.
            Assert.Equal(REXDialogResult.OK_DIALOG, events.Single());
            Assert.Equal(new[] { "General/Regional", "Catalogues/Regionals", "Catalogues/Modules" }, pages);
            Assert.Equal(new[] { "AISC*", "ASTM", "COMMON" }, databases);
        }
    }

    /// <summary>
    /// The engine's system with its resources, except the engine icon: the system's EngineIcon
    /// refers to a WPF image type, which Mono can't load, so the dialog gets no icon here.
    /// </summary>
    internal class SystemWithoutWpfIcon : IREXSystem, IREXSystemResources
    {
        /// <summary>
        /// The wrapped engine system; the Context, Modules, Tools and Errors members forward to it.
        /// </summary>
        private readonly IREXSystem system;
        public SystemWithoutWpfIcon(IREXSystem system) { this.system = system; }
        public REXContext Context { get { return system.Context; } set { system.Context = value; } }
        public IREXSystemModules Modules { get { return system.Modules; } }
        public IREXSystemTools Tools { get { return system.Tools; } }
        /// <summary>
        /// Returns the wrapper itself, so resource lookups pass through it and reach its
        /// EngineIcon.
        /// </summary>
        public IREXSystemResources Resources { get { return this; } }
        public IREXSystemErrors Errors { get { return system.Errors; } }
        /// <summary>
        /// Every other resource method forwards to the wrapped system's Resources.
        /// </summary>
        public string Text(string Name) { return system.Resources.Text(Name); }
        public object Image(string Name) { return system.Resources.Image(Name); }
        public object Icon(string Name) { return system.Resources.Icon(Name); }
        public object ModuleIcon(string Name) { return system.Resources.ModuleIcon(Name); }
        public object EngineIcon() { return null; }
        public bool IsExternalModule(string ModuleName) { return system.Resources.IsExternalModule(ModuleName); }
    }
}
