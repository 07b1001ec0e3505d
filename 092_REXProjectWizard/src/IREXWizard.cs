// The project wizard's dialog contract (REX.ProjectWizard), missing from its sources: the wizard fills a dialog
// from the template's replacements, shows it, and reads the choices back (REXWizardCommon, REXWizard).
using System.Collections.Generic;
using System.Windows.Forms;

namespace REX.ProjectWizard
{
	interface IREXWizard
	{
		string Text { get; set; }
		DialogResult DialogResult { get; set; }
		/// <summary>Fills the dialog from the template's replacements (DevEnv: run in the development layout).</summary>
		void SetFrom(bool DevEnv, ref Dictionary<string, string> replacementsDictionary);
		DialogResult ShowDialog();
		/// <summary>Writes the choices made in the dialog back.</summary>
		void SetTo(ref Dictionary<string, string> replacementsDictionary);
	}
}
