using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ModelServer;

namespace Autodesk.RevitServer.Enterprise.ToolCommand.Tests
{
    /// <summary>
    /// A temp working folder with a model server replacement serving a folder of model data on
    /// 127.0.0.1, and runs of the tool (mono RevitServerTool.exe) in that folder.
    /// </summary>
    public sealed class ToolRun : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "rst-" + Guid.NewGuid().ToString("N"));
        public readonly string Root;
        public ModelServerHost Server;

        public ToolRun()
        {
            Root = Path.Combine(Dir, "server");
            Directory.CreateDirectory(Root);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config"), Path.Combine(Dir, "log4net.config"));
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Mono's WCF reads its configuration on first use without a lock: servers start one at a time.
        private static readonly object s_startLock = new object();

        public int StartServer()
        {
            int port = FreePort();
            lock (s_startLock)
                Server = new ModelServerHost(Root, "127.0.0.1", port);
            return port;
        }

        public string AddModel(string relativeFolder, params string[] fileAndText)
        {
            string folder = Path.Combine(Root, relativeFolder);
            Directory.CreateDirectory(folder);
            for (int i = 0; i + 1 < fileAndText.Length; i += 2)
                File.WriteAllText(Path.Combine(folder, fileAndText[i]), fileAndText[i + 1]);
            return folder;
        }

        /// <summary>Runs the tool in Dir and gives what it printed.</summary>
        public string Tool(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RevitServerTool.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                WorkingDirectory = Dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            if (Server != null)
                Server.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
