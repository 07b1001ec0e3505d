using System;
using System.Windows;
using System.Windows.Controls;

namespace AddInJournalClient
{
    /// <summary>
    /// The TabControl_JournalClient is a WPF TabControl control client used to
    /// implement custom journaling for the TabControl controls.
    /// </summary>
    [JournalControl(typeof(TabControl))]
    class WPFJournalTabControl : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, "OnSelectionChanged");
        }

        /// <summary>
        /// The OnSelectionChanged will be called when a TabControl Selection is changed,
        /// and we need to add a Select to the journal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // We have to check for inner TabControl events, only record outer TabControl
                // selection events.  Let it select the inner ones automatically.
                var control = Get<TabControl>();
                // SelectionChanged bubbles, so inner tab controls and item selectors would also
                // reach here; only events raised by this control itself are recorded.
                if (e.OriginalSource == control)
                {
                    if (IsControlFocused(true))
                    {
                        // SelectedValue is recorded for reading, but replay uses only the index.
                        Record("Select", control.SelectedIndex, control.SelectedValue);
                    }
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a select on a WPF control.
        /// Selects an item with an index.
        /// </summary>
        /// <param name="selectedIndex">The index of the item to select.</param>
        /// <param name="selectedString">The data string for the item.</param>
        public void Select(string selectedIndex, string selectedString)
        {
            // Replay ignores selectedString and selects purely by index, so reordered tabs select
            // a different page.
            int newIndex = int.Parse(selectedIndex);
            Get<TabControl>().SelectedIndex = newIndex;
        }
    }
}
