/*
 * Progress popup showing a display name, a stage description and an animated progress ring from a
 * GIF file. When the user cancels, it hides itself and raises onCancelEvent.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SharedViews
{
    /// <summary>
    /// Interaction logic for InProcessingNotificationDialog.xaml
    /// </summary>
    public partial class InProcessingNotificationDialog : NotificationDialog
    {
       
        public InProcessingNotificationDialog()
        {
            InitializeComponent();
            SetupGifSource();
        }

        private void SetupGifSource()
        {
            // The GIF is read from a Resources folder beside this assembly's file, not from inside
            // the assembly.
            var currAssemLoc = Assembly.GetExecutingAssembly().Location;
            var dllDir = Path.GetDirectoryName(currAssemLoc);
            var sourcePath = Path.Combine(dllDir, @"Resources\progress-ring.gif");
            mediaElem.Source = new Uri(sourcePath, UriKind.RelativeOrAbsolute);
        }

        public string DisplayName
        {
            get
            {
                return displayNameTextBlock.Text;
            }
            set
            {
                displayNameTextBlock.Text = value;
            }
        }

        public string Description
        {
            get
            {
                return descriptionTextBlock.Text;
            }
            set
            {
                descriptionTextBlock.Text = value;
            }
        }

        public delegate void onCancel();

        public event onCancel onCancelEvent;

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Hiding comes before notifying, so the dialog disappears even if a subscriber throws;
            // it is only hidden, not closed, and can be shown again.
            Hide();
            // With no subscribers, the null-conditional call does nothing.
            onCancelEvent?.Invoke();
        }

        private void MediaElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            ((MediaElement)sender).Position = ((MediaElement)sender).Position.Add(TimeSpan.FromMilliseconds(1000));
        }
    }
}
