// Stands in for the maker's REST client library (Autodesk.Http): the client options (host, user agent,
// timeout) and the typed responses of its fluent API, the members part 076 uses.
using System;
using System.Net;

namespace Autodesk.Http
{
    /// <summary>Scheme and host of the service a client talks to.</summary>
    public partial class UriFragment
    {
        public string Scheme { get; set; }
        public string Host { get; set; }

        public override string ToString() => Scheme + "://" + Host;
    }

    public partial class UserAgentInfo
    {
        public string App { get; set; }
        public string Version { get; set; }

        public override string ToString() => App + "/" + Version;
    }

    public partial class RestClientOptions
    {
        public UriFragment Host { get; set; }
        public UserAgentInfo UserAgent { get; set; }
        public TimeSpan Timeout { get; set; }
    }
}

namespace Autodesk.Http.Fluent
{
    /// <summary>A response: its status and whether that status is a success (2xx).</summary>
    public partial class Response
    {
        public HttpStatusCode StatusCode { get; set; }
        public bool IsSuccessStatusCode => (int)StatusCode >= 200 && (int)StatusCode <= 299;
    }

    public partial class StringResponse : Response
    {
        public string Body { get; set; }
    }

    public partial class JsonResponse<T> : Response
    {
        public T Body { get; set; }
    }
}
