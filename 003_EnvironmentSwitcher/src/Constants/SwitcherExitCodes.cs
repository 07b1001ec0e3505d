/*
 * Result codes for an environment switch: negative values report precondition failures or an
 * exception, and zero and above report the batch script's outcome.
 */
namespace EnvironmentSwitcher.Constants
{
    public enum SwitcherExitCodes
    {
        RevitIniFileDoesNotExist = -10,
        RevitIsRunning = -9,
        GenericError = -1,
        ScriptSuccess = 0,
        ScriptError = 1,
        ScriptUnknown = 10
    }
}
