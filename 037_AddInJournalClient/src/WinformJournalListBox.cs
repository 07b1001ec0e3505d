/*
 * Records list box selection as the full set of selected indexes, each paired with its item text,
 * and replays it by clearing the selection and selecting each recorded index.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    class WinformJournalListBox:WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler("SelectedIndexChanged", "OnSelectedIndexChanged");
        }

        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    ListBox listbox = Get<ListBox>();
                    // The selection is flattened into pairs: selecting items 1 and 4 gives [1,
                    // text1, 4, text4], recorded as one argument list.
                    object[] items = new object[2 * listbox.SelectedIndices.Count];
                    int j=0;
                    for(int i=0; i<listbox.SelectedIndices.Count; i++)
                    {
                        int selectiveIndex = listbox.SelectedIndices[i];
                        var itemText = listbox.GetItemText(listbox.Items[selectiveIndex]);
                        items[j++] = selectiveIndex;
                        items[j++] = itemText;
                    }
                    Record("SelectItems", items);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// Arguments come back as strings in the same index, text order; selection uses the index
        /// only.
        /// </summary>
        void SelectItems(params string[] items)
        {
            // Clearing first makes the result equal to the recorded set, whatever was selected
            // before.
            Get<ListBox>().SelectedItems.Clear();
            for(int i=0; i<items.Length; i+=2)
            {
                int selectiveIndex = Convert.ToInt32(items[i]);
                string selectiveText = items[i+1];
                ListBox listbox = Get<ListBox>();
                //NOTE: what the script file recorded is: first unselect all items, then select the specific one, even the clicked item was selected.
                Get<ListBox>().SetSelected(selectiveIndex, true);
            }
        }
    }
}
