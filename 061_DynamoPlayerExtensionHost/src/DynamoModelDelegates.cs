/*
 * Opens Dynamo graphs for a player host, from a file path or from JSON text, through either the
 * model or the view-model. It also reads node data and geometry, writes input values back, checks
 * whether the graph can run, runs it, and rebuilds graph JSON from the live workspace. All members
 * are static and share one field, lastOpenedFileContents, which lets OpenGraphJson skip reloading
 * identical JSON text; path-based opens and ResetState clear it. Geometry extraction fills a
 * RenderPackageCache that GetThumbnailFromWorkspace redraws from, so geometry must be gathered
 * before a thumbnail is rendered. Most methods log an error and return false on null or empty
 * input rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using CoreNodeModels.Input;
using DynamoPlayerExtension.Host.NodeHandlers;
using DynamoPlayerExtension.Host.Visualization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Dynamo.Engine;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Logging;
using Dynamo.Models;
using Dynamo.ViewModels;
using Dynamo.Visualization;
using Dynamo.Wpf.Rendering;
using HelixToolkit.Wpf.SharpDX;
using DynamoPlayerExtension.Host;
using Dynamo.Wpf.ViewModels.Watch3D;
using Dynamo.Controls;
using CoreNodeModels;

namespace DynamoPlayerExtension.Host
{
    internal class DynamoModelDelegates
    {
        /// <summary>
        /// Holds the exact JSON text last loaded by OpenGraphJson, compared with ordinal string
        /// equality, so even a whitespace difference forces a reload; since OpenGraphJson rejects
        /// empty text, the cleared value never matches a request.
        /// </summary>
        private static string lastOpenedFileContents = "";

        // ============================
        // Graph open
        // ============================
        public static bool OpenGraphUI(Dynamo.ViewModels.DynamoViewModel dynamoViewModel, string graphPath, bool openFromScratch = false)
        {
            // The file must exist on disk; a missing path returns false before any command is
            // issued.
            if(dynamoViewModel == null || string.IsNullOrEmpty(graphPath) || !File.Exists(graphPath))
            {
                LogMessage.Error($"Open Graph : invalid input params");
                return false;
            }

            // Avoid re-opening the same file (just try to refresh values to avoid excessive computations)
            if (!openFromScratch)
            {
                // The path comparison ignores case, so a request for the same file returns true
                // without reloading; a file edited on disk since it was opened is only re-read
                // when openFromScratch is true.
                if (dynamoViewModel.CurrentSpace.FileName != null && dynamoViewModel.CurrentSpace.FileName.Equals(graphPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            // Use Dynamo ViewModel version instead of direct model instance manipulation 
            // (if Dynamo is executing in HOST_GRAPH_UI mode)
            var cmd = new DynamoModel.OpenFileCommand(graphPath, true);
            // The command's outcome is not checked, so true means the open was requested, not that
            // it succeeded; the JSON cache is then cleared so a later OpenGraphJson with the old
            // text reloads instead of treating the replaced workspace as current.
            dynamoViewModel.OpenIfSavedCommand.Execute(cmd);

            // Invalidate graph content json var
            lastOpenedFileContents = string.Empty;
            return true;
        }

        
        // ============================
        // Graph JSON open for UI
        // ============================
        public static bool OpenGraphJsonUI(Dynamo.ViewModels.DynamoViewModel dynamoViewModel,
            string fileContents)
        {
            // Unlike OpenGraphJson there is no same-content shortcut and the JSON cache is left
            // untouched, so every call issues the open command.
            if (dynamoViewModel == null ||
                string.IsNullOrEmpty(fileContents))
            {
                LogMessage.Error($"Open Graph : invalid input params");
                return false;
            }
            
            // Use Dynamo ViewModel version instead of direct model instance manipulation 
            // (if Dynamo is executing in HOST_GRAPH_UI mode)
            var cmd = new DynamoModel.OpenFileFromJsonCommand(fileContents, true);
            // As in OpenGraphUI, the command result is not inspected before returning true.
            dynamoViewModel.OpenFromJsonIfSavedCommand.Execute(cmd);
            
            return true;
        }

        // ============================
        // Clean Json file id cache.
        // ============================
        public static void ResetState()
        {
            // After this call, the next OpenGraphJson reloads even if its text matches what was
            // last loaded.
            lastOpenedFileContents = string.Empty;
        }

        // ============================
        // Graph open
        // ============================
        public static bool OpenGraph(DynamoModel dynamoModel, string graphPath, bool openFromScratch = false)
        {
            // Same validation as OpenGraphUI, but this path works on the model directly with no
            // view-model involved.
            if(dynamoModel == null || string.IsNullOrEmpty(graphPath) || !File.Exists(graphPath))
            {
                LogMessage.Error($"Open Graph : invalid input params");
                return false;
            }

            // Avoid re-opening the same file (just try to refresh values to avoid excessive computations)
            if (!openFromScratch)
            {
                // A same-path match returns before the view-info refresh below, so camera and
                // other extra view info are only reapplied on a real reload.
                if (dynamoModel.CurrentWorkspace.FileName != null && dynamoModel.CurrentWorkspace.FileName.Equals(graphPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            
            // The second parameter prevents dynamo from showing warning message if failed to open the graph
            dynamoModel.OpenFileFromPath(graphPath, true);

            // Invalidate graph content json var
            lastOpenedFileContents = string.Empty;

            // ============================
            // Process json data
            // ============================
            // Try dummy read to know if file may be updated and ignore other files
            if (DynamoUtilities.PathHelper.isValidJson(graphPath, out string fileContents, out Exception jsonException))
            {
                // The file is read a second time here; only when its text parses as JSON is the
                // extra workspace view info extracted and applied to the newly opened workspace,
                // otherwise that step is skipped silently.
                var extraViewInfoData = WorkspaceViewModel.ExtraWorkspaceViewInfoFromJson(fileContents);

                // Force update values in consequence of model changes
                dynamoModel.CurrentWorkspace.UpdateWithExtraWorkspaceViewInfo(extraViewInfoData);
            }
            
            // OpenFileFromPath's outcome is not checked; once the file exists, the method reports
            // success.
            return true;
        }

        // =============================
        //  Graph Json String open
        // =============================
        public static bool OpenGraphJson(DynamoModel dynamoModel, string fileContents, bool openFromScratch = false)
        {
            // Same guard shape as OpenGraph, but there is no file check because the graph arrives
            // as text.
            if (dynamoModel == null || string.IsNullOrEmpty(fileContents))
            {
                LogMessage.Error($"Open Graph Json : invalid input params");
                return false;
            }

            // Avoid re-opening the same file (just try to refresh values to avoid excessive computations)
            if (!openFromScratch)
            {
                // Two consecutive calls with identical text make the second return true
                // immediately, keeping the current workspace and its input values.
                if (lastOpenedFileContents.Equals(fileContents))
                {
                    return true;
                }
            }

            // The second parameter prevents dynamo from showing warning message if failed to open the graph
            dynamoModel.OpenFileFromJson(fileContents, true);

            // Keep track of last read file
            lastOpenedFileContents = fileContents;

            // ============================
            // Process json data
            // ============================
            var extraViewInfoData = WorkspaceViewModel.ExtraWorkspaceViewInfoFromJson(fileContents);

            // Force update values in consequence of model changes
            dynamoModel.CurrentWorkspace.UpdateWithExtraWorkspaceViewInfo(extraViewInfoData);
            // The view info comes from the same text that was opened, so there is no second read
            // as in OpenGraph.
            return true;
        }
        
        // ============================
        // Input and Geometry Extraction
        // ============================
        public static bool GetDataFromWorkspace(HomeWorkspaceModel workspace, bool getIssueInfo, out string inputs)
        {
            // inputs is set to null first, so callers see null whenever false is returned.
            inputs = null;
            if (workspace == null)
            {
                LogMessage.Error($"GetInputsFromWorkspace : invalid input params");
                return false;
            }

            // Returned on simple json structure to optimize backward compatibility
            inputs = BasicNodesHandlers.StringifyNodesWithRoles(workspace, null, getIssueInfo);
            // The string is whatever BasicNodesHandlers.StringifyNodesWithRoles builds for the
            // workspace nodes, with getIssueInfo passed through; true is returned whatever it
            // contains.
            return true;
        }

        /// <summary>
        /// Collects geometry only from nodes that are visible, have preview enabled and are not
        /// frozen. Returns false when the current workspace is not a HomeWorkspaceModel or no
        /// selected node yields geometry. renderPackageCache is always a new non-null instance,
        /// even on failure.
        /// </summary>
        public static bool GetGeometryFromVisibleNodes(DynamoModel dynamoModel, 
            out string geometryList,
            out RenderPackageCache renderPackageCache)
        {
            // Derived from background preview
            var workspace = dynamoModel.CurrentWorkspace as HomeWorkspaceModel;
            bool status = false;
            geometryList = null;
            renderPackageCache = new RenderPackageCache();

            if (workspace == null)
            {
                LogMessage.Error($"GetGeometryFromNodes : invalid input params");
                return false;
            }

            // Solution that works for all nodes (Not able to tweak format with the node preview flags) (Check Tessellator class and Dynamo source code)
            List<NodeModel> nodes = new List<NodeModel>();

            // Solution that gets visible nodes only
            foreach(var node in workspace.Nodes)
            {
                // For example, a node with preview turned off or a frozen node is skipped even if
                // it produces geometry.
                if (node.IsVisible && node.ShouldDisplayPreview && !node.IsFrozen)
                {
                    nodes.Add(node);
                }
            }
            // status starts false and is only set true inside GetSerialzedGeometry when at least
            // one node has geometry.
            geometryList = GetSerialzedGeometry(dynamoModel, nodes, ref status, ref renderPackageCache);
            return status;
        }

        /// <summary>
        /// Same as GetGeometryFromVisibleNodes but passes every workspace node, including hidden,
        /// preview-disabled and frozen ones.
        /// </summary>
        public static bool GetGeometryFromAllNodes(DynamoModel dynamoModel, 
            out string geometryList, 
            out RenderPackageCache renderPackageCache)
        {

            // Derived from background preview
            var workspace = dynamoModel.CurrentWorkspace as HomeWorkspaceModel;
            bool status = false;
            geometryList = null;
            renderPackageCache = new RenderPackageCache();

            if (workspace == null)
            {
                LogMessage.Error($"GetGeometryFromNodes : invalid input params");
                return false;
            }

            // Solution that works for all nodes (Not able to tweak format with the node preview flags) (Check Tessellator class and Dynamo source code)
            var nodes = workspace.Nodes;
            geometryList = GetSerialzedGeometry(dynamoModel, nodes, ref status, ref renderPackageCache);
            return status;
        }

        /// <summary>
        /// Renders the 3D view to a base64 PNG, optionally applying a camera first. Nothing is
        /// redrawn or captured without a renderPackageCache, so a null cache always yields false.
        /// </summary>
        public static bool GetThumbnailFromWorkspace(Watch3DView helixView,
            out string thumbnail, CameraData cameraData = null,
            RenderPackageCache renderPackageCache = null)
        {
            thumbnail = null;

            if(helixView == null)
            {
                LogMessage.Error($"GetThumbnailFromWorkspace : invalid 3d view object");
                return false;
            }

            // Obtain view model
            HelixWatch3DViewModel helixViewModel = null;
            // Reading DataContext is a WPF dependency-property read, which can throw when called
            // off the view's dispatcher thread; a DataContext of another type just gives null,
            // handled below.
            try{ 
                helixViewModel = helixView.DataContext as HelixWatch3DViewModel;
            }catch{
                LogMessage.Error($"GetThumbnailFromWorkspace : invalid 3d view model object");
                return false;
            }
            if (helixViewModel == null)
            {
                LogMessage.Error($"GetThumbnailFromWorkspace : invalid 3d view model object");
                return false;
            }

            // Rebublish required geometry to view directly
            // It is important to ensure that we are going
            // to redraw the scene in case we do not 
            // update camera and geometry together
            if(cameraData != null)
            {
                // The camera is applied before the redraw, so the image uses it; with no
                // cameraData the view keeps its current camera.
                helixViewModel.SetCameraData(cameraData);
            }

            BitmapSource bitmapSource = null;
            // The first dispatcher call replaces the axes geometry, rebuilds the scene from the
            // cached render packages and zooms to fit, which runs after SetCameraData.
            if(renderPackageCache != null)
            {
                // Updating the geometry from the model
                helixView.Dispatcher.Invoke((Action)(() => {

                    // Trigger deletion
                    helixViewModel.Axes = new LineGeometry3D();

                    // Trigger redraw
                    helixViewModel.GenerateViewGeometryFromRenderPackagesAndRequestUpdate(renderPackageCache);
                    helixViewModel.ZoomToFitCommand.Execute(null);
                }));

                // ContextIdle priority queues the capture behind higher-priority dispatcher work
                // such as layout and rendering, so the bitmap reflects the geometry just
                // regenerated.
                helixView.Dispatcher.Invoke((Action)(() => {
                    // Get image with material side effects
                    bitmapSource = helixView.View.RenderBitmap();

                }), System.Windows.Threading.DispatcherPriority.ContextIdle);
            }

            // bitmapSource stays null when no cache was given or the render returned nothing.
            if (bitmapSource == null)
            {
                LogMessage.Error($"GetThumbnailFromWorkspace : invalid bitmap image");
                return false;
            }

            // The result is PNG bytes encoded as base64, ready to embed in a JSON or text
            // response.
            thumbnail = ImageFromSource(bitmapSource);

            return true;
        }

        // ============================
        // Inputs updating
        // ============================
        public static bool SetInputsToWorkspace(DynamoModel dynamoModel, string inputs)
        {
            // Expects a JSON array of flat objects with string values, each carrying Id, Name and
            // Value keys.
            if (dynamoModel == null || string.IsNullOrEmpty(inputs))
            {
                LogMessage.Error($"SetInputsToWorkspace : invalid input params");
                return false;
            }

            List<Dictionary<string, string>> data = null;
            try
            {
                // Input that is not an array of string-valued objects, such as an entry with a
                // nested object, throws here and is reported as false.
                data = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(inputs);
            }
            catch (Exception ex)
            {
                LogMessage.Error($"SetInputsToWorkspace : failed to deserialize " + ex.Message);
                return false;
            }
            // The JSON literal null deserializes to null, so nothing is applied and true is still
            // returned.
            if (data != null)
            {
                foreach (var entry in data)
                {
                    // Keys are matched case-sensitively, so an entry with "id" instead of "Id" is
                    // skipped silently; true is returned even if no entry was applied.
                    if (entry.ContainsKey("Id") && entry.ContainsKey("Name") && entry.ContainsKey("Value"))
                    {
                        var cmd = new DynamoModel.UpdateModelValueCommand(entry["Id"], entry["Name"], entry["Value"]);
                        // Each entry becomes its own command run directly on the model in array
                        // order, so a later entry for the same Id and Name overwrites an earlier
                        // one.
                        cmd.Execute(dynamoModel);
                    }
                }
            }

            return true;
        }

        // ============================
        // Graph inspection
        // ============================
        public static bool ComputeGraphState(HomeWorkspaceModel workspace, bool ignoreMissingInputs, out GraphStatus graphStatus)
        {
            // The result lives in graphStatus: it starts Ok, may become Warnings, and the first
            // InputsNeeded returns at once. Because the loop continues after Warnings, a later
            // InputsNeeded replaces it. The return value is true whenever the workspace is not
            // null.
            graphStatus = GraphStatus.Ok;
            if (workspace == null)
            {
                LogMessage.Error($"ComputeGraphState : invalid input params");
                return false;
            }

            foreach(var node in workspace.Nodes)
            {
                // File and directory browser nodes are judged only on an empty selection while set
                // as input, whatever their State; they never produce Warnings.
                if (node is FileSystemBrowser fileIONode)
                {
                    if(!ignoreMissingInputs)
                    {
                        if (node.IsSetAsInput && BasicNodesHandlers.isEmptyFileOrDir(fileIONode))
                        {
                            graphStatus = GraphStatus.InputsNeeded;
                            return true;
                        }
                    }   
                }
                else if (node.State == ElementState.Active || node.State == ElementState.Dead)
                {
                    // Nothing to report for this node
                }
                else if(node.State == ElementState.Warning)
                {
                    // A warning on a node marked as an input counts only when it is an empty
                    // selection node or a dropdown with no selected item (SelectedIndex -1);
                    // warnings on other input nodes are ignored.
                    if(node.IsInputNode && node.IsSetAsInput)
                    {
                        // Test for generic cases
                        SelectionBaseNodeHandler selectionNode = SelectionBaseNodeHandler.Cast(node);

                        // The as-cast leaves materialDropDown null for nodes that are not
                        // dropdowns, which sends them past both branches without a status change.
                        CoreNodeModels.DSDropDownBase materialDropDown = node as CoreNodeModels.DSDropDownBase;
                        if (selectionNode != null)
                        {
                            if (!ignoreMissingInputs)
                            {
                                if (!selectionNode.Selection.Any())
                                {
                                    graphStatus = GraphStatus.InputsNeeded;
                                    return true;
                                }
                            }
                        }
                        else if (materialDropDown != null)
                        {
                            if (!ignoreMissingInputs)
                            {
                                if (materialDropDown.SelectedIndex < 0)
                                {
                                    graphStatus = GraphStatus.InputsNeeded;
                                    return true;
                                }
                            }   
                        }
                    }
                    else
                    {
                        // Refuse to run or continue
                        graphStatus = GraphStatus.Warnings;
                    }
                }
                else
                {
                    // Any state other than Active, Dead or Warning sets Warnings, but the loop
                    // keeps scanning for missing inputs.
                    graphStatus = GraphStatus.Warnings;
                }
            }

            // By default all worksace nodes are correct
            return true;
        }

        // ============================
        // Output Extraction
        // ============================
        public static bool GetGraphFromWorkspace(HomeWorkspaceModel workspace, string graphPath, string initialGraph, out string resultGraph)
        {
            // Serializes the live workspace with Dynamo's converters. It then replaces the Nodes,
            // Inputs and Bindings sections of a base graph JSON, read from graphPath if given or
            // else taken from initialGraph. All other top-level fields of the base graph are kept.
            // Any exception, including a null or unparsable base graph, returns false with
            // resultGraph null.
            resultGraph = null;
            if (workspace == null)
            {
                LogMessage.Error($"GetGraphFromWorkspace : invalid input params");
                return false;
            }

            bool bCreateGraph = true;
            resultGraph = null;
            try{

                // ==================================
                // Setup serialization settings
                // ==================================
                JsonSerializerSettings serializationSettings = new JsonSerializerSettings
                {
                    Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                    {
                        // Per-member serialization errors are marked handled and printed to the
                        // console, so one failing property is dropped instead of aborting the
                        // whole workspace.
                        args.ErrorContext.Handled = true;
                        Console.WriteLine(args.ErrorContext.Error);
                    },
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    TypeNameHandling = TypeNameHandling.Auto,
                    Formatting = Formatting.Indented,
                    Culture = CultureInfo.InvariantCulture,
                    Converters = new List<JsonConverter>
                        {
                            new ConnectorConverter(null),
                            new WorkspaceWriteConverter(null),
                            new DummyNodeWriteConverter(),
                            new TypedParameterConverter()
                        },
                    ReferenceResolverProvider = () => new IdReferenceResolver(),
                };

                // =============================
                // Get Readable data
                // =============================
                string data = JsonConvert.SerializeObject(workspace, serializationSettings);

                // Replace type name value with literal reference to smmoth data retrieving ($type -> ConcreteType)
                Regex rgx = new Regex(@"\$type");
                // Every occurrence of "$type" in the text is replaced, including inside string
                // values; for example "$type": "X" becomes "ConcreteType": "X".
                data = rgx.Replace(data, "ConcreteType");

                // =============================
                // Get graph structure data
                // =============================
                JObject o1 = JObject.Parse(data);
                // GetValue returns null when the serialized workspace lacks a section.
                JToken nodes = o1.GetValue("Nodes");
                JToken inputs = o1.GetValue("Inputs");
                JToken bindings = o1.GetValue("Bindings");


                // ===========================================
                // Read readable graph structure
                // ===========================================
                string graphData = initialGraph;
                if (!string.IsNullOrEmpty(graphPath))
                {
                    graphData = File.ReadAllText(graphPath);
                }
                // Removing and re-adding moves these three keys to the end of the top-level
                // object; removing an absent key is harmless.
                JObject json = JObject.Parse(graphData);
                json.Remove("Nodes");
                json.Add("Nodes", nodes);
                json.Remove("Inputs");
                json.Add("Inputs", inputs);
                json.Remove("Bindings");
                json.Add("Bindings", bindings);

                // JToken.ToString() produces indented JSON.
                resultGraph = json.ToString();

            }catch(Exception){
                bCreateGraph = false;
            }

            // false is returned only when an exception was caught in the block above.
            return bCreateGraph;
        }

        // ============================
        // Graph execution
        // ============================
        public static bool RunWorkspace(HomeWorkspaceModel workspace)
        {
            if(workspace == null)
            {
                LogMessage.Error($"RunWorkspace : invalid input params");
                return false;
            }

            // true means Run was called, not that evaluation finished or succeeded.
            workspace.Run();
            return true;
        }

        #region Helpers

        /// <summary>
        /// Builds a GeometryHolder for each node, all sharing one render package factory. Only
        /// holders reporting geometry are serialized and have their render packages merged into
        /// renderPackageCache. status is set true when any node has geometry but never reset to
        /// false. An empty node list yields "[]" with status unchanged.
        /// </summary>
        private static string GetSerialzedGeometry(
            DynamoModel dynamoModel,
            IEnumerable<NodeModel> nodes,
            ref bool status,
            ref RenderPackageCache renderPackageCache
            )
        {
            var renderPackageFactory = new HelixRenderPackageFactory();
            var geometryHolderList = new List<GeometryHolder>();
            foreach (var node in nodes)
            {
                geometryHolderList.Add(new GeometryHolder(dynamoModel, renderPackageFactory, node));
            }

            var serializableList = new List<GeometryData>();
            foreach (var g in geometryHolderList)
            {
                if (g.HasGeometry)
                {
                    serializableList.Add(g.Geometry);
                    renderPackageCache.Add(g.RenderPackageCache);
                    status = true;
                }
            }

            // The output is a JSON array with one GeometryData element per node that had geometry,
            // in node order.
            var output = Newtonsoft.Json.JsonConvert.SerializeObject(serializableList);

            return output;
        }

        /// <summary>
        /// Encodes the bitmap as a single-frame PNG in memory and returns the bytes as base64.
        /// </summary>
        private static string ImageFromSource(BitmapSource bitmapsource)
        {
            BitmapEncoder encoder = new PngBitmapEncoder();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BitmapFrame image = BitmapFrame.Create(bitmapsource);

                encoder.Frames.Add(image);
                encoder.Save(memoryStream);

                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        #endregion
    }
}
