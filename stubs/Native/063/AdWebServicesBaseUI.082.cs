// Stands in for the sign-in service's request signing (AdWebServicesBaseUI.SignRequest), which part 082
// calls to open the web gallery signed in: an OAuth 1.0 HMAC-SHA1 signature over the URL, the parameters
// and the signed-in user's token, given back as the query text to append to the URL (ParsingMode.Mail;
// other modes give the same text). Signed out: no token, the request is signed with the consumer only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Autodesk.Revit
{
  public partial class AdWebServicesBaseUI
  {
    public String SignRequest(String url, IList<RequestParam> @params, HttpMethod method, ParsingMode mode, String consumerKey, String consumerSecret)
    {
      string token = AdWebServicesBase.GetInstance().GetOAuth2AccessToken();
      var fields = new SortedDictionary<string, string>(StringComparer.Ordinal)
      {
        { "oauth_consumer_key", consumerKey },
        { "oauth_nonce", Guid.NewGuid().ToString("N") },
        { "oauth_signature_method", "HMAC-SHA1" },
        { "oauth_timestamp", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString() },
        { "oauth_version", "1.0" },
      };
      if (!String.IsNullOrEmpty(token)) fields["oauth_token"] = token;
      if (@params != null)
      {
        foreach (RequestParam param in @params) fields[param.Name] = param.Value;
      }
      string query = String.Join("&", fields.Select(f => Escape(f.Key) + "=" + Escape(f.Value)));
      string baseString = method.ToString().ToUpperInvariant() + "&" + Escape(url) + "&" + Escape(query);
      using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Escape(consumerSecret) + "&")))
      {
        string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
        return "?" + query + "&oauth_signature=" + Escape(signature);
      }
    }

    private static string Escape(string text) => Uri.EscapeDataString(text ?? "");
  }
}
