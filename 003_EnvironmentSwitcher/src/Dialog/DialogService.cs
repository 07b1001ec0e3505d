/*
 * Maps a DialogType to a window, binds the view model to it, shows it modally and returns the
 * result that the view model recorded.
 */
using System;

namespace EnvironmentSwitcher.Dialog
{
    public class DialogService : IDialogService
    {
        public T ShowDialog<T>(DialogViewModelBase<T> viewModel, DialogType dialogType)
        {
            IDialogWindow view;

            // Alert is the only supported type, and any other value throws ArgumentException
            // before a window is created.
            if (dialogType == DialogType.Alert)
            {
                view = new Alert.AlertWindowView();
            }
            else
            {
                throw new ArgumentException("Dialog Window not defined");
            }

            view.DataContext = viewModel;
            view.ShowDialog();
            // The view model's typed DialogResult is returned, not the window's bool? from
            // ShowDialog.
            return viewModel.DialogResult;
        }

    }
}
