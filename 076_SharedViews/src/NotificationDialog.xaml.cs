/*
 * Base window for the notification popups: on load it places itself near the bottom-right of the
 * screen work area, and a left click anywhere on it starts a drag.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace SharedViews
{
    public class NotificationDialog : Window
    {
        public NotificationDialog()
        {
            this.Loaded += NotificationDialog_Loaded;
            this.MouseLeftButtonDown += NotificationDialog_MouseLeftButtonDown;
        }

        private void NotificationDialog_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws if the left button is no longer pressed; the empty catch ignores
                // that.
                this.DragMove();
            }
            catch { }
        }


        private void NotificationDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Keeps a 22-pixel margin: a 1920x1040 work area and a 400x150 window give Left 1498
            // and Top 868.
            double left = SystemParameters.WorkArea.Size.Width - this.Width - 22;
            double top = SystemParameters.WorkArea.Size.Height - this.Height - 22;
            WindowStartupLocation = WindowStartupLocation.Manual;
            Left = left;
            Top = top;
        }

        /// <summary>
        /// This overload only hides the window so it can be reused; the parameterless Window.Close
        /// still closes it for good.
        /// </summary>
        public void Close(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
