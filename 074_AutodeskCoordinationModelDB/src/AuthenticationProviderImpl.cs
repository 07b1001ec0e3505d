/*
 * Registers a provider whose token requests are answered by Authenticator's static OAuth2 token
 * lookup, so shared drawing code can authenticate.
 */
using Autodesk.NavisworksDrawing;

namespace Autodesk.CoordinationModelDB
{
    public class AuthenticationProviderImpl : AuthenticationProvider
    {
        public static void Initialize()
        {
            AuthenticationProvider.SetInstance(new AuthenticationProviderImpl());
        }

        public override string GetToken()
        {
            return Authenticator.GetToken();
        }
    }
}
