/*
 * Declares a single call that returns a ForgeOAuth2Token to its caller.
 */
namespace Autodesk.RevitExtractor.Data
{
    public interface IForgeOAuth2TokenProvider
    {
        ForgeOAuth2Token GetToken();
    }
}
