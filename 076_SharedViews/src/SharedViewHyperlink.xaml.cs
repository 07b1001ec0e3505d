/*
 * WPF user control that shows a hyperlink with the given text and runs the supplied click delegate
 * when the hyperlink is clicked.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace SharedViews
{
    /// <summary>
    /// Interaction logic for SharedViewHyperlink.xaml
    /// </summary>
    public partial class SharedViewHyperlink : UserControl
    {
        public string DisplayText { get; set; }

        public SharedViewHyperlink(string displayText, HyperLinkData.ClickEvent e)
        {
            InitializeComponent();
            DataContext = this;

            DisplayText = displayText;
            onClick += e;
        }

        private void OnHyperlinkClick(object sender, RoutedEventArgs e)
        {
            // Invokes every subscribed delegate. The constructor's delegate must be non-null, or
            // the event stays empty and this call throws.
            onClick();
        }

        private event HyperLinkData.ClickEvent onClick;
    }
}
