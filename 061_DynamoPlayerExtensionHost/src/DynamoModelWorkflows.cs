/*
 * Chains DynamoModelDelegates calls into single-call workflows for a host: each opens a graph,
 * then reads inputs, geometry, a thumbnail, status or graph JSON, or writes inputs and runs. Each
 * later step runs only when the earlier one returned true, so the first failure decides the
 * result. Several workflows also accept JSON text when no path is given. Opening reuses the
 * current workspace when the same path or identical JSON is already loaded, so repeated calls on
 * one graph avoid reloading. A busy check on the model's scheduler and camera extraction from a
 * graph's view info support rendering thumbnails.
 */
using Dynamo.Controls;
using Dynamo.Graph.Workspaces;
using Dynamo.Logging;
using Dynamo.Models;
using Dynamo.ViewModels;
using Dynamo.Visualization;
using Dynamo.Wpf.ViewModels.Watch3D;
using DynamoUtilities;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace DynamoPlayerExtension.Host
{
    public class DynamoModelWorkflows
    {
        /// <summary>
        /// A null model or scheduler reports not busy; otherwise the model is busy exactly while
        /// the scheduler has pending tasks.
        /// </summary>
        public static Boolean IsDynamoModelBusy(DynamoModel dynamoModel)
        {
            // Validate engine controller
            if (dynamoModel == null || dynamoModel.Scheduler == null)
            {
                return false;
            }

            // Check if graph is running or querying nodes
            if (dynamoModel.Scheduler.HasPendingTasks)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens by path only, so an empty graphPath fails at DynamoModelDelegates.OpenGraph even
        /// when initialGraph is supplied.
        /// </summary>
        public static Boolean GetGraph(
                        DynamoModel dynamoModel,
                        string graphPath,
                        string initialGraph,
                        out string resultGraph
            )
        {
            resultGraph = "";
            bool status = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath);
            if (status)
            {
                // If the current workspace is not a HomeWorkspaceModel, the cast gives null and
                // GetGraphFromWorkspace returns false.
                status = DynamoModelDelegates.GetGraphFromWorkspace(dynamoModel.CurrentWorkspace as HomeWorkspaceModel, graphPath, initialGraph, out resultGraph);
            }
            return status;
        }


        public static Boolean GetInputsFromGraph(
                DynamoModel dynamoModel,
                string graphPath,
                out string inputs)
        {
            inputs = null;
            bool status = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath);
            if (status)
            {
                // Issue info is always requested here, so the returned node data includes it.
                status = DynamoModelDelegates.GetDataFromWorkspace(dynamoModel.CurrentWorkspace as HomeWorkspaceModel, true, out inputs);
            }

            return status;
        }

        public static bool GetBackgroundPreviewGeometry(
            DynamoModel dynamoModel,
            string graphPath, string graphContents,
            out string geometryList)
        {

            geometryList = null;

            bool status = OpenGraph(dynamoModel, graphPath, graphContents);

            if (status)
            {
                // The render package cache is discarded because no thumbnail is drawn in this
                // workflow.
                status = DynamoModelDelegates.GetGeometryFromVisibleNodes(dynamoModel, out geometryList, out RenderPackageCache renderPackageCache);
            }
            return status;
        }


        public static bool GetThumbnailFromGraph(
            DynamoModel dynamoModel,
            string graphPath, string graphContents,
            Watch3DView watch3dView,
            out string thumbnail)
        {

            thumbnail = null;

            // The thumbnail is rendered with the graph camera and the render cache of the visible nodes.
            bool status = OpenGraph(dynamoModel, graphPath, graphContents);

            if (status)
            {
                // The graph is opened again inside the called method, but that second open hits
                // the same-path or identical-JSON shortcut and returns true without reloading.
                status = GetBackgroundPreviewGeometryAndThumbnail(dynamoModel, watch3dView, graphPath, graphContents, out _, out thumbnail);
            }
            return status;
        }


        /// <summary>
        /// Collects visible-node geometry and renders a thumbnail from the same render package
        /// cache, so the image shows exactly the serialized geometry. When no camera is passed, the
        /// camera saved in the graph's view info is used.
        /// </summary>
        public static bool GetBackgroundPreviewGeometryAndThumbnail(
            DynamoModel dynamoModel,
            Watch3DView watch3dView,
            string graphPath, string graphContents,
            out string geometryList,
            out string thumbnail,
            CameraData cameraData = null)
        {

            geometryList = null;
            thumbnail = null;
            RenderPackageCache renderPackageCache = null;

            bool status = OpenGraph(dynamoModel, graphPath, graphContents);

            if (status)
            {
                status = DynamoModelDelegates.GetGeometryFromVisibleNodes(dynamoModel, out geometryList, out renderPackageCache);
            }
            if (status)
            {
                if (cameraData == null)
                {
                    if (!string.IsNullOrEmpty(graphPath))
                    {
                        // The graph text is re-read from disk when a path is given, replacing
                        // graphContents; the validity result is ignored.
                        _ = PathHelper.isValidJson(graphPath, out graphContents, out Exception javaScriptException);
                    }

                    // If the text cannot yield a camera, GetCameraDataFromGraph returns null and
                    // the view keeps its current camera.
                    cameraData = GetCameraDataFromGraph(graphContents);
                }
                status = DynamoModelDelegates.GetThumbnailFromWorkspace(watch3dView, out thumbnail, cameraData, renderPackageCache);
            }
            return status;
        }



        public static bool SetInputsToGraph(
            DynamoModel dynamoModel,
            string graphPath,
            string inputs, bool openFromScratch = false)
        {

            // openFromScratch is forwarded so callers can force a reload and reset input values
            // before applying new ones.
            bool status = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath, openFromScratch);
            if (status)
            {
                status = DynamoModelDelegates.SetInputsToWorkspace(dynamoModel, inputs);
            }

            return status;
        }

        public static bool SetInputsToGraphJson(
            DynamoModel dynamoModel,
            string graphContents,
            string inputs)
        {

            // Never forces a reload: identical JSON text keeps the current workspace, and only the
            // listed inputs change.
            bool status = DynamoModelDelegates.OpenGraphJson(dynamoModel, graphContents, false);
            if (status)
            {
                status = DynamoModelDelegates.SetInputsToWorkspace(dynamoModel, inputs);
            }
            return status;
        }

        public static bool ComputeGraphStatus(
            DynamoModel dynamoModel,
            string graphPath,
            bool ignoreMissingInputs,
            out GraphStatus graphStatus)
        {

            graphStatus = GraphStatus.Ok;

            bool status = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath);

            if (status)
            {
                // The graph status is only meaningful when true is returned; otherwise it stays
                // Ok.
                status = DynamoModelDelegates.ComputeGraphState(dynamoModel.CurrentWorkspace as HomeWorkspaceModel, ignoreMissingInputs, out graphStatus);
            }
            return status;
        }

        public static bool RunGraph(
            DynamoModel dynamoModel,
            string graphPath,
            string inputs
            )
        {

            // An empty inputs string makes SetInputsToWorkspace fail, so the graph is not run.
            bool status = SetInputsToGraph(dynamoModel, graphPath, inputs);

            if (status)
            {
                status = DynamoModelDelegates.RunWorkspace(dynamoModel.CurrentWorkspace as HomeWorkspaceModel);
            }

            return status;
        }


        /// <summary>
        /// From direct graph json (ignoring refereed file).
        /// Intended for sandboxes extensions
        /// </summary>
        public static bool OpenGraphUI(
            DynamoViewModel dynamoViewModel, 
            string graphPath, string graphContents, bool openFromScratch = false)
        {
            // When both are given the path wins and graphContents is ignored; a path to a missing
            // file fails even if contents are present.
            if (dynamoViewModel == null || (string.IsNullOrEmpty(graphPath) && string.IsNullOrEmpty(graphContents)) ||
                (!string.IsNullOrEmpty(graphPath) && !File.Exists(graphPath)))
            {
                LogMessage.Error($"Open Graph UI: invalid input params");
                return false;
            }

            if (!string.IsNullOrEmpty(graphPath))
            {
                return DynamoModelDelegates.OpenGraphUI(dynamoViewModel, graphPath, openFromScratch);
            }
            else
            {
                // The JSON view-model open has no same-content shortcut, so this branch reopens
                // every time.
                return DynamoModelDelegates.OpenGraphJsonUI(dynamoViewModel, graphContents);
            }
        }

        /// <summary>
        /// From direct graph file or direct graph json (ignoring refereed file).
        /// Intended for background execution and playback
        /// </summary>
        public static bool OpenGraph(
            DynamoModel dynamoModel,
            string graphPath, string graphContents, bool openFromScratch = false)
        {
            // Same validation as OpenGraphUI, applied to the model instead of the view-model.
            if (dynamoModel == null || (string.IsNullOrEmpty(graphPath) && string.IsNullOrEmpty(graphContents)) ||
               (!string.IsNullOrEmpty(graphPath) && !File.Exists(graphPath)))
            {
                LogMessage.Error($"Open Graph : invalid input params");
                return false;
            }

            // Read file if a graph path is provided
            // NOTE: use direct file reading to force current data retrieving
            if (!string.IsNullOrEmpty(graphPath))
            {
                return DynamoModelDelegates.OpenGraph(dynamoModel, graphPath, openFromScratch);
            }
            else
            {
                // openFromScratch is not forwarded on the JSON branch, so identical text always
                // reuses the current workspace.
                return DynamoModelDelegates.OpenGraphJson(dynamoModel, graphContents, false);
            }
        }

        /// <summary>
        /// Get camera in ViewModel data format from view info Json part
        /// </summary>
        private static CameraData GetCameraDataFromGraph(string graphContents)
        {
            // Returns null when the view info cannot be parsed or has no camera object, leaving
            // camera choice to the caller.
            ExtraWorkspaceViewInfo data = null;
            try
            {
                data = WorkspaceViewModel.ExtraWorkspaceViewInfoFromJson(graphContents);
            }
            catch
            {
                // Ignore this exception, 
                // data will be null and the default camera will be used
                return null;
            }

            CameraData cameraData = null;
            // A Camera that is missing or not a JSON object gives null rather than partial camera
            // data.
            var json = data?.Camera as JObject;
            if (json != null)
            {
                // Copies the name and the eye, look and up vector components from the saved camera
                // into the view-model's CameraData fields.
                cameraData = new CameraData()
                {
                    Name = (string)json["Name"],

                    EyeX = (double)json["EyeX"],
                    EyeY = (double)json["EyeY"],
                    EyeZ = (double)json["EyeZ"],

                    LookX = (double)json["LookX"],
                    LookY = (double)json["LookY"],
                    LookZ = (double)json["LookZ"],

                    UpX = (double)json["UpX"],
                    UpY = (double)json["UpY"],
                    UpZ = (double)json["UpZ"],
                };
            }

            return cameraData;
        }
    }
}
