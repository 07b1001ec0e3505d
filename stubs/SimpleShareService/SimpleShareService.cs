// Stands in for the outside view-sharing service that the sharing client (stubs/ForgeSimpleShare) calls for the
// shared views add-in (076): a small working replacement on 127.0.0.1 (HttpListener). Every call needs a bearer
// token.
//   POST simpleshare/upload?displayName=<name>&ossEnv=<env>  (body: the collaboration file)
//        -> keeps the upload, creates a share with its link:
//           {"shareItem": {"ViewerId": <share id>}, "viewerUrl": <base>/viewer/<share id>}
//   GET  simpleshare/shares/<share id>/url -> the share's link, <base>/s/<share id> (404 for an unknown share)
// SimpleShareService.exe [PORT] runs it until Enter is pressed (port 18812 by default, where the client looks
// when its setting SIMPLESHARE_URL is not set); tests start it in-process on a free port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web.Script.Serialization;

namespace SimpleShareService
{
    public class Share
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string OssEnv { get; set; }
        public byte[] File { get; set; }
        public string Link { get; set; }
    }

    public class Service : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();

        public Service(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            m_listener.Prefixes.Add(BaseUrl + "/");
            m_listener.Start();
            new System.Threading.Thread(Serve) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public string BaseUrl { get; }

        /// <summary>The shares made, by their id.</summary>
        public Dictionary<string, Share> Shares { get; } = new Dictionary<string, Share>();

        public void Dispose() => m_listener.Close();

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); } catch { return; }
                try { Answer(context); }
                catch (Exception e) { try { Reply(context, 500, e.Message); } catch (ObjectDisposedException) { } }   // already answered
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
            string auth = request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || auth.Length == "Bearer ".Length)
            {
                Reply(context, 401, "sign in");
                return;
            }
            if (request.HttpMethod == "POST" && path.Length == 2 && path[0] == "simpleshare" && path[1] == "upload")
            {
                var share = new Share
                {
                    Id = Guid.NewGuid().ToString("N"),
                    DisplayName = request.QueryString["displayName"],
                    OssEnv = request.QueryString["ossEnv"]
                };
                using (var body = new MemoryStream())
                {
                    request.InputStream.CopyTo(body);
                    share.File = body.ToArray();
                }
                share.Link = BaseUrl + "/s/" + share.Id;
                lock (this) Shares[share.Id] = share;
                Reply(context, 200, new JavaScriptSerializer().Serialize(new Dictionary<string, object>
                {
                    { "shareItem", new Dictionary<string, string> { { "ViewerId", share.Id } } },
                    { "viewerUrl", BaseUrl + "/viewer/" + share.Id }
                }));
            }
            else if (request.HttpMethod == "GET" && path.Length == 4 && path[0] == "simpleshare" && path[1] == "shares" && path[3] == "url")
            {
                Share share;
                lock (this) Shares.TryGetValue(path[2], out share);
                if (share == null) Reply(context, 404, "no such share");
                else Reply(context, 200, share.Link);
            }
            else
            {
                Reply(context, 404, "not found");
            }
        }

        private static void Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = status == 200 && body.StartsWith("{") ? "application/json" : "text/plain";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 18812;
            if (args.Length > 1 || (args.Length == 1 && !int.TryParse(args[0], out port)))
            {
                Console.WriteLine("SimpleShareService.exe [PORT]");
                return 1;
            }
            using (var service = new Service(port))
            {
                Console.WriteLine("View-sharing service on " + service.BaseUrl + " (Enter stops it)");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
