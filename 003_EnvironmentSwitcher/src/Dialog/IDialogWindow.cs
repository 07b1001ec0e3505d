/*
 * Minimal window surface that dialog code needs, so view models can close a window without
 * referencing WPF types.
 */
namespace EnvironmentSwitcher.Dialog
{
    public interface IDialogWindow
    {
        bool? DialogResult { get; set; }

        object DataContext { get; set; }

        bool? ShowDialog();
    }
}
