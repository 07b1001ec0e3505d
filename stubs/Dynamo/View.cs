// Stand-in for the engine's visualization and WPF view layer (Dynamo.Visualization render packages and
// their cache, Dynamo.Scheduler.UpdateRenderPackageAsyncTask, Dynamo.Wpf.Rendering's Helix render
// package, Dynamo.Controls.Watch3DView, Dynamo.Wpf.ViewModels.Watch3D's Helix view model and camera,
// Dynamo.ViewModels, Dynamo.Wpf.Properties.Resources). The engine stand-in has no geometry library: its
// nodes give no render packages, and the 3D view renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Dynamo.Engine;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Models;
using Dynamo.Scheduler;
using Dynamo.Visualization;
using HelixToolkit.Wpf.SharpDX;
using Newtonsoft.Json.Linq;

namespace Dynamo.Visualization
{
    public interface IRenderPackage
    {
        string Description { get; }
    }

    public interface IRenderPackageFactory
    {
        IRenderPackage CreateRenderPackage();
    }

    public partial class RenderPackageCache
    {
        private readonly List<IRenderPackage> packages = new List<IRenderPackage>();
        public IEnumerable<IRenderPackage> Packages => packages;
        public bool IsEmpty() => packages.Count == 0;
        public void Add(IRenderPackage package) { packages.Add(package); }
        public void Add(RenderPackageCache other) { if (other != null) packages.AddRange(other.packages); }
    }
}

namespace Dynamo.Scheduler
{
    public class UpdateRenderPackageParams
    {
        public NodeModel Node { get; set; }
        public IRenderPackageFactory RenderPackageFactory { get; set; }
        public EngineController EngineController { get; set; }
        public IEnumerable<KeyValuePair<Guid, string>> DrawableIdMap { get; set; }
        public string PreviewIdentifierName { get; set; }
        public bool ForceUpdate { get; set; }
    }

    /// <summary>Makes the render packages of a node's geometry values.</summary>
    public class UpdateRenderPackageAsyncTask : AsyncTask
    {
        private UpdateRenderPackageParams parameters;
        public UpdateRenderPackageAsyncTask(IScheduler scheduler) : base(scheduler) { }
        public RenderPackageCache RenderPackages { get; } = new RenderPackageCache();

        /// <summary>False when the node has nothing to draw: the stand-in engine's values carry no geometry.</summary>
        public bool Initialize(UpdateRenderPackageParams initParams)
        {
            if (initParams == null || initParams.Node == null || initParams.RenderPackageFactory == null || initParams.EngineController == null)
                throw new ArgumentNullException(nameof(initParams));
            parameters = initParams;
            return initParams.DrawableIdMap != null && initParams.DrawableIdMap.Any() && initParams.Node.CachedValue?.Data is IRenderPackage;
        }

        /// <summary>
        /// This stub only passes on a cached value that is already a render package, whereas
        /// Dynamo's task tessellates the node's geometry values into packages made by the given
        /// factory.
        /// </summary>
        protected override void HandleTaskExecutionCore()
        {
            if (parameters.Node.CachedValue?.Data is IRenderPackage package) RenderPackages.Add(package);
        }
    }
}

namespace Dynamo.Wpf.Rendering
{
    public partial class HelixRenderPackage : IRenderPackage
    {
        public string Description { get; set; } = "";
        public MeshGeometry3D Mesh { get; } = new MeshGeometry3D();
        public LineGeometry3D Lines { get; } = new LineGeometry3D();
        public PointGeometry3D Points { get; } = new PointGeometry3D();
        public List<int> LineStripVertexCounts { get; } = new List<int>();
        public byte[] Colors { get; set; }
        public int ColorsStride { get; set; }
        public bool RequiresPerVertexColoration { get; set; }
    }

    public partial class HelixRenderPackageFactory : IRenderPackageFactory
    {
        public IRenderPackage CreateRenderPackage() => new HelixRenderPackage();
    }
}

namespace Dynamo.Wpf.ViewModels.Watch3D
{
    public class CameraData
    {
        public string Name { get; set; } = "Default Camera";
        public double EyeX { get; set; }
        public double EyeY { get; set; }
        public double EyeZ { get; set; }
        public double LookX { get; set; }
        public double LookY { get; set; }
        public double LookZ { get; set; }
        public double UpX { get; set; }
        public double UpY { get; set; } = 1;
        public double UpZ { get; set; }
    }

    public class Watch3DViewModelStartupParams
    {
        public Watch3DViewModelStartupParams(DynamoModel model) { Model = model; }
        public DynamoModel Model { get; }
    }

    /// <summary>The 3D preview's view model: camera, geometry drawn from render packages.</summary>
    public class HelixWatch3DViewModel
    {
        private readonly Watch3DViewModelStartupParams parameters;
        private HelixWatch3DViewModel(Watch3DViewModelStartupParams parameters) { this.parameters = parameters; }

        public static HelixWatch3DViewModel TryCreateHelixWatch3DViewModel(object parent, Watch3DViewModelStartupParams parameters, object logger) =>
            new HelixWatch3DViewModel(parameters);

        public IRenderPackageFactory RenderPackageFactory { get; private set; }
        public bool IsGridVisible { get; set; } = true;
        public CameraData Camera { get; private set; } = new CameraData();
        public LineGeometry3D Axes { get; set; } = new LineGeometry3D();
        public List<IRenderPackage> SceneItems { get; } = new List<IRenderPackage>();
        /// <summary>
        /// Zoom to fit does nothing in this stub, whereas Dynamo's command fits the camera to the
        /// geometry in the scene.
        /// </summary>
        public ICommand ZoomToFitCommand { get; } = new Dynamo.ViewModels.DelegateCommand(_ => { });

        public void Setup(object viewModel, IRenderPackageFactory factory) { RenderPackageFactory = factory; }
        public void SetCameraData(CameraData data) { Camera = data; }
        /// <summary>
        /// This stub only replaces the list of scene items with the cache's packages, whereas
        /// Dynamo's method turns the packages into Helix scene geometry and requests a redraw of
        /// the viewport.
        /// </summary>
        public void GenerateViewGeometryFromRenderPackagesAndRequestUpdate(RenderPackageCache cache)
        {
            SceneItems.Clear();
            SceneItems.AddRange(cache.Packages);
        }
    }
}

namespace Dynamo.Controls
{
    /// <summary>The 3D preview control; View is its viewport.</summary>
    public class Watch3DView : System.Windows.Controls.UserControl
    {
        public Viewport3DX View { get; } = new Viewport3DX();
    }
}

namespace Dynamo.ViewModels
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        public DelegateCommand(Action<object> execute) { this.execute = execute; }
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) { execute(parameter); }
    }

    /// <summary>The engine's UI view model: opens graphs through its commands.</summary>
    public partial class DynamoViewModel
    {
        public DynamoViewModel(DynamoModel model)
        {
            Model = model;
            OpenIfSavedCommand = new DelegateCommand(p => ((DynamoModel.RecordableCommand)p).Execute(Model));
            OpenFromJsonIfSavedCommand = new DelegateCommand(p => ((DynamoModel.RecordableCommand)p).Execute(Model));
        }
        public DynamoModel Model { get; }
        public WorkspaceModel CurrentSpace => Model.CurrentWorkspace;
        public DelegateCommand OpenIfSavedCommand { get; }
        public DelegateCommand OpenFromJsonIfSavedCommand { get; }
    }

    public partial class WorkspaceViewModel
    {
        /// <summary>Reads the "View" part of a graph file: the camera and the node views.</summary>
        public static ExtraWorkspaceViewInfo ExtraWorkspaceViewInfoFromJson(string json)
        {
            JObject root = JObject.Parse(json);
            JObject view = root["View"] as JObject;
            var info = new ExtraWorkspaceViewInfo();
            if (view == null) return info;
            info.Camera = view["Camera"];
            info.NodeViews = (view["NodeViews"] as JArray ?? new JArray()).OfType<JObject>().Select(v => new ExtraNodeViewInfo
            {
                Id = (string)v["Id"],
                Name = (string)v["Name"],
                IsSetAsInput = (bool?)v["IsSetAsInput"],
                IsSetAsOutput = (bool?)v["IsSetAsOutput"],
                ShowGeometry = (bool?)v["ShowGeometry"],
            }).ToList();
            return info;
        }
    }
}

namespace Dynamo.Wpf.Properties
{
    public static class Resources
    {
        public static string BrowserNodeNoFileSelected => "No file selected.";
    }
}

namespace Dynamo.PackageManager
{
    public partial class LoadPackageParams
    {
        public Dynamo.Configuration.PreferenceSettings Preferences { get; set; }
    }

    /// <summary>Finds packages: each package folder holds a pkg.json.</summary>
    public partial class PackageLoader
    {
        private readonly List<string> scanned = new List<string>();
        public List<string> LocalPackages { get; } = new List<string>();
        public void ScanPackageDirectory(string directory)
        {
            if (System.IO.File.Exists(System.IO.Path.Combine(directory, "pkg.json"))) scanned.Add(directory);
        }
        /// <summary>
        /// In this stub LoadAll only records, once each, the scanned folders that hold a pkg.json,
        /// and it loads no assemblies or nodes, unlike Dynamo's loader, which loads the packages'
        /// contents.
        /// </summary>
        public void LoadAll(LoadPackageParams loadPackageParams)
        {
            foreach (string dir in scanned) if (!LocalPackages.Contains(dir)) LocalPackages.Add(dir);
        }
    }

    public class PackageManagerExtension : Dynamo.Extensions.IExtension
    {
        public PackageLoader PackageLoader { get; } = new PackageLoader();
        public string UniqueId => "3352CBF2-C4CB-450D-9BBA-051BDE49C692";
        public string Name => "DynamoPackageManager";
        /// <summary>
        /// Startup and Ready do nothing in this stub, whereas Dynamo's package manager extension
        /// sets up its package loader and loads packages during them.
        /// </summary>
        public void Startup(Dynamo.Extensions.StartupParams sp) { }
        public void Ready(Dynamo.Extensions.ReadyParams sp) { }
        public void Shutdown() { }
        public void Dispose() { }
    }
}
