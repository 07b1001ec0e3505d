/*
 * Finds which server node hosts a given model and caches the answer per ModelIdentity as a
 * NodeInfo that pairs that host with the current accelerator. GetNodeInfo serves from the cache
 * unless told to refresh. Otherwise FindNodeInfo walks the cluster's node list, trying the
 * suggested host first and then the rest, through ModelExistsOnNode. A node that throws
 * ServerCommunicationException is timestamped in unreachableHosts, and ValidateCachedHostNode
 * skips it until a wait scaled by cluster size has passed. The cache and the connection state
 * share one reader/writer lock, the unreachable-host map has its own monitor, and the manager is a
 * lazily created singleton.
 */
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using DataStorageClient.Exceptions;
using DataStorageServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace DataStorageClient
{

    public class NodeInfoManager : INodeInfoManager, IDisposable
    {
        /// <summary>
        /// Volatile so that the unlocked first check in Instance reads the value published by
        /// whichever thread created the object.
        /// </summary>
        private static volatile NodeInfoManager nodeInfoManager;
        /// <summary>
        /// Read and written only through the ConnectionState property under nodeInfoStateLock;
        /// HostFailoverRetryAlgo switches it to Failover and setConnectionToFailback switches it to
        /// Failback.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// One reader/writer lock covers both connectionState and nodeInfoCache, so a cache write
        /// also blocks ConnectionState readers.
        /// </summary>
        private ReaderWriterLockSlim nodeInfoStateLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Stores references, not copies, so UpdateCurrentAccelerator's in-place change is also
        /// seen by callers already holding a NodeInfo from GetNodeInfo.
        /// </summary>
        private Dictionary<ModelIdentity, NodeInfo> nodeInfoCache = new Dictionary<ModelIdentity, NodeInfo>();  // Central nodes data-cache
        private object lockObj_Dict = new object();
        /// <summary>
        /// Maps a host name to the time it was first marked unreachable. A present mark is never
        /// refreshed (see ModelExistsOnNode) and is removed only by ValidateCachedHostNode once the
        /// wait expires. Guarded by lockObj_Dict.
        /// </summary>
        private Dictionary<string, DateTime> unreachableHosts = new Dictionary<string, DateTime>();

        /// <summary>
        /// Private, so instances come only from Instance.
        /// </summary>
        private NodeInfoManager() { }

        public static NodeInfoManager Instance
        {
            get
            {
                // The unlocked check keeps the common path free of locking; the second check
                // inside the lock stops two racing threads from each creating an instance.
                if (nodeInfoManager == null)
                {
                    lock (lockObj)
                    {
                        if (nodeInfoManager == null)
                        {
                            nodeInfoManager = new NodeInfoManager();
                        }
                    }
                }
                return nodeInfoManager;
            }
        }

        /// <summary>
        /// The read and the write take the lock separately, so the setter and its log line run only
        /// when the state is not already Failback.
        /// </summary>
        public void setConnectionToFailback()
        {
            if (ConnectionState != ConnectionState.Failback)
            {
                ConnectionState = ConnectionState.Failback;
            }
        }

        public ConnectionState ConnectionState
        {
            get
            {
                try
                {
                    nodeInfoStateLock.EnterReadLock();
                    return connectionState;
                }
                finally
                {
                    // Exits only if the enter succeeded, so a failed EnterReadLock is not followed
                    // by a second exception from ExitReadLock.
                    if (nodeInfoStateLock.IsReadLockHeld)
                        nodeInfoStateLock.ExitReadLock();
                }
            }

            set
            {
                try
                {
                    nodeInfoStateLock.EnterWriteLock();
                    connectionState = value;
                    DataStorageClientUtils.LogMessage("Setting NodeInfo context to connection state: [" + Enum.GetName(typeof(ConnectionState), value) + "]");
                }
                finally
                {
                    if (nodeInfoStateLock.IsWriteLockHeld)
                        nodeInfoStateLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Releases the reader/writer lock and nulls the field, so a repeated Dispose skips it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (nodeInfoStateLock != null)
                {
                    nodeInfoStateLock.Dispose();
                    nodeInfoStateLock = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns null for a null identity. With bRefresh the cached entry is dropped and the
        /// model is searched for again; otherwise a cache hit returns at once. A failed search
        /// throws out of FindNodeInfo and adds nothing, so after a refresh the old entry is gone as
        /// well. A found result overwrites any entry another thread added in the meantime.
        /// </summary>
        public NodeInfo GetNodeInfo(ModelIdentity modelIdentity, string possibleHostNode, bool bRefresh)
        {
            if (modelIdentity == null)
            {
                return null;
            }

            if (bRefresh)
            {
                DeleteNodeInfo(modelIdentity);
            }
            else
            {
                //Attemp to lookup the cache first
                NodeInfo nodeInfo = LookupCachedNodeInfo(modelIdentity);
                if (nodeInfo != null)
                {
                    return nodeInfo;
                }
            }

            NodeInfo nodeInfoNew = FindNodeInfo(modelIdentity, possibleHostNode);
            AddNodeInfo(modelIdentity, nodeInfoNew);

            return nodeInfoNew;
        }

        /// <summary>
        /// Throws ServerCommunicationException while hostNode is still inside its unreachable wait,
        /// and clears the mark once the wait has expired. The wait is 40 seconds per cluster node,
        /// or a flat 40 if the node list cannot be fetched. With 3 nodes, a host marked 90 seconds
        /// ago still throws (90 &lt; 120); at 120 seconds its mark is removed and the method
        /// returns. Unmarked hosts return immediately.
        /// </summary>
        public void ValidateCachedHostNode(string hostNode)
        {
            DateTime markedTime;
            bool isMarked;
            lock (lockObj_Dict)
            {
                // Only the lookup holds the lock; the node-list call below runs outside it.
                isMarked = unreachableHosts.TryGetValue(hostNode, out markedTime);
            }
            if (isMarked)
            {
                var timeDiff = DateTime.Now - markedTime;
                double totalTimeDiffSecs = timeDiff.TotalSeconds;

                int peakWaitSecs = 40;
                ArrayList nodes = new ArrayList();
                if (ServerInfo.RevitServerNodes(out nodes))
                {
                    peakWaitSecs *= nodes.Count;
                }

                if (totalTimeDiffSecs >= peakWaitSecs)
                {
                    lock (lockObj_Dict)
                    {
                        unreachableHosts.Remove(hostNode);
                    }
                }
                else
                {
                    throw new ServerCommunicationException("cannot reach " + hostNode + " in " + totalTimeDiffSecs.ToString() + " seconds");
                }
            }
        }

        /// <summary>
        /// Records a known host for a model, pairs it with the accelerator ServerInfo reports now,
        /// and overwrites any cached entry.
        /// </summary>
        public void AddNodeInfo(ModelIdentity modelIdentity, string hostNode)
        {
            AddNodeInfo(modelIdentity, new NodeInfo(RevitServerAcceleratorNode(), hostNode));
        }

        private NodeInfo LookupCachedNodeInfo(ModelIdentity modelIdentity)
        {
            NodeInfo nodeInfo;
            try
            {
                nodeInfoStateLock.EnterReadLock();
                if (!nodeInfoCache.TryGetValue(modelIdentity, out nodeInfo))
                {
                    nodeInfo = null;
                }
            }
            finally
            {
                if (nodeInfoStateLock.IsReadLockHeld)
                    nodeInfoStateLock.ExitReadLock();
            }
            return nodeInfo;
        }

        private void AddNodeInfo(ModelIdentity modelIdentity, NodeInfo nodeInfo)
        {
            try
            {
                nodeInfoStateLock.EnterWriteLock();
                // Replaces an existing entry rather than calling Dictionary.Add, which would throw
                // on a duplicate key.
                if (nodeInfoCache.ContainsKey(modelIdentity))
                {
                    nodeInfoCache[modelIdentity] = nodeInfo;
                }
                else
                {
                    nodeInfoCache.Add(modelIdentity, nodeInfo);
                }
            }
            finally
            {
                if (nodeInfoStateLock.IsWriteLockHeld)
                    nodeInfoStateLock.ExitWriteLock();
            }
        }

        public void DeleteNodeInfo(ModelIdentity modelIdentity)
        {
            try
            {
                nodeInfoStateLock.EnterWriteLock();
                // Removing an uncached model does nothing.
                nodeInfoCache.Remove(modelIdentity);
            }
            finally
            {
                if (nodeInfoStateLock.IsWriteLockHeld)
                    nodeInfoStateLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Rewrites the accelerator on every cached NodeInfo in place and leaves host nodes as they
        /// are; the write lock keeps lookups from seeing the cache halfway through the update.
        /// </summary>
        public void UpdateCurrentAccelerator(string currentAccelerator)
        {
            try
            {
                nodeInfoStateLock.EnterWriteLock();
                foreach (var item in nodeInfoCache)
                {
                    item.Value.AcceleratorNode = currentAccelerator;
                }
            }
            finally
            {
                if (nodeInfoStateLock.IsWriteLockHeld)
                    nodeInfoStateLock.ExitWriteLock();
            }
        }
        /// <summary>
        /// An empty host becomes ServerModelMissingException when every node was contacted, because
        /// the model is then absent cluster-wide. Otherwise it becomes
        /// ServerCommunicationException, because a node that was not reached might still hold the
        /// model.
        /// </summary>
        private NodeInfo FindNodeInfo(ModelIdentity modelIdentity, string possibleHostNode)
        {
            string acceleratorNode = RevitServerAcceleratorNode();
            string hostNode;
            bool allNodesContacted = RevitServerHostNode(modelIdentity, possibleHostNode, out hostNode);

            if (string.IsNullOrEmpty(hostNode))
            {
                if (allNodesContacted)
                {
                    throw new ServerModelMissingException();
                }
                throw new ServerCommunicationException("Could not get NodeInfo for GUID: " + modelIdentity.IdentityGUID.GUID.ToString());
            }

            return new NodeInfo(acceleratorNode, hostNode);
        }

        /// <summary>
        /// Returns whether every cluster node answered, and sets hostNode to the first node
        /// reporting the model or leaves it empty. The total is taken before the suggested host is
        /// removed from the list. With 3 nodes, a suggested host and two others that all lack the
        /// model give 3 of 3 contacts and true. A skipped unreachable node is not counted, which
        /// gives false. Finding a host stops the loop early, so the result is usually false there,
        /// and FindNodeInfo ignores it.
        /// </summary>
        private bool RevitServerHostNode(ModelIdentity modelIdentity, string possibleHostNode, out string hostNode)
        {
            hostNode = string.Empty;

            ArrayList nodes = null;
            if (!ServerInfo.RevitServerNodes(out nodes))
            {
                return false;
            }

            int contactedNodeCount = 0;
            int totalServerNodes = nodes == null ? 0 : nodes.Count;

            if (nodes != null)
            {
                // When a specific node is to be considered, do a quick check on it 
                if (!string.IsNullOrEmpty(possibleHostNode) && nodes.Contains(possibleHostNode))
                {
                    if (ModelExistsOnNode(modelIdentity, possibleHostNode, ref contactedNodeCount))
                    {
                        hostNode = possibleHostNode;
                    }
                    // remove it from the nodes
                    nodes.Remove(possibleHostNode);
                }

                // otherwise the model exists somewhere else in the cluster, possibly stored as dependent model
                if (string.IsNullOrEmpty(hostNode))
                {
                    // Reached when the suggested host was empty, not in the list, or lacked the
                    // model.
                    foreach (string node in nodes)
                    {
                        if (ModelExistsOnNode(modelIdentity, node, ref contactedNodeCount))
                        {
                            hostNode = node;
                            break;
                        }
                    }
                }
            }

            // check whether all nodes are contacted
            return (contactedNodeCount == totalServerNodes);
        }

        /// <summary>
        /// Monitor used only by Instance to serialise creation of the singleton.
        /// </summary>
        private static Object lockObj = new Object();

        private string RevitServerAcceleratorNode()
        {
            return ServerInfo.CurrentRevitServerAccelerator();
        }

        /// <summary>
        /// Counts the node as contacted whenever it answered at all, including when it is not a
        /// host node or fails with an exception other than ServerCommunicationException. A node
        /// still inside its unreachable wait is skipped without being contacted or counted.
        /// </summary>
        private bool ModelExistsOnNode(ModelIdentity modelIdentity, string node, ref int contactedNodeCount)
        {
            bool isModelAvailable = false;
            
            try
            {
                 ValidateCachedHostNode(node);
            }
            catch (ServerCommunicationException)
            {
                return isModelAvailable;
            }

            try
            {
                if (DataStorageDataClient.IsHostNode(node))
                {
                    // The probe's session token names this class as machine alias and product, and
                    // gets a fresh GUID for each check.
                    string machineAlias = "NodeInfoManager";
                    string revitProductNameAndVersion = "NodeInfoManager";
                    ServiceModelSessionToken sessionToken = new ServiceModelSessionToken(modelIdentity, machineAlias,
                                                                                    revitProductNameAndVersion,
                                                                                    Environment.MachineName, Guid.NewGuid().ToString());

                    isModelAvailable = DataStorageDataClient.ModelExists(sessionToken, node);
                }
                contactedNodeCount++;
            }
            catch (ServerCommunicationException)
            {
                isModelAvailable = false;

                // Records only the first failure time in the singleton's map, so repeated failures
                // do not extend a node's wait.
                lock (lockObj_Dict)
                {
                    if (!Instance.unreachableHosts.ContainsKey(node))
                    {
                        Instance.unreachableHosts[node] = DateTime.Now;
                    }
                }
            }
            catch (Exception)
            {
                isModelAvailable = false;
                contactedNodeCount++;
            }

            return isModelAvailable;
        }
    }
}
