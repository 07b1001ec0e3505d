using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AddInJournalClient
{
    /// <summary>
    /// The ToggleButton_JournalClient is a WPF toggle button control client used to
    /// implement custom journaling for the toggle button controls.
    /// </summary>

    [JournalControl(typeof(ToggleButton))]
    public class WPFJournalToggleButton : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(ToggleButton.CheckedEvent, "OnChecked");
            AddEventHandler(ToggleButton.UncheckedEvent, "OnUnchecked");
            
        }

        /// <summary>
        /// The OnChecked will be called when the toggle button is toggled,
        /// and we need to add a Check.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Only focused changes are recorded, so bound or programmatic toggles are left
                // out.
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
        /// The OnUnchecked will be called when the toggle button is toggled,
        /// and we need to add an Uncheck.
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
        /// Performs a check on a WPF control.
        /// Checks a WPF togglebutton by its IsChecked property to true.
        /// </summary>
        public void Check()
        {
            // IsChecked is set directly; the Checked event still fires but the focus check keeps
            // it from being recorded again.
            var b = Get<ToggleButton>();

            // Toggle the value.
            b.IsChecked = true;
        }

        /// <summary>
        /// Performs an uncheck on a WPF control.
        /// Unchecks a WPF togglebutton by its IsChecked property to false.
        /// </summary>
        public void Uncheck()
        {
            var b = Get<ToggleButton>();

            // Toggle the value.
            b.IsChecked = false;
        }
    }
}
