#region Namespaces
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Revit.UI;
#endregion

namespace RevitModelingHost.Views
{
    /// <summary>
    /// Interaction logic for PipingSystemsUserControl.xaml
    /// </summary>
    public partial class PipingSystemsUserControl : UserControl
    {
        #region Constructor
        public PipingSystemsUserControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers

        private void ScrollLastRowIntoView()
        {
            try
            {
                // BrowseToIndex arrives through the hidden TextBlock's Tag. A null Tag or an
                // out-of-range index throws, and the empty catch absorbs it.
                int lastRow = (int)DummyButtonForRouting.Tag;
                if (MainDataGrid.Items.Count > 0)
                {
                    MainDataGrid.ScrollIntoView(MainDataGrid.Items[lastRow]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// SourceUpdated event handler of DummyButtonForRouting
        /// </summary>
        private void DummyButtonForRouting_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            ScrollLastRowIntoView();
        }
        /// <summary>
        /// Both the source and the target update notifications of the relay binding trigger the
        /// scroll.
        /// </summary>
        private void DummyButtonForRouting_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        /// <summary>
        /// The command bound to this button runs in addition to this handler. If this handler runs
        /// before BrowseToIndex changes, the binding update will scroll again.
        /// </summary>
        private void AddRowButton_Click(object sender, RoutedEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        private void TextBlock_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            RevitPnIDModelerSettingsDialog.TextBlockPreviewKeyUp(sender, e);
        }
        #region ComboBox

        /// <summary>
        /// This is a handler for when the user is inside a DataGrid and types any 
        /// printable character. We capture what character the user typed and find 
        /// the first entry that starts with that particular character. 
        /// To be more WPF friendly, maybe there is a more proper way of doing this
        /// but I can't figure out how to do it without this being ugly as hell.
        /// </summary>
        private void MainDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Get the character that user pressed and compare that against the 
            // PnIDServiceFullName field. If one of the entries starts with the character 
            // the user typed, scroll to that entry and highlight the row.

            string key = e.Key.ToString();

            // If the typing activity occurred anywhere other than on a DataGridRow
            // Need to take into account the combobox in the first column.
            if (e.OriginalSource is ComboBoxItem) return;

            // Matching is against PnIDServiceFullName, upper-cased, and the first row that starts
            // with the key name wins.
            foreach (var item in MainDataGrid.Items)
            {
                RevitModelingHost.ViewModels.SystemMapping row = item as RevitModelingHost.ViewModels.SystemMapping;
                string testStr = row.PnIDServiceFullName;
                // Scroll to the entry that starts with the user's keyboard input
                if (testStr.ToString().ToUpper().StartsWith(key))
                {
                    // The grid scrolls to the last row first so that the match lands near the top.
                    // After UpdateLayout, the row container exists for ContainerFromItem.
                    this.MainDataGrid.ScrollIntoView(this.MainDataGrid.Items[this.MainDataGrid.Items.Count - 1]);
                    this.MainDataGrid.UpdateLayout();
                    this.MainDataGrid.SelectedItem = item;
                    this.MainDataGrid.ScrollIntoView(item);
                    this.MainDataGrid.UpdateLayout();

                    DataGridRow row2 = (DataGridRow)MainDataGrid.ItemContainerGenerator.ContainerFromItem(item);

                    if (row2 != null)
                        row2.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                    break;
                }
            }
        }
        #endregion

        #endregion
    }
}
