/*
 * Builds render geometry for one node by scheduling an asynchronous render-package update on the
 * Dynamo scheduler when constructed, and lets readers block until that update ends. The
 * constructor calls RequestVisualUpdateAsync. If the task cannot be initialized, the event is set
 * at once and the empty placeholder geometry stays. Otherwise NodeRenderPackagesUpdated or the
 * Discarded handler sets the event. Geometry, RenderPackageCache and HasGeometry each wait on that
 * event before reading the shared fields.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Dynamo.Engine;
using Dynamo.Graph.Nodes;
using Dynamo.Models;
using Dynamo.Scheduler;
using Dynamo.Visualization;

namespace DynamoPlayerExtension.Host.Visualization
{
    internal class GeometryHolder
    {
        private GeometryData data;
        private RenderPackageCache renderPackageCache;
        private NodeModel nodeModel;

        /// <summary>
        /// Starts unsignaled; being manual-reset, once set it stays set, so every later wait
        /// returns immediately.
        /// </summary>
        ManualResetEvent done = new ManualResetEvent(false);

        public GeometryData Geometry
        {
            get
            {
                // Blocks the calling thread until the task completes, is discarded, or was never
                // scheduled.
                Done.WaitOne();
                return data;
            }
        }

        public RenderPackageCache RenderPackageCache
        {
            get
            {
                Done.WaitOne();
                return renderPackageCache;
            }
        }

        public ManualResetEvent Done { get => done;  }

        /// <summary>
        ///     Has any geometry for this node
        /// </summary>
        public bool HasGeometry
        {
            get
            {
                Done.WaitOne();
                return hasGeometry;
            }
            private set => hasGeometry = value;
        }

        private bool hasGeometry;

        public GeometryHolder(DynamoModel model, IRenderPackageFactory factory, NodeModel nodeModel)
        {
            // Placeholder keyed by the node GUID string, kept when no packages arrive.
            this.data = new GeometryData(nodeModel.GUID.ToString());
            this.nodeModel = nodeModel;
            if (!RequestVisualUpdateAsync(model.Scheduler, model.EngineController, factory, true))
            {
                done.Set();
            }
            
        }
        /// <summary>
        /// Called when UpdateRenderPackageAsyncTask task completes.
        /// </summary>
        /// <param name="asyncTask"></param>
        private void NodeRenderPackagesUpdated(AsyncTask asyncTask)
        {
            var task = asyncTask as UpdateRenderPackageAsyncTask;

            // With empty packages, data stays the placeholder and HasGeometry stays false, but
            // Done is still set.
            if (!task.RenderPackages.IsEmpty())
            {
                this.data = new GeometryData(nodeModel.GUID.ToString(), task.RenderPackages.Packages, true);
                this.renderPackageCache = task.RenderPackages;
                HasGeometry = true;
            }
            Done.Set();
        }
        private bool RequestVisualUpdateAsync(IScheduler scheduler, EngineController engine, IRenderPackageFactory factory,
            bool forceUpdate = false)
        {
            var taskParams = new UpdateRenderPackageParams
            {
                Node = nodeModel,
                RenderPackageFactory = factory,
                EngineController = engine,
                DrawableIdMap = this.GetDrawableIdMap(),
                PreviewIdentifierName = nodeModel.AstIdentifierForPreview.Name,
                ForceUpdate = forceUpdate
            };

            var task = new UpdateRenderPackageAsyncTask(scheduler);
            try
            {
                if (!task.Initialize(taskParams))
                    return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }

            // Handlers are attached before scheduling so that completion cannot happen unobserved.
            task.Completed += NodeRenderPackagesUpdated;
            // A discarded task never raises Completed, so without this the getters would wait
            // forever.
            task.Discarded += discardedTask => Done.Set();
            scheduler.ScheduleForExecution(task);
            return true;
        }

        private IEnumerable<KeyValuePair<Guid, string>> GetDrawableIdMap()
        {
            // Ports with no identifier are skipped, so the map can be smaller than OutPorts: three
            // ports, one without an identifier, give two entries.
            var pathGuidToIdMap = new Dictionary<Guid, string>();
            for (int i = 0; i < this.nodeModel.OutPorts.Count; i++)
            {
                var drawableId = this.GetDrawableId(i);
                if (!string.IsNullOrEmpty(drawableId))
                {
                    // This map gives mapping information for each port path contained in a NodeModel
                    var outPortKey = this.nodeModel.OutPorts[i].GUID;
                    pathGuidToIdMap[outPortKey] = drawableId;
                }
            }
            return pathGuidToIdMap;
        }
        private string GetDrawableId(int outPortIndex)
        {
            var identifierNode = this.nodeModel.GetAstIdentifierForOutputIndex(outPortIndex);
            // A port without an AST identifier yields null, which the caller filters out.
            return identifierNode?.Value;
        }
    }
}
