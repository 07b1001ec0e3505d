using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AddInJournalClient
{
    /// <summary>
    /// The CheckBox_JournalClient is a WPF button control client used to
    /// implement custom journaling for the CheckBox controls.
    /// </summary>

    [JournalControl(typeof(CheckBox))]
    class WPFJournalCheckBox : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            // Checked, Unchecked and Indeterminate are recorded only while the box has focus,
            // whereas Click is recorded always, so a user click can produce both a state entry and
            // a Click entry.
            AddEventHandler(ToggleButton.CheckedEvent, "OnChecked");
            AddEventHandler(ToggleButton.UncheckedEvent, "OnUnchecked");
            AddEventHandler(ButtonBase.ClickEvent, "OnClick");
            AddEventHandler(ToggleButton.IndeterminateEvent, "OnIndeterminate");
        }

        /// <summary>
        /// The OnChecked will be called when the button click is toggled,
        /// and we need to add a Check.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The focus check keeps state changes made by code or bindings out of the journal,
                // so only user-driven changes are recorded.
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
        /// Performs a Check on a WPF control.
        /// Checks a WPF CheckBox by setting to true.
        /// </summary>
        public void Check()
        {
            // Replay sets IsChecked directly rather than simulating a click, which still raises
            // Checked but with the control unfocused, so it is not recorded again.
            var b = Get<CheckBox>();

            // Check is used on controls that can be checked in some way
            // we just set the value of the checkbox
            b.IsChecked = true;            
        }


        /// <summary>
        /// The OnUnchecked will be called when the button click is toggled,
        /// and we need to add a Uncheck.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnUnchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    Record("Uncheck");
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a Uncheck on a WPF control.
        /// Unchecks a WPF CheckBox by setting to false.
        /// </summary>
        public void Uncheck()
        {
            var b = Get<CheckBox>();
            // Uncheck is used on controls that can be checked in some way
            // we just set the value of the checkbox
            b.IsChecked = false;
        }

        /// <summary>
        /// The OnClick will be called when the button click is toggled,
        /// and we need to add a Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // No focus check here, so every Click event is journaled whatever its source.
                Record("Click");
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a Click on a WPF control.
        /// Clicks a WPF CheckBox by raising its click event.
        /// </summary>
        public void Click()
        {
            var b = Get<CheckBox>();
            // Raising ClickEvent runs the Click handlers but does not itself change IsChecked;
            // state changes are replayed by the separate Check, Uncheck and Indeterminate entries.
            RoutedEventArgs eventData = new RoutedEventArgs(ButtonBase.ClickEvent);
            // Directly sends user interface event to the control and executes all code
            b.RaiseEvent(eventData);
        }

        /// <summary>
        /// The OnIndeterminate will be called when the button click is toggled,
        /// and we need to add a Indeterminate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnIndeterminate(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    Record("Indeterminate");
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Performs a Indeterminate on a WPF control.
        /// Toggle the state of a WPF CheckBox to Indeterminate.
        /// </summary>
        public void Indeterminate()
        {
            var b = Get<CheckBox>();
            // Null is the indeterminate state of a three-state CheckBox.
            b.IsChecked = null;
        }
    }
}
