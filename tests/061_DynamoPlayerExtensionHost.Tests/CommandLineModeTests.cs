/*
 * Runs the command-line graph runner as a separate process with the player extension loaded, then
 * talks to the server that extension opens on a chosen local port. CommandLineRun prepares a temp
 * folder with the extension definition and a two-node graph and picks a free port. It then starts
 * the runner under mono and blocks until the runner prints Ready; Dispose closes its input to end
 * it. The tests send JSON requests over a WebSocket, or over HTTP POST with --restserver, and
 * check the JSON replies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DynamoPlayerExtension.Tests
{
    /// <summary>Starts the engine's command-line runner with the player extension and talks to the server it starts.</summary>
    public sealed class CommandLineRun : IDisposable
    {
        /// <summary>
        /// Node id of the graph's number input; the nodedetails in PlayRequest must name this id to
        /// override the input's value.
        /// </summary>
        const string InputId = "0b1d3f2a4c5e6a7b8c9d0e1f2a3b4c5d";
        /// <summary>
        /// Holds the extension definition and the graph, and is what --trust names when the run
        /// trusts it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "player061-" + Guid.NewGuid().ToString("N"));
        public readonly string Graph;
        public readonly int Port;
        readonly Process process;

        public CommandLineRun(bool trustGraphFolder, params string[] options)
        {
            Directory.CreateDirectory(Folder);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The definition tells the runner where the extension assembly is and which type in it
            // to create.
            File.WriteAllText(Path.Combine(Folder, "Player_ExtensionDefinition.xml"),
                "<ExtensionDefinition><AssemblyPath>" + Path.Combine(bin, "DynamoPlayerExtensionHost.dll") +
                "</AssemblyPath><TypeName>DynamoPlayerExtension.Extension.DynamoPlayerExtension</TypeName></ExtensionDefinition>");
            Graph = Path.Combine(Folder, "width.dyn");
            // The graph wires a number input with value 2.5 to a Watch node; the view marks them
            // as the graph's input, Width, and output, Result.
            File.WriteAllText(Graph, @"{
  ""Name"": ""width"",
  ""Nodes"": [
    { ""ConcreteType"": ""CoreNodeModels.Input.DoubleInput, CoreNodeModels"", ""Id"": """ + InputId + @""", ""InputValue"": 2.5,
      ""Inputs"": [], ""Outputs"": [ { ""Id"": ""a0000000000000000000000000000001"" } ] },
    { ""ConcreteType"": ""CoreNodeModels.Watch, CoreNodeModels"", ""Id"": ""b0000000000000000000000000000002"",
      ""Inputs"": [ { ""Id"": ""a0000000000000000000000000000002"" } ], ""Outputs"": [ { ""Id"": ""a0000000000000000000000000000003"" } ] }
  ],
  ""Connectors"": [ { ""Start"": ""a0000000000000000000000000000001"", ""End"": ""a0000000000000000000000000000002"" } ],
  ""Inputs"": [ { ""Id"": """ + InputId + @""", ""Name"": ""Width"", ""Value"": ""2.5"" } ],
  ""View"": { ""NodeViews"": [
    { ""Id"": """ + InputId + @""", ""Name"": ""Width"", ""IsSetAsInput"": true },
    { ""Id"": ""b0000000000000000000000000000002"", ""Name"": ""Result"", ""IsSetAsOutput"": true } ] }
}");
            // Binding port 0 lets the system pick a free port; the listener is then stopped, so
            // the runner can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var args = new List<string> { Path.Combine(bin, "DynamoCLI.exe"), "--extensions", Folder, "--playerport=" + Port };
            // Without --trust the graph's folder is not trusted, and the REST test relies on that
            // to get an untrusted reply.
            if (trustGraphFolder) { args.Add("--trust"); args.Add(Folder); }
            args.AddRange(options);
            // Standard input is redirected so Dispose can close it; standard output is read here
            // for the ready line.
            process = Process.Start(new ProcessStartInfo("mono", string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            string line;
            // Skips start-up output until Ready. If the process exits first, ReadLine returns null
            // and the assertion fails.
            while ((line = process.StandardOutput.ReadLine()) != null && line != "Ready") { }
            Assert.Equal("Ready", line);
        }

        /// <summary>
        /// Builds a play request with resultgraph on, whose nodedetails sets the input to 7.
        /// Guid.Parse followed by string concatenation turns the 32-digit id into its hyphenated
        /// form.
        /// </summary>
        public string PlayRequest(string id) => JsonConvert.SerializeObject(new Dictionary<string, string>
        {
            ["id"] = id,
            ["path"] = Graph,
            ["action"] = "play",
            ["resultgraph"] = "true",
            ["nodedetails"] = "[{\"Id\":\"" + Guid.Parse(InputId) + "\",\"Name\":\"Value\",\"Value\":\"7\"}]",
        });

        public void Dispose()
        {
            // Closing input lets the runner exit; if it has not exited after 5 seconds it is
            // killed, and then the folder is deleted.
            process.StandardInput.Close();
            if (!process.WaitForExit(5000)) process.Kill();
            Directory.Delete(Folder, true);
        }
    }

    public class CommandLineModeTests
    {
        [Fact]
        public async Task WebSocketClientOpensAndRunsAGraphAndGetsTheResult()
        {
            using (var run = new CommandLineRun(true))
            using (var ws = new ClientWebSocket())
            {
                ws.Options.SetRequestHeader("Origin", "http://localhost");
                await ws.ConnectAsync(new Uri($"ws://127.0.0.1:{run.Port}/"), CancellationToken.None);
                await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(run.PlayRequest("run-1"))), WebSocketMessageType.Text, true, CancellationToken.None);

                var buffer = new byte[65536];
                // The reply must arrive within 20 seconds or the receive is cancelled; one receive
                // into the 64 KB buffer is taken as the whole message.
                var received = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), new CancellationTokenSource(20000).Token);
                var answer = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(buffer, 0, received.Count));

                Assert.Equal("run-1", answer["id"]);
                Assert.Equal("success", answer["result"]);
                var nodes = JArray.Parse(answer["resultdetails"]);
                // Two entries come back, the input first and the watch second.
                Assert.Equal(2, nodes.Count);
                var input = nodes[0];
                Assert.Equal("Width", (string)input["NickName"]);
                Assert.Equal("edit", (string)input["Type"]);
                // 7 instead of the stored 2.5 shows that nodedetails overrode the input before the
                // run; the watch result and the returned graph carry 7 as well.
                Assert.Equal("7", (string)input["Value"]);
                var output = nodes[1];
                Assert.Equal("Result", (string)output["NickName"]);
                Assert.Equal("watch", (string)output["Type"]);
                Assert.Equal(7.0, (double)JObject.Parse((string)output["Value"])["Text"]);
                var graph = JObject.Parse(answer["resultgraph"]);
                Assert.Equal("7", (string)graph["Inputs"][0]["Value"]);
            }
        }

        [Fact]
        public async Task ExecutingANodeThatIsNotInTheGraphAnswersOneInvalidEntry()
        {
            using (var run = new CommandLineRun(true))
            using (var ws = new ClientWebSocket())
            {
                // A fresh GUID cannot match any node of the graph.
                string unknownId = Guid.NewGuid().ToString();
                string request = JsonConvert.SerializeObject(new Dictionary<string, string>
                {
                    ["id"] = "run-3",
                    ["path"] = run.Graph,
                    ["action"] = "executenode",
                    ["nodetoexecuteid"] = unknownId,
                });
                ws.Options.SetRequestHeader("Origin", "http://localhost");
                await ws.ConnectAsync(new Uri($"ws://127.0.0.1:{run.Port}/"), CancellationToken.None);
                await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(request)), WebSocketMessageType.Text, true, CancellationToken.None);

                var buffer = new byte[65536];
                var received = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), new CancellationTokenSource(20000).Token);
                var answer = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(buffer, 0, received.Count));

                Assert.Equal("run-3", answer["id"]);
                Assert.Equal("nodeexecuted", answer["result"]);
                // Exactly one entry comes back; it echoes the requested id and has IsValid false.
                var node = Assert.Single(JArray.Parse(answer["resultdetails"]));
                Assert.Equal(unknownId, (string)node["Id"]);
                Assert.False((bool)node["IsValid"]);
            }
        }

        [Fact]
        public async Task RestServerAnswersUntrustedForAGraphOutsideTrustedFolders()
        {
            // Passing false leaves the graph outside any trusted folder, and --restserver makes
            // the server answer plain HTTP on the same port.
            using (var run = new CommandLineRun(false, "--restserver"))
            using (var http = new HttpClient())
            {
                // The POST body is the same play request the WebSocket test sends.
                var request = new HttpRequestMessage(HttpMethod.Post, $"http://localhost:{run.Port}/") { Content = new StringContent(run.PlayRequest("run-2")) };
                request.Headers.Add("Origin", "http://localhost");
                var response = await http.SendAsync(request);
                var answer = JsonConvert.DeserializeObject<Dictionary<string, string>>(await response.Content.ReadAsStringAsync());
                Assert.Equal("run-2", answer["id"]);
                Assert.Equal("untrusted", answer["result"]);
            }
        }
    }
}
