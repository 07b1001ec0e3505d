/*
 * Base for each preferences page: the Preferences form calls these three empty virtual hooks on
 * every page it holds.
 */
using System.Windows.Forms;

namespace REX.Preferences.Resources.Dialogs
{
	public class PreferencesControl : UserControl
	{
		public PreferencesControl()
		{

		}

		public virtual void SetDialogs()
		{
		}
		public virtual void Update(Preferences prefsForm, PreferencesGeneral generalCtrl, bool defaults = false)
		{
		}
		public virtual void SetData(bool defaults = false)
		{
		}
	}
}
