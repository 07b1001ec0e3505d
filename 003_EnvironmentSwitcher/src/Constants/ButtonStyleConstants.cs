/*
 * Exposes fixed colours, corner radii and localized captions as instance properties for styling
 * two button states. One state is the current environment and the other is an environment the user
 * can select. Captions come from the resource file, and colours are hex strings.
 */
using EnvironmentSwitcher.Properties;

namespace EnvironmentSwitcher.Constants
{
    public  class ButtonStyleConstants
    {
        public string AvailableForSelectionEnvBGColor => "#FFFFFF";
        public string CurrentEnvBGColor => "#ECEBEA";
        public int CurrentEnvBorderRadius => 7;
        public int AvailableForSelectionBorderRadius => 2;
        public string CurrentFontColor => "#8B8989";
        public string AvailableForSelectionFontColor => "#000000";
        public string CurrentEnvButtonText => Resources.CurrentButtonText;
        public string AvailableForSelectionButtonText => Resources.MakeCurrentButtonText;
    }
}
