/*
 * WPF alert window that implements IDialogWindow explicitly, so DialogService can set its data
 * context, show it modally and close it without depending on the Window type. Each interface
 * member forwards to the matching Window member.
 */
using System.Windows;

namespace EnvironmentSwitcher.Dialog.Alert
{
    /// <summary>
    /// Interaction logic for AlertWindowView.xaml
    /// </summary>
    public partial class AlertWindowView : Window, IDialogWindow
    {
        public AlertWindowView()
        {
            InitializeComponent();
        }

        #region IDialogWindow

        /// <summary>
        /// Assigning a value while the window is shown with ShowDialog closes it, which is how
        /// CloseDialogWithResult ends the dialog.
        /// </summary>
        bool? IDialogWindow.DialogResult 
        {
            set { DialogResult = value; }
            get { return DialogResult; }
        }

        object IDialogWindow.DataContext
        {
            set { DataContext = value;  }
            get { return DataContext; }
        }

        /// <summary>
        /// Blocks until the window closes.
        /// </summary>
        bool? IDialogWindow.ShowDialog()
        {
            return ShowDialog();
        }

        #endregion
    }
}
