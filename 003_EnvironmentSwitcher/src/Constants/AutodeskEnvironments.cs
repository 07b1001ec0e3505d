/*
 * Names the two environments the switcher can select.
 */
namespace EnvironmentSwitcher.Constants
{
    public enum AutodeskEnvironments
    {
        /// <summary>
        /// FedRamp takes 2 implicitly, so default(AutodeskEnvironments), 0, matches neither member.
        /// </summary>
        Commercial = 1,
        FedRamp
    }
}
