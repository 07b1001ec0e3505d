/*
 * Runs Dynamo graphs without a user interface behind a single-slot gate and returns their outputs,
 * tessellated geometry and, optionally, a PNG thumbnail. Init starts a dedicated STA thread that
 * creates the shared static DynamoModel and, for thumbnails, an offscreen Helix 3D view, and then
 * opens the gate. ExecuteGraph takes the gate and loads any extra packages or custom node
 * definitions. It reopens the workspace only when the graph differs from the last one, sets input
 * node values, runs the graph, waits for evaluation, and collects output strings and geometry per
 * node. Graphs arrive either as a JObject or as a Graph model, and the dynamic parameter picks the
 * matching overload at run time. A timeout or evaluation failure shuts the model down and
 * reinitializes it, and the gate stays closed until the new model is ready.
 */
using Autodesk.DesignScript.Interfaces;
using Autodesk.GenerativeDesign.Utilities;
using CoreNodeModels.Input;
using Dynamo.Applications;
using Dynamo.Configuration;
using Dynamo.Controls;
using Dynamo.Engine;
using Dynamo.Graph;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Interfaces;
using Dynamo.Models;
using Dynamo.PackageManager;
using Dynamo.Scheduler;
using Dynamo.Updates;
using Dynamo.ViewModels;
using Dynamo.Wpf.Extensions;
using Dynamo.Wpf.Rendering;
using Dynamo.Wpf.ViewModels.Watch3D;
using DynamoInstallDetective;
using DynamoShapeManager;
using HelixToolkit.Wpf.SharpDX;
using IO.Swagger.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using ProtoCore.AST.AssociativeAST;
using ProtoCore.Mirror;
using RestDynamoCore.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Visualization = Dynamo.Visualization;
using Path = System.IO.Path;
using Directory = System.IO.Directory;

namespace RestDynamoCore.Services
{
    /// <summary>
    /// Runs Dynamo graphs headlessly
    /// </summary>
    public class DynamoRunnerService : IDynamoRunnerService
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Shared by every instance because it is static; InitAsync creates it, and
        /// RecycleDynamoModel sets it to null before Init rebuilds it.
        /// </summary>
        private static DynamoModel _model;
        /// <summary>
        /// Builds the render packages that geometry is tessellated into; InitAsync sets its
        /// tessellation parameters.
        /// </summary>
        private static HelixRenderPackageFactory _renderFactory;
        /// <summary>
        /// Created only when thumbnails are enabled, on the STA thread started by Init.
        /// </summary>
        private static HelixWatch3DViewModel _helixViewModel;
        /// <summary>
        /// Belongs to the STA thread started by Init, so all work on it goes through its
        /// Dispatcher.
        /// </summary>
        private static Watch3DView _helixView;
        /// <summary>
        /// Counts consecutive requests that reused the already open workspace; it is reset to 0
        /// each time the file is reopened.
        /// </summary>
        private int _runCount;
        /// <summary>
        /// Set to true once InitAsync has created the model.
        /// </summary>
        private bool _isIntialized;
        /// <summary>
        /// Single-slot gate: at most one graph runs at a time, and a request that cannot take the
        /// slot at once is answered as busy.
        /// </summary>
        private readonly SemaphoreSlim _semaphore;
        /// <summary>
        /// Last graph opened in the model, held as a JObject or a Graph; null forces the next
        /// request to reopen the file.
        /// </summary>
        private static object _currentGraph;
        /// <summary>
        /// Static so that RecycleDynamoModel can reinitialize with the same setting.
        /// </summary>
        private static bool _createThumbnail;

        /// <summary>
        /// Constructor with injected logger
        /// </summary>
        /// <param name="logger"></param>
        public DynamoRunnerService(ILogger<DynamoRunnerService> logger)
        {
            _logger = logger;
            // Starts at zero with a maximum of one, so every request is reported busy until
            // InitAsync releases the slot after the model is ready.
            _semaphore = new SemaphoreSlim(0, 1);
        }

        /// <summary>
        /// Initialize dynamo Infrastructure
        /// </summary>
        public void Init(bool createThumbnails)
        {
            _logger.LogInformation("DynamoService initializing...");
            _createThumbnail = createThumbnails;
            // Returns right away; the model is built on the new STA thread, and readiness is
            // signalled only through the semaphore.
            StaThreadWrapper(() => InitAsync());
        }

        /// <summary>
        /// Open  a Dynamo graph, set inputs, Run, return outputs.
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="dependencyPath"></param>
        /// <returns></returns>
        public (bool, ExecuteResponse) ExecuteGraph(dynamic graph, string dependencyPath = null)
        {
            // Wait(0) does not block: it returns false at once when another run, or
            // initialization, holds the slot.
            var serviceIsBusy = !_semaphore.Wait(0);

            if (serviceIsBusy)
            {
                _logger.LogInformation("Service is busy.");
                // The first tuple item is the busy flag; a busy caller gets an empty response.
                return (true, new ExecuteResponse());
            }

            try
            {
                var dependenciesLoaded = LoadDynamoModelDependencies(dependencyPath);

                // New packages or nodes may change how the same graph resolves, so the cached
                // graph is dropped and the next open reloads the file.
                if (dependenciesLoaded)
                {
                    _currentGraph = null;
                }

                _logger.LogInformation("Start running a graph.");
                // graph is dynamic, so each helper call below binds to the JObject or the Graph
                // overload according to the runtime type of the request.
                var response = ExecuteGraphImpl(graph);
                // The slot is released here only on success; each catch below decides separately.
                _semaphore.Release(1);
                return (false, response);
            }
            catch (TimeoutException)
            {
                // The semaphore is not released here; it stays held until the reinitialized model
                // releases it in InitAsync, so requests arriving meanwhile are answered as busy.
                RecycleDynamoModel();
                throw;
            }
            catch (DynamoExecutionFailure)
            {
                RecycleDynamoModel();
                throw;
            }
            catch (Exception)
            {
                // Other failures, such as a file that fails to open, leave the model in place, so
                // the slot is freed for the next request.
                _semaphore.Release(1);
                throw;
            }
        }

        /// <summary>
        /// Try and load more dependencies into dynamo model
        /// </summary>
        /// <param name="dependencyPath"></param>
        /// <returns></returns>
        private bool LoadDynamoModelDependencies(string dependencyPath)
        {
            // Returns true only when the number of loaded packages or custom node definitions
            // grew; a null or empty path loads nothing and returns false.
            var anyDependenciesLoaded = false;

            if (string.IsNullOrEmpty(dependencyPath))
            {
                return anyDependenciesLoaded;
            }

            // Allows environment variables in the path; for example, %TEMP%\deps is expanded
            // before the Packages and Definitions subfolders are appended.
            dependencyPath = Environment.ExpandEnvironmentVariables(dependencyPath);

            // Taken from the model's package manager extension before either folder is checked.
            var packageLoader = GetPackageLoader();

            var packageDir = Path.Combine(dependencyPath, "Packages");

            if (Directory.Exists(packageDir))
            {
                // Add to the default package folders
                if (!_model.PreferenceSettings.CustomPackageFolders.Contains(packageDir))
                {
                    _model.PreferenceSettings.CustomPackageFolders.Add(packageDir);
                }

                var loadPackageParams = new LoadPackageParams
                {
                    PathManager = _model.PathManager,
                    Preferences = _model.PreferenceSettings
                };

                // Comparing counts before and after the load is how new packages are detected;
                // reloading a folder that adds nothing leaves the count equal and the result
                // false.
                var numPackagesBefore = packageLoader.LocalPackages.Count();
                // Try to load packages
                packageLoader.LoadCustomNodesAndPackages(loadPackageParams, _model.CustomNodeManager);
                if (numPackagesBefore != packageLoader.LocalPackages.Count())
                {
                    // Successfully loaded more packages
                    anyDependenciesLoaded = true;
                }
            }

            var definitionsDir = Path.Combine(dependencyPath, "Definitions");

            if (Directory.Exists(definitionsDir))
            {
                // Uses the same before-and-after count comparison as for packages, applied to the
                // custom node definitions found under Definitions.
                var numNodesBefore = _model.CustomNodeManager.NodeInfos.Count;
                // Try to load custom nodes
                _model.CustomNodeManager.AddUninitializedCustomNodesInPath(definitionsDir, true);
                if (numNodesBefore != _model.CustomNodeManager.NodeInfos.Count)
                {
                    // Successfully loaded more custom nodes
                    anyDependenciesLoaded = true;
                }
            }

            return anyDependenciesLoaded;
        }

        /// <summary>
        /// Main Processing method for executing a graph, setting inputs and collecting outputs and geometry
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        private ExecuteResponse ExecuteGraphImpl(dynamic graph)
        {
            // Both lists start empty, so callers get empty collections rather than null when
            // nothing is output.
            var response = new ExecuteResponse { Geometry = new List<RawGeometry>(), Outputs = new List<InputOutputData>() };

            //Keep track of this for assigning nodeId;Geometry info to ensureReferences are per request
            var renderPackageCache = new Visualization.RenderPackageCache();

            // Create thumbnail by hiding geometry
            if (_createThumbnail)
            {
                // The run and the thumbnail setup go through the Helix view's dispatcher because
                // that view lives on the STA thread from Init; Invoke blocks until that thread,
                // pumping in Dispatcher.Run, has finished the work.
                _helixView.Dispatcher.Invoke(() =>
                {
                    ExecuteGraphNoThumbnails(graph, response, renderPackageCache);
                    RenderThumbnail(graph, response, renderPackageCache);
                });

                // Queued at ContextIdle, which is below render priority, so pending layout and
                // render work for the new scene is processed before the bitmap is captured.
                _helixView.Dispatcher.Invoke(() =>
                {
                    var bitmap = _helixView.View.RenderBitmap();
                    response.Thumbnail = ImageFromSource(bitmap);
                },  DispatcherPriority.ContextIdle);
            }
            else
            {
                // Without thumbnails, the run happens on the calling thread.
                ExecuteGraphNoThumbnails(graph, response, renderPackageCache);
            }
            _logger.LogInformation("response complete");
            return response;
        }

        /// <summary>
        /// Execute the graph with no thumbnails.
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="response"></param>
        /// <param name="renderPackageCache"></param>
        private void ExecuteGraphNoThumbnails(dynamic graph, ExecuteResponse response, Visualization.RenderPackageCache renderPackageCache)
        {
            // Order matters: the workspace must be open before inputs are set, and outputs are
            // read only after ExecuteRunCancelCommand has waited for evaluation to finish.
            OpenGraphFromRequest(graph);
            SetNodeValuesWithGenerativeDesignInputData(graph);
            ExecuteRunCancelCommand();
            GatherResponseData(graph, response, renderPackageCache);
        }

        /// <summary>
        /// Something bad has happened, DynamoModel is killed so recycle it.
        /// </summary>
        private void RecycleDynamoModel()
        {
            _logger.LogInformation("Restarting DynamoService due to an error or timeout, Begin shutdown...");

            // Shutdown runs on the thread pool so that a hung shutdown can be abandoned after the
            // 60 second wait below.
            var shutdown = Task.Run(() => { _model.ShutDown(true); });

            // Wait up to 60 seconds for shutdown to finish.
            var task = shutdown.Wait(TimeSpan.FromSeconds(60));

            if (!task)
            {
                // If shutdown does not finish in time, the model is left in place, no
                // reinitialization happens, and this exception leaves ExecuteGraph in place of the
                // original one.
                throw new ApplicationException("DynamoService failure, could not reinitialize DynamoService");
            }

            //Null out the model so it will be recreated when init is called.
            _model = null;

            _logger.LogInformation("DynamoService shutdown complete, reinitialize DynamoService...");
            // Builds a new model on a fresh STA thread; that thread's InitAsync releases the
            // semaphore still held by the failed request.
            Init(_createThumbnail);
        }

        /// <summary>
        /// Open the Graph or if the graph has already been opened set the inputs
        /// </summary>
        /// <param name="graph"></param>
        private void OpenGraphFromRequest(dynamic graph)
        {

            var graphHasChangedBetweenRequests = HasGraphChangedBetweenRequests(graph);

            try
            {
                // A matching graph reuses the open workspace only a bounded number of times. After
                // a reopen _runCount is 0, and the next 201 matching requests raise it to 201. The
                // request after that reopens the file and resets the count, so a repeated graph is
                // reloaded once every 202 requests.
                if (!graphHasChangedBetweenRequests && _runCount <= 200)
                {
                    _runCount++;
                }
                else
                {
                    _runCount = 0;
                    var filecontents = GetFileContents(graph);
                    OpenAndInitializeDynamoFile(filecontents);
                    // Kept for comparison with the next request.
                    _currentGraph = graph;
                }
            }
            catch (Exception e)
            {
                var filename = GetFileName(graph);
                _logger.LogInformation("Error opening file, Error:" + e.Message);
                // Any open error is wrapped together with the graph's Name; ExecuteGraph releases
                // the slot for this exception type without recycling the model.
                throw new DynamoFileOpenFailure(filename, e);
            }

            _logger.LogInformation("loaded file");
        }

        /// <summary>
        /// Returns true when there is no previous JObject graph to compare with, which includes the
        /// case where the previous request was a Graph. Cheap checks on Uuid and on node and
        /// connector counts run before the deep comparisons. Inputs and View are not compared;
        /// input values are set on every run by SetNodeValuesWithGenerativeDesignInputData
        /// regardless.
        /// </summary>
        private static bool HasGraphChangedBetweenRequests(JObject graph)
        {
            var graphJsonObject = _currentGraph as JObject;
            if (graphJsonObject == null)
            {
                return true;
            }

            if (graph["Uuid"].ToString() != graphJsonObject["Uuid"].ToString())
            {
                return true;
            }

            if (graph["Nodes"].Count() != graphJsonObject["Nodes"].Count())
            {
                return true;
            }

            if (graph["Connectors"].Count() != graphJsonObject["Connectors"].Count())
            {
                return true;
            }

            // JTokenEqualityComparer compares whole token trees by value, so a change to any
            // property of any node or connector counts as a change and forces a reopen.
            var comparer = new Newtonsoft.Json.Linq.JTokenEqualityComparer();
            if (!comparer.Equals(graph["Connectors"], graphJsonObject["Connectors"]))
            {
                return true;
            }

            if (!comparer.Equals(graph["Nodes"], graphJsonObject["Nodes"]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the same sequence of checks for the Graph model: Uuid, then counts, then the
        /// Connectors and Nodes members compared with !=. It returns true when the previous graph
        /// was not a Graph.
        /// </summary>
        private static bool HasGraphChangedBetweenRequests(Graph graph)
        {
            var graphJsonObject = _currentGraph as Graph;
            if (graphJsonObject == null)
            {
                return true;
            }

            if (graph.Uuid != graphJsonObject.Uuid)
            {
                return true;
            }

            if (graph.Nodes.Count() != graphJsonObject.Nodes.Count())
            {
                return true;
            }

            if (graph.Connectors.Count() != graphJsonObject.Connectors.Count())
            {
                return true;
            }

            if (graph.Connectors != graphJsonObject.Connectors)
            {
                return true;
            }

            if (graph.Nodes != graphJsonObject.Nodes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Serializes the whole request graph back to JSON text for OpenFileFromJson.
        /// </summary>
        private static string GetFileContents(JObject graph)
        {
            return graph.ToString();
        }

        private static string GetFileContents(Graph graph)
        {
            return graph.ToJson();
        }

        /// <summary>
        /// The name is used only in the open-failure message.
        /// </summary>
        private static string GetFileName(JObject graph)
        {
            return graph["Name"].ToString();
        }

        private static string GetFileName(Graph graph)
        {
            return graph.Name;
        }

        /// <summary>
        /// Opens the workspace from the JSON text, then reads the view section of the same text and
        /// applies it to the newly opened current workspace.
        /// </summary>
        private static void OpenAndInitializeDynamoFile(string filecontents)
        {
            _model.OpenFileFromJson(filecontents, true);
            var extraViewInfo = WorkspaceViewModel.ExtraWorkspaceViewInfoFromJson(filecontents);
            _model.CurrentWorkspace.UpdateWithExtraWorkspaceViewInfo(extraViewInfo);
        }

        /// <summary>
        /// Expects an Inputs array whose entries carry an Id, which is a node GUID string, and a
        /// Value; each Value is passed on as text and converted per node type in SetNodeValue.
        /// </summary>
        private void SetNodeValuesWithGenerativeDesignInputData(JObject graph)
        {
            //Set the nerative design inputs
            var inputs = graph.GetValue("Inputs");

            foreach (var inputToken in inputs)
            {
                // new Guid throws FormatException for an Id that is not a GUID.
                var inputId = new Guid(inputToken["Id"].ToString());
                var inputValue = inputToken["Value"].ToString();
                SetNodeValue(inputId, inputValue);
            }
            _logger.LogInformation("file inputs set");
        }

        /// <summary>
        /// Works like the JObject overload but reads the typed Inputs list.
        /// </summary>
        private void SetNodeValuesWithGenerativeDesignInputData(Graph graph)
        {
            //Set the nerative design inputs
            var inputs = graph.Inputs;

            foreach (var input in inputs)
            {
                var inputId = new Guid(input.Id);
                var inputValue = input.Value;
                SetNodeValue(inputId, inputValue);
            }
            _logger.LogInformation("file inputs set");
        }

        /// <summary>
        /// Looks up the node by GUID in the open workspace; First throws InvalidOperationException
        /// when no node has that GUID. Numbers and Booleans are parsed with the invariant culture,
        /// so "1.5" means one and a half whatever the server's locale. A value that does not fit
        /// the node type, such as "1.5" for an integer slider, throws FormatException. Node types
        /// not listed are left unchanged.
        /// </summary>
        private static void SetNodeValue(Guid inputId, string inputValue)
        {
            var node = _model.CurrentWorkspace.Nodes.First(n => n.GUID == inputId);

            switch (node)
            {
                case DoubleSlider ds:
                    ds.Value = Convert.ToDouble(inputValue, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case IntegerSlider _:
                    ((IntegerSlider)node).Value = Convert.ToInt32(inputValue, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case IntegerSlider64Bit _:
                    ((IntegerSlider64Bit)node).Value = Convert.ToInt64(inputValue, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case BoolSelector _:
                    ((BoolSelector)node).Value = Convert.ToBoolean(inputValue, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // String and DoubleInput nodes take the raw text; DoubleInput keeps it as its
                // string Value.
                case CoreNodeModels.Input.String si:
                    si.Value = inputValue;
                    break;
                case DoubleInput doubleInput:
                    doubleInput.Value = inputValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Supplies the folders and libraries the headless model uses. User and common data folders
        /// sit under the roaming application data folder in Registry.ProductNameShort\rdc and are
        /// created when missing. The folder of this assembly resolves libraries, and its nodes
        /// subfolder holds extra nodes. A fixed list of libraries is preloaded at startup.
        /// </summary>
        internal class PathResolver : IPathResolver
        {
            private readonly List<string> additionalResolutionPaths;
            private readonly List<string> additionalNodeDirectories;
            private readonly List<string> preloadedLibraryPaths;

            public PathResolver(string preloaderLocation)
            {
                var libGPath = Assembly.GetExecutingAssembly().Location;
                var root = Path.GetDirectoryName(libGPath);
                var revitDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Registry.ProductNameShort, "rdc");
                var nodes = Path.Combine(root, "nodes");

                UserDataRootFolder = Path.Combine(revitDataFolder, "UserDataFolder");
                // CreateDirectory does nothing when the folder already exists, so repeated
                // initialization does not fail here.
                Directory.CreateDirectory(UserDataRootFolder);
                CommonDataRootFolder = Path.Combine(revitDataFolder, "CommonDataFolder");
                Directory.CreateDirectory(CommonDataRootFolder);
                additionalNodeDirectories = new List<string>() { nodes };
                additionalResolutionPaths = new List<string>() { root };
                //On startup it attempts to resolve all these libs in Revit it looks like there are more but they are the only ones without errors.
                preloadedLibraryPaths = new List<string>()
                {
                    "VMDataBridge.dll",
                    "ProtoGeometry.dll",
                    "DesignScriptBuiltin.dll",
                    "DSCoreNodes.dll",
                    "DSOffice.dll",
                    "DSCPython.dll",
                    "FunctionObject.ds",
                    "BuiltIn.ds",
                    "DynamoConversions.dll",
                    "DynamoUnits.dll",
                    "Tessellation.dll",
                    "Analysis.dll",
                    "GeometryColor.dll"
                };
            }

            public IEnumerable<string> AdditionalResolutionPaths => additionalResolutionPaths;
            public IEnumerable<string> AdditionalNodeDirectories => additionalNodeDirectories;
            public IEnumerable<string> PreloadedLibraryPaths => preloadedLibraryPaths;
            public string UserDataRootFolder { get; }
            public string CommonDataRootFolder { get; }
        }

        //Waits for an event to Finish then progresses... via task completion source.
        private void ExecuteRunCancelCommand()
        {
            // Blocks the calling thread on the completion source, which
            // ExecuteRunCancelCommandAsync completes with the evaluation result, a timeout or an
            // exception.
            const int timeoutInSeconds = 300;
            var taskCompletionSource = new TaskCompletionSource<EvaluationCompletedEventArgs>();
            ExecuteRunCancelCommandAsync(taskCompletionSource, timeoutInSeconds, _logger);

            EvaluationCompletedEventArgs evaluationCompletedEventArgs;
            try
            {
                // Task.Result wraps failures in an AggregateException, so the real cause is in its
                // InnerException.
                evaluationCompletedEventArgs = taskCompletionSource.Task.Result;
            }
            catch (Exception e)
            {
                if (e.InnerException is TimeoutException)
                {
                    // A timeout is rethrown as TimeoutException, and any other cause becomes
                    // DynamoExecutionFailure; ExecuteGraph recycles the model for both.
                    throw new TimeoutException(e.InnerException.Message);
                }

                if (e.InnerException != null)
                {
                    throw new DynamoExecutionFailure(e.InnerException.Message, e.InnerException);
                }

                throw new DynamoExecutionFailure(e.Message, e);
            }
            // Also reached when evaluation finished but EvaluationSucceeded is false; that case is
            // only logged, not thrown.
            _logger.LogInformation("graph run succeeded: " + evaluationCompletedEventArgs.EvaluationSucceeded);
        }

        /// <summary>
        /// This method is async void, so its caller does not await it; results and errors reach the
        /// caller only through evaluationTask.
        /// </summary>
        private async void ExecuteRunCancelCommandAsync(TaskCompletionSource<EvaluationCompletedEventArgs> evaluationTask, int timeout, ILogger logger)
        {
            try
            {
                // Subscribed before the run command is sent, so a completion that fires quickly
                // cannot be missed.
                _model.EvaluationCompleted += OnEvaluationCompleted;

                void OnEvaluationCompleted(object sender, EvaluationCompletedEventArgs args)
                {
                    // The handler removes itself so that later evaluations of the same long-lived
                    // model do not try to complete this source again.
                    _model.EvaluationCompleted -= OnEvaluationCompleted;
                    evaluationTask.SetResult(args);
                }

                // With asynchronous task processing, the command returns before evaluation ends;
                // completion arrives through EvaluationCompleted.
                _model.ExecuteCommand(new DynamoModel.RunCancelCommand(false, false));

                var evaluationTaskNoTimeout = evaluationTask.Task;


                // Races completion against a delay of timeout seconds (300 from the caller).
                // ConfigureAwait(false) means the continuation does not need the captured context;
                // in the thumbnail case the caller is the dispatcher thread, and it is blocked on
                // Result.
                var completedTask =
                    await Task.WhenAny(evaluationTask.Task, Task.Delay(TimeSpan.FromSeconds(timeout))).ConfigureAwait(false);
                if (evaluationTaskNoTimeout != completedTask)
                {
                    // On timeout the handler is detached before the source is faulted, so a late
                    // EvaluationCompleted does not try to set a second result.
                    _model.EvaluationCompleted -= OnEvaluationCompleted;
                    var message = $"Graph evaluation timed out after {timeout}s";
                    logger.LogInformation(message);
                    evaluationTask.SetException(new TimeoutException(message));
                }
            }
            catch (Exception exception)
            {
                evaluationTask.SetException(exception);
            }
        }

        /// <summary>
        /// Walks the request's View.NodeViews and reads IsSetAsOutput, ShowGeometry, Excluded and
        /// Id for each view; the explicit bool casts fail if any of those properties is missing or
        /// null.
        /// </summary>
        private static void GatherResponseData(JObject graph, ExecuteResponse response, Visualization.RenderPackageCache renderPackageCache)
        {
            var nodeViews = graph["View"]["NodeViews"];
            foreach (var nodeView in nodeViews)
            {
                bool isSetAsOutput = (bool)nodeView["IsSetAsOutput"];
                bool showGeometry = (bool)nodeView["ShowGeometry"];
                bool excluded = (bool)nodeView["Excluded"];
                var nodeGuid = new Guid((string)nodeView["Id"]);

                ExtractReponseDataForNode(excluded, isSetAsOutput, showGeometry, nodeGuid, response, renderPackageCache);
            }
        }

        /// <summary>
        /// For the Graph model, a node counts as an output when its view Id appears among the Ids
        /// in graph.Outputs; missing ShowGeometry or Excluded values count as false.
        /// </summary>
        private static void GatherResponseData(Graph graph, ExecuteResponse response, Visualization.RenderPackageCache renderPackageCache)
        {
            var nodeViews = graph.View.NodeViews;
            var outputData = graph.Outputs;
            foreach (var nodeView in nodeViews)
            {
                var isSetAsOutput = outputData.Select(o => o.Id).Contains(nodeView.Id);
                var showGeometry = nodeView.ShowGeometry.GetValueOrDefault();
                var excluded = nodeView.Excluded.GetValueOrDefault();
                var nodeGuid = new Guid(nodeView.Id);

                ExtractReponseDataForNode(excluded, isSetAsOutput, showGeometry, nodeGuid, response, renderPackageCache);
            }
        }

        /// <summary>
        /// Skips excluded nodes and nodes that are neither outputs nor previewed. For each output
        /// port with a runtime value, it adds a string output (port 0 only). When geometry is
        /// requested and the node's preview is on, it also adds tessellated geometry and records
        /// the render package in renderPackageCache under the node's GUID for thumbnail rendering.
        /// </summary>
        private static void ExtractReponseDataForNode(bool excluded, bool isSetAsOutput, bool showGeometry, Guid nodeGuid, ExecuteResponse response, Visualization.RenderPackageCache renderPackageCache)
        {
            if (excluded)
            {
                return;
            }
            if (isSetAsOutput || showGeometry)
            {
                // First throws InvalidOperationException when a view refers to a node missing from
                // the open workspace.
                var node = _model.CurrentWorkspace.Nodes.First(n => n.GUID == nodeGuid);

                for (var i = 0; i < node.OutPorts.Count; i++)
                {
                    // Ports without an AST identifier have no value to read and are skipped.
                    var id = node.GetAstIdentifierForOutputIndex(i);

                    if (id == null)
                    {
                        continue;
                    }

                    var runtimeMirror = _model.EngineController.GetMirror(id.ToString());
                    var data = runtimeMirror?.GetData();

                    if (data == null)
                    {
                        continue;
                    }

                    // The "N" format gives 32 hex digits without hyphens, so these ids differ in
                    // form from the hyphenated GUID strings in the request.
                    var nodeId = node.GUID.ToString("N");

                    // Only the first port becomes an output entry, even for nodes with several
                    // outputs; a null value is sent as null rather than as text.
                    if (isSetAsOutput && i == 0)
                    {
                        var inputOutputData = new InputOutputData
                        {
                            Id = nodeId,
                            Value = data.Data == null || data.IsNull ? null : data.StringData,
                        };
                        response.Outputs.Add(inputOutputData);
                    }

                    if (showGeometry && node.ShouldDisplayPreview)
                    {
                        var geomReturn = new List<RawGeometryEntry>();
                        // A fresh package is made per port, and its Description is the AST
                        // identifier, a colon and the port index.
                        var package = (HelixRenderPackage)_renderFactory.CreateRenderPackage();

                        package.Description = id + ":" + i;

                        GetGraphicItemsFromMirrorData(data, package);

                        // Values with no graphic items leave the package empty, so they produce no
                        // geometry entry and no cache record.
                        if (package.HasRenderingData)
                        {
                            geomReturn.AddRange(GetRawGeometryEntry(package));
                            renderPackageCache.Add(package, node.GUID);

                            if (geomReturn.Count != 0)
                            {
                                var rawGeometry = new RawGeometry
                                {
                                    Id = nodeId,
                                    GeometryEntries = geomReturn
                                };

                                response.Geometry.Add(rawGeometry);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recurses through nested collections, so geometry in lists of lists is tessellated into
        /// the same package; elements that are not IGraphicItem, such as numbers or strings, add
        /// nothing.
        /// </summary>
        private static void GetGraphicItemsFromMirrorData(MirrorData mirrorData, IRenderPackage package)
        {
            if (mirrorData == null)
            {
                return;
            }

            if (mirrorData.IsCollection)
            {
                {
                    foreach (var data in mirrorData.GetElements())
                    {
                        GetGraphicItemsFromMirrorData(data, package);
                    }
                }
            }
            else
            {
                //Only works if there is geometry otherwise it fails with a null.
                if (!(mirrorData.Data is IGraphicItem graphicItem))
                {
                    return;
                }
                // Uses the factory parameters set in InitAsync: no edges and at most 16
                // tessellation divisions.
                var tessellationParameters = _renderFactory.TessellationParameters;
                graphicItem.Tessellate(package, tessellationParameters);
            }
        }

        //this is weird but currently all the other stuff is done via rawgeometry etc.  this just has to follow that and in fact produces the same data.
        private static List<RawGeometryEntry> GetRawGeometryEntry(HelixRenderPackage package)
        {
            // Converts a tessellated package into byte-encoded entries. Each mesh vertex range
            // tied to a texture map gets its own entry with the matching slice of the flat arrays,
            // which hold 2 texture coordinates, 3 position or normal values and 4 colour values
            // per vertex. A range (10, 19) covers 10 vertices and takes positions from index 30
            // for 30 values, texture coordinates from 20 for 20, and colours from 40 for 40.
            var geomReturn = new List<RawGeometryEntry>();
            var returnItem = new RawGeometryEntry();

            if (package.MeshVerticesRangesAssociatedWithTextureMaps.Any())
            {
                var processedVertexCount = 0;
                for (var i = 0; i < package.MeshVerticesRangesAssociatedWithTextureMaps.Count; i++)
                {
                    var returnItem2 = new RawGeometryEntry();

                    returnItem2.RequiresPerVertexColoration = package.RequiresPerVertexColoration;

                    var meshVerticesRange = package.MeshVerticesRangesAssociatedWithTextureMaps[i];
                    int startVertices = meshVerticesRange.Item1;
                    // Both ends of the range are inclusive, hence the +1.
                    int numberOfVertices = meshVerticesRange.Item2 - meshVerticesRange.Item1 + 1;

                    returnItem2.Colors = EncodeStream(package.TextureMapsList[i]);
                    returnItem2.ColorsStride = package.TextureMapsStrideList[i];
                    returnItem2.TriangleTextureCoordinates = EncodeStream(
                        package.MeshTextureCoordinates.ToList().GetRange(startVertices * 2, numberOfVertices * 2));
                    returnItem2.TriangleVertices = EncodeStreamWithCorrection(
                        package.MeshVertices.ToList().GetRange(startVertices * 3, numberOfVertices * 3));
                    returnItem2.TriangleNormals = EncodeStreamWithCorrection(
                        package.MeshNormals.ToList().GetRange(startVertices * 3, numberOfVertices * 3));
                    returnItem2.TriangleVertexColors =
                        EncodeStream(
                            package.MeshVertexColors.ToList().GetRange(startVertices * 4, numberOfVertices * 4));

                    geomReturn.Add(returnItem2);
                    processedVertexCount += numberOfVertices;

                }

                // When the textured ranges cover every mesh vertex and there are no lines or
                // points, the per-texture entries are the whole result. Otherwise the textured
                // ranges are removed from the mesh, and the rest goes into one final entry.
                if (processedVertexCount != package.MeshVertexCount || package.LineVertexCount > 0 ||
                    package.PointVertexCount > 0)
                {
                    //It thinks there are textures so it will have divided the vertices into groups. It shouldn't
                    //Really we shouldn't have do .Sort and .Reverse but if we don't do this things can go very wrong when deleting them.
                    //Need to divide all the vertices, normals and colors by texture,  line etc however in this case this will do.
                    //Might want to actually written something for this in HelixToolkit
                    var geom = package.Mesh;
                    var meshVerticesRanges = new List<Tuple<int, int>>(package.MeshVerticesRangesAssociatedWithTextureMaps);
                    // Sort orders by start and then by end, and Reverse makes the starts
                    // descending, so removing a later range first keeps the indices of earlier
                    // ranges valid. Removing (0, 9) first would shift (20, 29) to (10, 19).
                    meshVerticesRanges.Sort();
                    meshVerticesRanges.Reverse();
                    foreach (var meshVerticesRange in meshVerticesRanges)
                    {
                        int startVertices = meshVerticesRange.Item1;
                        int numberOfVertices = meshVerticesRange.Item2 - meshVerticesRange.Item1 + 1;
                        geom.Positions.RemoveRange(startVertices, numberOfVertices);
                        geom.Colors.RemoveRange(startVertices, numberOfVertices);
                        geom.Normals.RemoveRange(startVertices, numberOfVertices);
                    }
                    returnItem.TriangleVertices = EncodeStreamWithCorrection(package.MeshVertices.ToList());
                    returnItem.TriangleNormals = EncodeStreamWithCorrection(package.MeshNormals.ToList());
                    returnItem.TriangleVertexColors = EncodeStream(package.MeshVertexColors);
                }
                else
                {
                    // Everything was textured mesh, so no extra entry is added.
                    return geomReturn;
                }
            }
            else
            {
                // Untextured package: the whole mesh goes into a single entry together with the
                // lines and points below.
                returnItem.TriangleVertices = EncodeStreamWithCorrection(package.MeshVertices.ToList());
                returnItem.TriangleNormals = EncodeStreamWithCorrection(package.MeshNormals.ToList());
                returnItem.TriangleVertexColors = EncodeStream(package.MeshVertexColors);
            }

            // Point and line data always go into the final entry; LineStripCounts gives the number
            // of vertices each strip uses.
            returnItem.PointVertices = EncodeStreamWithCorrection(package.PointVertices.ToList());
            returnItem.PointVertexColors = EncodeStream(package.PointVertexColors);
            returnItem.LineStripVertices =
                EncodeStreamWithCorrection(package.LineStripVertices.ToList());
            returnItem.LineStripCounts =
                EncodeStream(package.LineStripVertexCounts);
            returnItem.LineStripColors =
                EncodeStream(package.LineStripVertexColors);
            returnItem.RequiresPerVertexColoration = package.RequiresPerVertexColoration;

            geomReturn.Add(returnItem);

            return geomReturn;
        }
        /// <summary>
        /// Doubles are narrowed to 4-byte floats. Any other element type is written through dynamic
        /// dispatch to the BinaryWriter.Write overload for its runtime type, so a byte takes one
        /// byte and an int four. An element type with no matching overload fails at run time.
        /// </summary>
        private static byte[] EncodeStream<T>(IEnumerable<T> coordinates)
        {
            var stream = new MemoryStream();
            using (var binaryWriter = new BinaryWriter(stream))
            {
                if (typeof(T) == typeof(double))
                {
                    foreach (var d in coordinates)
                    {
                        binaryWriter.Write(Convert.ToSingle(d));
                    }
                }
                else
                {
                    foreach (dynamic b in coordinates)
                    {
                        binaryWriter.Write(b);
                    }
                }
            }
            // Disposing the BinaryWriter closes the MemoryStream, but ToArray still works on a
            // closed MemoryStream.
            return stream.ToArray();
        }

        /// <summary>
        /// Writes each x, y, z triple as floats in the order x, -z, y, so (1, 2, 3) becomes (1, -3,
        /// 2). The list length must be a multiple of three, because a trailing partial triple would
        /// index past the end.
        /// </summary>
        private static byte[] EncodeStreamWithCorrection(List<double> coordinates)
        {
            var stream = new MemoryStream();
            using (var binaryWriter = new BinaryWriter(stream))
            {
                for (var i = 0; i < coordinates.Count; i += 3)
                {
                    binaryWriter.Write(Convert.ToSingle(coordinates[i]));
                    binaryWriter.Write(Convert.ToSingle(-coordinates[i + 2]));
                    binaryWriter.Write(Convert.ToSingle(coordinates[i + 1]));
                }
            }

            return stream.ToArray();
        }

        /// <summary>
        /// Points the offscreen Helix view at the camera stored in the request's View.Camera,
        /// builds its scene from the render packages gathered during this run, then zooms to fit.
        /// It runs inside the dispatcher call in ExecuteGraphImpl, after ExecuteGraphNoThumbnails
        /// has filled renderPackageCache.
        /// </summary>
        private void RenderThumbnail(JObject graph, ExecuteResponse response, Visualization.RenderPackageCache renderPackageCache)
        {
            // Set the camera to match requested thumbnail viewpoint

            var cameraToken = graph["View"]["Camera"];
            var cameraData = new CameraData()
            {
                Name = (string)cameraToken["Name"],
                EyeX = (double)cameraToken["EyeX"],
                EyeY = (double)cameraToken["EyeY"],
                EyeZ = (double)cameraToken["EyeZ"],
                LookX = (double)cameraToken["LookX"],
                LookY = (double)cameraToken["LookY"],
                LookZ = (double)cameraToken["LookZ"],
                UpX = (double)cameraToken["UpX"],
                UpY = (double)cameraToken["UpY"],
                UpZ = (double)cameraToken["UpZ"]
            };

            _helixViewModel.SetCameraData(cameraData);
            _helixViewModel.GenerateViewGeometryFromRenderPackagesAndRequestUpdate(renderPackageCache);
            // Zoom to fit runs last so that it frames the geometry just generated.
            _helixViewModel.ZoomToFitCommand.Execute(null);
            
        }

        /// <summary>
        /// Encodes the rendered bitmap as PNG and returns it as Base64 text for the response's
        /// Thumbnail.
        /// </summary>
        private static string ImageFromSource(BitmapSource bitmapsource)
        {
            using (var stream = new MemoryStream())
            {
                BitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapsource));
                encoder.Save(stream);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Returns the loader of the first PackageManagerExtension, or null when the model has no
        /// such extension.
        /// </summary>
        private PackageLoader GetPackageLoader()
        {
            var packageManagerExtensions = _model.ExtensionManager.Extensions.OfType<PackageManagerExtension>();
            return packageManagerExtensions.Any() ? packageManagerExtensions.First().PackageLoader : null;
        }

        /// <summary>
        /// Looks up an installed Revit by registry product code and then by install path; when
        /// neither finds one, the ref arguments are left unchanged. When one is found, the
        /// preloader folder is derived from the Revit version and this assembly's folder. The
        /// geometry libraries are then preloaded from Revit's install location, and
        /// geometryFactoryPath is set to the geometry factory assembly in that folder.
        /// </summary>
        internal static void PreloadAsmFromRevit(string registryPackageCode, string productPath, ref string preloaderLocation, ref string geometryFactoryPath)
        {
            var installLookup = new InstalledProductLookUp("Revit", "ASMAHL*.dll");
            // Is this a unique revit product based on the registry or assembly path?
            var installDetective = installLookup.GetProductFromProductName(registryPackageCode) ?? installLookup.GetProductFromInstallPath(productPath);
            if (installDetective != null)
            {

                var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var productVersion = new Version(installDetective.VersionInfo.Item1, installDetective.VersionInfo.Item2, installDetective.VersionInfo.Item3);
                preloaderLocation = Utilities.GetLibGPreloaderLocation(productVersion, executingDirectory);
                Utilities.PreloadAsmFromPath(preloaderLocation, installDetective.InstallLocation);
                geometryFactoryPath = Path.Combine(preloaderLocation, Utilities.GeometryFactoryAssembly);
            }
        }

        /// <summary>
        /// Dispatcher.Run keeps the new thread pumping messages after the action returns, so
        /// objects the action creates, such as the Helix view, remain reachable through
        /// Dispatcher.Invoke from request threads.
        /// </summary>
        private static void StaThreadWrapper(Action action)
        {
            var helixRunnerService = new Thread(o =>
            {
                // Execute action to run in STA thread.
                action.Invoke();
                // Processes this thread's queue until its dispatcher shuts down; Invoke calls made
                // while the action was still running wait here until it finishes.
                Dispatcher.Run();
            });

            // We have to run the action in STA thread
            // otherwise WPF stuff won't work at all
            helixRunnerService.SetApartmentState(ApartmentState.STA);
            helixRunnerService.Start();
        }

        /// <summary>
        /// Runs synchronously on the STA thread started by StaThreadWrapper.
        /// </summary>
        private void InitAsync()
        {
            var preloaderLocation = string.Empty;
            var asmPreloader = string.Empty;

            // The Revit install folder sits under Program Files\Autodesk and is named "Revit
            // Preview Release" or "Revit " followed by Registry.ReleaseYear.
            var productCode = Registry.RevitPackageCode;
            var productPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Autodesk",
                Registry.IsPreview ? "Revit Preview Release" : $"Revit {Registry.ReleaseYear}");

            // The third argument receives the preloader folder and the fourth the geometry factory
            // path; asmPreloader stays empty when no Revit install is found.
            PreloadAsmFromRevit(productCode, productPath, ref asmPreloader, ref preloaderLocation);
            if (asmPreloader == string.Empty)
            {
                // Without Revit, StartupUtils locates the shape manager and fills both values.
                StartupUtils.PreloadShapeManager(ref preloaderLocation, ref asmPreloader);
            }

            // Starts empty; folders from request dependency paths are added later through
            // _model.PreferenceSettings.
            var additionalPackageFolders = new List<string>();

            // Asynchronous task processing means evaluation reports its end through
            // EvaluationCompleted, which ExecuteRunCancelCommandAsync waits on. No update manager
            // is set, and the model is started headless and in test mode.
            var startConfiguration = new DynamoModel.DefaultStartConfiguration
            {
                GeometryFactoryPath = preloaderLocation,
                ProcessMode = TaskProcessMode.Asynchronous,
                UpdateManager = null,
                StartInTestMode = true,
                IsHeadless = true,
                PathResolver = new PathResolver(asmPreloader),
                Preferences = new PreferenceSettings
                {
                    CustomPackageFolders = additionalPackageFolders,
                }
            };

            _model = DynamoModel.Start(startConfiguration);

            // Edges are not tessellated, and MaxTessellationDivisions limits how finely geometry
            // is divided.
            _renderFactory = new HelixRenderPackageFactory
            {
                TessellationParameters =
                {
                    ShowEdges = false,
                    MaxTessellationDivisions = 16
                }
            };

            if (_createThumbnail)
            {
                // A Left of -100000 places the window far outside the visible desktop; it starts
                // hidden and is shown only at the end of setup.
                var w = new Window()
                {
                    Left = -100000,  //Hide window
                    Width = 500,
                    Height = 500,
                    Visibility = System.Windows.Visibility.Hidden
                };

                // The view model is created from the model and set up with the shared render
                // factory, with the grid turned off for the thumbnail.
                _helixViewModel = HelixWatch3DViewModel.TryCreateHelixWatch3DViewModel(null, new Watch3DViewModelStartupParams(_model), null);
                _helixViewModel.Setup(null, _renderFactory);
                _helixViewModel.IsGridVisible = false;

                _helixView = new Watch3DView()
                {
                    Width = 500,
                    Height = 500,
                    DataContext = _helixViewModel
                };

                var grid = new Grid()
                {
                    Width = 500,
                    Height = 500,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top
                };

                w.Content = grid;
                w.ShowInTaskbar = false;
                grid.Children.Add(_helixView);

                _isIntialized = true;
                Console.WriteLine("DynamoService Loaded");
                Console.WriteLine("Server Ready");
                // Opens the gate for ExecuteGraph before the window is shown; a request's
                // dispatcher calls still wait until this method returns and Dispatcher.Run starts
                // pumping.
                _semaphore.Release(1);

                w.Show();
            }
            else
            {
                _isIntialized = true;
                Console.WriteLine("DynamoService Loaded");
                Console.WriteLine("Server Ready");
                // Without thumbnails no WPF objects are created, and the STA thread only pumps its
                // dispatcher afterwards.
                _semaphore.Release(1);
            }
        }

        /// <summary>
        /// Thrown by OpenGraphFromRequest, with "Error opening file " put in front of the message;
        /// ExecuteGraph releases the slot for it without recycling the model.
        /// </summary>
        [Serializable]
        internal class DynamoFileOpenFailure : Exception
        {
            public DynamoFileOpenFailure()
                : base()
            {
            }

            public DynamoFileOpenFailure(string message)
                : base("Error opening file " + message)
            {
            }

            public DynamoFileOpenFailure(string message, Exception innerException)
                : base("Error opening file " + message, innerException)
            {
            }
        }

        /// <summary>
        /// Thrown when evaluation fails, or when the wait for it throws for a reason other than a
        /// timeout, with "Evaluation Failed: " put in front of the message; ExecuteGraph recycles
        /// the model for it.
        /// </summary>
        [Serializable]
        internal class DynamoExecutionFailure : Exception
        {
            public DynamoExecutionFailure()
                : base()
            {
            }

            public DynamoExecutionFailure(string message)
                : base("Evaluation Failed: " + message)
            {
            }

            public DynamoExecutionFailure(string message, Exception innerException)
                : base("Evaluation Failed: " + message, innerException)
            {
            }
        }
    }
}
