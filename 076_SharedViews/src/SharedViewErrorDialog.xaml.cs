using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;

namespace SharedViews
{
    /// <summary>
    /// Interaction logic for SharedViewErrorDialog.xaml
    /// </summary>
    public partial class SharedViewErrorDialog : ChildWindow
    {
        /// <summary>
        /// constructor
        /// </summary>
        public SharedViewErrorDialog(UIApplication app, string name = "")
        {
            // The parent is set before the XAML loads. Name must be a valid WPF identifier or
            // empty, otherwise assigning it throws.
            SetParent(app.MainWindowHandle);
            Name = name;
            InitializeComponent();
        }

        /// <summary>
        /// Path of an icon in this dialog
        /// </summary>
        public string IconPath
        {
            // Only valid after IconPath has been set. Until then Source is null and this getter
            // throws.
            get => (icon.Source as BitmapImage).UriSource.OriginalString;
            // The value is parsed as a relative URI, for example "Resources/error.png". An
            // absolute path throws UriFormatException.
            set => icon.Source = new BitmapImage(new Uri(value, UriKind.Relative));
        }

        /// <summary>
        /// Header of this dialog
        /// </summary>
        public string Header
        {
            get => header.Text;
            set => header.Text = value;
        }

        /// <summary>
        /// Description of this dialog
        /// </summary>
        public string Description
        {
            get => description.Text;
            set => description.Text = value;
        }

        /// <summary>
        /// Event hanlder for any key up event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event parameter</param>
        private void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape and Enter both just close, because the dialog has nothing to confirm.
            if (e.Key == Key.Escape || e.Key == Key.Return)
            {
                this.Close();
            }
        }

        /// <summary>
        /// close the dialog
        /// </summary>
        /// <param name="sender">control object</param>
        /// <param name="e">event parameters</param>
        private void OnClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// move the dialog with left mouse button down
        /// </summary>
        /// <param name="sender">control object</param>
        /// <param name="e">event parameters</param>
        private void OnMouseLeftBarDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which is true inside this handler.
            if (sender as StackPanel == labelBar)
            {
                DragMove();
            }
        }
    }
}
