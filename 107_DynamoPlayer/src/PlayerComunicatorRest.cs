/*
 * HTTP transport on localhost built on HttpListener. A background loop accepts each request and
 * requires a localhost Origin header. It reads the JSON body and parks the open response in
 * responseMap under the body's id. The body then goes to HandleRequest. The response stays
 * unanswered until RespondToClient receives JSON carrying the same id, writes it and closes the
 * response. That id is how asynchronous results find their HTTP caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using System.Net.WebSockets;
using Newtonsoft.Json;

namespace DynamoPlayer
{
    public class PlayerComunicatorRest : PlayerCommunicator
    {
        /// <summary>
        /// Holds the port that actually started listening. It stays -1 until Start succeeds.
        /// </summary>
        int _port = -1;   
        HttpListener _server; 
        /// <summary>
        /// Pending responses keyed by request id. The listener loop adds entries and
        /// RespondToClient removes them.
        /// </summary>
        Dictionary<string,HttpListenerResponse> responseMap;
        /// <summary>
        /// Reports -1 whenever the listener is missing or stopped, even if _port still holds an old
        /// value.
        /// </summary>
        public override int Port => (_server == null || !_server.IsListening) ? -1 : _port;

        public override bool ClientConnected()
        {
            return (_server != null) && _server.IsListening;  
        }

        /// <summary>
        /// Closing the output stream completes the HTTP response, so each response can be written
        /// only once.
        /// </summary>
        private void Respond(HttpListenerResponse serverResponse, string msg)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(msg);
            serverResponse.ContentLength64 = buffer.Length;
            System.IO.Stream output = serverResponse.OutputStream;
            output.Write(buffer, 0, buffer.Length);
            output.Close();
        }
        /// <summary>
        /// The reply must be a JSON object of string values with an "id" key, because the indexer
        /// below throws when that key is missing.
        /// </summary>
        public override void RespondToClient(string json) 
        {               
            IDictionary<string, string> responseDict = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (responseMap.ContainsKey(responseDict["id"]))
            {
                var serverResponse = responseMap[responseDict["id"]];
                if(serverResponse != null)
                {
                    // A busy result is sent with status 429, so HTTP clients can tell a rejection
                    // from a result. The JSON body is the same either way.
                    if (responseDict.ContainsKey(PlayerItemKeys.Result) &&  responseDict["result"] == PlayerGenericValues.HostIsBusy)
                    {
                        serverResponse.StatusCode = 429; // "TooManyRequests"
                    }
                    Respond(serverResponse, json);
                    // Removing the entry frees the id, so a later request may reuse it.
                    responseMap.Remove(responseDict["id"]);
                    return;
                }
            }
            Logger.reportError($"Response struct not found for {json}");
            
        }

        /// <summary>
        /// Tries up to _serverRetryMax (50) listeners. Each attempt uses DesiredPort if it is
        /// positive, otherwise a free port not tried before. Only the last attempt (retryCount 49)
        /// uses port 0. A port is added to triedPorts before the attempt, so a failed port is
        /// skipped next time.
        /// </summary>
        public override bool Start()
        {            
            responseMap = new Dictionary<string, HttpListenerResponse>();

            var triedPorts = new List<int>();
            for (int retryCount = 0; retryCount < _serverRetryMax; ++retryCount)
            {
                try
                {
                    // For example, with DesiredPort -1, attempt 0 might take 55000, attempt 1 the
                    // next free port, and so on.
                    int socket = (retryCount < _serverRetryMax - 1) ? (DesiredPort > 0) ? DesiredPort : GetFreePort(_portRangeStart, _portRangeEnd, triedPorts) : 0;
                    triedPorts.Add(socket);
                    _server = new HttpListener();
                    string prefixString = String.Format("http://localhost:{0}/", socket);
                    _server.Prefixes.Add(prefixString);
                    _server.Start();

                    if (_server.IsListening)
                    {
                        _port = socket;
                        break;
                    }
                    else if (DesiredPort > 0)
                    {
                        // With a fixed DesiredPort, a listener that starts without listening ends
                        // the loop. An exception, however, only logs and retries the same port.
                        break;
                    }
                    
                }
                catch (Exception ex)
                {
                    Logger.reportError("Error Handling connection: " + ex.GetBaseException().Message);
                }
            }


            if (_server == null || !_server.IsListening)
            {
                Logger.reportError("HttpListener failed to start, try again later ");
                return false;
            }

            IsRunning = true;
            Logger.reportStatus("HttpListener started " + _port);

            // The request loop runs on the thread pool, so Start returns as soon as the listener
            // is up.
            Task serviceTask = Task.Run(() => 
            {
                this.HandleConnection(); 
            });

            return true;
        }
        /// <summary>
        /// Returns the id only when the body parses as a string dictionary with at least two keys,
        /// one of them "id". So {"id":"1"} alone yields null and is rejected.
        /// </summary>
        string GetIdFromMessage(string msg)
        {
            IDictionary<string, string> jobj = null;
            try
            {
                jobj = JsonConvert.DeserializeObject<Dictionary<string, string>>(msg);
            }
            catch (Exception ex)
            {
                Logger.reportError($"Could not convert message {ex.Message}");
                return null;
            }
            if (jobj != null && jobj.Count > 1 && jobj.ContainsKey(PlayerItemKeys.Id))
            {
               return jobj[PlayerItemKeys.Id];
            }
            return null;

        }
        private static bool IsLocalhostOrigin(string origin)
        {
            Uri originUri;
            return Uri.TryCreate(origin, UriKind.Absolute, out originUri)
                && originUri.Scheme == Uri.UriSchemeHttp
                && string.Equals(originUri.Host, "localhost", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// GetContext blocks until a request arrives, so this loop handles one request at a time.
        /// It does not wait for replies, which arrive later through RespondToClient.
        /// </summary>
        public void HandleConnection()
        {
            while (_server.IsListening)
            {
                var context = _server.GetContext();
                var request = context.Request;
                string origin = request?.Headers["Origin"];
                // Requests without an Origin header, or with a non-localhost origin, are answered
                // at once with 400 and never reach HandleRequest.
                if (origin == null || !IsLocalhostOrigin(origin))
                {
                    context.Response.StatusCode = 400;
                    Logger.reportError("Player server : Missing origin");
                    Respond(context.Response, "Player server : Bad request");
                    continue;
                }


                // Retrieve body
                string requestBody = "";
                using (var reader = new System.IO.StreamReader(request.InputStream, request.ContentEncoding))
                {
                    requestBody = reader.ReadToEnd();
                }
                string requestId = GetIdFromMessage(requestBody);                
                if (!String.IsNullOrEmpty(requestId))
                {
                    // A duplicate id gets 400, and the response already pending for that id stays
                    // in place.
                    if (responseMap.ContainsKey(requestId))
                    {
                        context.Response.StatusCode = 400;
                        Respond(context.Response, $"A request with the same Id already exists");
                        continue;
                    }
                    responseMap[requestId] = context.Response;
                }
                else
                {
                    context.Response.StatusCode = 400;
                    Respond(context.Response, "Player server : message does not contain Id field");
                    Logger.reportError($"Player server : message does not contain Id field");
                    continue;
                }

                // The response is left open here. HandleRequest or a later RespondToClient call
                // must answer it.
                HandleRequest($"{requestBody}");
                               
            }
        } 
    }
}
