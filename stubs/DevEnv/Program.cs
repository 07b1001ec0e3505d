// Stand-in for the development environment making a project from a template: it runs the template's wizard
// (the modules' project wizard, 092) as the environment does. RunStarted gets the template's replacements, the
// template's file as first custom parameter and the environment (DTE); when the wizard's form shows, the run
// presses the named controls and then the form's OK (or closes it: --cancel). Then each template file is
// offered to ShouldAddProjectItem and the new project goes to ProjectFinishedGenerating. It prints the form's
// title, the replacements and the project's references and files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.TemplateWizard;

namespace DevEnv
{
    /// <summary>
    /// Calls the wizard in this order: RunStarted, then ShouldAddProjectItem for each given file,
    /// then ProjectFinishedGenerating. Unlike the environment, it never calls
    /// ProjectItemFinishedGenerating, BeforeOpeningFile or RunFinished. RunStarted gets only the
    /// template's own parameters plus four of the environment's replacements, with the solution
    /// directory set to the project's directory. Any exception from RunStarted,
    /// WizardCancelledException included, ends the run the same way: its message is kept and the
    /// project is not made.
    /// </summary>
    public class TemplateRun
    {
        public const string Usage = "usage: DevEnv --template FILE --name PROJECT --dir FOLDER [--param KEY=VALUE]... [--ref NAME[=PATH]]... [--item FILE]... [--press CONTROL]... [--cancel] [--show MS]";

        public string TemplateFile;
        /// <summary>The template's own replacements (its custom parameters), beside the environment's.</summary>
        public Dictionary<string, string> Parameters = new Dictionary<string, string>();
        /// <summary>Controls of the form pressed, in order, before OK.</summary>
        public List<string> Press = new List<string>();
        public bool Cancel;
        /// <summary>How long the form shows before it is pressed.</summary>
        public int ShowMilliseconds = 300;
        public NewProject Project = new NewProject();

        public Dictionary<string, string> Replacements;
        public string FormTitle;
        /// <summary>The message of RunStarted's exception (the project is then not made).</summary>
        public string Error;

        public static TemplateRun Parse(string[] args)
        {
            TemplateRun run = new TemplateRun();
            string dir = null;
            for (int i = 0; i < args.Length; i++)
            {
                string option = args[i];
                if (option == "--cancel") { run.Cancel = true; continue; }
                if (i + 1 >= args.Length) throw new ArgumentException("Missing value of " + option);
                string value = args[++i];
                int eq = value.IndexOf('=');
                switch (option)
                {
                    case "--template": run.TemplateFile = value; break;
                    case "--name": run.Project.Name = value; break;
                    case "--dir": dir = Path.GetFullPath(value); break;
                    case "--param":
                        if (eq < 0) throw new ArgumentException("--param takes KEY=VALUE");
                        run.Parameters[value.Substring(0, eq)] = value.Substring(eq + 1);
                        break;
                    case "--ref": run.Project.References.Add(new ReferenceData { Name = eq < 0 ? value : value.Substring(0, eq), Path = eq < 0 ? "" : value.Substring(eq + 1) }); break;
                    case "--item": run.Project.Items.Add(new ItemData { FullPath = value }); break;
                    case "--press": run.Press.Add(value); break;
                    case "--show": run.ShowMilliseconds = int.Parse(value); break;
                    default: throw new ArgumentException("Unknown option " + option);
                }
            }
            if (run.TemplateFile == null || run.Project.Name == null || dir == null) throw new ArgumentException("--template, --name and --dir are needed");
            run.Project.FullName = Path.Combine(dir, run.Project.Name + ".csproj");
            run.Project.TemplatePath = Path.GetDirectoryName(Path.GetFullPath(run.TemplateFile));
            foreach (ItemData item in run.Project.Items) item.FullPath = Path.Combine(dir, item.FullPath);
            return run;
        }

        public void Run()
        {
            IWizard wizard = new REX.ProjectWizard.Wizard();
            string dir = Path.GetDirectoryName(Project.FullName);
            Replacements = new Dictionary<string, string>(Parameters);
            Replacements["$projectname$"] = Project.Name;
            Replacements["$safeprojectname$"] = Project.Name;
            Replacements["$destinationdirectory$"] = dir;
            Replacements["$solutiondirectory$"] = dir;
            Timer timer = new Timer { Interval = ShowMilliseconds };
            timer.Tick += (sender, e) => PressForm(timer);
            timer.Start();
            try
            {
                wizard.RunStarted(Project.Dte(), Replacements, WizardRunKind.AsNewProject, new object[] { TemplateFile });
            }
            catch (Exception e)
            {
                Error = e.Message;
                return;
            }
            finally
            {
                timer.Dispose();
            }
            Project.Items.RemoveAll(item => !wizard.ShouldAddProjectItem(item.FullPath));
            wizard.ProjectFinishedGenerating(Project.Project());
        }

        /// <summary>On the shown modal form: presses the named controls, then OK (or closes the form).</summary>
        private void PressForm(Timer timer)
        {
            Form form = null;
            foreach (Form open in Application.OpenForms)
                if (open.Modal && open.Visible) form = open;
            if (form == null) return;
            timer.Stop();
            FormTitle = form.Text;
            foreach (string name in Press)
            {
                Control[] found = form.Controls.Find(name, true);
                if (found.Length == 0) Console.Error.WriteLine("The form has no control " + name);
                else if (found[0] is CheckBox) ((CheckBox)found[0]).Checked = !((CheckBox)found[0]).Checked;
                else if (found[0] is RadioButton) ((RadioButton)found[0]).Checked = true;
                else if (found[0] is Button) ((Button)found[0]).PerformClick();
            }
            if (Cancel)
            {
                form.Close();
                return;
            }
            Button ok = form.AcceptButton as Button ?? FindOK(form);
            ok.PerformClick();
        }

        private static Button FindOK(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                Button found = control is Button && ((Button)control).DialogResult == DialogResult.OK ? (Button)control : FindOK(control);
                if (found != null) return found;
            }
            return null;
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            TemplateRun run;
            try
            {
                run = TemplateRun.Parse(args);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(TemplateRun.Usage);
                return 2;
            }
            run.Run();
            Console.WriteLine("Form: " + (run.FormTitle ?? "(none shown)"));
            if (run.Error != null)
                Console.WriteLine("RunStarted: " + run.Error + " (project not made)");
            else
            {
                List<string> keys = new List<string>(run.Replacements.Keys);
                keys.Sort(StringComparer.Ordinal);
                foreach (string key in keys)
                    Console.WriteLine("Replacement " + key + " = " + run.Replacements[key].Replace("\r", "").Replace("\n", "\\n"));
            }
            foreach (ReferenceData reference in run.Project.References)
                Console.WriteLine("Reference " + reference.Name + (string.IsNullOrEmpty(reference.Path) ? "" : " (" + reference.Path + ")"));
            foreach (ItemData item in run.Project.Items)
                Console.WriteLine("Item " + item.FullPath);
            return run.Error == null ? 0 : 1;
        }
    }
}
