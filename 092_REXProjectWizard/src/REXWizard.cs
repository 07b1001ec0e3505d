// The project wizard's dialog for extension templates (wizard="extension"), missing from its sources: it lists
// the contexts that are not hidden to be checked or not, and on Generate writes the choice, the project name
// and the compile conditions of the checked contexts back to the settings.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.ProjectWizard
{
	class REXWizard : Form, IREXWizard
	{
		private WizardSettings Settings;
		private CheckedListBox checkedListBoxContexts = new CheckedListBox();
		private List<ContextData> ListedContexts = new List<ContextData>();

		public REXWizard(WizardSettings SettingsRef)
		{
			Settings = SettingsRef;
			Button buttonGenerate = new Button();
			buttonGenerate.Text = "Generate";
			buttonGenerate.DialogResult = DialogResult.OK;
			buttonGenerate.Dock = DockStyle.Bottom;
			checkedListBoxContexts.Dock = DockStyle.Fill;
			checkedListBoxContexts.CheckOnClick = true;
			Controls.Add(checkedListBoxContexts);
			Controls.Add(buttonGenerate);
			AcceptButton = buttonGenerate;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			Text = "%context% Extension %version%";
		}

		public void SetFrom(bool DevEnv, ref Dictionary<string, string> replacementsDictionary)
		{
			Text = Text + " - " + replacementsDictionary["$projectname$"];
			foreach (ContextData Context in Settings.Contexts)
			{
				if (Context.Hide || Context.WizardType)
					continue;
				ListedContexts.Add(Context);
				checkedListBoxContexts.Items.Add(String.IsNullOrEmpty(Context.Description) ? Context.Name : Context.Description, Context.Checked);
			}
		}

		public void SetTo(ref Dictionary<string, string> replacementsDictionary)
		{
			List<string> Defines = new List<string>();
			for (int i = 0; i < ListedContexts.Count; i++)
			{
				ListedContexts[i].Checked = checkedListBoxContexts.GetItemChecked(i);
				if (ListedContexts[i].Checked && !String.IsNullOrEmpty(ListedContexts[i].Condition))
					foreach (string Define in ListedContexts[i].Condition.Split(';'))
						if (Defines.IndexOf(Define) < 0)
							Defines.Add(Define);
			}
			Settings.ProjectName = replacementsDictionary["$projectname$"];
			Settings.ModuleDescription = Settings.ProjectName;
			Settings.ModuleFullDescription = Settings.ProjectName;
			Settings.CompillationConditionsDefines = String.Join(";", Defines.ToArray());
		}
	}
}
