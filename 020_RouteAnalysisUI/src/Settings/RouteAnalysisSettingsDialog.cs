#region Namespaces

using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;
using RouteAnalysisUI.Converters;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using RouteAnalysisUI.Properties;
using Binding = System.Windows.Data.Binding;
using TextBox = System.Windows.Controls.TextBox;

#endregion // Namespaces

namespace RouteAnalysisUI.Settings
{
    /// <summary>
    /// Interaction logic for RouteAnalysisSettingsDialog.xaml
    /// </summary>
    public partial class RouteAnalysisSettingsDialog : SettingsDialog
    {
        private RouteAnalysisSettingsBinding m_settings;
        
        public RouteAnalysisSettingsDialog(Document doc) : base(doc)
        {
            InitializeComponent();

            // Set the dialog to be modal relative to the Revit's mainwindow
            var uiApp = new UIApplication(doc.Application);
            SetParent(uiApp.MainWindowHandle);

            // LengthUnitConverter.Document is static, so every converter instance, in any open
            // dialog, reads units from the document assigned last.
            LengthUnitConverter.Document = doc;
            m_settings = new RouteAnalysisSettingsBinding(doc);

            // Bindings declared in the XAML resolve against m_settings once this is assigned.
            DataContext = m_settings;

            // These entries only describe what is always ignored; they hold no setting and are
            // never saved.
            var defaultObstacles = new List<Obstacle>
            {
                new Obstacle() {Description = Properties.Resources.StringHiddenElements},
                new Obstacle() {Description = Properties.Resources.StringDemolishedElements},
                new Obstacle() {Description = Properties.Resources.StringUnderlayElements}
            };
            icDefaultIgnoredObstacles.ItemsSource = defaultObstacles;
        }

        void DisplayError(string errorMsg, string msgDetails)
        {
            var dialog = new TaskDialog(Properties.Resources.StringRevit);
            dialog.MainInstruction = errorMsg;
            dialog.TitleAutoPrefix = false;
            if (!string.IsNullOrEmpty(msgDetails))
            {
                dialog.MainContent = msgDetails;
            }
            dialog.Show();
        }

        /// <summary>
        /// The text boxes bind with UpdateSourceTrigger=Explicit, so typed values reach m_settings
        /// only here. The loop stops at the first box that fails, so later boxes are left unpushed.
        /// </summary>
        private bool DoDataExchange()
        {
            foreach (var textBox in WindowsUtils.FindVisualChildren<TextBox>(this))
            {
                var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression == null)
                    continue;
                bindingExpression.UpdateSource();
                if (bindingExpression.HasValidationError)
                {
                    var validationError = bindingExpression.ValidationError;
                    // With ValidatesOnExceptions the error content is the message of the exception
                    // thrown while converting, hence the string cast.
                    var msgDetails = (string)validationError.ErrorContent;
                    DisplayError(Properties.Resources.StringInvalidZoneSettings, msgDetails);
                    textBox.Focus();
                    return false;
                }
            }

            // The zone must have positive height: equal offsets are rejected too. Values already
            // pushed stay in m_settings but are persisted only by SaveChanges.
            if (m_settings.AnalysisZoneTopOffset <= m_settings.AnalysisZoneBottomOffset)
            {
                DisplayError(Properties.Resources.StringInvalidZoneSettings, Properties.Resources.StringInvalidZoneDetails);
                topOffsetTextBox.Focus();
                return false;
            }
            return true;
        }

        // dialog widgets event handlers

        private void OK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Validation and push must come first; on failure the dialog stays open and
                // nothing is saved.
                if (!DoDataExchange()) return;
                m_settings.SaveChanges();
                Close();
            }
            catch (ApplicationException ex)
            {
                // With no System import, this catches the Revit API ApplicationException; the
                // dialog stays open.
                DisplayError(ex.Message, null);
            }
        }

        private void Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Dialog KeyDown event handler, used to implement specific shortcuts
        /// on the dialog.
        /// </summary>
        private void ListViewItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Space) 
                return;
            var checkbox = FindListViewItemCheckbox(sender as ListViewItem);
            if (checkbox == null) 
                return;
            // An indeterminate (null) box becomes unchecked; otherwise the state flips.
            var check = checkbox.IsChecked.HasValue ? !checkbox.IsChecked.Value : false;
            checkbox.Focus();
            // This raises Checked or Unchecked, so CategoryCheckControl_CheckChanged copies the
            // value to the other selected rows.
            checkbox.IsChecked = check;
            // Marked handled so the ListView does not also act on the Space key.
            e.Handled = true;
        }

        /// <summary>
        /// Helper function used to retrieve the checkbox widget included in 
        /// the provided listview item
        /// </summary>
        private CheckBox FindListViewItemCheckbox(ListViewItem item)
        {
            if (item == null)
                return null;
            // The name must match the x:Name of the CheckBox in the ListView item template.
            var cbx = FindControl<CheckBox>(item, "CategoryCheckControl");
            return cbx;
        }

        /// <summary>
        /// Helper function used to locate a control based on it's class type and
        /// assigned name.
        /// </summary>
        private T FindControl<T>(System.Windows.DependencyObject root, string name) 
            where T : Control
        {
            // Depth-first search of the visual tree; returns the first match, or null for a null
            // root, an empty name or no match.
            if (root == null)
                return null;
            if (string.IsNullOrEmpty(name))
                return null;
            if (root is T t)
            {
                if (name.Equals(t.Name))
                {
                    return t;
                }
            }

            int childCount = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < childCount; ++i)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                T control = FindControl<T>(child, name);
                if (control != null)
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>
        /// This function sets the ignore control for all the categories to TRUE.
        /// </summary>
        private void CheckAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A no-op when the settings or category list is null.
            m_settings?.Categories?.ForEach(catBinding => catBinding.IsIgnoredByPathOfTravel = true);
        }

        /// <summary>
        /// This function sets the ignore control for all the categories to FALSE.
        /// </summary>
        private void CheckNone_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            m_settings?.Categories?.ForEach(catBinding => catBinding.IsIgnoredByPathOfTravel = false);
        }

        /// <summary>
        /// Handle update of the category control in the dialogs categories listview
        /// </summary>
        private void CategoryCheckControl_CheckChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only a change on a row that is part of the selection spreads to the other selected
            // rows; a null state is not spread.
            if (!(sender is CheckBox senderControl))
                return;
    
            // When multiple categories are selected, changing into checkbox will be
            // propagted to all selected items
            if (CategoryList.SelectedItems.Contains(senderControl.DataContext))
            {
                // First set value for categories containing the object the user
                // modified manually. 
                if (senderControl.IsChecked is bool senderControlValue)
                {
                    // Then set all controls of selected items to value
                    foreach (CategoryBinding listItem in CategoryList.SelectedItems)
                    {
                        listItem.IsIgnoredByPathOfTravel = senderControlValue;
                    }
                }
            }
        }

        /// <summary>
        /// Process the TextChanged event of the analysis zone TextBox controls
        /// </summary>
        private void OffsetTextBox_TextChanged(object sender, System.EventArgs e)
        {
            var textBox = (TextBox)sender;
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            // Validates the typed text as it changes without writing it to the source, which
            // DoDataExchange does on OK.
            bindingExpression?.ValidateWithoutUpdate();
        }
    }
}
