// Stand-in for the engine's members that graph overlays use (the visualization library, 117): the view
// models of nodes, connectors and the workspace (Dynamo.ViewModels, Dynamo.Core.NotificationObject), the
// workspace view, custom node workspaces, node size and change notification, ports' connectors and indices,
// and the model's commands that create a node and connect ports.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;

namespace Dynamo.Core
{
    public class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
    }
}

namespace Dynamo.Graph.Nodes
{
    public enum PortType { Input, Output }

    public partial class NodeModel : INotifyPropertyChanged
    {
        private double width = 100, height = 100;
        public event PropertyChangedEventHandler PropertyChanged;
        public double Width { get { return width; } set { width = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Position")); } }
        public double Height { get { return height; } set { height = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Position")); } }
        /// <summary>The connectors at all of the node's ports.</summary>
        public IEnumerable<ConnectorModel> AllConnectors { get { return InPorts.Concat(OutPorts).SelectMany(p => p.Connectors).Distinct(); } }
    }

    public partial class PortModel
    {
        public List<ConnectorModel> Connectors { get; } = new List<ConnectorModel>();
        /// <summary>The port's place among its node's inputs or outputs.</summary>
        public int Index { get { return Owner == null ? -1 : Owner.InPorts.Contains(this) ? Owner.InPorts.IndexOf(this) : Owner.OutPorts.IndexOf(this); } }
    }
}

namespace Dynamo.Graph.Connectors
{
    public partial class ConnectorModel
    {
        public Guid GUID { get; set; } = Guid.NewGuid();
    }
}

namespace Dynamo.Graph.Workspaces
{
    public class CustomNodeWorkspaceModel : WorkspaceModel { }
}

namespace Dynamo.Models
{
    public partial class DynamoModel
    {
        private PortModel connectionStart;

        /// <summary>Adds the node to the current workspace at the given place.</summary>
        public class CreateNodeCommand : RecordableCommand
        {
            public CreateNodeCommand(NodeModel node, double x, double y, bool defaultPosition, bool transformCoordinates)
            {
                Node = node;
                X = x;
                Y = y;
            }
            public NodeModel Node { get; }
            public double X { get; }
            public double Y { get; }
            protected override void ExecuteCore(DynamoModel dynamoModel) { dynamoModel.CurrentWorkspace.AddNode(Node); }
        }

        /// <summary>Begin picks a port, End connects the picked port to this one (output to input).</summary>
        public class MakeConnectionCommand : RecordableCommand
        {
            public enum Mode { Begin, End, Cancel }

            public MakeConnectionCommand(Guid nodeId, int portIndex, PortType portType, Mode mode)
            {
                NodeId = nodeId;
                PortIndex = portIndex;
                Type = portType;
                ConnectionMode = mode;
            }
            public Guid NodeId { get; }
            public int PortIndex { get; }
            public PortType Type { get; }
            public Mode ConnectionMode { get; }

            protected override void ExecuteCore(DynamoModel dynamoModel)
            {
                if (ConnectionMode == Mode.Cancel) { dynamoModel.connectionStart = null; return; }
                NodeModel node = dynamoModel.CurrentWorkspace.Nodes.FirstOrDefault(n => n.GUID == NodeId);
                List<PortModel> ports = node == null ? null : Type == PortType.Input ? node.InPorts : node.OutPorts;
                PortModel port = ports != null && PortIndex >= 0 && PortIndex < ports.Count ? ports[PortIndex] : null;
                if (ConnectionMode == Mode.Begin) { dynamoModel.connectionStart = port; return; }
                PortModel start = dynamoModel.connectionStart;
                dynamoModel.connectionStart = null;
                if (start == null || port == null || start == port) return;
                PortModel output = Type == PortType.Input ? start : port, input = Type == PortType.Input ? port : start;
                var connector = new ConnectorModel { Start = output, End = input };
                output.Connected.Add(input);
                input.Connected.Add(output);
                output.Connectors.Add(connector);
                input.Connectors.Add(connector);
                dynamoModel.CurrentWorkspace.Connectors.Add(connector);
            }
        }
    }
}

namespace Dynamo.ViewModels
{
    public class NodeViewModel : Dynamo.Core.NotificationObject
    {
        private double top, left;
        public NodeViewModel(NodeModel node) { NodeLogic = node; }
        public NodeModel NodeLogic { get; }
        public NodeModel NodeModel { get { return NodeLogic; } }
        public bool IsFrozen { get { return NodeLogic.IsFrozen; } }
        public double Top { get { return top; } set { top = value; RaisePropertyChanged(nameof(Top)); } }
        public double Left { get { return left; } set { left = value; RaisePropertyChanged(nameof(Left)); } }
    }

    /// <summary>A connector on the canvas: the four points of its Bezier curve.</summary>
    public class ConnectorViewModel : Dynamo.Core.NotificationObject
    {
        private System.Windows.Point p0, p1, p2, p3;
        public ConnectorViewModel(ConnectorModel connector) { ConnectorModel = connector; }
        public ConnectorModel ConnectorModel { get; }
        public bool IsFrozen { get { return ConnectorModel.Start?.Owner?.IsFrozen == true || ConnectorModel.End?.Owner?.IsFrozen == true; } }
        public double ZIndex { get; set; } = 1;
        public System.Windows.Point CurvePoint0 { get { return p0; } set { p0 = value; RaisePropertyChanged(nameof(CurvePoint0)); } }
        public System.Windows.Point CurvePoint1 { get { return p1; } set { p1 = value; RaisePropertyChanged(nameof(CurvePoint1)); } }
        public System.Windows.Point CurvePoint2 { get { return p2; } set { p2 = value; RaisePropertyChanged(nameof(CurvePoint2)); } }
        public System.Windows.Point CurvePoint3 { get { return p3; } set { p3 = value; RaisePropertyChanged(nameof(CurvePoint3)); } }
    }

    public partial class WorkspaceViewModel
    {
        private double zoom = 1;
        public WorkspaceViewModel(WorkspaceModel model) { Model = model; }
        public WorkspaceModel Model { get; }
        /// <summary>What the canvas shows: the collections of nodes, connectors, notes and overlays.</summary>
        // Kept as object: a field of a WPF type would make this class unloadable where WPF is missing (Mono).
        private object workspaceElements;
        public System.Windows.Data.CompositeCollection WorkspaceElements
        {
            get { return (System.Windows.Data.CompositeCollection)(workspaceElements ?? (workspaceElements = new System.Windows.Data.CompositeCollection())); }
        }
        public ObservableCollection<NodeViewModel> Nodes { get; } = new ObservableCollection<NodeViewModel>();
        public ObservableCollection<ConnectorViewModel> Connectors { get; } = new ObservableCollection<ConnectorViewModel>();
        public event EventHandler ZoomChanged;
        public double Zoom { get { return zoom; } set { zoom = value; ZoomChanged?.Invoke(this, EventArgs.Empty); } }
    }

    public partial class DynamoViewModel
    {
        public WorkspaceViewModel CurrentSpaceViewModel { get; set; }
    }
}

namespace Dynamo.Views
{
    /// <summary>The canvas of a workspace.</summary>
    public class WorkspaceView : System.Windows.Controls.UserControl { }
}

namespace Dynamo.Utilities
{
    public static class CollectionExtensions
    {
        /// <summary>Removes the items that match, from a collection that has no RemoveAll of its own.</summary>
        public static void RemoveAll<T>(this ICollection<T> collection, Func<T, bool> predicate)
        {
            foreach (T item in collection.Where(predicate).ToList()) collection.Remove(item);
        }
    }
}
