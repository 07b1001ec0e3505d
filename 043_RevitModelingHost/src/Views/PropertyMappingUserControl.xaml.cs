/*
 * Code-behind for a property mapping grid that scrolls MainDataGrid to the row whose index sits in
 * the Tag of the hidden DummyButtonForRouting; the add and refresh buttons and that button's
 * binding updates all call ScrollLastRowIntoView, and key-up on text blocks goes to the settings
 * dialog's static handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RevitModelingHost.ViewModels;

namespace RevitModelingHost.Views
{
    public partial class PropertyMappingUserControl : UserControl
    {
        public PropertyMappingUserControl()
        {
            InitializeComponent();
        }
        private void AddRowButton_Click(object sender, RoutedEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        private void RefreshRowsButton_Click(object sender, RoutedEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        private void ScrollLastRowIntoView()
        {
            try
            {
                // The Tag must hold an int row index. Example: with 5 items a Tag of 4 scrolls to
                // the last row, while a Tag of 5 or a null Tag throws and the empty catch skips
                // the scroll.
                var rowIndex = (int)DummyButtonForRouting.Tag;
                if (MainDataGrid.Items.Count > 0) MainDataGrid.ScrollIntoView(MainDataGrid.Items[rowIndex]);
            }
            catch { }
        }

        /// <summary>
        /// Binding source and target updates on the hidden button repeat the scroll whenever its
        /// bound Tag changes.
        /// </summary>
        private void DummyButtonForRouting_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        private void DummyButtonForRouting_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        private void TextBlock_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            RevitPnIDModelerSettingsDialog.TextBlockPreviewKeyUp(sender, e);
        }
    }
}
