/*
 * View model for a one-button alert, whose OKCommand closes the dialog with
 * DialogResults.Undefined.
 */
using System.Windows;
using System.Windows.Input;
using EnvironmentSwitcher.Command;
using EnvironmentSwitcher.Dialog;

namespace EnvironmentSwitcher.ViewModel
{
    public class AlertDialogViewModel : DialogViewModelBase<DialogResults>
    {
        /// <summary>
        /// Leaves OKCommand null; only the two-argument constructor creates it.
        /// </summary>
        public AlertDialogViewModel()
        {
        }
        
        public AlertDialogViewModel(string title, string message) : base(title, message)
        {
            OKCommand = new OkCommand(x => Ok(x));
        }

        public ICommand OKCommand { get; set; }

        public void Ok(IDialogWindow window)
        {
            CloseDialogWithResult(window, DialogResults.Undefined);
        }
    }
}
