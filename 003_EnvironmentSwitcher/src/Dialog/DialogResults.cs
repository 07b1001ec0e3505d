/*
 * Answers a dialog can return, with Undefined first so that it is the default value.
 */
namespace EnvironmentSwitcher.Dialog
{
    public enum DialogResults
    {
        Undefined,
        Ok,
        Yes,
        No
    }
}
