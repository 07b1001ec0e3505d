#region Namespaces

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;
using Binding = System.Windows.Data.Binding;
using RouteAnalysisUI.Converters;
using System.ComponentModel;
using System.Windows.Controls;
using TextBox = System.Windows.Controls.TextBox;

#endregion // Namespaces

namespace RouteAnalysisUI.Settings
{
    /// <summary>
    /// Interaction logic for SpatialGridSettingsDialog.xaml
    /// </summary>
    public partial class SpatialGridSettingsDialog : SettingsDialog, 
        INotifyPropertyChanged
    {
        /// <summary>
        /// Only Square is bound; checking Hexagon clears it through the shared GroupName, so false
        /// means hexagon.
        /// </summary>
        public bool SquarePatternValue { get; set; } = true;

        double _gridSpacingValue;
        public double GridSpacingValue
        {
            get { return _gridSpacingValue; }
            // PropertyChanged is raised only when the value actually differs, so assigning the
            // same value leaves the text box untouched.
            set { if (value != _gridSpacingValue)
                {
                    _gridSpacingValue = value;
                    PropertyChanged?.Invoke(
                        this, new PropertyChangedEventArgs(nameof(GridSpacingValue)));
                } }
        }

        public SpatialGridSettingsDialog(Document doc, double gridSpacing, bool squarePattern) : base (doc)
        {
            InitializeComponent();

            // Set the dialog to be modal relative to the Revit's mainwindow
            var uiApp = new UIApplication(doc.Application);
            SetParent(uiApp.MainWindowHandle);

            // Results are read back from these two properties after the dialog closes.
            GridSpacingValue = gridSpacing;
            SquarePatternValue = squarePattern;

            DataContext = this;
        }

        // property changed event handler
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Validate and update the source of the Spatial Grid TextBox
        /// </summary>
        private bool CheckGridSpacingValue()
        {
            // A missing binding counts as a failure, so OK then leaves the dialog open.
            var bindingExpression = pft_spatialGridSpacingTextBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression == null)
                return false;
            // The binding uses an explicit trigger, so typed text reaches GridSpacingValue only
            // here.
            bindingExpression.UpdateSource();
            if (bindingExpression.HasValidationError)
            { 
                var validationError = bindingExpression.ValidationError;
                var msgDetails = (string)validationError.ErrorContent;
                Utils.TaskDialogShow(Properties.Resources.SpatialGridCmdTitle, msgDetails);
                pft_spatialGridSpacingTextBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Process the TextChanged event of the Spatial Grid spacing TextBox control
        /// </summary>
        private void GridSpacingTextBox_TextChanged(object sender, System.EventArgs e)
        {
            var textBox = (TextBox)sender;
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            bindingExpression?.ValidateWithoutUpdate();
        }

        /// <summary>
        /// Process the OK button click event details
        /// </summary>
        private void OKButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (CheckGridSpacingValue())
            {
                // The dialog closes only once the spacing converts; otherwise focus returns to the
                // text box.
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Process the Cancel button click event details
        /// </summary>
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
