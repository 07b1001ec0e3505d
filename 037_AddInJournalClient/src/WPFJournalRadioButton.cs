using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AddInJournalClient
{
    /// <summary>
    /// The RadioButton_JournalClient is a WPF RadioButton control client used to
    /// implement custom journaling for the RadioButton controls.
    /// </summary>

    [JournalControl(typeof(RadioButton))]
    class WPFJournalRadioButton : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            // only OnChecked is attached, as that is when we need to record
            // a check occurring.
            AddEventHandler(ToggleButton.CheckedEvent, "OnChecked");
        }

        /// <summary>
        /// The OnChecked will be called when the radio button is toggled,
        /// and we need to add a Check.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only checking is recorded; a radio button is unchecked as a side effect of a sibling
            // being checked, so replaying the sibling's Check restores it.
            try
            {
                if (IsControlFocused())
                {
                    Record("Check");
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a check on a WPF control.
        /// Checks a WPF radio button by its IsChecked property to true.
        /// </summary>
        public void Check()
        {
            // Setting IsChecked to true also unchecks the other buttons in the same group.
            var b = Get<RadioButton>();

            // Toggle the value.
            b.IsChecked = true;
        }
    }
}
