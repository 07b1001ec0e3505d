// Stand-in for the generative design library's graph model (GenerativeDesign.Dynamo.GraphModel): the cache
// status of each node of a study graph, the graph model that holds the nodes with their statuses and the node
// groups it keeps, the workspace contract it listens to, the UI-thread dispatcher contract and the Remember
// node. The statuses are set by whoever runs the study; this stand-in does not compute them.
using System;
using System.Collections.Generic;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;

namespace GenerativeDesign.Dynamo.GraphModel.Enums
{
    public enum NodeStatus
    {
        Empty, NoJudgement, NoCache, CacheInSession, BeforeOutput, Active, Dead, Queued, Warning, Error, ExecutionError
    }
}

namespace GenerativeDesign.Dynamo.GraphModel.DynamoGraphModel
{
    using GenerativeDesign.Dynamo.GraphModel.Enums;

    /// <summary>A node of the graph with its cache status; setting another status raises StatusChanged.</summary>
    public class DynamoGraphNode
    {
        private NodeStatus cacheStatus;
        public DynamoGraphNode(NodeModel value, NodeStatus cacheStatus = NodeStatus.Empty) { Value = value; this.cacheStatus = cacheStatus; }
        public NodeModel Value { get; }
        public event EventHandler StatusChanged;
        public NodeStatus CacheStatus
        {
            get { return cacheStatus; }
            set
            {
                if (cacheStatus == value) return;
                cacheStatus = value;
                StatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class DynamoGraphModelModifiedEventArgs : EventArgs
    {
        public DynamoGraphModelModifiedEventArgs(IEnumerable<DynamoGraphNode> addedNodes, IEnumerable<DynamoGraphNode> removedNodes)
        {
            AddedNodes = addedNodes;
            RemovedNodes = removedNodes;
        }
        public IEnumerable<DynamoGraphNode> AddedNodes { get; }
        public IEnumerable<DynamoGraphNode> RemovedNodes { get; }
    }

    public class DynamoGraphModel
    {
        /// <summary>The graph's nodes by node id.</summary>
        public Dictionary<Guid, DynamoGraphNode> GraphNodes { get; } = new Dictionary<Guid, DynamoGraphNode>();
        public event EventHandler<DynamoGraphModelModifiedEventArgs> GraphModelModified;
        /// <summary>Nodes upstream of an output.</summary>
        public HashSet<DynamoGraphNode> BeforeOutputNodes { get; } = new HashSet<DynamoGraphNode>();
        /// <summary>Nodes before an output, not after an input, affected by the host, whose downstream nodes all reach a Remember node.</summary>
        public HashSet<DynamoGraphNode> BeforeOutputButNotAfterInput_HostAffectedNodes_AllDownStreamsConnectedToRememberNode { get; } = new HashSet<DynamoGraphNode>();
    }

    /// <summary>The workspace as the graph model sees it: its connectors and their changes.</summary>
    public interface IWorkspaceModel
    {
        IEnumerable<ConnectorModel> Connectors { get; }
        event Action<ConnectorModel> ConnectorAdded;
        event Action<ConnectorModel> ConnectorDeleted;
    }
}

namespace GenerativeDesign.Dynamo.Interfaces.Dispatcher
{
    /// <summary>Runs an action on the UI thread.</summary>
    public interface IThreadDispatcher
    {
        void Execute(Action action);
    }
}

namespace GenerativeDesign.Dynamo
{
    /// <summary>The node that keeps the value it is given across runs of a study (one input, one output).</summary>
    public class Remember : NodeModel
    {
        public Remember()
        {
            Name = "Remember";
            InPorts.Add(new PortModel { Owner = this });
            OutPorts.Add(new PortModel { Owner = this });
        }
    }
}
