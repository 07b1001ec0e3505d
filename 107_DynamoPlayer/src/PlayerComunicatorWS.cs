/*
 * WebSocket transport listening on the loopback address, built on the vtortola library. Start
 * binds a port and launches an accept loop. The accept loop awaits the full handling of each
 * accepted client before it accepts another, so at most one client is served at a time, and
 * _client holds it. Text messages from that client go to HandleRequest in order. Replies from
 * RespondToClient are written to whichever client _client holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Net;
using vtortola.WebSockets;
using vtortola.WebSockets.Rfc6455;

namespace DynamoPlayer
{
    public class PlayerComunicatorWS : PlayerCommunicator
    {
        /// <summary>
        /// Reads the port from the listener's bound endpoint, which matters when port 0 let the
        /// system choose one.
        /// </summary>
        public override int Port => IsRunning ? ((IPEndPoint)_server.LocalEndpoint).Port : -1;
        WebSocketListener _server;
        /// <summary>
        /// The one current client. Each accept replaces it, and it is cleared on rejection or
        /// disconnect.
        /// </summary>
        WebSocket _client;

        public override bool ClientConnected()
        {
            return (_client != null && _client.IsConnected);
        }       
        public override void RespondToClient(string json)
        {
            if (_client == null || !_client.IsConnected)
            {
                Logger.reportError("null or not connected ws client ");
                return;
            }
            // The write is not awaited, so this method returns before the message is sent, and
            // send errors are not observed here.
            _client.WriteStringAsync(json); 
        }

        /// <summary>
        /// Uses the same port choice as the HTTP transport: DesiredPort or a free untried port, and
        /// 0 on the last of 50 attempts. A bind that throws always moves on to the next attempt.
        /// For example, with DesiredPort 55555 failing every time, attempts 0 to 48 all use 55555
        /// and attempt 49 uses 0.
        /// </summary>
        public override bool Start()
        {
            var triedPorts = new List<int>();
            for (int retryCount = 0; retryCount < _serverRetryMax; ++retryCount)
            {
                try
                {
                    int socket = (retryCount < _serverRetryMax - 1) ? (DesiredPort > 0) ? DesiredPort : GetFreePort(_portRangeStart, _portRangeEnd, triedPorts) : 0;
                    triedPorts.Add(socket);
                    var endpoint = new IPEndPoint(IPAddress.Loopback, socket);
                    _server = new WebSocketListener(endpoint,
                                                        new WebSocketListenerOptions()
                                                        {
                                                            SubProtocols = new[] { "text" }
                                                        });
                    var rfc6455 = new WebSocketFactoryRfc6455(_server);
                    _server.Standards.RegisterStandard(rfc6455);
                    _server.Start();
                }
                catch (Exception ex)
                {
                    Logger.reportError("Error Handling connection: " + ex.GetBaseException().Message);
                    continue;
                }
                // With a positive DesiredPort, the first attempt that does not throw ends the
                // loop, even if the listener did not start.
                if ((_server != null && _server.IsStarted) || DesiredPort > 0)
                {
                    break;
                }
            }

            
            if (_server == null||!_server.IsStarted)
            {
                Logger.reportError("Mono Echo Server failed to start, try again later ");
                return false;
            }

            int port = ((IPEndPoint)_server.LocalEndpoint).Port;
            Logger.reportStatus("Mono Echo Server started at " + port);
            IsRunning = true;

            // The token source lives only inside Start. Both loops below check its token.
            var cancellation = new CancellationTokenSource();

            Task serviceTask = Task.Run(() => 
            {
                return AcceptWebSocketClientsAsync(_server, cancellation.Token);
            });

            return true;

        }
        private  async Task AcceptWebSocketClientsAsync(WebSocketListener server, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // A failure while accepting or handling a client is logged, and the loop goes
                    // on to accept the next client.
                    _client = await server.AcceptWebSocketAsync(token);
                    Logger.reportStatus("Connected " + _client);
                    if (_client != null)
                    {
                        var origin = _client.HttpRequest?.Headers?.Origin;
                        if (origin != null && (
                            origin.Host.Equals("localhost") ||
                            origin.Host.Equals("127.0.0.1") ||
                            origin.ToString() == "chrome-extension://cmhgjmicokekghelcdjlgokdhhihcekc/"))
                        {
                        
                            // Awaiting here keeps the accept loop from taking a new client until
                            // this connection ends.
                            await Task.Run(() =>
                            {
                                return HandleConnectionAsync(_client, token);
                            });
                        }
                        else
                        {
                            if (_client != null)
                            {
                                _client.Close();
                                _client = null;
                            }
                        }   
                    }
                }
                catch (Exception ex)
                {
                    Logger.reportError("Error Accepting clients: " + ex.GetBaseException().Message);
                }
            }

            Logger.reportStatus("Server Stop accepting clients");
        }
        /// <summary>
        /// Reads string messages until the socket disconnects or cancellation is requested. A read
        /// or handler error closes the socket. The finally block always clears _client, so
        /// ClientConnected turns false and replies are dropped until a new client connects.
        /// </summary>
        private async Task HandleConnectionAsync(WebSocket ws, CancellationToken cancellation)
        {
            try
            {
                while (ws.IsConnected && !cancellation.IsCancellationRequested)
                {
                    string message = await ws.ReadStringAsync(cancellation).ConfigureAwait(false);
                    Logger.reportStatus("Message: " + message);
                    // HandleRequest runs on this read loop, so the next message is read only after
                    // it returns.
                    HandleRequest(message);
                }
            }
            catch (Exception ex)
            {
                Logger.reportError("Error Handling connection: " + ex.GetBaseException().Message);
                try
                {
                    ws.Close();
                }
                catch { }
            }
            finally
            {
                ws.Dispose();
                ws = null;
                _client = null;
            }
        }
    }
}
