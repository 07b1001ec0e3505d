/*
 * Names the keys that VersioningClientEventBuilder uses in the dictionary it builds for each
 * logged HTTP call.
 */
namespace Autodesk.C4R.Versioning.Client.Logging
{
    public static class HttpLoggingFields
    {
        // HttpRequest
        public static readonly string StartTime = "start_time";
        /// <summary>
        /// This key is added only when a positive duration is given.
        /// </summary>
        public static readonly string Duration = "duration";
        public static readonly string Method = "http_method";
        public static readonly string RequestHeaders = "http_request_headers";
        // HttpResponse
        public static readonly string ResponseCode = "http_response_code";
        /// <summary>
        /// This key is added only when a response exists and at least one header survives
        /// filtering.
        /// </summary>
        public static readonly string ResponseHeaders = "http_response_headers";
        // HttpRequestMessage
        public static readonly string Url = "http_url";
    }
}
