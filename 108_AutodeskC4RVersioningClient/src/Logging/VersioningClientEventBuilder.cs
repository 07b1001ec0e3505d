/*
 * Turns an HTTP request, and its response when one exists, into a flat dictionary of log fields
 * keyed by HttpLoggingFields names. Each header collection is first flattened so that multiple
 * values are joined with semicolons. It is then filtered to names starting with the x-ads prefix,
 * with a fixed set of names redacted, and rendered as a braced, comma-separated list of name=value
 * pairs. Duration, response code and response headers appear only when they carry data.
 */
using Autodesk.Extensions;
using Autodesk.Http;
using Autodesk.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Autodesk.C4R.Versioning.Client.Logging
{
    public class VersioningClientEventBuilder : IEventBuilder
    {
        /// <summary>
        /// Only headers whose names begin with this prefix are logged, for both requests and
        /// responses.
        /// </summary>
        private static readonly string _headerPrefix = "x-ads";

        public Dictionary<string, object> BuildEvent(IRestClientContext clientContext)
        {
            // -1 is not positive, so no duration field is added on this path.
            return BuildEvent(clientContext, durationInMilliseconds: -1);
        }

        public Dictionary<string, object> BuildEvent(IRestClientContext clientContext, long durationInMilliseconds)
        {
            Check.IsNotNull(clientContext, nameof(clientContext));

            // RequestContext is read without a null check, while the response is reached through
            // ?., so a missing response context yields null and skips all response fields.
            HttpRequestMessage req = clientContext.RequestContext.HttpRequest;
            HttpResponseMessage rsp = clientContext.ResponseContext?.HttpResponse;

            // StartTime is the moment this dictionary is built, not the moment the request was
            // sent.
            Dictionary<string, object> values = new Dictionary<string, object>
            {
                { HttpLoggingFields.StartTime, DateTime.UtcNow },
                { HttpLoggingFields.Method, req.Method?.Method },
                { HttpLoggingFields.Url, req.RequestUri },
                { HttpLoggingFields.RequestHeaders, ToHeadersString(HeadersToMap(req.Headers), _headerPrefix) }
            };

            // A zero duration is dropped along with the -1 default.
            if (durationInMilliseconds > 0)
            {
                values.Add(HttpLoggingFields.Duration, durationInMilliseconds);
            }

            if (rsp != null)
            {
                values.Add(HttpLoggingFields.ResponseCode, clientContext.ResponseContext?.HttpResponse?.StatusCode);

                string responseHeadersStr = ToHeadersString(HeadersToMap(rsp.Headers), _headerPrefix);
                // Response headers are left out when none survive filtering, whereas request
                // headers are always added, possibly as an empty string.
                if (!string.IsNullOrWhiteSpace(responseHeadersStr))
                {
                    values.Add(HttpLoggingFields.ResponseHeaders, responseHeadersStr);
                }
            }

            return values;
        }

        /// <summary>
        /// Returning null here makes ToHeadersString yield an empty string.
        /// </summary>
        private static IDictionary<string, string> HeadersToMap(HttpHeaders headers)
        {
            if (headers == null)
            {
                return null;
            }

            // Example: Accept with values a and b becomes "a;b". HttpHeaders lists each name once,
            // so ToDictionary meets no duplicate keys.
            return headers.ToDictionary(h => h.Key, h => string.Join(";", h.Value));
        }

        private static string ToHeadersString(IDictionary<string, string> headers, string headerPrefix)
        {
            // Example: with prefix x-ads, headers x-ads-a=1 and Host=h give "{x-ads-a=1}". The
            // query is lazy and runs only when BuildHeaderString calls Any and Join.
            IEnumerable<string> list = headers?
                .Select(header =>
                {
                    // StartsWith here is case-sensitive, so a header spelled X-Ads-a is dropped.
                    if (headerPrefix != null && !header.Key.StartsWith(headerPrefix))
                    {
                        return null;
                    }
                    else
                    {
                        string redacted = RedactedHeaderValue(header.Key, header.Value);
                        // A null from redaction drops the whole pair, so a redacted header leaves
                        // out its name as well as its value.
                        return (redacted == null) ? null : $"{header.Key}={redacted}";
                    }
                })
                .Where(s => s != null);

            return BuildHeaderString(list);
        }

        private static string BuildHeaderString(IEnumerable<string> list)
        {
            // A null or empty list gives string.Empty rather than "{}". The tripled braces in the
            // interpolation produce one literal brace on each side of the joined list.
            return (list == null || !list.Any()) ? string.Empty : $"{{{string.Join(",", list)}}}";
        }

        private static string RedactedHeaderValue(string name, string value)
        {
            // Names are compared here case-insensitively, unlike the case-sensitive prefix filter.
            bool redact =
                name.Equals("x-ads-gateway-secret", StringComparison.OrdinalIgnoreCase) ||
                name.Equals("x-ads-developer-email", StringComparison.OrdinalIgnoreCase) ||
                name.Equals("x-forwarded-for", StringComparison.OrdinalIgnoreCase) ||
                name.Equals("Authorization", StringComparison.OrdinalIgnoreCase);

            return redact ? null : value;
        }
    }
}
