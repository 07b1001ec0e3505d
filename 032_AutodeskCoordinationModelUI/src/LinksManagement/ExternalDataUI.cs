/*
 * Shows the external data links of one server type in a document as a grid and lets the user add,
 * remove or update them. ExternalDataUI is one row: the link's element id, its instance and its
 * properties dictionary. The window builds one column per property info it receives. After every
 * action it refills the rows from ExternalDataTypeManager, so the grid mirrors the document
 * instead of patching rows in place.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelUI.LinksManagement
{
    internal class ExternalDataUI
    {
        public Autodesk.Revit.DB.ElementId ElemId { get; set; }
        public Autodesk.Revit.DB.ExternalDataInstance EDI { get; set; }
        public IDictionary<string, string> Properties { get; set; }
    }

/// <summary>
/// Interaction logic for BIM360ExternalDataManagementWindow.xaml
/// </summary>
public partial class BIM360ExternalDataManagementWindow : Window
    {
        List<ExternalDataUI> ExternalDataItems { get; set; }
        IList<ExternalDataPropertyInfo> _propertiesInfo;
        Document _doc;
        Guid _serverId;

        /// <summary>
        /// Constructor for the dialog
        /// </summary>
        /// <param name="doc">The document to which the external data are linked.</param>
        /// <param name="serverId">The unique Id of the external data server type.</param>
        /// <param name="propertiesInfo">an array used for the ID Category</param>
        public BIM360ExternalDataManagementWindow(Document doc, Guid serverId, IList<ExternalDataPropertyInfo> propertiesInfo)
        {
            Name = "BIM360ExternalDataManagementWindow";
            Title = "Cloud Coordination Model";
            InitializeComponent();
            _doc = doc;
            _serverId = serverId;
            _propertiesInfo = propertiesInfo;

            foreach (ExternalDataPropertyInfo info in _propertiesInfo)
            {
                DataGridTextColumn column = new DataGridTextColumn();
                column.Header = info.DisplayName;
                // The binding path indexes the row's Properties dictionary by the key name, so
                // each cell shows the value stored under that key. Every column gets the same star
                // weight, so the columns share the width evenly.
                column.Binding = new System.Windows.Data.Binding(".Properties[" + info.KeyName + "]");
                column.Width = new DataGridLength(200, DataGridLengthUnitType.Star);
                dgItems.Columns.Add(column);
            }

            dgItems.SelectionChanged += DgItems_SelectionChanged;

            // Rows are loaded once here; after that, only the button handlers reload them.
            updateDataGrid();
        }

        private void DgItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ExternalDataUI selectedItem = dgItems.SelectedItem as ExternalDataUI;
            // Remove and Reload act on the selected row, so they are enabled only while a row is
            // selected.
            btnRemove.IsEnabled = selectedItem != null;
            btnReload.IsEnabled = selectedItem != null;
        }

        /// <summary>
        /// Update the DataGrid
        /// </summary>
        private void updateDataGrid()
        {
            // if ItemsSource is not null, the binding is reevaluated evenif the collection behind is an observableCollection
            dgItems.ItemsSource = null;
            // Rows are rebuilt from scratch on each call, one per element id returned for this
            // server, and earlier ExternalDataUI objects are dropped.
            IDictionary<ElementId, ExternalDataInstance> externalDataInstances = Autodesk.Revit.DB.ExternalDataTypeManager.GetExternalDataInstances(_doc, _serverId);
            ExternalDataItems = new List<ExternalDataUI>();
            foreach (var kvp in externalDataInstances)
            {
                ExternalDataUI row = new ExternalDataUI();
                row.ElemId = kvp.Key;
                row.EDI = kvp.Value;
                row.Properties = kvp.Value.GetPropertiesInformation();
                ExternalDataItems.Add(row);
            }

            dgItems.ItemsSource = ExternalDataItems;

            // dataGridView must be refreshed as the data grid could have been previously emptied
            this.Dispatcher.Invoke((Action)(
                () =>
                {
                    // Refresh and UpdateLayout go through the window's Dispatcher. Called from the
                    // UI thread, Invoke runs them at once, so the grid shows the new rows before
                    // the click handler returns.
                    dgItems.Items.Refresh();
                    dgItems.UpdateLayout();
                }));
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The grid is rebuilt after the add call whether or not a link was actually added.
            Autodesk.Revit.DB.ExternalDataTypeManager.OnAddLink_Click(_doc, _serverId);
            updateDataGrid();
        }

        private void BtnRemove_Click(object sender, RoutedEventArgs e)
        {
            ExternalDataUI selectedItem = dgItems.SelectedItem as ExternalDataUI;
            if (selectedItem != null)
            {
                // Remove and reload work on the element id rather than the instance, then rebuild
                // the grid to show the new state.
                Autodesk.Revit.DB.ExternalDataTypeManager.RemoveLink(_doc, selectedItem.ElemId);
                updateDataGrid();
            }
        }

        private void BtnReload_Click(object sender, RoutedEventArgs e)
        {
            ExternalDataUI selectedItem = dgItems.SelectedItem as ExternalDataUI;
            if (selectedItem != null)
            {
                Autodesk.Revit.DB.ExternalDataTypeManager.UpdateLinkToLatestVersion(_doc, selectedItem.ElemId);
                updateDataGrid();
            }
        }
    }
}
