/*
 * Records a tab switch made while the TabControl is focused as the page index plus its caption. On
 * replay it selects that index only after checking that the caption still matches.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    internal class WinformJournalTabControl : WinformJournalControl 
    {
        public override void AddEventHandlers()
        {
            // hook up handlers
            AddEventHandler("Selecting", "OnTabPageSelecting");
        }

        private void OnTabPageSelecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    if (e.TabPage == null)
                    {
                        return;
                    }
                    Record("SelectTabPage", e.TabPageIndex, e.TabPage.Text);                    
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void SelectTabPage(string index,string tabCaption)
        {
            int nIndex = int.Parse(index);
            // GetControl returns the page at that index. Its Text is compared with the recorded
            // caption case-sensitively. A mismatch is written as a fatal error and no tab is
            // selected.
            TabPage page = (TabPage)Get<TabControl>().GetControl(nIndex);
            if (tabCaption.Equals(page.Text))
            {
                Get<TabControl>().SelectTab(nIndex);
            }
            else
            {
                JournalWriter.WriteFatalError("TabPage's index and caption mismatch: [{0}]!=[{1}]", page.Text, tabCaption);
            }
        }

    }
}
