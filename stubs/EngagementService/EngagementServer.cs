// Stands in for the outside web services that SentimentSDK calls: the survey service
// (sdk_command identify / sessionInitialized / custom, engagements/peek, engagement/rules) and
// the engagement configuration service (Configuration). A small HttpListener service on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EngagementService
{
    public sealed class EngagementServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly HashSet<string> _engagementEvents;
        private readonly Dictionary<string, string> _aptrinsicIds = new Dictionary<string, string>();  // user id -> ai
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();      // session -> ai
        private readonly HashSet<string> _pending = new HashSet<string>();                             // sessions with an engagement to show
        private readonly List<string> _receivedEvents = new List<string>();
        private readonly object _lock = new object();
        private Thread _thread;

        /// <summary>
        /// The events named here are the allowed list the rules and configuration calls give; a
        /// session that sends one of them has an engagement waiting for its next peek.
        /// </summary>
        public EngagementServer(int port, IEnumerable<string> engagementEvents)
        {
            Port = port == 0 ? FreePort() : port;
            _engagementEvents = new HashSet<string>(engagementEvents);
            _listener.Prefixes.Add(BaseUrl);
        }

        public int Port { get; }
        public string BaseUrl => $"http://127.0.0.1:{Port}/";
        public string GainsightUrl => BaseUrl + "rte/v1/";
        public string AutodeskUrl => BaseUrl + "egmtconf/v1/";
        public string FeedbackUrl => BaseUrl + "survey/";

        /// <summary>Custom event names received, in order.</summary>
        public IList<string> ReceivedEvents
        {
            get { lock (_lock) { return _receivedEvents.ToList(); } }
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
            _listener.Close();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // listener stopped
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, JsonConvert.SerializeObject(new { error = e.Message }));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var query = request.QueryString;
            string path = request.Url.AbsolutePath.TrimEnd('/');

            lock (_lock)
            {
                if (path == "/rte/v1/sdk_command")
                {
                    Command(context, query["et"], query);
                }
                else if (path == "/rte/v1/engagements/peek")
                {
                    string session = query["s"];
                    if (session == null || !_sessions.ContainsKey(session))
                    {
                        Reply(context, 404, "");
                    }
                    else if (_pending.Contains(session))
                    {
                        Reply(context, 200, JsonConvert.SerializeObject(new { engagementId = session }));
                    }
                    else
                    {
                        Reply(context, 204, "");
                    }
                }
                else if (path == "/rte/v1/engagement/rules")
                {
                    if (query["t"] != "CUSTOM_EVENTS" || string.IsNullOrEmpty(query["p"]))
                    {
                        Reply(context, 400, "");
                        return;
                    }
                    var rules = new { customEvents = _engagementEvents.Select(e => new { name = e, properties = new string[0] }) };
                    Reply(context, 200, JsonConvert.SerializeObject(rules));
                }
                else if (path == "/egmtconf/v1/Configuration")
                {
                    string auth = request.Headers["Authorization"];
                    if (auth == null || !auth.StartsWith("Bearer ") || auth.Length <= "Bearer ".Length)
                    {
                        Reply(context, 401, "");
                    }
                    else if (string.IsNullOrEmpty(query["applicationId"]) || string.IsNullOrEmpty(query["environment"]))
                    {
                        Reply(context, 400, "");
                    }
                    else
                    {
                        Reply(context, 200, JsonConvert.SerializeObject(_engagementEvents));
                    }
                }
                else if (path == "/survey")
                {
                    Reply(context, 200, "<html><head><title>Survey</title></head><body><p>Survey for " +
                                        WebUtility.HtmlEncode(query["prodId"] ?? "") + "</p></body></html>", "text/html");
                }
                else
                {
                    Reply(context, 404, "");
                }
            }
        }

        private void Command(HttpListenerContext context, string eventType, System.Collections.Specialized.NameValueCollection query)
        {
            string session = query["s"];
            if (string.IsNullOrEmpty(session) || string.IsNullOrEmpty(query["p"]))
            {
                Reply(context, 400, "");
                return;
            }

            if (eventType == "identify")
            {
                var payload = JObject.Parse(query["ep"] ?? "{}");
                string userId = (string)payload["usf"]?["ide"];
                if (string.IsNullOrEmpty(userId))
                {
                    Reply(context, 400, "");
                    return;
                }
                if (!_aptrinsicIds.TryGetValue(userId, out string ai))
                {
                    ai = "ai-" + (_aptrinsicIds.Count + 1);
                    _aptrinsicIds[userId] = ai;
                }
                Reply(context, 200, JsonConvert.SerializeObject(new { ai }));
            }
            else if (eventType == "sessionInitialized")
            {
                _sessions[session] = query["ai"] ?? session;
                Reply(context, 200, JsonConvert.SerializeObject(new { ai = _sessions[session] }));
            }
            else if (eventType == "custom")
            {
                string name = query["cet"];
                if (!_sessions.ContainsKey(session))
                {
                    Reply(context, 401, "");
                    return;
                }
                if (string.IsNullOrEmpty(name))
                {
                    Reply(context, 400, "");
                    return;
                }
                _receivedEvents.Add(name);
                if (_engagementEvents.Contains(name))
                {
                    _pending.Add(session);
                }
                Reply(context, 200, "{}");
            }
            else
            {
                Reply(context, 400, "");
            }
        }

        private static void Reply(HttpListenerContext context, int status, string body, string contentType = "application/json")
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            if (bytes.Length > 0)
            {
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }
    }
}
