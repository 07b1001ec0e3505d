// Stands in for the steel engine's settings store: named values under a settings path, kept in the
// current user's registry (Mono keeps it in files), with a default when a value is absent.
using Microsoft.Win32;

namespace Autodesk.AdvanceSteel.ASSettings
{
    public partial class ASSettingsHandler
    {
        private const string RootKey = @"Software\SteelEngine\Settings";
        private static readonly ASSettingsHandler s_instance = new ASSettingsHandler();
        public static ASSettingsHandler Instance => s_instance;

        public object GetValue(string path, string name, string defaultValue)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RootKey + @"\" + path))
                return key?.GetValue(name) ?? defaultValue;
        }

        public void SetValue(string path, string name, string value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(RootKey + @"\" + path))
                key.SetValue(name, value ?? "");
        }
    }

    public static partial class ASSettingsUtils
    {
        public const string ASSettingsPath_MachineEnvironment = "MachineEnvironment";
        public const string DefaultSQLServerLocalDbInstanceName = "SteelConnectionsLocalDb";
    }
}
