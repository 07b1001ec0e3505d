// Stand-in for the drawing library's sign-in hook (Autodesk.NavisworksDrawing.AuthenticationProvider):
// the add-in registers a provider; the library asks it for the access token of its downloads.
namespace Autodesk.NavisworksDrawing
{
    public abstract class AuthenticationProvider
    {
        public static AuthenticationProvider Instance { get; private set; }

        public static void SetInstance(AuthenticationProvider provider) => Instance = provider;

        public abstract string GetToken();
    }
}
