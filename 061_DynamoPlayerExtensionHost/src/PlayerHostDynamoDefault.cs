using System;
using System.Linq;

using Dynamo.Graph;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Nodes.CustomNodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Logging;

using Dynamo.Models;

using Dynamo.ViewModels;

using DynamoPlayerExtension.Host.NodeHandlers;

using Newtonsoft.Json;
using DynamoPlayer;
using Dynamo.Utilities;
using Dynamo.Controls;
using Dynamo.Annotations;
using System.Windows.Threading;

namespace DynamoPlayerExtension.Host
{
    /// <summary>
    /// PlayerHost implementation running in background mode or run in a predefined dispatcher through Dynamo UI (Backgound Preview).
    /// </summary>
    public sealed class PlayerHostDynamoDefault : PlayerHostDynamo
    {
        private readonly Action executionEvent;
        private readonly Dispatcher executionThread;

        /// <summary>
        /// Creates the host instance for Dynamo
        /// </summary>
        /// <param name="server">Player server connected</param>
        /// <param name="dynamoViewModel">Dynamo ViewModel used for loading files in Dynamo UI</param>
        /// <param name="dynamoModel">Dynamo Model used for loading files in Background Preview</param>
        /// <param name="dispatcher">Dispatcher running on the main UI thread for background preview</param>
        /// <param name="watch3DView">Dynamo 3D view used for visualization of gemoetry in Background Preview</param>
        public PlayerHostDynamoDefault(PlayerServer server, DynamoViewModel dynamoViewModel, DynamoModel dynamoModel,
            Dispatcher dispatcher, Watch3DView watch3DView = null) : base(server, dynamoViewModel, dynamoModel, watch3DView)
        {
            this.executionEvent += OnExecute;
            this.executionThread = dispatcher;
            // A missing server or model is only logged, and construction still completes.
            if (server == null || dynamoModel == null)
            {
                LogMessage.Error("Invalid dynamo default host configuration");
            }
        }

        protected override void RaiseExecutionEvent()
        {
            // ApplicationIdle defers each pass until the UI thread is idle. With no dispatcher,
            // nothing is ever scheduled.
            this.executionThread?.BeginInvoke(DispatcherPriority.ApplicationIdle, executionEvent); // Send the command to the UI when idle
        }

        private void OnExecute()
        {
            // The head is finalized first, so a completed item is answered and removed before the
            // next one starts.
            RemovePlayerItemInProgress();
            
            ExecuteNextPlayerItem();
        }


        private void ExecuteNextPlayerItem()
        {
            lock (PlayerItems)
            {
                if (PlayerItems.Count > 0)
                {
                    var item = PlayerItems.First();
                    if (!ExecutePlayerItemFast(item)) // Independent internal actions that can be treated directly
                    {
                        ExecutePlayerItem(item);
                    }
                    // While the queue is non-empty, each pass schedules the next one, so items are
                    // polled until the queue empties. After that, passes resume only when
                    // RaiseExecutionEvent is called again.
                    RaiseExecutionEvent(); // Callback to occur
                }
            }
        }
    }
}
