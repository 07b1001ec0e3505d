/*
 * Carries a token string together with an integer ExpiresIn value.
 */
namespace Autodesk.RevitExtractor.Data
{
    public class ForgeOAuth2Token
    {
        public string Token { get; set; }
        public int ExpiresIn { get; set; }
    }
}
