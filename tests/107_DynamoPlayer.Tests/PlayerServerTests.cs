/*
 * Starts a PlayerServer with either the WebSocket or the REST communicator and talks to it as a
 * local client. QueueHost accepts every item but never runs one, so an item stays pending until
 * the test calls AnswerFirst. AnswerFirst writes the reply and dequeues the item under the
 * PlayerItems lock. While one item waits, a second request gets a busy answer, so the tests can
 * check both the pending path and the answered path. Requests must carry a local Origin header;
 * others are refused or closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DynamoPlayer;
using Newtonsoft.Json;
using Xunit;

namespace DynamoPlayer.Tests
{
    /// <summary>A host that keeps the queued items until the test lets it answer the first one.</summary>
    class QueueHost : PlayerHost
    {
        public QueueHost(PlayerServer server) : base(server) { }
        /// <summary>
        /// Accepting every item and leaving RaiseExecutionEvent empty keeps queued items in
        /// PlayerItems in their first status.
        /// </summary>
        public override bool CanSchedulePlayerItem(PlayerItemDescriptor newItem, ref string rejectionResult) => true;
        protected override void RaiseExecutionEvent() { }
        /// <summary>
        /// The lock is needed because the server adds items from its own threads while the test
        /// polls this property.
        /// </summary>
        public PlayerItemDescriptor First { get { lock (PlayerItems) return PlayerItems.FirstOrDefault(); } }
        public void AnswerFirst(string result)
        {
            lock (PlayerItems)
            {
                var item = PlayerItems[0];
                // The reply echoes the item's id and path, and it is sent before the item is
                // removed, still under the same lock.
                PlayerServer.RespondToClient(JsonConvert.SerializeObject(new Dictionary<string, string> { ["id"] = item.Id, ["path"] = item.Path, ["result"] = result }));
                PlayerItems.RemoveAt(0);
            }
        }
    }

    public class PlayerServerTests
    {
        static PlayerServer StartServer(PlayerCommunicator comm, out QueueHost host)
        {
            // HostClient is set before Start, so incoming requests have a host to schedule on.
            var server = new PlayerServer(null, comm);
            host = new QueueHost(server);
            server.HostClient = host;
            server.Start(PlayerServer.Owner.Dynamo);
            Assert.True(server.IsRunning);
            return server;
        }

        static async Task<Dictionary<string, string>> Receive(ClientWebSocket ws)
        {
            var buffer = new byte[8192];
            // A 10 s token bounds the wait, and the bytes from this one receive are decoded as a
            // flat JSON string map.
            var result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), new CancellationTokenSource(10000).Token);
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(buffer, 0, result.Count));
        }

        static Task Send(ClientWebSocket ws, string json) =>
            ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(json)), WebSocketMessageType.Text, true, CancellationToken.None);

        static void WaitFor(Func<bool> condition)
        {
            // Polls up to 200 times at 25 ms intervals, about 5 s, then asserts, so a condition
            // that never holds fails instead of hanging.
            for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(25);
            Assert.True(condition());
        }

        [Fact]
        public async Task WebSocketClientGetsItsAnswerAndABusyReplyWhileTheHostWorks()
        {
            var server = StartServer(new PlayerComunicatorWS(), out var host);
            // The server is expected to pick its port from the range 55000 to 56000.
            Assert.InRange(server.Port, 55000, 56000);
            using (var ws = new ClientWebSocket())
            {
                // A localhost origin is accepted here; the next test shows another origin getting
                // its socket closed.
                ws.Options.SetRequestHeader("Origin", "http://localhost");
                await ws.ConnectAsync(new Uri($"ws://127.0.0.1:{server.Port}/"), CancellationToken.None);
                await Send(ws, "{\"id\":\"1\",\"path\":\"/tmp/a.dyn\",\"action\":\"play\",\"ignoreinputs\":\"true\"}");
                WaitFor(() => host.First != null);
                Assert.Equal(PlayerItemDescriptor.ProcessingStatus.WaitForRun, host.First.Status);
                // The string "true" in ignoreinputs is expected to set IgnoreInputs.
                Assert.True(host.First.IgnoreInputs);

                await Send(ws, "{\"id\":\"2\",\"path\":\"/tmp/b.dyn\",\"action\":\"play\"}");
                // The busy reply carries the second request's id, so the client can tell which
                // request was turned away while the first stays queued.
                var busy = await Receive(ws);
                Assert.Equal("2", busy["id"]);
                Assert.Equal("busy", busy["result"]);

                host.AnswerFirst("success");
                var answer = await Receive(ws);
                Assert.Equal("1", answer["id"]);
                Assert.Equal("success", answer["result"]);
            }
        }

        [Fact]
        public async Task WebSocketClientFromAnotherOriginIsClosed()
        {
            var server = StartServer(new PlayerComunicatorWS(), out var host);
            using (var ws = new ClientWebSocket())
            {
                ws.Options.SetRequestHeader("Origin", "http://example.invalid");
                await ws.ConnectAsync(new Uri($"ws://127.0.0.1:{server.Port}/"), CancellationToken.None);
                var buffer = new byte[256];
                // A failed or cancelled receive and a Close frame both count as the refusal.
                await Assert.ThrowsAnyAsync<Exception>(async () =>
                {
                    var r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), new CancellationTokenSource(5000).Token);
                    if (r.MessageType == WebSocketMessageType.Close) throw new WebSocketException("closed");
                });
                Assert.False(server.ClientConnected());
            }
        }

        [Fact]
        public async Task RestServerRefusesRequestsWithoutLocalOrigin()
        {
            var server = StartServer(new PlayerComunicatorRest(), out var host);
            using (var http = new HttpClient())
            {
                // This request sends no Origin header, so the server is expected to answer 400 and
                // queue nothing.
                var response = await http.PostAsync($"http://localhost:{server.Port}/", new StringContent("{\"id\":\"1\",\"path\":\"/tmp/a.dyn\",\"action\":\"play\"}"));
                Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
                Assert.Null(host.First);
            }
        }

        [Fact]
        public async Task RestServerAnswersHeldRequestsRejectsBusyWith429AndTrustWithoutPath()
        {
            var server = StartServer(new PlayerComunicatorRest(), out var host);
            using (var http = new HttpClient())
            {
                Func<string, Task<HttpResponseMessage>> post = body =>
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, $"http://localhost:{server.Port}/") { Content = new StringContent(body) };
                    request.Headers.Add("Origin", "http://localhost:3000");
                    return http.SendAsync(request);
                };
                // addtrustedpath with no path is answered at once with an "untrusted" result.
                var untrusted = await post("{\"id\":\"t\",\"filecontents\":\"{}\",\"action\":\"addtrustedpath\"}");
                Assert.Contains("\"untrusted\"", await untrusted.Content.ReadAsStringAsync());

                // This post is not awaited, because the REST server holds the response until the
                // host answers the item.
                var first = post("{\"id\":\"1\",\"path\":\"/tmp/a.dyn\",\"action\":\"nodeinfo\"}");
                WaitFor(() => host.First != null);
                Assert.Equal(PlayerItemDescriptor.ProcessingStatus.WaitForNodesInfo, host.First.Status);

                var busy = await post("{\"id\":\"2\",\"path\":\"/tmp/b.dyn\",\"action\":\"play\"}");
                // While an item is pending, the REST communicator refuses a second request with
                // HTTP 429.
                Assert.Equal(429, (int)busy.StatusCode);

                host.AnswerFirst("nodeinfocompleted");
                // The held response completes only after AnswerFirst and carries its result.
                var answer = JsonConvert.DeserializeObject<Dictionary<string, string>>(await (await first).Content.ReadAsStringAsync());
                Assert.Equal("nodeinfocompleted", answer["result"]);
            }
        }
    }
}
