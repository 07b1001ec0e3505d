// Stands in for the outside cloud render service (and its file storage) that the render add-in (082) calls:
// a small working replacement on 127.0.0.1 (HttpListener). Every service call needs a bearer token.
//   GET  render/storage?host=s3   -> {"uploadSPDUrl": <upload link>, "finalSPDUrl": <stored file's address>}
//   PUT  storage/upload/<name>    -> keeps the uploaded scene (no token: the link is the permission)
//   POST Render/Submit            -> a render request (scenes with renderings); one job per rendering,
//                                    answered as [{"JobId", "CameraName"}]
//   GET  query/renderings?q=jobid=<id> -> {"count", "renderings": [{"JobInfo": {"JobStatus", "Progress"}}]};
//                                    a job is InProgress at its first query and FINISHED from the second on.
// RenderService.exe PORT runs it until Enter is pressed; tests start it in-process on a free port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace RenderService
{
    public class Job
    {
        public string JobId { get; set; }
        public string CameraName { get; set; }
        public string SceneUri { get; set; }
        public int Queries { get; set; }
    }

    public class Service : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly JavaScriptSerializer m_json = new JavaScriptSerializer();
        private int m_next;

        public Service(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            m_listener.Prefixes.Add(BaseUrl + "/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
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

        /// <summary>The uploaded scenes by their stored address.</summary>
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        /// <summary>The render requests as received.</summary>
        public List<string> Requests { get; } = new List<string>();

        public List<Job> Jobs { get; } = new List<Job>();

        public void Dispose() => m_listener.Close();

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); } catch { return; }
                try { Answer(context); }
                catch (Exception e) { Reply(context, 500, e.Message); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.Trim('/');
            if (request.HttpMethod == "PUT" && path.StartsWith("storage/upload/"))
            {
                using (var body = new MemoryStream())
                {
                    request.InputStream.CopyTo(body);
                    lock (this) Files[BaseUrl + "/storage/" + path.Substring("storage/upload/".Length)] = body.ToArray();
                }
                Reply(context, 200, "");
                return;
            }
            string auth = request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || auth.Length == "Bearer ".Length)
            {
                Reply(context, 401, "sign in");
                return;
            }
            if (request.HttpMethod == "GET" && path.Equals("render/storage", StringComparison.OrdinalIgnoreCase))
            {
                string name = "scene" + Interlocked.Increment(ref m_next) + ".spd";
                Reply(context, 200, m_json.Serialize(new Dictionary<string, string>
                {
                    { "uploadSPDUrl", BaseUrl + "/storage/upload/" + name }, { "finalSPDUrl", BaseUrl + "/storage/" + name }
                }));
            }
            else if (request.HttpMethod == "POST" && path.Equals("Render/Submit", StringComparison.OrdinalIgnoreCase))
            {
                string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                var input = (Dictionary<string, object>)m_json.DeserializeObject(text);
                var answer = new List<Dictionary<string, string>>();
                lock (this)
                {
                    Requests.Add(text);
                    foreach (Dictionary<string, object> scene in (object[])input["Scenes"])
                    {
                        foreach (Dictionary<string, object> rendering in (object[])scene["Renderings"])
                        {
                            var render = (Dictionary<string, object>)((Dictionary<string, object>)rendering["ImageInfo"])["Render"];
                            var job = new Job { JobId = "job" + Interlocked.Increment(ref m_next), CameraName = (string)render["RenderCameraName"], SceneUri = (string)scene["FileUri"] };
                            Jobs.Add(job);
                            answer.Add(new Dictionary<string, string> { { "JobId", job.JobId }, { "CameraName", job.CameraName } });
                        }
                    }
                }
                Reply(context, 200, m_json.Serialize(answer));
            }
            else if (request.HttpMethod == "GET" && path.Equals("query/renderings", StringComparison.OrdinalIgnoreCase))
            {
                string q = HttpUtility.UrlDecode(request.QueryString["q"] ?? "");
                string id = q.StartsWith("jobid=", StringComparison.OrdinalIgnoreCase) ? q.Substring("jobid=".Length) : null;
                var renderings = new List<object>();
                lock (this)
                {
                    Job job = Jobs.FirstOrDefault(j => j.JobId == id);
                    if (job != null)
                    {
                        job.Queries++;
                        bool done = job.Queries > 1;
                        renderings.Add(new Dictionary<string, object>
                        {
                            { "JobInfo", new Dictionary<string, object> { { "JobStatus", done ? "FINISHED" : "InProgress" }, { "Progress", done ? 100 : 50 } } }
                        });
                    }
                }
                Reply(context, 200, m_json.Serialize(new Dictionary<string, object> { { "count", renderings.Count }, { "renderings", renderings } }));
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
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int port))
            {
                Console.WriteLine("RenderService.exe PORT");
                return 1;
            }
            using (var service = new Service(port))
            {
                Console.WriteLine("Render service on " + service.BaseUrl + " (Enter stops it)");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
