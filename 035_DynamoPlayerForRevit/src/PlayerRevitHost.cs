/*
 * Runs Dynamo graph requests from the player inside Revit, driven by Revit's idle event. On each
 * idle, PlayerHostDynamoRevit refreshes its Dynamo model references, drops finished or unrunnable
 * items and calls ExecuteNextRevitPlayerItem. That method runs the first queued item directly, or
 * raises DynamoStartOrRestartEvent when the model is not started, must be shut down, or belongs to
 * another document. The external event later calls PrepareRevitDynamoModelForExecution, which
 * starts Dynamo against the active document and records it in DynamoModelRevitDocument. View
 * activation, document closing and save-as events push the current document name to the player,
 * and ExecuteNode performs interactive selection for input nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Dynamo.Applications;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Logging;
using Dynamo.Models;
using Dynamo.Nodes;
using Dynamo.ViewModels;
using DynamoPlayer;
using DynamoPlayerExtension.Host;
using DynamoPlayerExtension.Host.NodeHandlers;
using System.IO;
using CoreNodeModels;

namespace DynamoPlayerForRevit
{
    /// <summary>
    /// Describes event used when we need to restart / start the Dynamo application 
    /// </summary>
    class DynamoStartOrRestartEvent : IExternalEventHandler
    {
        private readonly ExternalEvent _exEvent;
        private readonly PlayerServer _server;
        /// <summary>
        /// Whether the next Dynamo start shows its UI; Raise sets it and Execute clears it
        /// afterwards.
        /// </summary>
        private bool _showUI;
        /// <summary>
        /// Serialises Execute so the flag is read and cleared within a single locked section.
        /// </summary>
        private readonly object _opLock = new object();
        public DynamoStartOrRestartEvent(PlayerServer server)
        {
            _server = server;
            // Registering this handler means Raise only queues it; Revit calls Execute later in a
            // context where the API can be used.
            _exEvent = ExternalEvent.Create(this);
        }

        public void Raise(bool showUI)
        {
            _showUI = showUI;
            _exEvent.Raise();
        }

        public string GetName()
        {
            return "${HostApp} RevitPlayer DynamoStartOrRestartEvent";
        }

        /// <summary>
        /// Does nothing if the server's host client is not a PlayerHostDynamoRevit, but still
        /// clears the flag.
        /// </summary>
        public void Execute(UIApplication uiApp)
        {
            lock (_opLock)
            {
                var host = _server.HostClient as PlayerHostDynamoRevit;
                host?.PrepareRevitDynamoModelForExecution(_showUI);
                _showUI = false;
            }
        }
    }

    /// <summary>
    /// Host logic driven by revit idling events
    /// </summary>
    class PlayerHostDynamoRevit: PlayerHostDynamo
    {
        #region private members

        private readonly UIControlledApplication uiControlledApp = null;
        /// <summary>
        /// Replaced with the idle event's sender on every idle, so later calls use the current
        /// application object.
        /// </summary>
        private UIApplication uiApp = null;
        private DynamoStartOrRestartEvent DynamoStartOrRestartEvent { get; set; }
        /// <summary>
        /// Document that was active when the model was last prepared; null forces
        /// DocumentContextRequiresModelRestart to report a restart.
        /// </summary>
        private Document DynamoModelRevitDocument { get; set; }
        #endregion

        #region public functions

        /// <summary>
        /// The Dynamo model and view model are not set here; UpdateDynamoModel assigns them on each
        /// idle.
        /// </summary>
        public PlayerHostDynamoRevit(UIControlledApplication uiControlledApplication,
            UIApplication uiApplication,
            PlayerServer server)
            : base(server, null, null, null)
        {
            uiControlledApp = uiControlledApplication;
            this.uiApp = uiApplication;
            this.DynamoStartOrRestartEvent = new DynamoStartOrRestartEvent(server);

            // Without a controlled application no Revit events are hooked, so the idle loop that
            // executes items never runs.
            if (uiControlledApp == null)
            {
                LogMessage.Error("No Revit UiControoledApp on startup PlayerHost");
                return;
            }

            uiControlledApp.Idling += OnRevitIdle;
            uiControlledApp.ViewActivated += OnRevitViewActivated;
            uiControlledApp.ControlledApplication.DocumentClosing += OnRevitDocumentClosing;
            uiControlledApp.ControlledApplication.DocumentSavedAs += OnRevitDocumentSaved;

        }
        /// <summary>
        /// Executes nothing itself; it only wakes the player process, and does nothing when there
        /// is none.
        /// </summary>
        protected override void RaiseExecutionEvent()
        {
            //since execution logic is driven by Revit idle events, no further operation are required.
            if (PlayerServer.AppProcess != null)
            {
                PlayerServer.AppProcess.WakeUpHost();
            }
        }
    
        /// <summary>
        /// Finds the input node whose GUID matches case-insensitively and runs its interactive
        /// selection. For ElementSelection&lt;Element&gt; nodes the picked elements also become
        /// Revit's selection, skipping nulls, so three results with one null select two ids. Other
        /// selection nodes recognised by SelectionBaseNodeHandler only get Select called. The loop
        /// stops at the first match, and no match does nothing.
        /// </summary>
        protected override void ExecuteNode(HomeWorkspaceModel workspace, string nodeGUID)
        {
            foreach (var node in workspace.Nodes)
            {
                if (!node.IsInputNode || !node.IsSetAsInput)
                {
                    continue;
                }

                if (!node.GUID.ToString().Equals(nodeGUID, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Currently the model only supports sending elements back to revit.
                if (node is ElementSelection<Element> selectionBase)
                {
                    // A failing Select is logged, and whatever results the node holds are still
                    // used.
                    try
                    {
                        selectionBase.Select(null);
                    }
                    catch (Exception)
                    {
                        LogMessage.Error("Error during node interactive selection ndoe : " + nodeGUID);
                    }

                    var selection = selectionBase.SelectionResults;
                    // No results leaves Revit's current selection unchanged.
                    if (selection == null)
                    {
                        break;
                    }

                    ICollection<ElementId> ids = new List<ElementId>();
                    foreach (var element in selection)
                    {
                        if (element != null)
                        {
                            ids.Add(element.Id);
                        }
                    }
                    uiApp.ActiveUIDocument.Selection.SetElementIds(ids);
                    return;
                }

                var gghostSelectioNodeModel = SelectionBaseNodeHandler.Cast(node);
                if (gghostSelectioNodeModel != null)
                {
                    try
                    {
                        gghostSelectioNodeModel.Select(null);
                    }
                    catch (Exception)
                    {
                        LogMessage.Error("Error during node interactive selection ndoe : " + nodeGUID);
                    }
                }

                break;
            }
        }

        #endregion

        #region private functions
        /// <summary>
        /// Forgetting the document makes the next item restart the model; a running player is sent
        /// an empty document name.
        /// </summary>
        private void OnRevitDocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            if (DynamoModelRevitDocument != null && DynamoModelRevitDocument.Equals(e.Document))
            {
                DynamoModelRevitDocument = null;
            }

            if (PlayerServer.AppProcess != null && PlayerServer.AppProcess.State == PlayerAppProcess.AppState.Running)
            {
                SendDocumentName("");
            }
        }

        /// <summary>
        /// Sends the file name part of the new path, so "C:\\p\\a.rvt" becomes "a.rvt".
        /// </summary>
        private void OnRevitDocumentSaved(object sender, DocumentSavedAsEventArgs e)
        {
            var document = e.Document;
            string fullPath = document.PathName;
            string fileName = Path.GetFileName(fullPath);
            SendDocumentName(fileName);
        }

        /// <summary>
        /// Acts only while the player runs. Switching views inside the same document sends nothing,
        /// and a document with no path is reported as "unsaved".
        /// </summary>
        private void OnRevitViewActivated(object sender, ViewActivatedEventArgs e)
        {
            if (PlayerServer.AppProcess == null || PlayerServer.AppProcess.State != PlayerAppProcess.AppState.Running)
            {
                return;
            }
            string docName = "";
            var currView = e.CurrentActiveView;
            if (currView != null)
            {
                var sendEvent = true;
                var prevView = e.PreviousActiveView;
                if (prevView != null&& prevView.Document.Equals(currView.Document))
                {
                    sendEvent = false;
                }

                if (sendEvent)
                {
                    string fullPath = currView.Document.PathName;
                    docName = Path.GetFileName(fullPath);
                    if (string.IsNullOrEmpty(docName))
                    {
                        docName = "unsaved";
                    }

                    SendDocumentName(docName);
                }
            }
        }

        /// <summary>
        /// Reached through the external event. Records the active document and starts Dynamo
        /// through a DynamoRevit command, then wakes the player even if the command failed. With no
        /// active document nothing starts and the record stays null, so the next item raises the
        /// event again.
        /// </summary>
        public void PrepareRevitDynamoModelForExecution(bool showUI)
        {
            DynamoModelRevitDocument = uiApp.ActiveUIDocument == null ? null : uiApp.ActiveUIDocument.Document;
            if (DynamoModelRevitDocument == null)
            {
                return;
            }

            var dynRevitCmdData = new DynamoRevitCommandData();
            dynRevitCmdData.Application = uiApp;
            // Asks DynamoRevit to shut down any existing model, so the new one is tied to the
            // current document.
            dynRevitCmdData.JournalData = new Dictionary<string, string> { { "dynModelShutDown", "true" } };
            if(showUI)
            {
                dynRevitCmdData.JournalData.Add("dynShowUI", "true");
            }
            else
            {
                dynRevitCmdData.JournalData.Add("dynShowUI", "false");
            }

            DynamoRevit dynamoRevit = new DynamoRevit();
            var result = dynamoRevit.ExecuteCommand(dynRevitCmdData);
            if (result != Result.Succeeded)
            {
                LogMessage.Error("Dynamo command execution failed");
            }

            RaiseExecutionEvent();
        }

        /// <summary>
        /// A blank dependency path skips loading; a failed load is only logged, and execution goes
        /// on.
        /// </summary>
        protected override void LoadDependencies(PlayerItemDescriptor item)
        {
            if(string.IsNullOrWhiteSpace(item.DependencyPath))
            {
                return;
            }
            if (!RevitPlayerUtils.LoadDependencies(DynamoModel, item.DependencyPath))
            {
                LogMessage.Error("Load dependencies failed");
            }
        }
        /// <summary>
        /// Handles only the first queued item, under a lock on PlayerItems. ExecutePlayerItemFast
        /// gets the first chance. Otherwise a UI-less model runs the item unless the document
        /// changed or the item asks for shutdown, in which case the event is raised. A model that
        /// is not started always raises the event, and a UI model runs the item whatever the
        /// document. Raising does not remove the item here.
        /// </summary>
        public void ExecuteNextRevitPlayerItem()
        {
            if (!HasPlayerItemsWaiting())
            {
                return;
            }

            lock (PlayerItems)
            {
                if (PlayerItems.Count > 0)
                {
                    var item = PlayerItems.First();
                    if (ExecutePlayerItemFast(item))
                    {
                        return;
                    }

                    DynamoModel.DynamoModelState modelState = getDynamoModelState();
                    var shutDownModel = item.Status == PlayerItemDescriptor.ProcessingStatus.ShutdownModel;
                    switch (modelState)
                    {
                        case DynamoModel.DynamoModelState.StartedUIless:
                            if (DocumentContextRequiresModelRestart() || shutDownModel)
                            {
                                // shutDownModel doubles as the showUI flag, so an item with
                                // ShutdownModel status restarts Dynamo with its UI shown.
                                DynamoStartOrRestartEvent.Raise(shutDownModel);
                            }
                            else
                            {
                                ExecutePlayerItem(item);
                            }
                            break;
                        case DynamoModel.DynamoModelState.NotStarted:
                            DynamoStartOrRestartEvent.Raise(shutDownModel);
                            break;
                        case DynamoModel.DynamoModelState.StartedUI:
                            ExecutePlayerItem(item);
                            break;
                        default:
                            LogMessage.Error("Unknown dynamo model state ");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Read from DynamoRevit on each idle so a model rebuilt by the start event is picked up.
        /// </summary>
        private void UpdateDynamoModel()
        {
            DynamoModel = DynamoRevit.RevitDynamoModel;
            DynamoViewModel = DynamoRevit.RevitDynamoViewModel;
        }
        
        /// <summary>
        /// Handler for Revit idle event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRevitIdle(object sender, IdlingEventArgs e)
        {
            UpdateDynamoModel();

            uiApp = sender as UIApplication;
            if (!HasAnyPlayerItems())
            {
                return;
            }
            
            // Wakes the player on every idle while any item exists, even when the model is busy.
            RaiseExecutionEvent();

            // While the model is busy the queue is left untouched until a later idle.
            if (DynamoModelWorkflows.IsDynamoModelBusy(DynamoModel))
            {
                return;
            }

            // Finished items are cleared only once the model is idle; without an active document,
            // waiting items are dropped too.
            RemovePlayerItemInProgress();
            if (uiApp.ActiveUIDocument == null ||
                uiApp.ActiveUIDocument.Document == null)
            {
                RemovePlayerItemWaiting();
            }

            ExecuteNextRevitPlayerItem();
        }

        /// <summary>
        /// True when no document is recorded, Revit has no active document, or the two differ.
        /// </summary>
        private bool DocumentContextRequiresModelRestart()
        {
            if (DynamoModelRevitDocument == null ||
                uiApp.ActiveUIDocument == null ||
                uiApp.ActiveUIDocument.Document == null ||
                !DynamoModelRevitDocument.Equals(uiApp.ActiveUIDocument.Document) )
            {
                return true;
            }
            return false;
        }


        #endregion
    }
}
