/*
 * Routes messages from a transport into request items for a PlayerHost. The constructor subscribes
 * HandleRequest to the communicator, which is a WebSocket transport unless another one is passed
 * in. Each message is treated either as a startup notification holding only a pid, which is handed
 * to AppProcess, or as a request. A request is parsed into a PlayerItemDescriptor, checked against
 * the host, and then queued or answered with a rejection. A static list keeps servers registered
 * by the owner that started them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Newtonsoft.Json;

namespace DynamoPlayer
{
    /// <summary>
    /// Both methods have empty bodies, so every report made through them is dropped.
    /// </summary>
    public class Logger
    {
        public static void reportError(string error)
        {
            
        }
        public static void reportStatus(string status)
        {
            
        }

    }
    public class PlayerServer
    {
        /// <summary>
        /// Unknown equals None (0) and REVIT equals GDRevit (2). Other comes right after REVIT, so
        /// it takes 3, the same value as GDExtension, and the two cannot be told apart.
        /// </summary>
        public enum Owner { None, Dynamo, GDRevit,GDExtension,
            // names the add-ins use
            Unknown = None, REVIT = GDRevit, Other }
        private PlayerCommunicator communicator;
        public PlayerAppProcess AppProcess { get; set; }
        public PlayerHost HostClient { get; set; }
        public bool IsRunning => communicator == null ? false : communicator.IsRunning;
        public Owner StartedBy { get; set; }
        public int Port
        {
            get
            {                
                return (!communicator.IsRunning) ? -1 : communicator.Port;
            }
        }


        /// <summary>
        /// A process-wide registry, read and changed only through Store, Dismiss and
        /// GetExistingServer.
        /// </summary>
        private static List<PlayerServer> _allPlayerServers = new List<PlayerServer>();
        /// <summary>
        /// Adds a server once. Storing the same instance again has no effect.
        /// </summary>
        public static void Store (PlayerServer newServer)
        {
            if (!_allPlayerServers.Contains(newServer))
            {
                _allPlayerServers.Add(newServer);
            }
        }
        public static void Dismiss(PlayerServer existingServer)
        {
            _allPlayerServers.Remove(existingServer);
        }
        /// <summary>
        /// Returns the first stored server with that owner, or null when there is none.
        /// </summary>
        public static PlayerServer GetExistingServer(PlayerServer.Owner startedBy)
        {
            return _allPlayerServers.Find(server =>  server.StartedBy == startedBy );
        }

        public PlayerServer(PlayerAppProcess appProcess) 
        { 
            AppProcess = appProcess;
            HostClient = null;         
            StartedBy = Owner.None;
            communicator = new PlayerComunicatorWS();
            communicator.HandleRequest += HandleRequest;
        }
        public PlayerServer(PlayerAppProcess appProcess ,PlayerCommunicator newCommunicator)
        {
            AppProcess = appProcess;
            HostClient = null;         
            StartedBy = Owner.None;
            communicator = newCommunicator;
            communicator.HandleRequest += HandleRequest;
        }
        
        /// <summary>
        /// Runs on the transport's thread for each message. A startup notification is consumed and
        /// never scheduled.
        /// </summary>
        private void HandleRequest(string msg)
        {
            if (ProcessStartupNotification(msg)) return;
            SchedulePlayerItem(msg);
        }
        /// <summary>
        /// A missing HostClient is only logged and the transport still starts. StartedBy and
        /// AppProcess.Port are set only when the transport starts successfully.
        /// </summary>
        public void Start( Owner startedBy = Owner.None)
        {
            if (HostClient == null)
            {
                Logger.reportError("Host client is not initialized");
            }
            if (communicator.Start())
            {
                StartedBy = startedBy;
                if (AppProcess != null)
                {
                    AppProcess.Port = communicator.Port;
                }
            }
        }
        public bool ClientConnected() => communicator.ClientConnected();

        public void RespondToClient(string json) => communicator.RespondToClient((json));
        
        /// <summary>
        /// Matches only a message with exactly one key, "pid", such as {"pid":"1234"}, which leads
        /// to AcquireProcess(1234). Malformed JSON makes DeserializeObject throw, and the exception
        /// goes to the caller.
        /// </summary>
        private bool ProcessStartupNotification(string msg)
        {
            if (msg == null) return false;
            IDictionary<string, string> jobj = JsonConvert.DeserializeObject<Dictionary<string, string>>(msg);
            if (jobj != null && jobj.Count == 1 && jobj.ContainsKey(PlayerGenericKeys.ProcessId))
            {
                AppProcess?.AcquireProcess(Convert.ToInt32(jobj[PlayerGenericKeys.ProcessId]));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds an item in one of two ways: as a bare clean request, or as a full request. A full
        /// request needs at most 10 keys, an id, a path or file contents, and an action. It returns
        /// true only when the item was handed to the host. Messages that produce no item get no
        /// reply.
        /// </summary>
        private bool SchedulePlayerItem(string msg)
        {
            if (msg == null) return false;
            IDictionary<string, string> jobj = JsonConvert.DeserializeObject<Dictionary<string, string>>(msg);
            if (jobj != null)
            {
                PlayerItemDescriptor newItem = null;
                /// check for single param array containing only the clean key
                if (jobj.Count == 1 && jobj.ContainsKey(PlayerItemKeys.Action) && jobj[PlayerItemKeys.Action] == PlayerItemValues.Clean)
                {

                    // A bare clean item has no Id or Path, so a rejection reply built from it
                    // carries null for both.
                    newItem = new PlayerItemDescriptor();
                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForClean;
                }
                // A message that passed the clean check has only one key and no id, so this branch
                // never replaces its item.
                if (jobj.Count <= PlayerItemKeys.MaxKeysAccepted && jobj.ContainsKey(PlayerItemKeys.Id))
                {
                    if (jobj.ContainsKey(PlayerItemKeys.Path) || jobj.ContainsKey(PlayerItemKeys.FileContents))
                    {
                        if (jobj.ContainsKey(PlayerItemKeys.Action))
                        {
                            newItem = new PlayerItemDescriptor();

                            // Whichever of path and file contents is missing becomes an empty
                            // string, not null.
                            newItem.Path = jobj.ContainsKey(PlayerItemKeys.Path) ?  jobj[PlayerItemKeys.Path]: "";
                            newItem.FileContents = jobj.ContainsKey(PlayerItemKeys.FileContents) ?  jobj[PlayerItemKeys.FileContents] : "";
                            newItem.Id = jobj[PlayerItemKeys.Id];
                            if (jobj.ContainsKey(PlayerItemKeys.DependencyPath)) newItem.DependencyPath = jobj[PlayerItemKeys.DependencyPath];
                            // Boolean.Parse accepts only "true" or "false" in any letter case. Any
                            // other text throws a FormatException.
                            if (jobj.ContainsKey(PlayerItemKeys.IgnoreInputs)) newItem.IgnoreInputs = Boolean.Parse(jobj[PlayerItemKeys.IgnoreInputs]);
                            if (jobj.ContainsKey(PlayerItemKeys.ForceReopen)) newItem.ForceReopen = Boolean.Parse(jobj[PlayerItemKeys.ForceReopen]);
                            if (jobj.ContainsKey(PlayerItemKeys.GetBackgroundPreview)) newItem.GetBackgroundPreview = Boolean.Parse(jobj[PlayerItemKeys.GetBackgroundPreview]);
                            if (jobj.ContainsKey(PlayerItemKeys.ResultGraph)) newItem.IncludeGraphInResult = Boolean.Parse(jobj[PlayerItemKeys.ResultGraph]);
                            if (jobj.ContainsKey(PlayerItemKeys.DbModeOnly)) newItem.DbModeOnly = Boolean.Parse(jobj[PlayerItemKeys.DbModeOnly]);

                            // Clean is not handled here. For example,
                            // {"id":"1","path":"a","action":"clean"} falls to default and is
                            // rejected as an invalid action.
                            switch (jobj[PlayerItemKeys.Action])
                            {
                                case PlayerItemValues.Play: 
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForRun;
                                    newItem.NodeDetails = jobj.ContainsKey(PlayerItemKeys.NodeDetails) ? jobj[PlayerItemKeys.NodeDetails] : null; 
                                    break;
                                case PlayerItemValues.Edit:       newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForEdit; break;
                                case PlayerItemValues.NodeInfo:     
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForNodesInfo;
                                    newItem.NodeDetails = jobj.ContainsKey(PlayerItemKeys.NodeDetails) ? jobj[PlayerItemKeys.NodeDetails] : null; 
                                    break;
                                // Node execution also needs nodetoexecuteid. Without it the
                                // request is dropped after logging, and no reply is sent.
                                case PlayerItemValues.ExecuteNode:   
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForNodeExecution;
                                    if (jobj.ContainsKey(PlayerItemKeys.NodeToExecute))
                                    {
                                        newItem.NodeToExecuteId = jobj[PlayerItemKeys.NodeToExecute];
                                    }
                                    else
                                    {
                                        Logger.reportError("Insufficient info for node execution " + newItem.Id + newItem.Path);
                                        return false;
                                    }
                                    break;
                                case PlayerItemValues.AddTrustedPath:       newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForAddingTrustedPath; break;

                                case PlayerItemValues.CheckPathTrusted:       newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForCheckingTrustedPath; break;
                                default:
                                    {   
                                        Logger.reportError("Invalid action requested for " + newItem.Id + newItem.Path);
                                        return false;
                                    }
                            }
                        }
                    }
                }
                // Scheduling can still be refused at this point. In that case
                // CanSchedulePlayerItem has already sent the rejection to the client.
                if (newItem != null && this.CanSchedulePlayerItem(newItem))
                {
                    HostClient.AddPlayerItem(newItem);
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Decides whether an item may be queued, and sends the rejection reply itself when it may
        /// not. The default rejection is "busy". The host can overwrite it through the ref
        /// argument.
        /// </summary>
        private bool CanSchedulePlayerItem(PlayerItemDescriptor newItem)
        {
            string rejectResult = PlayerGenericValues.HostIsBusy;
            bool schedule;
            // An add-trust or check-trust request with an empty path is refused as "untrusted"
            // without asking the host.
            if(newItem.Status == PlayerItemDescriptor.ProcessingStatus.WaitForAddingTrustedPath || newItem.Status == PlayerItemDescriptor.ProcessingStatus.WaitForCheckingTrustedPath)
            {
                if (string.IsNullOrEmpty(newItem.Path))
                {
                    rejectResult = PlayerItemValues.BlockedByTrust;
                    schedule = false;
                }
                else schedule = !HostClient.HasAnyPlayerItems() && HostClient.CanSchedulePlayerItem(newItem, ref rejectResult);
            }
            else
            {
                // Any item already in the host's list blocks new ones, whatever its status, so the
                // host holds at most one item at a time.
                schedule = !HostClient.HasAnyPlayerItems() && HostClient.CanSchedulePlayerItem(newItem, ref rejectResult);
            }
            if (!schedule)
            {
                // The rejection reply is {"id", "path", "result"}. The HTTP transport matches it
                // to the waiting request by id and returns it with status 429 when the result is
                // "busy".
                Dictionary<string, string> reply = new Dictionary<string, string>
                {
                    [PlayerItemKeys.Id] = newItem.Id,
                    [PlayerItemKeys.Path] = newItem.Path,
                    [PlayerItemKeys.Result] = rejectResult
                };
                string json = JsonConvert.SerializeObject(reply);
                communicator.RespondToClient(json);
            }
            return schedule; 
        }
    }
}
