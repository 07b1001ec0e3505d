/*
 * Completion popup for a shared view. It shows the display name and a hyperlink to the view URL,
 * and lets the user open that URL or copy it. After a copy, the copy control is swapped for a
 * confirmation. Errors from either action are only written to the journal.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using ClipboardForms = System.Windows.Forms.Clipboard;

namespace SharedViews
{
    /// <summary>
    /// Interaction logic for CompletedNotificationDialog.xaml
    /// </summary>
    public partial class CompletedNotificationDialog : NotificationDialog
    {
        public CompletedNotificationDialog()
        {
            InitializeComponent();
            // Only the copy control starts visible; OnCopylinkClick flips the two wrappers after a
            // successful copy.
            copyOverWrapper.Visibility = Visibility.Hidden;
        }

        public string DisplayName {
            get
            {
                return displayNameTextBlock.Text;
            }
            set
            {
                displayNameTextBlock.Text = value;
            }
        }

        public string ViewUrl
        {
            get
            {
                return viewLink.NavigateUri.ToString();
            }
            set
            {
                // The string must be an absolute URI; new Uri throws on null or on a relative
                // value such as "views/1".
                viewLink.NavigateUri = new Uri(value);
            }
        }

        private void OnViewlinkClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Hyperlink link = sender as Hyperlink;
                Process.Start(new ProcessStartInfo(link.NavigateUri.AbsoluteUri));
            }
            catch (Exception ex)
            {
                Utility.LogJournal(String.Format("SharedViews OnViewlinkClick : {0}", ex.Message));
            }
        }

        private void OnCopylinkClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(ViewUrl))
                {
                    // Uses the Windows Forms clipboard through the ClipboardForms alias; the
                    // wrapper swap happens only if this call returns without throwing.
                    ClipboardForms.SetDataObject(ViewUrl);
                    copyWrapper.Visibility = Visibility.Hidden;
                    copyOverWrapper.Visibility = Visibility.Visible;

                }
            }
            catch (Exception ex)
            {
                Utility.LogJournal(String.Format("SharedViews OnCopylinkClick : {0}", ex.Message));
            }
        }
    }
}
