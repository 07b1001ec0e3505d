/*
 * Records item selection and check changes on a list view and replays them. The installed handlers
 * cover ItemSelectionChanged and ItemCheck. They record Select with the index, the text and the
 * new selected state, and Check with the index and the old and new check states. Replay methods
 * parse the string arguments, scroll the item into view with EnsureVisible, and set Selected,
 * Focused or Checked directly. Data is an alias for System.Windows.Forms.
 */
using System;
using Data = System.Windows.Forms;

namespace AddInJournalClient
{
    class WinformJournalListView : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler("ItemSelectionChanged", "OnItemSelectionChanged");
            AddEventHandler("ItemCheck", "OnItemCheck");
        }

        public void OnItemCheck(object sender, Data.ItemCheckEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    // CheckState values are written by member name, such as Checked, so Enum.Parse
                    // can read them back on replay.
                    Record("Check", e.Index, e.CurrentValue, e.NewValue);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void OnItemSelectionChanged(object sender, Data.ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    // IsSelected is written as True or False, which Boolean.Parse accepts on
                    // replay.
                    Record("Select", e.ItemIndex, e.Item.Text, e.IsSelected);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    // Records the focused item's index rather than the set of selected items.
                    Record("SelectIndex", Get<Data.ListView>().FocusedItem.Index);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void OnItemChecked(object sender, Data.ItemCheckedEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    // Checked is mapped to a CheckState so that CheckItem can read it back with
                    // Enum.Parse.
                    Record("CheckItem", e.Item.Index, e.Item.Checked ? Data.CheckState.Checked : Data.CheckState.Unchecked);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void SelectIndex(string index)
        {
            Get<Data.ListView>().Items[Int32.Parse(index)].Selected = true;
            Get<Data.ListView>().Items[Int32.Parse(index)].Focused = true;
            Get<Data.ListView>().Refresh();
        }

        void CheckItem(string index, string state)
        {
            Data.CheckState stateValue = (Data.CheckState)Enum.Parse(typeof(Data.CheckState), state);
            int indexValue = Int32.Parse(index);
            //ensure item visible
            Get<Data.ListView>().Items[indexValue].EnsureVisible();
            // Any state other than Checked, including Indeterminate, leaves the item unchecked.
            Get<Data.ListView>().Items[indexValue].Checked = stateValue == Data.CheckState.Checked ? true : false;
        }

        void Check(string index, string currentValue, string newValue)
        {
            int indexValue = Int32.Parse(index);
            // Only newValue decides the result: the item ends up checked only when it parses to
            // Checked.
            Data.CheckState stateValue = (Data.CheckState)Enum.Parse(typeof(Data.CheckState), newValue);
            Get<Data.ListView>().Items[indexValue].EnsureVisible();
            Get<Data.ListView>().Items[indexValue].Checked = stateValue.Equals( Data.CheckState.Checked) ? true : false;
        }

        void Select(string index, string text, string value)
        {
            int indexValue = Int32.Parse(index);
            bool selected = Boolean.Parse(value);
            Get<Data.ListView>().Items[indexValue].EnsureVisible();
            Get<Data.ListView>().Items[indexValue].Selected = selected;
            // Focus follows selection, so deselecting an item also takes focus away from it.
            Get<Data.ListView>().Items[indexValue].Focused = selected;
        }
    }
}
