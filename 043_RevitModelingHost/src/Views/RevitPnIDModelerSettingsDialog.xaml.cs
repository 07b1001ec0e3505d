#region Namespaces
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.UI.Windows;
using Autodesk.Revit.UI;
using RevitModelingHost.ViewModels;
#endregion // Namespaces

namespace RevitModelingHost.Views
{
    /// <summary>
    /// Interaction logic for RevitPnIDModelerSettingsDialog.xaml
    /// </summary>
    public partial class RevitPnIDModelerSettingsDialog : ChildWindow
    {

        #region RevitPnIDModelerSettingsDialog Constructor
        public RevitPnIDModelerSettingsDialog()
        {
            InitializeComponent();
            // Selecting the first entry raises SelectionChanged, which opens the Piping Systems
            // pane when the dialog is shown.
            this.mListViewOption.SelectedIndex = 0;
        }
        #endregion

        #region TextBlockPreviewKeyUp
        /// <summary>
        /// This method is responsible for fixing the issue that occurs
        /// when the user tries to use the TAB key to move from cell by 
        /// cell in the Property Mapping pane.
        /// </summary>
        public static void TextBlockPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // When Tab reaches a read-only cell template, this puts the owning DataGridCell into
            // edit mode. That lets Tab move cell by cell through the grid.
            if (e.Key == Key.Tab)
            {
                TextBlock tb = sender as TextBlock;

                if (null != tb && null != tb.TemplatedParent)
                {
                    ContentPresenter cp = tb.TemplatedParent as ContentPresenter;
                    if (null != cp)
                    {
                        // The chain runs from the TextBlock to its ContentPresenter to the
                        // DataGridCell. A break at any step leaves the key unhandled.
                        DataGridCell cell = cp.Parent as DataGridCell;
                        if (null != cell)
                        {
                            cell.IsEditing = true;
                        }
                    }
                }
            }
        }
        #endregion // TextBlockPreviewKeyUp

        #region Event Handlers

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            return;
        }

        /// <summary>
        /// Method to update when a new ViewModel is selected in the ListView on the left hand side of the dialog.
        /// </summary>
        private void mListViewOption_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListViewItem lviContent = this.mListViewOption.SelectedItem as ListViewItem;
            if (null != lviContent)
            {
                string strContent = lviContent.Uid.ToString();
                if (!string.IsNullOrEmpty(strContent))
                {
                    SettingsDialogViewModel vm = this.DataContext as SettingsDialogViewModel;
                    if (null != vm)
                    {
                        // An unknown Uid falls through as eInvalid and is still passed on to
                        // UpdateContentScreen.
                        SettingsDialogViewModel.SettingsMappingType type = SettingsDialogViewModel.SettingsMappingType.eInvalid;
                        switch (strContent)
                        {
                            case "uidPipingSystems":
                                type = SettingsDialogViewModel.SettingsMappingType.ePipingSystems;
                                break;
                            case "uidObjectMapping":
                                type = SettingsDialogViewModel.SettingsMappingType.eObjectMapping;
                                break;
                            case "uidPropertyMapping":
                                type = SettingsDialogViewModel.SettingsMappingType.ePropertyMapping;
                                break;
                        }
                        vm.UpdateContentScreen(type);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returning true marks context help as handled after the help topic is launched.
        /// </summary>
        protected override bool OnContextHelp()
        {
            Utils.LaunchRevitHelp("HID_MEP_PNID_SETTINGS");
            return true;
        }

        /// <summary>
        /// The dialog's Help link opens the same help topic as the context help key.
        /// </summary>
        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            OnContextHelp();
        }
    }
}
