/*
 * Turns a button's string parameter into an environment switch on the main window view model.
 * "toCommercial" and "toFedramp" ask the view model to switch only when its current Environment
 * differs from the one named, and any other string is ignored. CanExecute is always true.
 */
using System;
using System.Windows.Input;
using EnvironmentSwitcher.Constants;
using EnvironmentSwitcher.ViewModel;

namespace EnvironmentSwitcher.Command
{
    public class EnvUpdaterCommand :
        ICommand
    {
        private readonly MainWindowViewModel _mainWindowViewModel;

        public EnvUpdaterCommand(MainWindowViewModel mainWindowViewModel)
        {
            _mainWindowViewModel = mainWindowViewModel;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            var stringParam = parameter.ToString();
            switch (stringParam)
            {
                // SwitchEnvironment takes no target, so the check against Environment keeps it
                // from running when the requested environment is already current.
                case "toCommercial":
                    if (_mainWindowViewModel.Environment != AutodeskEnvironments.Commercial)
                    {
                        _mainWindowViewModel.SwitchEnvironment();
                    }

                    break;
                case "toFedramp":
                    if (_mainWindowViewModel.Environment != AutodeskEnvironments.FedRamp)
                    {
                        _mainWindowViewModel.SwitchEnvironment();
                    }

                    break;
            }
        }

        /// <summary>
        /// Raises CanExecuteChanged so bound controls query CanExecute again; nothing in this class
        /// calls it.
        /// </summary>
        public void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
