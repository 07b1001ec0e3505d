// Stand-in for the cloud document services the coordination model add-ins call (the data management
// API's items and versions, the model derivative API's manifests, and the derivative files of a
// view): a small web service on 127.0.0.1 that answers a GET of PATH with the file DATA_FOLDER/PATH,
// or DATA_FOLDER/PATH.json, as JSON. A request without a bearer token is refused (401), a path with
// no file is not found (404).
//   CloudDocsService.exe DATA_FOLDER PORT      (serves until Enter is pressed)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace CloudDocsService
{
    public class CloudDocsServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_root;
        private readonly Thread m_thread;

        public CloudDocsServer(string dataFolder, int port)
        {
            m_root = Path.GetFullPath(dataFolder);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(BaseUrl);
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true };
            m_thread.Start();
        }

        /// <summary>The service's address, e.g. http://127.0.0.1:18900/.</summary>
        public string BaseUrl { get; }

        /// <summary>The request lines served so far ("GET path status").</summary>
        public ConcurrentLog Log { get; } = new ConcurrentLog();

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            string auth = context.Request.Headers["Authorization"] ?? "";
            int status;
            byte[] body = new byte[0];
            string file = Path.GetFullPath(Path.Combine(m_root, path));
            if (!auth.StartsWith("Bearer ", StringComparison.Ordinal) || auth.Length <= 7)
                status = 401;
            else if (!file.StartsWith(m_root, StringComparison.Ordinal))
                status = 404;
            else if (File.Exists(file) || File.Exists(file += ".json"))
            {
                status = 200;
                body = File.ReadAllBytes(file);
            }
            else
                status = 404;
            Log.Add(context.Request.HttpMethod + " /" + path + " " + status);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            m_listener.Stop();
            m_listener.Close();
        }

        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[1], out int port))
            {
                Console.Error.WriteLine("usage: CloudDocsService.exe DATA_FOLDER PORT");
                return 2;
            }
            using (CloudDocsServer server = new CloudDocsServer(args[0], port))
            {
                Console.WriteLine("Serving " + args[0] + " at " + server.BaseUrl + " (Enter stops)");
                Console.ReadLine();
            }
            return 0;
        }
    }

    public class ConcurrentLog
    {
        private readonly StringBuilder m_text = new StringBuilder();
        public void Add(string line) { lock (m_text) m_text.AppendLine(line); }
        public override string ToString() { lock (m_text) return m_text.ToString(); }
    }
}
