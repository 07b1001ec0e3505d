// Stand-in for the player application (GenerativeDesign.exe). Usage (as the add-ins launch it):
//   GenerativeDesign.exe --port=N [--samples="DIR"] [--user-data-dir="DIR"] [other options]
// It connects to ws://127.0.0.1:N (Origin http://localhost), announces its process id, and sends one
// request: play the first graph (*.dyn) of the samples folder. The answer to it, and the command line it
// was given, are written to the user data folder (answer.json, args.txt); then it exits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace PlayerApp
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string Option(string name) => args.Where(a => a.StartsWith("--" + name + "=")).Select(a => a.Substring(name.Length + 3)).FirstOrDefault();
            int port;
            if (!int.TryParse(Option("port"), out port)) { Console.Error.WriteLine("--port=N is needed"); return 2; }
            string samples = Option("samples");
            string dataDir = Option("user-data-dir") ?? Path.Combine(Path.GetTempPath(), "PlayerApp");
            Directory.CreateDirectory(dataDir);
            File.WriteAllLines(Path.Combine(dataDir, "args.txt"), args);

            using (var ws = new ClientWebSocket())
            {
                ws.Options.SetRequestHeader("Origin", "http://localhost");
                ws.ConnectAsync(new Uri("ws://127.0.0.1:" + port + "/"), CancellationToken.None).Wait();
                Send(ws, new Dictionary<string, string> { ["pid"] = System.Diagnostics.Process.GetCurrentProcess().Id.ToString() });

                string graph = samples != null && Directory.Exists(samples)
                    ? Directory.GetFiles(samples, "*.dyn", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault()
                    : null;
                if (graph == null) return 0;
                Send(ws, new Dictionary<string, string> { ["id"] = "1", ["path"] = graph, ["action"] = "play" });

                var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(60));
                var buffer = new byte[1 << 20];
                while (true)
                {
                    var message = new MemoryStream();
                    WebSocketReceiveResult received;
                    do
                    {
                        received = ws.ReceiveAsync(new ArraySegment<byte>(buffer), timeout.Token).Result;
                        message.Write(buffer, 0, received.Count);
                    } while (!received.EndOfMessage);
                    if (received.MessageType == WebSocketMessageType.Close) return 1;
                    string json = Encoding.UTF8.GetString(message.ToArray());
                    var answer = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                    if (answer.TryGetValue("id", out string id) && id == "1")
                    {
                        File.WriteAllText(Path.Combine(dataDir, "answer.json"), json);
                        ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).Wait(2000);
                        return 0;
                    }
                }
            }
        }

        private static void Send(ClientWebSocket ws, Dictionary<string, string> message)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
            ws.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }
    }
}
