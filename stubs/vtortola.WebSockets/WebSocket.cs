// Stand-in for vtortola.WebSockets.WebSocket, WebSocketHttpRequest and the string read/write extensions:
// one server-side RFC 6455 connection (text messages, fragments, ping/pong, close).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace vtortola.WebSockets
{
    public class WebSocketHttpRequestHeaders
    {
        private readonly WebHeaderCollection headers = new WebHeaderCollection();
        public string this[string name] => headers[name];
        internal void Add(string name, string value) { headers.Add(name, value); }

        /// <summary>The Origin header as a URI, or null when it is missing or not a URI.</summary>
        public Uri Origin
        {
            get
            {
                Uri origin;
                return Uri.TryCreate(headers["Origin"] ?? "", UriKind.Absolute, out origin) ? origin : null;
            }
        }
    }

    public class WebSocketHttpRequest
    {
        public string RequestUri { get; private set; }
        public WebSocketHttpRequestHeaders Headers { get; } = new WebSocketHttpRequestHeaders();

        internal static WebSocketHttpRequest Parse(string head)
        {
            string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] start = lines[0].Split(' ');
            if (start.Length < 3 || start[0] != "GET") return null;
            var request = new WebSocketHttpRequest { RequestUri = start[1] };
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0) request.Headers.Add(lines[i].Substring(0, colon).Trim(), lines[i].Substring(colon + 1).Trim());
            }
            return request;
        }
    }

    public class WebSocket : IDisposable
    {
        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly SemaphoreSlim writeLock = new SemaphoreSlim(1, 1);
        private volatile bool connected = true;

        internal WebSocket(TcpClient client, WebSocketHttpRequest request)
        {
            this.client = client;
            stream = client.GetStream();
            HttpRequest = request;
        }

        public WebSocketHttpRequest HttpRequest { get; }
        public bool IsConnected => connected && client.Connected;

        /// <summary>Reads the next text (or binary) message; null when the peer closed the connection.</summary>
        public async Task<string> ReadStringAsync(CancellationToken token)
        {
            var message = new MemoryStream();
            while (true)
            {
                byte[] h = await ReadExactAsync(2, token).ConfigureAwait(false);
                if (h == null) { connected = false; return null; }
                bool fin = (h[0] & 0x80) != 0;
                int opcode = h[0] & 0x0F;
                bool masked = (h[1] & 0x80) != 0;
                long length = h[1] & 0x7F;
                if (length == 126)
                {
                    byte[] l = await ReadExactAsync(2, token).ConfigureAwait(false);
                    length = (l[0] << 8) | l[1];
                }
                else if (length == 127)
                {
                    byte[] l = await ReadExactAsync(8, token).ConfigureAwait(false);
                    length = 0;
                    for (int i = 0; i < 8; i++) length = (length << 8) | l[i];
                }
                byte[] mask = masked ? await ReadExactAsync(4, token).ConfigureAwait(false) : null;
                byte[] payload = length == 0 ? new byte[0] : await ReadExactAsync((int)length, token).ConfigureAwait(false);
                if (payload == null) { connected = false; return null; }
                if (mask != null) for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i % 4];

                switch (opcode)
                {
                    case 0x8: // close: answer and end
                        await WriteFrameAsync(0x8, payload, CancellationToken.None).ConfigureAwait(false);
                        connected = false;
                        return null;
                    case 0x9: // ping
                        await WriteFrameAsync(0xA, payload, token).ConfigureAwait(false);
                        continue;
                    case 0xA: // pong
                        continue;
                    default:
                        message.Write(payload, 0, payload.Length);
                        if (fin) return Encoding.UTF8.GetString(message.ToArray());
                        break;
                }
            }
        }

        public Task WriteStringAsync(string data, CancellationToken token = default(CancellationToken))
        {
            return WriteFrameAsync(0x1, Encoding.UTF8.GetBytes(data ?? ""), token);
        }

        private async Task WriteFrameAsync(int opcode, byte[] payload, CancellationToken token)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126) frame.WriteByte((byte)payload.Length);
            else if (payload.Length <= 0xFFFF)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int i = 7; i >= 0; i--) frame.WriteByte((byte)((long)payload.Length >> (8 * i)));
            }
            frame.Write(payload, 0, payload.Length);
            byte[] bytes = frame.ToArray();
            await writeLock.WaitAsync(token).ConfigureAwait(false);
            try
            {
                await stream.WriteAsync(bytes, 0, bytes.Length, token).ConfigureAwait(false);
            }
            finally
            {
                writeLock.Release();
            }
        }

        private async Task<byte[]> ReadExactAsync(int count, CancellationToken token)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = await stream.ReadAsync(buffer, read, count - read, token).ConfigureAwait(false);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        public void Close()
        {
            if (connected)
            {
                connected = false;
                try { WriteFrameAsync(0x8, new byte[] { 0x03, 0xE8 }, CancellationToken.None).Wait(1000); } catch { }
            }
            client.Close();
        }

        public void Dispose()
        {
            connected = false;
            client.Close();
        }
    }
}
