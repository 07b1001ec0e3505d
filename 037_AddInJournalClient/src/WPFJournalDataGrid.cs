using System;
using System.Windows;
using System.Windows.Controls;

namespace AddInJournalClient
{
    /// <summary>
    /// The DataGrid_JournalClient is a WPF DataGrid control client used to
    /// implement custom journaling for the DataGrid controls.
    /// </summary>
    [JournalControl(typeof(DataGrid))]
    public class WPFJournalDataGrid : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, "OnSelectionChanged");
        }

        /// <summary>
        /// GetSelectedIndex finds seletion based on data string or index
        /// </summary>
        /// <param name="collection"> ItemCollection to search for selection</param>
        /// <param name="selectedIndexString"> index in the item list provided in this string</param>
        /// <param name="selectedString"> the data string for the item list</param>
        protected int GetSelectedIndex(ItemCollection collection, string selectedIndexString, string selectedString)
        {
            // Lookup rule: a unique ToString match wins; no match or a duplicate match falls back
            // to the parsed index, e.g. ("2","Bob") with two "Bob" rows gives 2.
            object selectedObject = null;
            int selectedIndex = -1;
            // find the object
            foreach (var item in collection)
            {
                if (selectedString == item.ToString())
                {
                    if (selectedObject == null)
                    {
                        selectedObject = item;
                    }
                    else
                    {
                        //found more than one string, so invalid.
                        selectedObject = null;
                        break;
                    }
                }
            }
            if (selectedObject != null)
            {
                selectedIndex = collection.IndexOf(selectedObject);
            }
            else
            {
                // all set or no strings, just use the index
                selectedIndex = int.Parse(selectedIndexString);
            }
            return selectedIndex;
        }

        /// <summary>
        /// The OnSelectionChanged will be called when a DataGrid SelectedItem changed event is triggered,
        /// and we need to add an Select to the journal.
        /// We call the Record method once and record every thing that is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // The true argument is passed only here and in the tab control; its meaning is
                // defined in the base class.
                if (IsControlFocused(true))
                {
                    // Selection events bubbling up from a child control inside a cell are already
                    // marked Handled and are skipped, so only the grid's own changes are
                    // journaled.
                    if (e.Handled)
                    {
                        // Event has been handled for child control. Ignore it.
                        return;
                    }
                    DataGrid dataGrid = Get<DataGrid>();
                    // Arguments alternate index, text; for example two selected rows give
                    // [0,"A",3,"D"], which SelectItems reads back in pairs.
                    object[] args = new object[2 * dataGrid.SelectedItems.Count];
                    int counter = 0;
                    for (int n = 0; n < dataGrid.SelectedItems.Count; ++n)
                    {
                        int ind = dataGrid.Items.IndexOf(dataGrid.SelectedItems[n]);
                        string item = dataGrid.SelectedItems[n].ToString();

                        args[counter++] = ind;
                        args[counter++] = item;
                    }
                    Record("SelectItems", args);
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Called when the server invokes select on the client.  It passes selection either by
        /// string or by index for each item in the DataGrid
        /// </summary>
        /// <param>
        /// Various combinations of selected strings and index
        /// </param>
        /// 
        public void SelectItems(params string[] items)
        {
            var c = Get<DataGrid>();
            if (c.SelectionMode == DataGridSelectionMode.Single)
            {
                // In single mode only the first pair is used; items[1] must exist, so a lone index
                // argument throws.
                if (items.Length > 0)
                {
                    int newIndex = GetSelectedIndex(c.Items, items[0], items[1]);
                    c.SelectedIndex = newIndex;
                }
                else
                {
                    // An empty argument list records the cleared selection, so replay deselects.
                    c.SelectedIndex = -1;
                }
            }
            else
            {
                c.SelectedItems.Clear();
                // iterate over pairs of items (index & selected string).
                for (int i = 0; i < items.Length; i += 2)
                {
                    int newIndex = GetSelectedIndex(c.Items, items[i], items[i + 1]);
                    // A returned index of -1 or out of range makes the indexer throw, which ends
                    // the replay step.
                    c.SelectedItems.Add(c.Items[newIndex]);
                    // The pair loop stops once the last full pair is handled, so a trailing
                    // unpaired value is never read.
                    if (i == items.Length - 2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Performs a select on a WPF control.
        /// Selects sn item with an index.
        /// </summary>
        /// <param name="index">The index of the item to select.</param>
        public void ChangeSelection(string index)
        {
            int newIndex = int.Parse(index);
            Get<DataGrid>().SelectedIndex = newIndex;
        }
    }
}
