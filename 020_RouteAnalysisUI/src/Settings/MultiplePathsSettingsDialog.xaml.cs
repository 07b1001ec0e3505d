/*
 * A modal dialog for editing the separation distance used for multiple paths. The constructor
 * parents the window to the host's main window, seeds SeparationValue from the caller and then
 * binds the dialog to itself. Each keystroke only re-runs the text box's validation. OK pushes the
 * text box's binding into its source, then shows any binding error or minimum-value error in a
 * task dialog, and closes with a true result only when both checks pass. Cancel closes with false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RouteAnalysisUI.Converters;
using RouteAnalysisUI.Properties;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TextBox = System.Windows.Controls.TextBox;

namespace RouteAnalysisUI.Settings
{
    public partial class MultiplePathsSettingsDialog : SettingsDialog, INotifyPropertyChanged
    {
        #region Ctor & Properties
        public event PropertyChangedEventHandler PropertyChanged;
        public double SeparationValue
        {
            get { return _separationValue; }
            set
            {
                // Raising PropertyChanged only on a real change keeps bindings from refreshing
                // when a value is set to itself.
                if (value != _separationValue)
                {
                    _separationValue = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SeparationValue"));
                }
            }
        }

        public MultiplePathsSettingsDialog(Document doc, double separation) : base(doc)
        {
            InitializeComponent();

            UIApplication uiapp = new UIApplication(doc.Application);
            SetParent(uiapp.MainWindowHandle);

            SeparationValue = separation;
            // DataContext is assigned after SeparationValue is seeded, so the bindings read the
            // caller's separation when they first attach.
            DataContext = this;
        }
        #endregion 

        #region Methods
        private bool CheckSeparationValue()
        {
            BindingExpression expression = pft_multiplePathsSeparationValueTextBox.GetBindingExpression(TextBox.TextProperty);
            if (expression == null)
                return false;

            // UpdateSource copies the typed text into SeparationValue, so the checks below see
            // what the user entered and not the last committed value.
            expression.UpdateSource();

            // When conversion or a validation rule fails, SeparationValue is left unchanged, the
            // error text is shown and focus returns to the box.
            if (expression.HasValidationError)
            {
                ValidationError error = expression.ValidationError;
                string message = (string)error.ErrorContent;
                Utils.TaskDialogShow(Properties.Resources.MultiplePathsTitle, message);
                pft_multiplePathsSeparationValueTextBox.Focus();
                return false;
            }

            double min = 1.23;
            // Values at or below the minimum are rejected: 1.23 fails and 1.24 passes. The minimum
            // is formatted by the length converter for the message.
            if (SeparationValue <= min)
            {
                var value = new LengthUnitConverter().FormatValue(min);
                Utils.TaskDialogShow(Properties.Resources.MultiplePathsTitle, string.Format(Properties.Resources.MultiplePathsSeparationError, value));
                return false;
            }

            return true;
        }

        private void SeparationValueTextBox_TextChanged(object sender, System.EventArgs e)
        {
            TextBox element = (TextBox)sender;
            BindingExpression be = element.GetBindingExpression(TextBox.TextProperty);
            // Validates without writing to the source, so error state shows while typing but
            // SeparationValue changes only on OK; a missing binding is skipped.
            be?.ValidateWithoutUpdate();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (CheckSeparationValue())
            {
                DialogResult = true;
                Close();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        #endregion

        #region Fields
        private double _separationValue;
        #endregion
    }
}
