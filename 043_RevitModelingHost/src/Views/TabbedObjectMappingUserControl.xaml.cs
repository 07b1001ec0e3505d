#region Namespaces
using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RevitModelingHost.ViewModels;
using Autodesk.Revit.DB.DirectContext3D;
using System.Windows.Input;
using System.Windows.Data;
#endregion

namespace RevitModelingHost.Views
{
    /// <summary>
    /// Interaction logic for TabbedObjectMappingUserControl.xaml
    /// </summary>
    public partial class TabbedObjectMappingUserControl : UserControl
    {
        #region Constructor
        public TabbedObjectMappingUserControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// This is not wired in the XAML. The Add button runs AddRowCommand, and scrolling follows
        /// from the BrowseToIndex binding updating the hidden TextBlock.
        /// </summary>
        private void AddRowButton_Click(object sender, RoutedEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        private void RefreshRowsButton_Click(object sender, RoutedEventArgs e)
        {
            ScrollLastRowIntoView();
        }

        /// <summary>
        /// Custom function to force Datagrid to scroll to the last row, where we insert a new mapping entry when the button is clicked.
        /// </summary>
        private void ScrollLastRowIntoView()
        {
            try
            {
                // The Tag is bound to the view model's BrowseToIndex, so it carries the row index
                // to scroll to. The surrounding catch absorbs a null Tag or an index outside the
                // current Items.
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
        private void DummyButtonForRouting_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // The hidden TextBlock exists only to relay BrowseToIndex changes from the view model
            // into a scroll. Both binding notifications lead here.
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

        /// <summary>
        /// This re-raises every filter flag so that the OneWay toggle bindings pick up the new
        /// state. Without it, a previously active toggle would stay checked after another filter is
        /// chosen.
        /// </summary>
        private void refreshFilterButtons(TabbedObjectMappingViewModel vm)
        {
            vm.RaisePropertyChanged("CurrentObjectMapping");
            vm.RaisePropertyChanged("IsFilteringNotMapped");
            vm.RaisePropertyChanged("IsFilteringVolve");
            vm.RaisePropertyChanged("IsFilteringFittingReducer");
            vm.RaisePropertyChanged("IsFilteringSpecialItem");

            foreach (ObjectMapping o in vm.CurrentObjectMapping)
            {
                // Accessory visibility on each row depends on the active filter, so every row must
                // be told to re-evaluate it.
                o.RaisePropertyChanged("AccessoryMappingObjVisility");
            }
        }

        private void Filter_NotMapped_Clicked(object sender, RoutedEventArgs e)
        {
            // Clicking an active filter clears it, and clicking an inactive one replaces any other
            // filter. Only one filter type can be active at a time.
            TabbedObjectMappingViewModel vm = this.DataContext as TabbedObjectMappingViewModel;
            if (vm.IsFilteringNotMapped)
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.NoFilter;
            }
            else
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.NotMapped;
            }
            refreshFilterButtons(vm);
        }

        private void Filter_Volve_Clicked(object sender, RoutedEventArgs e)
        {
            TabbedObjectMappingViewModel vm = this.DataContext as TabbedObjectMappingViewModel;
            if (vm.IsFilteringVolve)
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.NoFilter;
            }
            else
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.Volve;
            }
            refreshFilterButtons(vm);
        }

        private void Filter_Fitting_Clicked(object sender, RoutedEventArgs e)
        {
            TabbedObjectMappingViewModel vm = this.DataContext as TabbedObjectMappingViewModel;
            if (vm.IsFilteringFittingReducer)
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.NoFilter;
            }
            else
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.FittingReducer;
            }
            refreshFilterButtons(vm);
        }

        private void Filter_Special_Item_Clicked(object sender, RoutedEventArgs e)
        {
            TabbedObjectMappingViewModel vm = this.DataContext as TabbedObjectMappingViewModel;
            if (vm.IsFilteringSpecialItem)
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.NoFilter;
            }
            else
            {
                vm.FiteringType = TabbedObjectMappingViewModel.FilterType.SpecialItem;
            }
            refreshFilterButtons(vm);
        }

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
            // PnIdDisplayName field. If one of the entries starts with the character 
            // the user typed, scroll to that entry and highlight the row.

            string key = e.Key.ToString();

            // If the typing activity occurred anywhere other than on a DataGridRow
            // Need to take into account the combobox in the first PnID Object Class column.
            if (e.OriginalSource is ComboBoxItem) return;

            // The search matches the first row whose PnIDDisplayName, upper-cased, starts with the
            // key name. The key name is the Key enum text, for example "A" for the A key, so only
            // letter keys map directly onto characters.
            foreach (var item in MainDataGrid.Items)
            {
                ObjectMapping row = item as ObjectMapping;
                string testStr = row.PnIDDisplayName;
                // Scroll to the entry that starts with the user's keyboard input
                if (testStr.ToString().ToUpper().StartsWith(key))
                {
                    // The grid first scrolls to the last row and then back to the match. This puts
                    // the match near the top of the view and makes sure its row container is
                    // generated after UpdateLayout.
                    this.MainDataGrid.ScrollIntoView(this.MainDataGrid.Items[this.MainDataGrid.Items.Count - 1]);
                    this.MainDataGrid.UpdateLayout();
                    this.MainDataGrid.SelectedItem = item;
                    this.MainDataGrid.ScrollIntoView(item);
                    this.MainDataGrid.UpdateLayout();

                    // ContainerFromItem returns null if the row has not been realized, which is
                    // why the scroll and layout steps above must come first.
                    DataGridRow row2 = (DataGridRow)MainDataGrid.ItemContainerGenerator.ContainerFromItem(item);

                    row2.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                    break;
                }
            }
        }
        #endregion
    }
}
