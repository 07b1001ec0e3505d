/*
 * Lists the dialog kinds DialogService can open.
 */
namespace EnvironmentSwitcher.Dialog
{
    public enum DialogType
    {
        Alert
    }
}
