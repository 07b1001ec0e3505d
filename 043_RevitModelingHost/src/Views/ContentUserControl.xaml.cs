/*
 * Code-behind for a settings view with three folder fields for piping, equipment and pipe
 * accessory paths; each Browse button opens a Windows Forms folder picker and on OK writes the
 * chosen folder into its TextBox, while cancelling leaves the text unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using RevitModelingHost.ViewModels;

namespace RevitModelingHost.Views
{
    public partial class ContentUserControl : System.Windows.Controls.UserControl
    {
        public ContentUserControl()
        {
            InitializeComponent();
        }

        private void DefaultPipingPathBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog comes from System.Windows.Forms, which is why the WPF UserControl base
            // above is written out in full.
            FolderBrowserDialog folderPath = new FolderBrowserDialog();
            if (folderPath.ShowDialog() != DialogResult.OK)
                return;
            DefaultPipingPath.Text = folderPath.SelectedPath;
        }

        private void DefaultEquipmentPathBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderPath = new FolderBrowserDialog();
            if (folderPath.ShowDialog() != DialogResult.OK)
                return;
            DefaultEquipmentPath.Text = folderPath.SelectedPath;
        }

        private void DefaultPipeAccessoryPathBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderPath = new FolderBrowserDialog();
            if (folderPath.ShowDialog() != DialogResult.OK)
                return;
            DefaultPipeAccessoryPath.Text = folderPath.SelectedPath;
        }
    }
}
