/*
 * A settings window that shows four drawing settings from the shared SteelDwgSettingsManager
 * instance as check boxes and writes each one back as soon as its box changes. There is no
 * separate apply or cancel step, so closing the window (Escape does this) keeps whatever was
 * toggled.
 */
using System.Windows;
using System.Windows.Input;

namespace Autodesk.SteelConnectionsDB
{
	internal partial class SettingsDlg : Window
	{
		/// <summary>
		/// The regeneration check box is set here from what RegenUsingAModeler holds.
		/// </summary>
		public SettingsDlg()
		{
			InitializeComponent();
			chkDrawCADEntities.IsChecked = SteelDwgSettingsManager.Instance.DrawCADEntities;
			chkRegenUsingAModeler.IsChecked = SteelDwgSettingsManager.Instance.RegenUsingAModeler;
			// The two "disable" boxes show the negation of EnableAudit and EnableErrorMessages, so
			// a checked box means the feature is off.
			chkDisableAudit.IsChecked = !SteelDwgSettingsManager.Instance.EnableAudit;
			chkDisableErrorMessages.IsChecked = !SteelDwgSettingsManager.Instance.EnableErrorMessages;
		}

		/// <summary>
		/// Escape closes the window; the settings need no saving here because each change handler
		/// has already stored its value.
		/// </summary>
		private void MainWindow_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Escape)
			{
				Close();
			}
		}

		private void chkDrawCADEntitiesChanged(object sender, RoutedEventArgs e)
		{
			SteelDwgSettingsManager.Instance.DrawCADEntities = chkDrawCADEntities.IsChecked.Value;
		}

		private void chkDisableAuditChanged(object sender, RoutedEventArgs e)
		{
			// The stored value is inverted to match the "disable" wording of the box, the same way
			// as at construction.
			SteelDwgSettingsManager.Instance.EnableAudit = !chkDisableAudit.IsChecked.Value;
		}

		private void chkRegenUsingAModelerChanged(object sender, RoutedEventArgs e)
		{
			SteelDwgSettingsManager.Instance.RegenUsingAModeler = chkRegenUsingAModeler.IsChecked.Value;
		}

		private void chkDisableErrorMessagesChanged(object sender, RoutedEventArgs e)
		{
			SteelDwgSettingsManager.Instance.EnableErrorMessages = !chkDisableErrorMessages.IsChecked.Value;
		}
	}
}
