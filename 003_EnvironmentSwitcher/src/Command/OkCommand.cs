/*
 * Wraps an Action<IDialogWindow> as an always-enabled command, passing the command parameter to it
 * cast as a dialog window.
 */
using EnvironmentSwitcher.Dialog;
using System;
using System.Windows.Input;

namespace EnvironmentSwitcher.Command
{
    public class OkCommand :
        ICommand
    {
        private readonly Action<IDialogWindow> ok;
       
        public OkCommand(Action<IDialogWindow> ok)
        {
            this.ok = ok;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // The "as" cast hands the callback null when the parameter is not an IDialogWindow,
            // and DialogViewModelBase.CloseDialogWithResult accepts that null.
            ok(parameter as IDialogWindow);
        }
    }
}
