using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Models;
using Dynamo.ViewModels;

namespace GenerativeDesign.Dynamo.Visualization.ViewModels
{
    /// <summary>
    /// Marker placed at the connector's midpoint; it can insert a Remember node between the two
    /// connected nodes.
    /// </summary>
    public class MarkerViewModel : global::Dynamo.Core.NotificationObject
    {
        private ConnectorViewModel ViewModel { get; set; }
        private DynamoViewModel DynamoViewModel { get; set; }

        private Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// The point, in workspace space where this marker should be placed.
        /// </summary>
        public Point MidtPoint { get; private set; }

        /// <summary>
        /// Side length used to offset MidtPoint so the marker is centred on the curve.
        /// </summary>
        public double MarkerSize { get; private set; } = 30;

        public MarkerViewModel(ConnectorViewModel connectorViewModel, DynamoViewModel dynamoViewModel)
        {
            ViewModel = connectorViewModel;
            DynamoViewModel = dynamoViewModel;
            // Captures the dispatcher of the creating thread, so construct this on the UI thread
            // that owns the model.
            Dispatcher = Dispatcher.CurrentDispatcher;

            MidtPoint = ConnectorMidtPoint();
            ViewModel.PropertyChanged += OnConnectorViewModelPropertyChanged;
        }

        private void OnConnectorViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matches CurvePoint0 to CurvePoint3 by substring; any other property leaves the
            // marker where it is.
            if (!e.PropertyName.Contains("CurvePoint"))
            {
                return;
            }

            MidtPoint = ConnectorMidtPoint();
            RaisePropertyChanged(nameof(MidtPoint));
        }

        /// <summary>
        /// Evaluates the cubic Bezier at t=0.5, weights 1/8, 3/8, 3/8, 1/8; points
        /// (0,0),(0,0),(100,0),(100,0) give x=50, then minus 15 gives 35.
        /// </summary>
        private Point ConnectorMidtPoint()
        {
            // Bezier curve mid point is by convention the curves point at t=0.5
            const double t = 0.5;

            // x axis position
            var x = ((1 - t) * (1 - t) * (1 - t) * ViewModel.CurvePoint0.X) +
                (3 * (1 - t) * (1 - t) * t * ViewModel.CurvePoint1.X) +
                (3 * (1 - t) * t * t * ViewModel.CurvePoint2.X) +
                (t * t * t * ViewModel.CurvePoint3.X) -
                MarkerSize / 2; // to center marker

            // y axis position
            var y = ((1 - t) * (1 - t) * (1 - t) * ViewModel.CurvePoint0.Y) +
                (3 * (1 - t) * (1 - t) * t * ViewModel.CurvePoint1.Y) +
                (3 * (1 - t) * t * t * ViewModel.CurvePoint2.Y) +
                (t * t * t * ViewModel.CurvePoint3.Y) -
                MarkerSize / 2; // to center marker

            return new Point(x, y);
        }

        /// <summary>
        /// Runs all required Dynamo commands to place a remember node at the given point
        /// to the end of the connector given.
        /// </summary>
        internal void PlaceRememberNode()
        {
            // Nodes are read before the dispatch so the wiring targets the connector as it is now.
            var startNode = ViewModel.ConnectorModel.Start.Owner;
            var endNode = ViewModel.ConnectorModel.End.Owner;
            var dynamoModel = DynamoViewModel.Model;

            Dispatcher.Invoke(() =>
            {
                var remember = new Remember();

                // For midpoint placement, we use the +-midpoint/2 to allow for top-left placement
                var x = MidtPoint.X - (remember.Width / 2);
                // Subtracting half the node size puts the node's top-left corner so the node is
                // centred on MidtPoint.
                var y = MidtPoint.Y - remember.Height / 2;

                dynamoModel.ExecuteCommand(new DynamoModel.CreateNodeCommand(remember, x, y, false, false));
                WireNewNode(dynamoModel, startNode, endNode, remember);
            });
        }


        private static void WireNewNode(
            DynamoModel dynamoModel,
            NodeModel startNode,
            NodeModel endNode,
            NodeModel rememberNodeModel)
        {
            // Each distinct port pair becomes a wire through the Remember node's single input and
            // output port 0.
            var (startIndices, endIndices) = GetPortIndex(startNode, endNode);

            // Wire up start node to input of remember node.
            foreach (var startIndex in startIndices)
            {
                // Begin on the output then End on the input forms one connection; the two commands
                // must stay paired in this order.
                dynamoModel.ExecuteCommand(
                    new DynamoModel.MakeConnectionCommand(
                        startNode.GUID,
                        startIndex,
                        PortType.Output,
                        DynamoModel.MakeConnectionCommand.Mode.Begin));

                dynamoModel.ExecuteCommand(
                        new DynamoModel.MakeConnectionCommand(
                            rememberNodeModel.GUID,
                            0,
                            PortType.Input,
                            DynamoModel.MakeConnectionCommand.Mode.End));
            }

            // Wire up end node to output of remember node
            foreach (var endIndex in endIndices)
            {
                // The Remember output may fan out to several end ports; output ports allow more
                // than one connection.
                dynamoModel.ExecuteCommand(
                    new DynamoModel.MakeConnectionCommand(
                        rememberNodeModel.GUID,
                        0,
                        PortType.Output,
                        DynamoModel.MakeConnectionCommand.Mode.Begin));

                dynamoModel.ExecuteCommand(
                    new DynamoModel.MakeConnectionCommand(
                        endNode.GUID,
                        endIndex,
                        PortType.Input,
                        DynamoModel.MakeConnectionCommand.Mode.End));
            }
        }

        /// <summary>
        /// Helper method to fetch all indices that the start and end node
        /// are connected at.
        /// </summary>
        /// <param name="startNode">A node connected to the endNode</param>
        /// <param name="endNode">A node connected to the startNode</param>
        private static (System.Collections.Generic.List<int> startNodeIndex, System.Collections.Generic.List<int> endNodeIndex) GetPortIndex(
           NodeModel startNode, NodeModel endNode)
        {
            // Get all connectors from start node to end node, there can be more than one even if this is rare
            var connectorModels = startNode.AllConnectors
                .Where(c => c.End.Owner.GUID == endNode.GUID);

            var startIndices = connectorModels
                .Select(c => c.Start.Index)
                .Distinct()
                .ToList();

            var endIndices = connectorModels
                .Select(c => c.End.Index)
                .Distinct()
                .ToList();

            return (startIndices, endIndices);
        }
    }
}
