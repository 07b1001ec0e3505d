/*
 * Records each item check change made while the CheckedListBox is focused as
 * CheckItem(index,text,state), and replays it by setting that item's check state.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    /// <summary>
    /// Journal adapter for a CheckedListBox: records each item the user checks or unchecks, by
    /// index and text.
    /// </summary>
    internal class WinformJournalCheckedListBox : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler("ItemCheck", "OnItemCheck");
        }

        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    CheckedListBox listBox = Get<CheckedListBox>();
                    // ItemCheck fires before the change takes effect, so the state to record is
                    // e.NewValue, not the item's current state.
                    Record("CheckItem", e.Index, listBox.GetItemText(listBox.Items[e.Index]), e.NewValue);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void CheckItem(string index, string text, string checkState)
        {
            // The item is found by its index alone, so CheckItem(2,Apples,Checked) checks item 2
            // whatever its text now is.
            Get<CheckedListBox>().SetItemCheckState(Convert.ToInt32(index), (CheckState)Enum.Parse(typeof(CheckState), checkState));
        }
    }
}
