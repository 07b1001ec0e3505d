/*
 * Abstract Revit external application that owns the PlayerServer and handles the player commands.
 * OnStartup creates the server around the process from GetPlayerAppProcess and takes the
 * controlled application from DynamoRevitApp; derived classes call it first and then bind commands
 * to CanExecute and Executed. On its first run, Executed starts the server with a
 * PlayerHostDynamoRevit host and a UI-less Dynamo model, and it asks the derived class to launch
 * the player through StartPlayListApp whenever the process is NotStarted. OnRevitIdle then
 * requeries command state once the process is NotStarted again, and OnRevitClosed terminates a
 * live process.
 */
using System;
using System.IO;
using System.Windows.Input;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using DynamoPlayer;
using Dynamo.Applications;
using Dynamo.Models;

namespace DynamoPlayerForRevit
{
    public abstract class RevitPlayerApplication : IExternalApplication
    {

        protected PlayerServer _playerServer;
        /// <summary>
        /// Set after a launch; cleared by the first idle that sees the process NotStarted, so each
        /// launch gives at most one requery.
        /// </summary>
        private bool triggerPlayerButtonUpdate = false;
        /// <summary>
        /// Taken from DynamoRevitApp in OnStartup, not from the argument passed to OnStartup.
        /// </summary>
        protected UIControlledApplication uiControlledApp = null;
        
        #region private functions
        /// <summary>
        /// derived class needs to implement the application start
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="commandId"></param>
        
        protected abstract void StartPlayListApp(string docName, RevitCommandId commandId);
        #endregion

        public abstract Result OnShutdown(UIControlledApplication uiApp);

        #region private functions

        protected abstract PlayerAppProcess GetPlayerAppProcess();
        
        protected void OnRevitIdle(object sender, IdlingEventArgs e)
        {
            // InvalidateRequerySuggested makes WPF ask CanExecute again, so the command button
            // follows the process state.
            if (triggerPlayerButtonUpdate)
            {
                if (_playerServer.AppProcess != null && _playerServer.AppProcess.State == PlayerAppProcess.AppState.NotStarted)
                {
                    //update command button state show it is not active
                    CommandManager.InvalidateRequerySuggested();
                    triggerPlayerButtonUpdate = false;
                }
            }
        }
        
        /// <summary>
        /// Returns bool specifying if the server has been started by this call (or false if already running)
        /// </summary>
        protected bool InitServer(object sender,
                            PlayerServer.Owner startedBy = PlayerServer.Owner.Unknown)
        {

            // The host is created only on the first start, from the sender as UIApplication. A
            // stopped server whose host already exists is logged and restarted with that host.
            if (!_playerServer.IsRunning)
            {
                if (_playerServer.HostClient == null)
                {
                    var uiApp = sender as UIApplication;
                    _playerServer.HostClient = new PlayerHostDynamoRevit(this.uiControlledApp, uiApp, _playerServer);
                }
                else
                {
                    DynamoPlayer.Logger.reportError("Server should be running if host is initialized");
                }
                _playerServer.Start(startedBy);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Handler for the player command execution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Executed(object sender, ExecutedEventArgs e)
        {
            // The Dynamo model is started only when this call started the server, that is, on the
            // first command use.
            if (InitServer(sender))
            {
                StartDynamoModelFirstTime(sender as UIApplication);
            }

            if (_playerServer.AppProcess == null || _playerServer.HostClient == null)
            {
                DynamoPlayer.Logger.reportError("null app process or Revit client on startup");
                return;
            }

            // A running player is not launched again. An active document whose PathName is empty
            // is reported as "unsaved".
            if (_playerServer.AppProcess.State == PlayerAppProcess.AppState.NotStarted)
            {
                var docName = Path.GetFileName(e.ActiveDocument.PathName);
                if (String.IsNullOrEmpty(docName))
                {
                    docName = "unsaved";
                }

                StartPlayListApp(docName, e.CommandId);
                triggerPlayerButtonUpdate = true;
            }
        }

        /// <summary>
        /// Can execute 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CanExecute(object sender, CanExecuteEventArgs e)
        {
            // Disabled when there is no active document.
            if (e.ActiveDocument == null)
            {
                e.CanExecute = false;
                return;
            }

            // Enabled before anything is set up, while the process is NotStarted, or while items
            // wait; otherwise disabled.
            if (_playerServer.AppProcess == null
                || _playerServer.HostClient == null
                || _playerServer.AppProcess.State == PlayerAppProcess.AppState.NotStarted
                || _playerServer.HostClient.HasPlayerItemsWaiting())
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// While we are waiting for the playlist to be started we will also prepare the dynamo model
        /// that we need to execute the playlist contents. 
        /// </summary>
        /// <param name="uiApp"></param>
        protected virtual void StartDynamoModelFirstTime(UIApplication uiApp)
        {
            // A null model counts as NotStarted; it is started hidden, and its state is checked
            // again afterwards.
            var state = DynamoRevit.RevitDynamoModel == null ? DynamoModel.DynamoModelState.NotStarted : DynamoRevit.RevitDynamoModel.State;
            if (state == DynamoModel.DynamoModelState.NotStarted)
            {
                var dynRevitCmdData = new DynamoRevitCommandData();
                dynRevitCmdData.Application = uiApp;
                dynRevitCmdData.JournalData = new Dictionary<string, string> { { "dynShowUI", "false" } };
                DynamoRevit dynamoRevit = new DynamoRevit();
                var result = dynamoRevit.ExecuteCommand(dynRevitCmdData);
                if (result != Result.Succeeded)
                {
                    DynamoPlayer.Logger.reportError("failed to start dynamo model on startup");
                    return;
                }
            }

            if (DynamoRevit.RevitDynamoModel == null || DynamoRevit.RevitDynamoModel.State == DynamoModel.DynamoModelState.NotStarted)
            {
                DynamoPlayer.Logger.reportError("model not properly started at startup");
                return;
            }
        }
        #endregion

        #region protected functions
        protected void OnRevitClosed(object sender, ApplicationClosingEventArgs closingArgs)
        {
            // Any state other than NotStarted leads to Terminate being called.
            if (_playerServer.AppProcess != null && _playerServer.AppProcess.State != PlayerAppProcess.AppState.NotStarted)
            {
                _playerServer.AppProcess.Terminate();
            }
        }
        #endregion

        #region public functions
        /// <summary>
        /// Derived overrides must call this first, because it creates _playerServer and sets
        /// uiControlledApp.
        /// </summary>
        public virtual Result OnStartup(UIControlledApplication uiApp)
        {
            _playerServer = new PlayerServer(GetPlayerAppProcess());
            uiControlledApp = DynamoRevitApp.UIControlledApplication;
            return Result.Succeeded;
        }
        #endregion
    }
}
