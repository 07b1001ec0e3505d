/*
 * Base class for the program side that runs player requests. PlayerServer checks each request,
 * then adds it through AddPlayerItem. The item goes into a list that is locked on itself, and a
 * subclass is notified through RaiseExecutionEvent. Subclasses must override CanSchedulePlayerItem
 * and RaiseExecutionEvent, because the base versions only log and reject. Replies are sent back
 * through the shared PlayerServer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DynamoPlayer
{
    public class PlayerHost
    {
        protected readonly PlayerServer PlayerServer;
        /// <summary>
        /// The list itself is the lock object. Any subclass code that reads or changes it should
        /// lock on it too.
        /// </summary>
        protected List<PlayerItemDescriptor> PlayerItems = new List<PlayerItemDescriptor>();

        public PlayerHost(PlayerServer server)
        {
            PlayerServer = server;
        }

        /// <summary>
        /// The item is added under the lock, and the event is raised after the lock is released.
        /// </summary>
        public virtual void AddPlayerItem (PlayerItemDescriptor newItem)
        {
            lock (PlayerItems)
            {
                PlayerItems.Add(newItem);
            }
            RaiseExecutionEvent();
        }
        public bool HasAnyPlayerItems()
        {
            lock (PlayerItems)
            {
                return (PlayerItems.Count > 0);
            }
        }
        /// <summary>
        /// True if any item is still in a WaitFor state, meaning it is queued but not yet picked
        /// up.
        /// </summary>
        public bool HasPlayerItemsWaiting()
        {
            lock (PlayerItems)
            {
                foreach (var item in PlayerItems)
                {
                    switch (item.Status)
                    { 
                        case PlayerItemDescriptor.ProcessingStatus.WaitForRun:
                        case PlayerItemDescriptor.ProcessingStatus.WaitForEdit:
                        case PlayerItemDescriptor.ProcessingStatus.WaitForNodesInfo:
                        case PlayerItemDescriptor.ProcessingStatus.WaitForNodeExecution:
                        case PlayerItemDescriptor.ProcessingStatus.WaitForClean:
                        case PlayerItemDescriptor.ProcessingStatus.WaitForAddingTrustedPath:
                        case PlayerItemDescriptor.ProcessingStatus.WaitForCheckingTrustedPath:  return true;
                    }
                }                
            }
            return false;

        }


        /// <summary>
        /// A subclass may replace rejectionResult with its own result value, and PlayerServer sends
        /// that value back to the client.
        /// </summary>
        public virtual bool CanSchedulePlayerItem(PlayerItemDescriptor newItem, ref string rejectionResult)
        {
            Logger.reportError("can scheduled base class called ..something is wrong with host initialization");
            return false;
        }
        protected virtual void RaiseExecutionEvent()
        {
            Logger.reportError("raise execution event base class called ..something is wrong with host initialization");
        }
        protected bool CheckConnection()
        {
            return PlayerServer.ClientConnected();
        }
        /// <summary>
        /// Sends a one-key JSON object {"docname": name} through the server's current transport.
        /// </summary>
        protected void SendDocumentName(string docname)
        {
            Dictionary<string, string> reply = new Dictionary<string, string>
            {
                [PlayerGenericKeys.DocName] = docname
            };
            string json = JsonConvert.SerializeObject(reply);
            PlayerServer.RespondToClient(json);
        }
    }
}
