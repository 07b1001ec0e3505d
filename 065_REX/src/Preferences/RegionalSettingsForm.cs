/*
 * Shows the regional settings preferences dialog, writes its data back when the user confirms, and
 * reports the result to subscribers. The owner must set System and RegionalSettings first:
 * ShowDialog reads System.Context to pick the culture and parent window, and hands
 * RegionalSettings to the dialog.
 */
using System;
using Autodesk.Common;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Preferences.Resources.Dialogs;
using REX.Preferences.Resources.Languages;
using REX.Preferences.Units;
using REX.Preferences.Resources;
using System.Windows.Forms;

namespace REX.Preferences
{
    /// <summary>
    /// Regional settings form.
    /// </summary>
    public class RegionalSettingsForm : IREXRegionalSettingsForm
    {
        private RegionalSettings RegionalSettingsRef = null;
        private IREXSystem SystemRef = null;

        /// <summary>
        /// Show dialog.
        /// </summary>
        /// <param name="ParentWindow">The parent window.</param>
        /// <returns></returns>
        public REXDialogResult ShowDialog(object ParentWindow)
        {
            IWin32Window r = null;

            // A parent that is not a window handle leaves the owner null, so the dialog opens
            // without an owner.
            if (ParentWindow is IWin32Window)
			{
				r = ParentWindow as IWin32Window;
			}

            // Resources Control: Resources manager.
            Autodesk.REX.Framework.REXContext context = this.System.Context;
            // The returned manager is discarded; the call refreshes the shared culture manager
            // with the product's culture before the dialog is built.
            Autodesk.Common.AResourcesControlCultureManager.Get(new REXEnvironment(REXController.GetProductVersionName(ref context)).GetCultureInfo());

            REX.Preferences.Resources.Dialogs.Preferences p = new REX.Preferences.Resources.Dialogs.Preferences(RegionalSettings);
			p.SetDialogs();

			REXDialogResult r2 = (REXDialogResult)p.ShowDialog(r);
			if (REXDialogResult.OK_DIALOG == r2)
			{
				// Dialog data is written back only on OK.
				p.SetData(false);
			}
			// The event fires for every result, including cancel, with an empty name and no
			// object.
			RaiseEvent("", null, r2);

			return r2;
        }

        /// <summary>
        /// Show dialog.
        /// </summary>
        /// <returns></returns>
        public REXDialogResult ShowDialog()
        {
            return ShowDialog(REXLibrary.GetMainWindowForParent(this.System.Context));
        }

        #region event
		/// <summary>
		/// Event.
		/// </summary>
		public event REXRegionalSettingsFormEventHandler Event;
		internal void RaiseEvent(String Name, object Object, REXDialogResult Result)
		{
			// With no subscribers, no event arguments are built and nothing is raised.
			if (Event == null) return;
			REXRegionalSettingsFormEventArgs e = new REXRegionalSettingsFormEventArgs();
			e.Name = Name;
			e.Object = Object;
			e.DialogResult = Result;
			Event(this, e);
		}
		#endregion

        internal IREXSystem System
        {
            get
            {
                return SystemRef;
            }
            set
            {
                SystemRef = value;
            }
        }

        internal REX.Preferences.RegionalSettings RegionalSettings
        {
            get
            {
                return RegionalSettingsRef;
            }
            set
            {
                RegionalSettingsRef = value;
            }
        }
    }
}
