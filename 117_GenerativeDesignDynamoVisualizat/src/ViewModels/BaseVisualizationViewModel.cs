/*
 * Keeps a list of overlay view models in step with a Dynamo workspace. There is one item for each
 * node that has a cache status and one for each connector, each built on Dynamo's own node or
 * connector view model and tinted by a NodeStatus. The list is static and sits inside a
 * CollectionContainer in the workspace's WorkspaceElements, and a template dictionary is merged
 * into each WorkspaceView so the items render. After a first pass over existing nodes and
 * connectors, connector events, graph model changes and per-node StatusChanged events add, remove
 * or restatus items, with list changes sent through the thread dispatcher. Dispose detaches those
 * handlers and empties the list.
 */
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Utilities;
using Dynamo.ViewModels;
using Dynamo.Views;
using GenerativeDesign.Dynamo.GraphModel.DynamoGraphModel;
using GenerativeDesign.Dynamo.GraphModel.Enums;
using GenerativeDesign.Dynamo.Interfaces.Dispatcher;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace GenerativeDesign.Dynamo.Visualization.ViewModels
{
    public class BaseVisualizationViewModel : IDisposable
    {
        // Fields
        private static ObservableCollection<IVisualizationViewModel> viewModels;

        /// <summary>
        /// Shared by all instances together with viewModels; its presence in a workspace's
        /// WorkspaceElements is what marks that workspace as already set up.
        /// </summary>
        private static CollectionContainer viewModelCollection;
        private readonly IWorkspaceModel workspaceModel;
        private readonly IThreadDispatcher dispatcher;
        private readonly DynamoViewModel dynamoViewModel;
        private readonly Window dynamoWindow;
        private readonly DynamoGraphModel graphModel;

        // Methods
        public BaseVisualizationViewModel(IWorkspaceModel currentWorkspaceModel, WorkspaceViewModel workspaceViewModel, DynamoViewModel dynamoViewModel, Window dynamoWindow, DynamoGraphModel graphModel, IThreadDispatcher dispatcher)
        {
            this.workspaceModel = currentWorkspaceModel;
            this.dynamoViewModel = dynamoViewModel;
            this.dynamoWindow = dynamoWindow;
            this.graphModel = graphModel;
            this.dispatcher = dispatcher ?? throw new ArgumentNullException("dispatcher");

            // InitializeWorkspaceElement must run before InitializeGraphVisualization, because the
            // first pass looks items up in, and adds them to, the list it prepares.
            this.SubscribeToWorkspaceEvents();
            this.AddDataTemplate();
            InitializeWorkspaceElement(workspaceViewModel);
            this.InitializeGraphVisualization();
        }

        public static void InitializeWorkspaceElement(WorkspaceViewModel workspaceViewModel)
        {
            // Clearing first drops overlays left by an earlier instance, even when the existing
            // container is reused below.
            if ((viewModels != null) && (viewModels.Count != 0))
            {
                viewModels.Clear();
            }
            if (workspaceViewModel.Model is CustomNodeWorkspaceModel)
            {
                return;
            }
            // When the current container is already in this workspace, the cleared list is reused
            // and no second container is added.
            if (IsWorkspaceElementInitialization(workspaceViewModel))
            {
                return;
            }
            viewModels = new ObservableCollection<IVisualizationViewModel>();
            viewModelCollection = new CollectionContainer
            {
                Collection = viewModels
            };
            // As a single CollectionContainer entry, the list shows up in the workspace, and later
            // adds to viewModels appear without touching WorkspaceElements again.
            workspaceViewModel.WorkspaceElements.Add(viewModelCollection);
        }

        public static bool IsWorkspaceElementInitialization(WorkspaceViewModel workspaceViewModel)
        {
            // True only when the current static container is among this workspace's elements; a
            // container made for another workspace, or none yet, gives false.
            return workspaceViewModel.WorkspaceElements.IndexOf(viewModelCollection) != -1;
        }

        private void AddDataTemplate()
        {
            var assemblyDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The template file is looked for beside this assembly on disk.
            var templateSource = new Uri(System.IO.Path.Combine(assemblyDir, "VisualizationDataTemplate.xaml"));
            var resourceDictionary = new ResourceDictionary
            {
                Source = templateSource
            };
            foreach (var workspaceView in FindVisualChildren<WorkspaceView>(this.dynamoWindow))
            {
                // Uri compares by value, so a view that already merged this file, for example from
                // an earlier instance, is skipped rather than given a second copy.
                if (!workspaceView.Resources.MergedDictionaries.Where(resource => resource.Source == templateSource).Any())
                {
                    workspaceView.Resources.MergedDictionaries.Add(resourceDictionary);
                }
            }
        }

        private void InitializeGraphVisualization()
        {
            foreach (var node in graphModel.GraphNodes.Values)
            {
                // Nodes with Empty status get no overlay here, but the StatusChanged subscription
                // lets one be created once their status changes.
                this.OnNodeAdded(node.Value, node.CacheStatus);
                node.StatusChanged += new EventHandler(this.OnGraphNodeStatusChanged);
            }
            foreach (var connector in workspaceModel.Connectors)
            {
                // Each existing connector gets an overlay tinted by ColorConnector from its two
                // end nodes' statuses.
                OnConnectorAdded(connector);
            }
        }

        private void SubscribeToWorkspaceEvents()
        {
            workspaceModel.ConnectorAdded += OnConnectorAdded;
            workspaceModel.ConnectorDeleted += OnConnectorDeleted;
            graphModel.GraphModelModified += OnNodesCollectionChanged;
        }

        private void OnNodesCollectionChanged(object sender, DynamoGraphModelModifiedEventArgs e)
        {
            foreach (var node in e.AddedNodes)
            {
                // Subscribing before the overlay is made means a later status change can still
                // create the overlay if OnNodeAdded skips it.
                node.StatusChanged += OnGraphNodeStatusChanged;

                {
                    OnNodeAdded(node.Value, node.CacheStatus);
                }
            }
            foreach (var node in e.RemovedNodes)
            {
                node.StatusChanged -= OnGraphNodeStatusChanged;
                // Unsubscribing keeps a removed node from still reaching OnGraphNodeStatusChanged.
                OnNodeRemoved(node.Value);
            }
        }

        /// <summary>
        /// Listen for changes in the model's status.
        /// Create or Update the view when that happens.
        /// </summary>
        private void OnGraphNodeStatusChanged(object sender, System.EventArgs e)
        {
            var graphNode = sender as DynamoGraphNode;
            // Overlays are matched by GUID string, which node and connector overlays both expose.
            var viewModel = viewModels.Where(x => x.GUID == graphNode.Value.GUID.ToString()).FirstOrDefault();

            if (viewModel is null)
            {
                // This path creates the overlay whatever the status, including Empty, unlike
                // OnNodeAdded.
                CreateNodeViewViewMode(graphNode.Value, graphNode.CacheStatus);
            }
            else
            {
                viewModel.Status = graphNode.CacheStatus;

                // Outgoing connectors are recoloured because ColorConnector reads the start node's
                // status; ToList takes a snapshot of them first.
                foreach (var connector in graphNode.Value.OutPorts.SelectMany((PortModel x) => x.Connectors).ToList<ConnectorModel>())
                {
                    var connectorViewModel = viewModels.Where(x => x.GUID == connector.GUID.ToString()).FirstOrDefault();
                    if (connectorViewModel is null)
                    {
                        // A missing connector overlay is created with its current colour, and the
                        // remaining connectors are still recoloured in this pass.
                        OnConnectorAdded(connector);
                        continue;
                    }
                    connectorViewModel.Status = ColorConnector(connector);
                }
            }
        }

        private void CreateNodeViewViewMode(NodeModel value, NodeStatus cacheStatus)
        {
            NodeViewModel nodeViewModel = NodeViewModelFromNodeModel(value);
            // Null when the node has no view model in the current space, or no DynamoViewModel was
            // given; then no overlay is made.
            if (nodeViewModel == null)
            {
                return;
            }
            var exampleViewViewModel = new ExampleViewViewModel(nodeViewModel, cacheStatus);
            // The add goes through the dispatcher, like the other list adds and removes in this
            // class.
            this.dispatcher.Execute(() =>
            {
                viewModels.Add(exampleViewViewModel);
            });
        }

        #region OnEventMethods

        private void OnNodeAdded(NodeModel obj, NodeStatus status)
        {
            if (status == NodeStatus.Empty)
            {
                return;
            }
            CreateNodeViewViewMode(obj, status);
        }

        private void OnConnectorAdded(ConnectorModel obj)
        {
            // Connectors that already have an overlay are skipped, so the first pass and
            // status-change recolouring don't duplicate one.
            if (viewModels.Where(x => x.GUID == obj.GUID.ToString()).Any())
            {
                return;
            }

            var connectorViewModel = ConnectorViewModelFromModel(obj);
            if (connectorViewModel == null)
            {
                return;
            }

            var status = ColorConnector(obj);

            var visuaInstanceViewModel = new ExampleConnectorViewModel(connectorViewModel, dynamoViewModel, status);
            this.dispatcher.Execute(() =>
            {
                viewModels.Add(visuaInstanceViewModel);
            });
        }

        private void OnNodeRemoved(NodeModel obj)
        {
            // If no overlay matches, Remove gets null and the list is left unchanged.
            this.dispatcher.Execute(() => viewModels.Remove(viewModels.Where(x => x.GUID == obj.GUID.ToString()).FirstOrDefault()));
        }

        private void OnConnectorDeleted(ConnectorModel obj)
        {
            this.dispatcher.Execute(() => viewModels.Remove(viewModels.Where(x => x.GUID == obj.GUID.ToString()).FirstOrDefault()));
        }

        #endregion OnEventMethods

        #region Helper methods

        /// <summary>
        /// Attempt to find the view that corresponds
        /// to the requested model.
        /// </summary>
        /// <returns></returns>
        private ConnectorViewModel ConnectorViewModelFromModel(ConnectorModel obj)
        {
            // Searches only the current space's connectors, so a connector from another workspace
            // yields null.
            return dynamoViewModel?.CurrentSpaceViewModel?.Connectors.Where(x => obj.GUID == x.ConnectorModel.GUID).FirstOrDefault();
        }

        /// <summary>
        /// Attempt to find the view that corresponds
        /// to the requested model.
        /// </summary>
        /// <returns></returns>
        private NodeViewModel NodeViewModelFromNodeModel(NodeModel obj)
        {
            return dynamoViewModel?.CurrentSpaceViewModel?.Nodes.Where(x => obj.GUID == x.NodeModel.GUID).FirstOrDefault();
        }

        private static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // Depth-first walk: each match is yielded before its descendants, and the walk
                // still descends into matches, so nested WorkspaceViews are found too; a null root
                // yields nothing.
                for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// A connector's status comes from its end nodes' entries in GraphNodes. For example, a
        /// BeforeOutput start with an end outside BeforeOutputNodes whose status is CacheInSession
        /// gives CacheInSession. A CacheInSession start with a NoJudgement end gives NoJudgement. A
        /// NoCache start, or an end missing from GraphNodes, gives NoJudgement. Any other pair
        /// takes the start's status.
        /// </summary>
        private NodeStatus ColorConnector(ConnectorModel connector)
        {
            this.graphModel.GraphNodes.TryGetValue(connector.Start.Owner.GUID, out var startNode);
            this.graphModel.GraphNodes.TryGetValue(connector.End.Owner.GUID, out var endNode);
            // TryGetValue leaves a missing node null, which lands here.
            if (startNode == null || endNode == null)
            {
                return NodeStatus.NoJudgement;
            }
            if (startNode.CacheStatus == NodeStatus.NoCache)
            {
                return NodeStatus.NoJudgement;
            }
            if (startNode.CacheStatus == NodeStatus.CacheInSession && endNode.CacheStatus == NodeStatus.NoJudgement)
            {
                return endNode.CacheStatus;
            }
            if (startNode.CacheStatus == NodeStatus.BeforeOutput && (
                    this.graphModel.BeforeOutputButNotAfterInput_HostAffectedNodes_AllDownStreamsConnectedToRememberNode.Contains(
                        endNode) || !this.graphModel.BeforeOutputNodes.Contains(endNode)))
            {
                return endNode.CacheStatus;
            }
            return startNode.CacheStatus;
        }

        public void Dispose()
        {
            // Detaches the three handlers attached in SubscribeToWorkspaceEvents.
            workspaceModel.ConnectorAdded -= OnConnectorAdded;
            workspaceModel.ConnectorDeleted -= OnConnectorDeleted;
            graphModel.GraphModelModified -= OnNodesCollectionChanged;

            this.dispatcher.Execute(() =>
            {
                // Emptying the shared list also clears the overlays from the workspace, since the
                // container still holds this list.
                viewModels.RemoveAll(x => true);
            });

            UnSubNodeHandlers();
        }

        private void UnSubNodeHandlers()
        {
            // Only nodes still in GraphNodes are reached; removed ones were already unsubscribed
            // in OnNodesCollectionChanged.
            foreach (var node in this.graphModel.GraphNodes.Values)
            {
                node.StatusChanged -= OnGraphNodeStatusChanged;
            }
        }

        #endregion Helper methods
    }
}
