// Stands in for the maker's REST client library (Autodesk.Http): the client options' host and user agent and
// the string response of its fluent API, the members part 076 uses (the rest of the options, the timeout and
// the other responses are in Http.cs and Fluent.cs).
using System;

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
    }
}

namespace Autodesk.Http.Fluent
{
    public partial class StringResponse : RestResponse
    {
        public string Body { get; set; }
    }
}
