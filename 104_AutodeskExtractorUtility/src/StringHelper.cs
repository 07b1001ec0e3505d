/*
 * String helpers that escape backslashes in hand-built JSON and decode URL-safe base64 URNs.
 */
using System;
using System.Text;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility
{
    public class StringHelper
    {
        public static string DoubleSlashes(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var textCopy = text;
            return textCopy.Replace("\\", "\\\\");
        }

        // convert from encodedUrn to urn, by base64 decode 
        public static string Base64Decode(string encodedUrn)
        {
            Check.IsNotNull(encodedUrn, nameof(encodedUrn));

            // Maps the URL-safe alphabet back to standard base64 and restores padding: a length of
            // 10 has remainder 2 and gets two '='; remainder 1 gets three, which
            // Convert.FromBase64String rejects with FormatException.
            string modifiedUrn = encodedUrn.Replace('_', '/').Replace('-', '+');

            int mod4 = modifiedUrn.Length % 4;
            modifiedUrn = mod4 > 0 ? modifiedUrn.PadRight(modifiedUrn.Length + 4 - mod4, '=') : modifiedUrn;

            string urn = Encoding.UTF8.GetString(Convert.FromBase64String(modifiedUrn));

            return urn;
        }
    }
}
