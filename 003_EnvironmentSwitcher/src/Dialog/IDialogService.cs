/*
 * Abstraction for showing a dialog for a view model and getting back its typed result.
 */
namespace EnvironmentSwitcher.Dialog
{
    public interface IDialogService
    {
        T ShowDialog<T>(DialogViewModelBase<T> viewModel, DialogType dialogType);
    }
}
