// Stand-in for vtortola.WebSockets.WebSocketListener / WebSocketListenerOptions / WebSocketFactory:
// a TCP listener that answers the RFC 6455 opening handshake and hands out connected WebSockets.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace vtortola.WebSockets
{
    public class WebSocketListenerOptions
    {
        public string[] SubProtocols { get; set; } = new string[0];
    }

    public abstract class WebSocketFactory
    {
    }

    public class WebSocketFactoryCollection
    {
        private readonly List<WebSocketFactory> factories = new List<WebSocketFactory>();
        public void RegisterStandard(WebSocketFactory factory) { factories.Add(factory); }
        internal int Count => factories.Count;
    }

    public class WebSocketListener : IDisposable
    {
        private readonly TcpListener listener;
        private readonly WebSocketListenerOptions options;

        public WebSocketListener(IPEndPoint endpoint, WebSocketListenerOptions options)
        {
            listener = new TcpListener(endpoint);
            this.options = options ?? new WebSocketListenerOptions();
        }

        public WebSocketFactoryCollection Standards { get; } = new WebSocketFactoryCollection();
        public bool IsStarted { get; private set; }
        public EndPoint LocalEndpoint => listener.LocalEndpoint;

        public void Start()
        {
            if (Standards.Count == 0) throw new WebSocketException("There are no WebSocket standards registered");
            listener.Start();
            IsStarted = true;
        }

        public void Stop()
        {
            IsStarted = false;
            listener.Stop();
        }

        /// <summary>Waits for the next client that completes the WebSocket handshake; other requests get 400 and are dropped.</summary>
        public async Task<WebSocket> AcceptWebSocketAsync(CancellationToken token)
        {
            using (token.Register(Stop))
            {
                while (!token.IsCancellationRequested)
                {
                    TcpClient client;
                    try
                    {
                        client = await listener.AcceptTcpClientAsync().ConfigureAwait(false);
                    }
                    catch (ObjectDisposedException) when (token.IsCancellationRequested) { return null; }
                    WebSocket ws = await HandshakeAsync(client).ConfigureAwait(false);
                    if (ws != null) return ws;
                }
            }
            return null;
        }

        private async Task<WebSocket> HandshakeAsync(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            try
            {
                string head = await ReadHeadAsync(stream).ConfigureAwait(false);
                WebSocketHttpRequest request = WebSocketHttpRequest.Parse(head);
                string key = request?.Headers["Sec-WebSocket-Key"];
                if (request == null || key == null ||
                    !string.Equals(request.Headers["Upgrade"], "websocket", StringComparison.OrdinalIgnoreCase))
                {
                    byte[] bad = Encoding.ASCII.GetBytes("HTTP/1.1 400 Bad Request\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    await stream.WriteAsync(bad, 0, bad.Length).ConfigureAwait(false);
                    client.Close();
                    return null;
                }
                string accept;
                using (SHA1 sha = SHA1.Create())
                    accept = Convert.ToBase64String(sha.ComputeHash(Encoding.ASCII.GetBytes(key.Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                var response = new StringBuilder("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n");
                response.Append("Sec-WebSocket-Accept: ").Append(accept).Append("\r\n");
                string asked = request.Headers["Sec-WebSocket-Protocol"];
                if (asked != null)
                {
                    foreach (string p in asked.Split(','))
                    {
                        if (Array.IndexOf(options.SubProtocols, p.Trim()) >= 0)
                        {
                            response.Append("Sec-WebSocket-Protocol: ").Append(p.Trim()).Append("\r\n");
                            break;
                        }
                    }
                }
                response.Append("\r\n");
                byte[] bytes = Encoding.ASCII.GetBytes(response.ToString());
                await stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                return new WebSocket(client, request);
            }
            catch (Exception)
            {
                client.Close();
                return null;
            }
        }

        private static async Task<string> ReadHeadAsync(NetworkStream stream)
        {
            var head = new List<byte>();
            byte[] one = new byte[1];
            while (head.Count < 16384)
            {
                int n = await stream.ReadAsync(one, 0, 1).ConfigureAwait(false);
                if (n == 0) break;
                head.Add(one[0]);
                int c = head.Count;
                if (c >= 4 && head[c - 4] == '\r' && head[c - 3] == '\n' && head[c - 2] == '\r' && head[c - 1] == '\n') break;
            }
            return Encoding.ASCII.GetString(head.ToArray());
        }

        public void Dispose() { Stop(); }
    }

    public class WebSocketException : Exception
    {
        public WebSocketException(string message) : base(message) { }
    }
}
