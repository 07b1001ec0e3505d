using System;
using System.Windows.Controls;

namespace AddInJournalClient
{
    /// <summary>
    /// The ComboBox_JournalClient is a WPF ComboBox control client used to
    /// implement custom journaling for the ComboBox controls.
    /// </summary>

    [JournalControl(typeof(ComboBox))]
    class WPFJournalComboBox : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, "OnSelectionChanged");
        }

        /// <summary>
        /// The OnSelectionChanged will be called when a ComboBox SelectionChanged event is triggered,
        /// and we need to add a Select to the Journal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    // Both index and value are recorded so replay can prefer a unique value match
                    // and fall back to the index.
                    Record("Select", Get<ComboBox>().SelectedIndex, Get<ComboBox>().SelectedValue);
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Select selects an item in the item list
        /// </summary>
        /// <param name="selectedIndex"> index in the item list</param>
        /// <param name="selectedString"> the data string for the item list</param>
        public void Select(string selectedIndex, string selectedString)
        {
            var comboBox = Get<ComboBox>();
            System.Object selectedObject = null;
            // find the object
            foreach (var item in comboBox.Items)
            {
                // Items are matched on ToString, so items whose text is the same cannot be told
                // apart.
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
                comboBox.SelectedItem = selectedObject;
            }
            else
            {
                // int.Parse throws on text that is not a number, and that exception is not caught
                // here.
                int newIndex = int.Parse(selectedIndex);
                // all set or no strings, just use the index
                comboBox.SelectedIndex = newIndex;
            }
        }
    }
}
