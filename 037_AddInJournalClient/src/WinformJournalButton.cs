/*
 * Records each Click event of the wrapped Button as a Click() journal call and replays it with
 * PerformClick, which raises the same event.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    /// <summary>
    /// Journal adapter for a Button: records every Click, whatever caused it.
    /// </summary>
    internal class WinformJournalButton : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler("Click", "OnClick");
        }

        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                // There is no focus check here, unlike the check box adapters, so clicks raised
                // from code are journaled too.
                Record("Click");
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void Click()
        {
            Get<Button>().PerformClick();
        }
    }
}
