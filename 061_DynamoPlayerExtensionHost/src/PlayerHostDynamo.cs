/*
 * PlayerHostDynamo drives a queue of player items against a Dynamo model, where only the head of
 * the shared, locked PlayerItems list is ever worked on. CanSchedulePlayerItem decides whether a
 * new item may join, and gives "busy", "closehost" or "reviewinputs" when it may not.
 * ExecutePlayerItemFast or ExecutePlayerItem then opens the graph, applies inputs, may start a
 * run, and moves the item's Status to a matching completed value. On a later cycle
 * RemovePlayerItemInProgress turns that completed head item into a result with
 * ComputePlayerItemExecutionResult, sends it as JSON to the client and removes it.
 * RemovePlayerItemWaiting cancels a head item still waiting to load, and subclasses supply
 * RaiseExecutionEvent, ExecuteNode and LoadDependencies.
 */
using DynamoPlayer;
using System.Linq;
using System.Collections.Generic;
using Dynamo.Graph.Workspaces;
using Dynamo.ViewModels;
using Dynamo.Models;
using Dynamo.Controls;
using Dynamo.Logging;
using DynamoPlayerExtension.Host.NodeHandlers;
using Newtonsoft.Json;


namespace DynamoPlayerExtension.Host
{
    /// <summary>
    /// Base PlayerHost class for Dynamo specific connections
    /// </summary>
    public class PlayerHostDynamo : PlayerHost
    {

        private DynamoModel _dynamoModel = null;

        /// <summary>
        /// Model Instance connected to the player host
        /// </summary>
        protected DynamoModel DynamoModel 
        { 
            get { return _dynamoModel; } 
            set {
                // Delegate state is reset before the new model is stored, on every assignment,
                // including null or the same instance, so state built for a previous model is not
                // carried over.
                DynamoModelDelegates.ResetState();
                _dynamoModel = value;
            } 
        }

        /// <summary>
        /// ViewModel Instance connected to the player host
        /// </summary>
        protected DynamoViewModel DynamoViewModel { get; set; } = null;

        /// <summary>
        /// Watch3d View associated to the player host
        /// </summary>
        protected Watch3DView Watch3dView { get; set; }

        /// <summary>
        /// Default host instance
        /// </summary>
        /// <param name="server">Player server connectd to the host</param>
        /// <param name="dynamoViewModel">ViewModel instance connected to the host</param>
        /// <param name="dynamoModel">Model instance connected to the host</param>
        public PlayerHostDynamo(PlayerServer server, DynamoViewModel dynamoViewModel, DynamoModel dynamoModel, Watch3DView watch3DView = null) : base(server)
        {
            this.DynamoViewModel = dynamoViewModel;
            // Assigned through the property so that DynamoModelDelegates state is also reset when
            // a host is built.
            this.DynamoModel = dynamoModel;
            this.Watch3dView = watch3DView;
        }

        /// <summary>
        /// Maps the model to a state for callers to compare: a null model gives NotStarted, a model
        /// in test mode always gives StartedUIless whatever its own State is, and any other model
        /// gives its own State.
        /// </summary>
        public DynamoModel.DynamoModelState getDynamoModelState()
        {
            if (DynamoModel == null)
            {
                return DynamoModel.DynamoModelState.NotStarted;
            }
            if (DynamoModel.IsTestMode)
            {
                return DynamoModel.DynamoModelState.StartedUIless;
            }
            return DynamoModel.State;
        }

        /// <summary>
        /// Returns true to accept the item, and otherwise returns false with rejectionResult set.
        /// The busy check comes before every other check, so a busy model rejects any item.
        /// </summary>
        public override bool CanSchedulePlayerItem(PlayerItemDescriptor newItem, ref string rejectionResult)
        {
            if (DynamoModelWorkflows.IsDynamoModelBusy(DynamoModel))
            {
                rejectionResult = "busy";
                return false;
            }
            // Completly free
            if (DynamoModel == null)
            {
                return true;
            }

            var dynModelState = getDynamoModelState();

            // While the UI is running, DbModeOnly items whose status needs a graph load are
            // refused with "closehost". Other DbModeOnly statuses, such as LoadEdit, go on to the
            // checks below.
            if (newItem.DbModeOnly && dynModelState == DynamoModel.DynamoModelState.StartedUI)
            {
                if (newItem.Status == PlayerItemDescriptor.ProcessingStatus.Load ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.LoadComputeNodeInfo ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.LoadExecuteNode ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.LoadClean ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.LoadAddTrustedPath ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.LoadIsTrusted)
                {
                    rejectionResult = "closehost";
                    return false;
                }
            }

            // With no model started, nothing can conflict, so any item is accepted.
            if (dynModelState == DynamoModel.DynamoModelState.NotStarted)
            {
                return true;
            }

            // Dynamo Model in use
            bool nodeMismatch = false;
            bool acceptable = true;
            // Only a running UI is inspected further, so a UI-less model reaches the end with
            // acceptable still true.
            if (dynModelState == DynamoModel.DynamoModelState.StartedUI)
            {
                // When the current workspace is not a HomeWorkspaceModel, doc is null and the item
                // is accepted.
                var doc = DynamoModel.CurrentWorkspace as HomeWorkspaceModel;
                if (doc != null)
                {
                    // A workspace with running disabled is reported as busy.
                    if (!doc.RunSettings.RunEnabled)
                    {
                        acceptable = false;
                    }
                    else
                    {
                        
                        // Inputs are checked only for the same file, compared without case, and
                        // only when NodeDetails is given. For example, if the details list node
                        // ids A and B but the open workspace holds only A, the loop stops at B and
                        // the result is "reviewinputs". A different path is accepted without this
                        // check.
                        if (doc.FileName.Equals(newItem.Path, System.StringComparison.OrdinalIgnoreCase) && // Same Path
                            !string.IsNullOrEmpty(newItem.NodeDetails)) // Prescription for input nodes
                        {
                            try
                            {
                                var nodes = JsonConvert.DeserializeObject<List<PlayerItemNode>>(newItem.NodeDetails);
                                foreach (var itemNode in nodes)
                                {
                                    if (doc.Nodes.FirstOrDefault(currentNode => itemNode.Id.Equals(currentNode.GUID.ToString(), System.StringComparison.OrdinalIgnoreCase)) == null)
                                    {
                                        acceptable = false; // Node Id mismatch
                                        nodeMismatch = true;
                                        break;
                                    }
                                }
                            }
                            catch (System.Exception exp)
                            {
                                // A NodeDetails string that cannot be parsed is only logged, and
                                // the item stays acceptable.
                                Dynamo.Logging.LogMessage.Error("Exception parsing NodeDetails: " + exp.Message);
                            }
                        }
                    }
                }
            }

            if (!acceptable)
            {
                rejectionResult = "busy";
                // A node mismatch always goes with acceptable being false, so "reviewinputs"
                // replaces "busy" for that case.
                if (nodeMismatch)
                {
                    rejectionResult = "reviewinputs";
                }
            }
            return acceptable;
        }
        
        /// <summary>
        /// Finishes the head item only once ExecutePlayerItem or ExecutePlayerItemFast has moved it
        /// to one of the statuses below. A head item in any other status is left alone.
        /// </summary>
        protected void RemovePlayerItemInProgress()
        {
            lock (PlayerItems)
            {
                if (PlayerItems.Count > 0)
                {
                    var item = PlayerItems.First();

                    if (item.Status == PlayerItemDescriptor.ProcessingStatus.LoadComputeSuccess ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.ErrorTrusted ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadEditCompleted ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadComputeNodeInfoCompleted ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadExecuteNodeCompleted ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadCleanCompleted ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadAddTrustedPathCompleted ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadPathIsTrustedCompleted)
                    {

                        // If the connection is down or the model is still running, the item stays
                        // at the head and another execution cycle is requested, so the result is
                        // collected later.
                        if (!CheckConnection() || DynamoModelWorkflows.IsDynamoModelBusy(DynamoModel))
                        {
                            RaiseExecutionEvent(); // Wait for the next cycle
                            return;
                        }

                        var dictInProgress = new Dictionary<string, string>
                        {
                            { "id", item.Id },
                            { "path", item.Path }
                        };

                        // The result is computed only while the model is idle and under the lock,
                        // so a run started by ExecutePlayerItem has finished before its state is
                        // read.
                        var player_result = ComputePlayerItemExecutionResult(item);
                        dictInProgress["result"] = player_result.Result;
                        dictInProgress["resultdetails"] = player_result.ResultDetails;
                        dictInProgress["backgroundgeometry"] = player_result.BackgroundGeometry;
                        dictInProgress["backgroundimage"] = player_result.BackgroundImage;
                        dictInProgress["resultgraph"] = player_result.ResultGraph;

                        // The client receives the keys id, path, result, resultdetails,
                        // backgroundgeometry, backgroundimage and resultgraph.
                        string json = JsonConvert.SerializeObject(dictInProgress);
                        PlayerServer.RespondToClient(json);

                        // Remove the completed
                        PlayerItems.RemoveAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the client result from the item's Status. The graph is attached first, when
        /// IncludeGraphInResult is set and the item was not blocked by trust. The switch then sets
        /// Result and, for some statuses, ResultDetails or background preview data.
        /// </summary>
        protected PlayerItemExecutionResult ComputePlayerItemExecutionResult(PlayerItemDescriptor item)
        {
            PlayerItemExecutionResult player_result = new PlayerItemExecutionResult();
            if (item.IncludeGraphInResult && item.Status != PlayerItemDescriptor.ProcessingStatus.ErrorTrusted)
            {
                // Set the graph output
                if (DynamoModelDelegates.GetGraphFromWorkspace(DynamoModel.CurrentWorkspace as HomeWorkspaceModel, item.Path, item.FileContents, out var graph))
                {
                    player_result.ResultGraph = graph;
                }
                else
                {
                    // When getting the graph fails, it is only logged and ResultGraph keeps its
                    // default.
                    LogMessage.Error("Failed to set graph in result for Player item : " + item.Path);
                }

            }

            switch (item.Status)
            {
                case PlayerItemDescriptor.ProcessingStatus.ErrorTrusted: // Can't load the file due to trust
                    player_result.Result = "untrusted";
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadComputeSuccess: // Try to run graph and wait for result
                    // The return value is not checked, so ResultDetails takes whatever the out
                    // argument holds.
                    DynamoModelDelegates.GetDataFromWorkspace(DynamoModel.CurrentWorkspace as HomeWorkspaceModel,true, out var details);
                    player_result.ResultDetails = details;

                    // Background preview data is set only when requested and when the workflow
                    // reports success.
                    if (item.GetBackgroundPreview)
                    {
                        if(DynamoModelWorkflows.GetBackgroundPreviewGeometryAndThumbnail(DynamoModel, Watch3dView, item.Path, item.FileContents, out var geometry, out var image))
                        {
                            player_result.BackgroundGeometry = geometry;
                            player_result.BackgroundImage = image;
                        }
                    }

                    // "success" needs both a computed state and GraphStatus.Success. Any other
                    // state gives "errors", including InputsNeeded, the case in which
                    // ExecutePlayerItem did not start a run, as does a failed computation.
                    if (DynamoModelDelegates.ComputeGraphState(DynamoModel.CurrentWorkspace as HomeWorkspaceModel, item.IgnoreInputs, out var state))
                    {
                        if(state == GraphStatus.Success)
                        {
                            player_result.Result = "success";
                        }
                        else
                        {
                            player_result.Result = "errors";
                        }
                    }
                    else
                    {
                        player_result.Result = "errors";
                        
                    }
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadEditCompleted: // Wait until operation is completed
                    player_result.Result = "editcompleted";
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadComputeNodeInfoCompleted: // Wait until operation is completed
                    DynamoModelDelegates.GetDataFromWorkspace(DynamoModel.CurrentWorkspace as HomeWorkspaceModel, true, out var info);
                    player_result.ResultDetails = info;
                    player_result.Result = "nodeinfocompleted";
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadExecuteNodeCompleted: // Wait until operation is completed
                    // ExecuteNode runs the node here, when the result is built, and not when the
                    // item is executed. The base hook does nothing, and the node's data is then
                    // turned into a string with its roles.
                    ExecuteNode(DynamoModel.CurrentWorkspace as HomeWorkspaceModel, item.NodeToExecuteId);
                    player_result.ResultDetails = BasicNodesHandlers.StringifyNodesWithRoles(DynamoModel.CurrentWorkspace as HomeWorkspaceModel, item.NodeToExecuteId, true);
                    player_result.Result = "nodeexecuted";
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadCleanCompleted: // Clean operation is completed
                    player_result.Result = "cleanok";
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadAddTrustedPathCompleted: // Add trusted path completed
                    // The trusted location is only added at this point, when the result is built,
                    // and the preferences are saved only when the addition succeeds.
                    player_result.Result = DynamoModel.PreferenceSettings.AddTrustedLocation(item.Path) ? "addtrustedpathok" : "addtrustedpathfailed";

                    //if the result was successfully obtained save the changes in the preferences
                    if(player_result.Result == "addtrustedpathok")
                    {
                        DynamoModel.PreferenceSettings.Save(DynamoModel.PathManager.PreferenceFilePath);
                    }

                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadPathIsTrustedCompleted: // Path trust status checked
                    // With trust warnings disabled, every path is reported as trusted. Otherwise
                    // item.Path itself is checked, whereas IsBlockedByTrust checks its directory.
                    if (DynamoModel.PreferenceSettings.DisableTrustWarnings)
                    {
                        player_result.Result = "pathistrusted";
                    }
                    else
                    {
                        player_result.Result = DynamoModel.PreferenceSettings.IsTrustedLocation(item.Path) ? "pathistrusted" : "pathisnottrusted";
                    }
                    break;

                default:
                    // Any status not listed above, for example one still waiting to load, is
                    // reported as "errors".
                    player_result.Result = "errors";
                    break;
            }

            return player_result;
        }

        /// <summary>
        /// Hook that the LoadExecuteNodeCompleted result path calls with the id of the node to run.
        /// The base implementation does nothing.
        /// </summary>
        protected virtual void ExecuteNode(HomeWorkspaceModel workspace, string nodeGUID)
        {

        }

        /// <summary>
        /// Hook called by ExecutePlayerItem for every item that passes its state checks, before
        /// NodeDetails is rewritten and before any graph is opened.
        /// </summary>
        protected virtual void LoadDependencies(PlayerItemDescriptor item)
        {

        }

        /// <summary>
        /// An empty path is never blocked. Otherwise an item is blocked only when trust warnings
        /// are on and the directory holding the file is not a trusted location.
        /// </summary>
        private bool IsBlockedByTrust(PlayerItemDescriptor item)
        {
            if (string.IsNullOrEmpty(item.Path))
            {
                return false;
            }
            if (!DynamoModel.PreferenceSettings.DisableTrustWarnings && 
                !DynamoModel.PreferenceSettings.IsTrustedLocation(System.IO.Path.GetDirectoryName(item.Path)))
            {
                return true;

            }
            return false;
        }


        /// <summary>
        /// Handles LoadClean without the state checks of ExecutePlayerItem and returns true when it
        /// has handled the item, so the caller skips ExecutePlayerItem. Any other status returns
        /// false unchanged.
        /// </summary>
        protected bool ExecutePlayerItemFast(PlayerItemDescriptor item)
        {
            var dynModelState = getDynamoModelState();

            // Task that can run directly
            if (item.Status == PlayerItemDescriptor.ProcessingStatus.LoadClean)
            {
                // The workspace is cleared and delegate state reset only in UI-less mode. With the
                // UI running, the open graph is left alone, but the item is still marked
                // completed.
                if (DynamoModel != null && dynModelState == DynamoModel.DynamoModelState.StartedUIless)
                {
                    DynamoModel.ClearCurrentWorkspace();
                    DynamoModelDelegates.ResetState();
                }
                item.Status = PlayerItemDescriptor.ProcessingStatus.LoadCleanCompleted;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used for timeouts: a head item still in a status that has not yet moved forward is
        /// answered with "nulldoc" and dropped. Completed items, ErrorTrusted items and the
        /// LoadClean and trust statuses are left for RemovePlayerItemInProgress.
        /// </summary>
        protected void RemovePlayerItemWaiting()
        {
            lock (PlayerItems) // Check if an outstanding item can be cancelled.
            {
                if (PlayerItems.Count > 0)
                {
                    var item = PlayerItems.First();

                    // For timeout purposes
                    if (item.Status == PlayerItemDescriptor.ProcessingStatus.Load ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadEdit ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadComputeNodeInfo ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.LoadExecuteNode
                        )
                    {
                        var dictcancel = new Dictionary<string, string>
                        {
                            { "id", item.Id },
                            { "path", item.Path },
                            { "result", "nulldoc" }
                        };

                        string json4 = JsonConvert.SerializeObject(dictcancel);
                        PlayerServer.RespondToClient(json4);

                        // Remove it anyway
                        PlayerItems.RemoveAt(0);
                        LogMessage.Error("Player item waiting removed : " + item.Path);
                    }
                }
            }
        }

        /// <summary>
        /// Acts on one item and moves its Status to the completed value that
        /// RemovePlayerItemInProgress will later report. The early returns leave Status unchanged,
        /// so such an item is not finished by RemovePlayerItemInProgress, and only
        /// RemovePlayerItemWaiting can remove it if its status is one of the load statuses.
        /// </summary>
        protected void ExecutePlayerItem(PlayerItemDescriptor itemToExecute)
        { 
            var dynModelState = getDynamoModelState();

            if (DynamoModel == null || dynModelState == DynamoModel.DynamoModelState.NotStarted)
            {
                // Oops...
                LogMessage.Error("Missing Dynamo Model when executing Player item " + itemToExecute.Path);
                return;
            }

            // LoadEdit opens the graph in the UI, so it is refused without a running UI.
            if (dynModelState != DynamoModel.DynamoModelState.StartedUI && 
                itemToExecute.Status == PlayerItemDescriptor.ProcessingStatus.LoadEdit)
            {
                 
                // Oops...
                LogMessage.Error("Mismatch between Dynamo Model State and Player item action " + itemToExecute.Path);
                return; 
               
            }
            // Opening a graph in the UI goes through the view model, so a running UI without one
            // cannot be served.
            if (dynModelState == DynamoModel.DynamoModelState.StartedUI &&
                DynamoViewModel == null)
            {

                // Oops...
                LogMessage.Error("Mismatch between Dynamo Model State and Player item action " + itemToExecute.Path);
                return;
            }

            LoadDependencies(itemToExecute);

            // Set parameters First
            if (!string.IsNullOrEmpty(itemToExecute.NodeDetails))
            {
                try
                {
                    var nodes = JsonConvert.DeserializeObject<List<PlayerItemNode>>(itemToExecute.NodeDetails);

                    // Create Input Nodes for load operations
                    var onlyInputNodes = nodes.Where(item => item.Type != "unsupported").ToList();
                    onlyInputNodes.ForEach(xx => { xx.ChoiceList = null; xx.IssueInfos = null; });
                    itemToExecute.NodeDetails = JsonConvert.SerializeObject(onlyInputNodes);
                }
                catch (System.Exception exp)
                {
                    Dynamo.Logging.LogMessage.Error("Exception parsing NodeDetails: " + exp.Message);
                }
            }

            switch (itemToExecute.Status)
            {
                case PlayerItemDescriptor.ProcessingStatus.Load: // Check for file and run
                    // The trust check comes before any file is opened. ErrorTrusted is later
                    // reported to the client as "untrusted".
                    if (IsBlockedByTrust(itemToExecute))
                    {
                        itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.ErrorTrusted;
                        return;
                    }

                    if (dynModelState == DynamoModel.DynamoModelState.StartedUI)
                    {
                        // ForceReopen is passed only when opening without the UI.
                        DynamoModelWorkflows.OpenGraphUI(DynamoViewModel, itemToExecute.Path, itemToExecute.FileContents);
                    }
                    else
                    {
                        DynamoModelWorkflows.OpenGraph(DynamoModel, itemToExecute.Path, itemToExecute.FileContents, itemToExecute.ForceReopen);
                    }

                    DynamoModelDelegates.SetInputsToWorkspace(DynamoModel, itemToExecute.NodeDetails);

                    // Status is set before the run starts, because the run is not awaited.
                    // RemovePlayerItemInProgress waits until the model is no longer busy before
                    // reading the outcome.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.LoadComputeSuccess;
                   
                    // The run is skipped only when the state could be computed and is
                    // InputsNeeded. If the state cannot be computed, the run starts anyway.
                    if (!DynamoModelDelegates.ComputeGraphState(DynamoModel.CurrentWorkspace as HomeWorkspaceModel, itemToExecute.IgnoreInputs, out var state) ||
                        state != GraphStatus.InputsNeeded)
                    {
                        DynamoModelDelegates.RunWorkspace(DynamoModel.CurrentWorkspace as HomeWorkspaceModel); // Don't wait for the run.
                    }

                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadEdit: // Load file only for UI
                    // Editing makes no trust check and sets no inputs. It only opens the graph in
                    // the UI.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.LoadEditCompleted;
                    DynamoModelWorkflows.OpenGraphUI(DynamoViewModel, itemToExecute.Path, itemToExecute.FileContents);
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadComputeNodeInfo: // Try to compute and wait for node data as result
                    if (IsBlockedByTrust(itemToExecute))
                    {
                        itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.ErrorTrusted;
                        return;
                    }
                    // No run is started here. The node data is read from the workspace once the
                    // result is built.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.LoadComputeNodeInfoCompleted;

                    // Force opening the document again so it can be closed afterwards
                    if (dynModelState == DynamoModel.DynamoModelState.StartedUIless)
                    {
                        // Without the UI the graph is opened again, so that it can be closed
                        // afterwards. With the UI, the graph is opened in the current view.
                        DynamoModelWorkflows.OpenGraph(DynamoModel, itemToExecute.Path, itemToExecute.FileContents, itemToExecute.ForceReopen);
                    }
                    else
                    {
                        DynamoModelWorkflows.OpenGraphUI(DynamoViewModel, itemToExecute.Path, itemToExecute.FileContents); // just load the current document
                    }

                    DynamoModelDelegates.SetInputsToWorkspace(DynamoModel, itemToExecute.NodeDetails);

                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadExecuteNode: // Try execute a node and wait for return data
                    if (IsBlockedByTrust(itemToExecute))
                    {
                        itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.ErrorTrusted;
                        return;
                    }
                    // Inputs are not applied for this status. The node itself is run by
                    // ExecuteNode when the result is built.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.LoadExecuteNodeCompleted;

                    // Force opening the document again so it can be closed afterwards
                    if (dynModelState == DynamoModel.DynamoModelState.StartedUI)
                    {
                        DynamoModelWorkflows.OpenGraphUI(DynamoViewModel, itemToExecute.Path, itemToExecute.FileContents);
                    }
                    else
                    {
                        // This headless open is the only one that passes no ForceReopen argument.
                        DynamoModelWorkflows.OpenGraph(DynamoModel, itemToExecute.Path, itemToExecute.FileContents);
                    }
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadClean: // Clean the workspace
                    
                    // In the default host the fast path handles LoadClean first, so this case only
                    // marks completion and does not clear anything.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.LoadCleanCompleted;
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadAddTrustedPath: // Add trusted path
                    // The trusted path is added later, in ComputePlayerItemExecutionResult.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.LoadAddTrustedPathCompleted;
                    break;

                case PlayerItemDescriptor.ProcessingStatus.LoadIsTrusted: // Check path trust status
                    // The trust status is also read later, in ComputePlayerItemExecutionResult.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.LoadPathIsTrustedCompleted;
                    break;



                default:
                    // Other statuses are left unchanged. RemovePlayerItemWaiting may later cancel
                    // the item if it is still in a load status.
                    break;
            }
        }

    }
}
