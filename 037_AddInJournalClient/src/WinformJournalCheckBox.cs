/*
 * Records the state that a focused CheckBox changes to as Check(state), and replays it by parsing
 * the state name back onto the control.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    /// <summary>
    /// Journal adapter for a CheckBox: records the check state the user sets.
    /// </summary>
    internal class WinformJournalCheckBox : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler("CheckStateChanged", "OnCheckStateChanged");
        }

        private void OnCheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // The focus check drops changes made by code, such as playback setting CheckState,
                // so replaying a line does not record it again.
                if (IsControlFocused())
                {
                    // The state is written as its enum name, for example "Indeterminate", which
                    // Check parses back.
                    Record("Check", Get<CheckBox>().CheckState);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void Check(string checkState)
        {
            Get<CheckBox>().CheckState = (CheckState)Enum.Parse(typeof(CheckState), checkState);
        }
    }
}
