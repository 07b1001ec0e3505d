using System.ComponentModel;
using System.Windows;
using Dynamo.Core;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Models;
using Dynamo.ViewModels;
using GenerativeDesign.Dynamo.GraphModel.Enums;

namespace GenerativeDesign.Dynamo.Visualization.ViewModels
{
    /// <summary>
    /// Overlay for one Dynamo connector that mirrors its four Bezier control points and frozen
    /// state, and owns a marker only while the end node reports an execution error.
    /// </summary>
    public class ExampleConnectorViewModel : NotificationObject, IVisualizationViewModel
    {
        private readonly ConnectorViewModel connectorViewModel;
        private MarkerViewModel markerViewModel;
        private Point _curvePoint0;
        private Point _curvePoint1;
        private Point _curvePoint2;
        private Point _curvePoint3;

        private NodeStatus status;

        /// <summary>
        /// The viewmodel responsible for the marker, shown where a connection has been made
        /// </summary>
        public MarkerViewModel MarkerViewModel
        {
            get
            {
                return markerViewModel;
            }
            private set
            {
                markerViewModel = value;
                RaisePropertyChanged(nameof(MarkerViewModel));
            }
        }

        /// <summary>
        /// The start point of the curve of the connector
        /// </summary>
        public Point CurvePoint0
        {
            get
            {
                return _curvePoint0;
            }

            set
            {
                _curvePoint0 = value;
                RaisePropertyChanged(nameof(CurvePoint0));
            }
        }

        /// <summary>
        /// The second point of the curve of the connector
        /// </summary>
        public Point CurvePoint1
        {
            get
            {
                return _curvePoint1;
            }

            set
            {
                _curvePoint1 = value;
                RaisePropertyChanged(nameof(CurvePoint1));
            }
        }

        /// <summary>
        /// The third point of the curve of the connector
        /// </summary>
        public Point CurvePoint2
        {
            get
            {
                return _curvePoint2;
            }

            set
            {
                _curvePoint2 = value;
                RaisePropertyChanged(nameof(CurvePoint2));
            }
        }

        /// <summary>
        /// The forth and last point of the curve of the connector
        /// </summary>
        public Point CurvePoint3
        {
            get
            {
                return _curvePoint3;
            }

            set
            {
                _curvePoint3 = value;
                RaisePropertyChanged(nameof(CurvePoint3));
            }
        }

        /// <summary>
        /// Shows whether this connector should be frozen, meaning
        /// it does not update when the graph is updated.
        /// </summary>
        public bool Frozen => connectorViewModel.IsFrozen;

        private DynamoViewModel DynamoViewModel { get; }

        /// <summary>
        /// The status of the end node of this connector.
        /// </summary>
        public NodeStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;

                // A marker is created once on entering ExecutionError; repeated ExecutionError
                // sets keep the existing marker and its subscription.
                if (value == NodeStatus.ExecutionError && MarkerViewModel == null)
                {
                    MarkerViewModel = new MarkerViewModel(connectorViewModel, DynamoViewModel);
                    RaisePropertyChanged(nameof(MarkerViewModel));
                }

                // Any status other than ExecutionError, such as Active, Warning or Queued,
                // clears an existing marker.
                if (value != NodeStatus.ExecutionError && MarkerViewModel != null)
                {
                    MarkerViewModel = null;
                    RaisePropertyChanged(nameof(MarkerViewModel));
                }

                RaisePropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        /// The zindex of this viewmodel, determining the layer
        /// of the visualization connector.
        /// </summary>
        public double ZIndex { get => connectorViewModel.ZIndex; set { } }

        /// <summary>
        /// The unique identifier of this visualizations connector viewmodel
        /// </summary>
        public string GUID => connectorViewModel.ConnectorModel.GUID.ToString();

        public ExampleConnectorViewModel(ConnectorViewModel connectorViewModel,
            DynamoViewModel dynamoViewModel, NodeStatus status)
        {
            this.connectorViewModel = connectorViewModel;
            DynamoViewModel = dynamoViewModel;
            // Subscribed before copying the points so later curve changes keep the overlay in
            // step; the handler holds this overlay alive as long as the connector lives.
            this.connectorViewModel.PropertyChanged += OnConnectorViewModelPropertyChanged;
            CurvePoint0 = connectorViewModel.CurvePoint0;
            CurvePoint1 = connectorViewModel.CurvePoint1;
            CurvePoint2 = connectorViewModel.CurvePoint2;
            CurvePoint3 = connectorViewModel.CurvePoint3;
            // Set last because the setter may build a MarkerViewModel, which reads the connector's
            // curve points.
            Status = status;
        }

        private void OnConnectorViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Literal names must match the property names raised by ConnectorViewModel, or
                // updates are silently dropped.
                case "CurvePoint0":
                    CurvePoint0 = connectorViewModel.CurvePoint0;
                    break;
                case "CurvePoint1":
                    CurvePoint1 = connectorViewModel.CurvePoint1;
                    break;
                case "CurvePoint2":
                    CurvePoint2 = connectorViewModel.CurvePoint2;
                    break;
                case "CurvePoint3":
                    CurvePoint3 = connectorViewModel.CurvePoint3;
                    break;
                // Frozen has no backing field, so only a change notification is needed.
                case "IsFrozen":
                    RaisePropertyChanged(nameof(Frozen));
                    break;
            }
        }
    }
}
