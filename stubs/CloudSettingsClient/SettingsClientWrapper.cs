// Stands in for the maker's cloud settings client (CloudSettingsClient.SettingsClientWrapper): it asks a
// cloud settings service for the web addresses of the cloud features. There is no such service here: the
// family content page's origin is unknown (empty), and its callers fall back to their own address.
namespace CloudSettingsClient
{
    public static class SettingsClientWrapper
    {
        public static string GetLafOrigin() => "";
    }
}
