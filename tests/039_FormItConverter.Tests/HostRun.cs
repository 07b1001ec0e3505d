/*
 * Sets up, per test, a temporary folder holding the converter add-in and an HttpListener on a free
 * loopback port, and points the add-in's analytics collect URL at it. Console output is captured.
 * Run writes the model and runs the host's main entry with the given commands. ReceivePost then
 * answers the analytics requests one at a time. Dispose restores the console, closes the listener
 * and deletes the folder.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;

namespace FormItConverter.Tests
{
    /// <summary>
    /// A host stand-in run with the part's manifest in a temp add-ins folder (WPF's image types answered by the
    /// test shim), the analytics collect endpoint an HttpListener on 127.0.0.1, console output captured.
    /// </summary>
    public sealed class HostRun : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "fic-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private readonly HttpListener m_listener = new HttpListener();

        public HostRun()
        {
            WpfTypeShim.Resolver.Install();
            string addins = Path.Combine(Dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "FormItConverter.dll", "039_FormItConverter.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // Binding to port 0 lets the system choose a free port. The probe is stopped right
            // away so the HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            // The URL is static, so every later analytics post from the add-in goes to this
            // listener.
            FormItConversionAnalytics.FormItAddInAnalytics.CollectUrl = "http://127.0.0.1:" + port + "/collect";
            Console.SetOut(m_console);
        }

        public string Console_ => m_console.ToString();

        public int Run(string model, params string[] commands)
        {
            // The model file is overwritten on each call.
            string modelPath = Path.Combine(Dir, "model.txt");
            File.WriteAllText(modelPath, model);
            return Host.Program.Main(new[]
            {
                "--addins", Path.Combine(Dir, "addins"), "--user-addins", Path.Combine(Dir, "user"),
                "--journal", Path.Combine(Dir, "journal.txt"), "--model", modelPath
            }.Concat(commands).ToArray());
        }

        /// <summary>The query of the next analytics post.</summary>
        public NameValueCollection ReceivePost()
        {
            // Takes the next request the listener has received, whether it arrived before or after
            // this call.
            Task<HttpListenerContext> pending = m_listener.GetContextAsync();
            // Gives up after 10 s with a TimeoutException instead of blocking the test.
            if (!pending.Wait(TimeSpan.FromSeconds(10))) throw new TimeoutException("no event reached the collect endpoint");
            HttpListenerContext context = pending.Result;
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            // Answers 200 and closes the response so the sender is not left waiting.
            context.Response.StatusCode = 200;
            context.Response.Close();
            return query;
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            m_listener.Close();
            Directory.Delete(Dir, true);
        }
    }
}
