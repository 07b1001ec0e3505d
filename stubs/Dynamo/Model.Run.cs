// Stand-in for the engine's members that a headless graph runner uses (the REST runner, 088): the model's
// start with the default start configuration, its command to run the graph and the evaluation-completed
// event, the engine controller's mirrors of node values by identifier, the package loader's loading of
// custom package folders, the render package members of the Helix render package, and the namespaces of
// the engine's start-up helpers (shape manager preloading, install detection, path resolver, updates).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Nodes.CustomNodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Interfaces;
using Dynamo.Models;
using Dynamo.Scheduler;
using ProtoCore.Mirror;

namespace Dynamo.Models
{
    public class EvaluationCompletedEventArgs : EventArgs
    {
        public EvaluationCompletedEventArgs(bool evaluationSucceeded) { EvaluationSucceeded = evaluationSucceeded; }
        public bool EvaluationSucceeded { get; }
    }

    public partial class DynamoModel
    {
        public class DefaultStartConfiguration : StartConfiguration
        {
            public string GeometryFactoryPath { get; set; }
            public TaskProcessMode ProcessMode { get; set; }
            public Dynamo.Updates.IUpdateManager UpdateManager { get; set; }
            public bool StartInTestMode { get; set; }
            public IPathResolver PathResolver { get; set; }
        }

        /// <summary>Makes the model with its package manager extension; its engine controller reads the values
        /// of the model's current workspace.</summary>
        public static DynamoModel Start(StartConfiguration configuration)
        {
            var model = new DynamoModel(configuration);
            model.EngineController.Model = model;
            model.ExtensionManager.Add(new Dynamo.PackageManager.PackageManagerExtension());
            return model;
        }

        public event EventHandler<EvaluationCompletedEventArgs> EvaluationCompleted;

        public void ExecuteCommand(RecordableCommand command) { command.Execute(this); }

        public void ShutDown(bool shutdownHost) { ShutDown(); }

        /// <summary>Runs the current graph (unless cancelling); the evaluation succeeded when no node ended in error.</summary>
        public class RunCancelCommand : RecordableCommand
        {
            public RunCancelCommand(bool showErrors, bool cancelRun) { ShowErrors = showErrors; CancelRun = cancelRun; }
            public bool ShowErrors { get; }
            public bool CancelRun { get; }
            protected override void ExecuteCore(DynamoModel dynamoModel)
            {
                var workspace = dynamoModel.CurrentWorkspace as HomeWorkspaceModel;
                if (CancelRun || workspace == null) return;
                workspace.Run();
                bool succeeded = workspace.Nodes.All(n => n.State != ElementState.Error);
                dynamoModel.EvaluationCompleted?.Invoke(dynamoModel, new EvaluationCompletedEventArgs(succeeded));
            }
        }
    }
}

namespace Dynamo.Engine
{
    public partial class EngineController
    {
        internal DynamoModel Model { get; set; }

        /// <summary>The value of the node output named by its identifier (a node's preview identifier, or
        /// the identifier of one of its outputs); null when no node of the current workspace has it.</summary>
        public RuntimeMirror GetMirror(string variableName)
        {
            if (Model == null || string.IsNullOrEmpty(variableName)) return null;
            foreach (NodeModel node in Model.CurrentWorkspace.Nodes)
            {
                for (int i = 0; i < Math.Max(1, node.OutPorts.Count); i++)
                {
                    var id = node.OutPorts.Count == 0 ? node.AstIdentifierForPreview : node.GetAstIdentifierForOutputIndex(i);
                    if (id == null || id.Value != variableName) continue;
                    if (node.CachedValue == null) return null;
                    object value = node.CachedValue.Data;
                    if (i > 0 && value is System.Collections.IList list) value = i < list.Count ? list[i] : null;
                    return new RuntimeMirror(new MirrorData(value));
                }
            }
            return null;
        }
    }
}

namespace ProtoCore.Mirror
{
    public class RuntimeMirror
    {
        private readonly MirrorData data;
        public RuntimeMirror(MirrorData data) { this.data = data; }
        public MirrorData GetData() { return data; }
    }

    public partial class MirrorData
    {
        /// <summary>The value as text ("List" for a collection).</summary>
        public string StringData { get { return IsCollection ? "List" : ToString(); } }
    }
}

namespace ProtoCore.AST.AssociativeAST
{
    public partial class IdentifierNode
    {
        public override string ToString() { return Value; }
    }
}

namespace Dynamo.Graph.Nodes.CustomNodes
{
    public partial class CustomNodeManager
    {
        /// <summary>The definitions found, by file.</summary>
        public Dictionary<string, string> NodeInfos
        {
            get { return DefinitionPaths.Distinct().ToDictionary(p => p, p => Path.GetFileNameWithoutExtension(p)); }
        }

        public void AddUninitializedCustomNodesInPath(string path, bool isTestMode)
        {
            AddUninitializedCustomNodesInPath(path, isTestMode, false);
        }
    }
}

namespace Dynamo.PackageManager
{
    public partial class LoadPackageParams
    {
        public Dynamo.Configuration.PathManager PathManager { get; set; }
    }

    public partial class PackageLoader
    {
        /// <summary>Loads each package (a folder with a pkg.json) of the custom package folders, and the custom
        /// node definitions in its "dyf" folder.</summary>
        public void LoadCustomNodesAndPackages(LoadPackageParams loadPackageParams, CustomNodeManager customNodeManager)
        {
            foreach (string folder in loadPackageParams.Preferences?.CustomPackageFolders ?? new List<string>())
            {
                if (!Directory.Exists(folder)) continue;
                foreach (string package in Directory.GetDirectories(folder))
                {
                    if (!File.Exists(Path.Combine(package, "pkg.json")) || LocalPackages.Contains(package)) continue;
                    LocalPackages.Add(package);
                    customNodeManager.AddUninitializedCustomNodesInPath(Path.Combine(package, "dyf"), false, true);
                }
            }
        }
    }
}

namespace Dynamo.Visualization
{
    public partial class RenderPackageCache
    {
        private readonly Dictionary<IRenderPackage, Guid> portIds = new Dictionary<IRenderPackage, Guid>();

        /// <summary>Adds a package made for the given output port.</summary>
        public void Add(IRenderPackage package, Guid outputPortId)
        {
            Add(package);
            portIds[package] = outputPortId;
        }
    }
}

namespace Dynamo.Wpf.Rendering
{
    public partial class HelixRenderPackage : Autodesk.DesignScript.Interfaces.IRenderPackage
    {
        private static IEnumerable<double> Coordinates(IEnumerable<SharpDX.Vector3> points) { return points.SelectMany(p => new double[] { p.X, p.Y, p.Z }); }
        private static IEnumerable<byte> Bytes(IEnumerable<SharpDX.Color4> colors)
        {
            return colors.SelectMany(c => new[] { (byte)(c.Red * 255), (byte)(c.Green * 255), (byte)(c.Blue * 255), (byte)(c.Alpha * 255) });
        }

        public bool HasRenderingData { get { return MeshVertexCount > 0 || LineVertexCount > 0 || PointVertexCount > 0; } }
        public int MeshVertexCount { get { return Mesh.Positions.Count; } }
        public int LineVertexCount { get { return Lines.Positions.Count; } }
        public int PointVertexCount { get { return Points.Positions.Count; } }
        public IEnumerable<double> MeshVertices { get { return Coordinates(Mesh.Positions); } }
        public IEnumerable<double> MeshNormals { get { return Coordinates(Mesh.Normals); } }
        public IEnumerable<byte> MeshVertexColors { get { return Bytes(Mesh.Colors); } }
        public IEnumerable<double> MeshTextureCoordinates { get { return Mesh.TextureCoordinates.SelectMany(t => new double[] { t.X, t.Y }); } }
        public IEnumerable<double> PointVertices { get { return Coordinates(Points.Positions); } }
        public IEnumerable<byte> PointVertexColors { get { return Bytes(Points.Colors); } }
        public IEnumerable<double> LineStripVertices { get { return Coordinates(Lines.Positions); } }
        public IEnumerable<byte> LineStripVertexColors { get { return Bytes(Lines.Colors); } }
        /// <summary>First and last mesh vertex index of each texture-mapped range.</summary>
        public List<Tuple<int, int>> MeshVerticesRangesAssociatedWithTextureMaps { get; } = new List<Tuple<int, int>>();
        public List<byte[]> TextureMapsList { get; } = new List<byte[]>();
        public List<int> TextureMapsStrideList { get; } = new List<int>();
    }

    public partial class HelixRenderPackageFactory
    {
        public Autodesk.DesignScript.Interfaces.TessellationParameters TessellationParameters { get; } = new Autodesk.DesignScript.Interfaces.TessellationParameters();
    }
}

namespace Dynamo.Scheduler
{
    public enum TaskProcessMode { Synchronous, Asynchronous }
}

namespace Dynamo.Interfaces
{
    /// <summary>Where the engine finds its libraries and keeps its user and common data.</summary>
    public interface IPathResolver
    {
        IEnumerable<string> AdditionalResolutionPaths { get; }
        IEnumerable<string> AdditionalNodeDirectories { get; }
        IEnumerable<string> PreloadedLibraryPaths { get; }
        string UserDataRootFolder { get; }
        string CommonDataRootFolder { get; }
    }
}

namespace Dynamo.Updates
{
    /// <summary>The engine's update checker; none is used here.</summary>
    public interface IUpdateManager { }
}

namespace Dynamo.Wpf.Extensions
{
    /// <summary>The engine's view extensions; no member is called here.</summary>
    public interface IViewExtension { }
}

namespace Dynamo.Applications
{
    public static class StartupUtils
    {
        /// <summary>Finds the engine's own geometry library: here the folder of the engine itself (the
        /// solid modeler is native and not loaded).</summary>
        public static void PreloadShapeManager(ref string geometryFactoryPath, ref string preloaderLocation)
        {
            string folder = Path.GetDirectoryName(typeof(StartupUtils).Assembly.Location);
            preloaderLocation = folder;
            geometryFactoryPath = folder;
        }
    }
}

namespace DynamoInstallDetective
{
    public interface IInstalledProduct
    {
        Tuple<int, int, int, int> VersionInfo { get; }
        string InstallLocation { get; }
    }

    /// <summary>Finds an installed product that ships the solid modeler (a file matching the lookup pattern).</summary>
    public class InstalledProductLookUp
    {
        private readonly string productLookUpName;
        private readonly string fileLookUp;

        public InstalledProductLookUp(string productLookUpName, string fileLookUp)
        {
            this.productLookUpName = productLookUpName;
            this.fileLookUp = fileLookUp;
        }

        private class Product : IInstalledProduct
        {
            public Tuple<int, int, int, int> VersionInfo { get; set; }
            public string InstallLocation { get; set; }
        }

        /// <summary>Installed products are listed by the installer's registry, which has none here.</summary>
        public IInstalledProduct GetProductFromProductName(string productName) { return null; }

        public IInstalledProduct GetProductFromInstallPath(string installPath)
        {
            if (string.IsNullOrEmpty(installPath) || !Directory.Exists(installPath)) return null;
            string file = Directory.GetFiles(installPath, fileLookUp).FirstOrDefault();
            if (file == null) return null;
            var info = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);
            return new Product
            {
                InstallLocation = installPath,
                VersionInfo = Tuple.Create(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart)
            };
        }
    }
}

namespace DynamoShapeManager
{
    public static class Utilities
    {
        public const string GeometryFactoryAssembly = "LibG.ProtoInterface.dll";

        /// <summary>The folder of the geometry library for a solid modeler version ("libg_MAJOR_MINOR_BUILD").</summary>
        public static string GetLibGPreloaderLocation(Version asmVersion, string rootFolder)
        {
            return Path.Combine(rootFolder, "libg_" + asmVersion.Major + "_" + asmVersion.Minor + "_" + asmVersion.Build);
        }

        /// <summary>Loads the native solid modeler; there is none here.</summary>
        public static void PreloadAsmFromPath(string preloaderPath, string asmLocation) { }
    }
}
