/*
 * Holds the current environment and the two panel background colours that MainWindowViewModel
 * reads and writes.
 */
using EnvironmentSwitcher.Constants;

namespace EnvironmentSwitcher.Model
{
    public class AutodeskEnvironmentSwitcherModel
    {
        public AutodeskEnvironments Environment { get; set; }
        public string CommercialBackgroundColor { get; set; }
        public string FedrampBackgroundColor { get; set; }
    }
}
