// Stand-in for the engine's model (Dynamo.Models.DynamoModel with its recordable commands, scheduler,
// engine controller, preferences, path manager, extension and custom node managers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dynamo.Configuration;
using Dynamo.Engine;
using Dynamo.Extensions;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Nodes.CustomNodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Scheduler;

namespace Dynamo.Models
{
    public partial class DynamoModel
    {
        public enum DynamoModelState { NotStarted, StartedUIless, StartedUI }

        public class StartConfiguration
        {
            public bool CLIMode { get; set; }
            public bool IsHeadless { get; set; }
            public PreferenceSettings Preferences { get; set; }
            public string SamplesDirectory { get; set; }
            public string PreferenceFilePath { get; set; }
        }

        /// <summary>
        /// The constructor here only copies the start settings and makes an empty home workspace,
        /// while the engine's own constructor also starts its runtime and loads its libraries and
        /// extensions.
        /// </summary>
        public DynamoModel(StartConfiguration config)
        {
            CLIMode = config.CLIMode;
            PreferenceSettings = config.Preferences ?? new PreferenceSettings();
            PathManager = new PathManager { SamplesDirectory = config.SamplesDirectory ?? "", PreferenceFilePath = config.PreferenceFilePath ?? "" };
            State = config.CLIMode || config.IsHeadless ? DynamoModelState.StartedUIless : DynamoModelState.StartedUI;
            CurrentWorkspace = new HomeWorkspaceModel();
        }

        public static bool IsTestMode { get; set; }
        public bool CLIMode { get; }
        public DynamoModelState State { get; private set; }
        public IScheduler Scheduler { get; } = new DynamoScheduler();
        public EngineController EngineController { get; } = new EngineController();
        public PreferenceSettings PreferenceSettings { get; }
        public PathManager PathManager { get; }
        public ExtensionManager ExtensionManager { get; } = new ExtensionManager();
        public CustomNodeManager CustomNodeManager { get; } = new CustomNodeManager();
        public WorkspaceModel CurrentWorkspace { get; private set; }

        /// <summary>Reads the graph file into the current workspace.</summary>
        public void OpenFileFromPath(string filePath, bool forceManualExecutionMode = false)
        {
            // forceManualExecutionMode is ignored in this stub, while in the engine it switches
            // the opened workspace to manual run mode.
            var workspace = HomeWorkspaceModel.FromJson(File.ReadAllText(filePath));
            workspace.FileName = filePath;
            CurrentWorkspace = workspace;
        }

        public void OpenFileFromJson(string fileContents, bool forceManualExecutionMode = false)
        {
            CurrentWorkspace = HomeWorkspaceModel.FromJson(fileContents);
        }

        public void ClearCurrentWorkspace()
        {
            CurrentWorkspace = new HomeWorkspaceModel();
        }

        public void ShutDown()
        {
            // Only the state changes here, while the engine's ShutDown also shuts down its
            // extensions, scheduler and engine controller.
            State = DynamoModelState.NotStarted;
        }

        public abstract class RecordableCommand
        {
            public void Execute(DynamoModel dynamoModel) { ExecuteCore(dynamoModel); }
            protected abstract void ExecuteCore(DynamoModel dynamoModel);
        }

        public class OpenFileCommand : RecordableCommand
        {
            public OpenFileCommand(string filePath, bool forceManualExecutionMode = false) { FilePath = filePath; }
            public string FilePath { get; }
            protected override void ExecuteCore(DynamoModel dynamoModel) { dynamoModel.OpenFileFromPath(FilePath); }
        }

        public class OpenFileFromJsonCommand : RecordableCommand
        {
            public OpenFileFromJsonCommand(string fileContents, bool forceManualExecutionMode = false) { FileContents = fileContents; }
            public string FileContents { get; }
            protected override void ExecuteCore(DynamoModel dynamoModel) { dynamoModel.OpenFileFromJson(FileContents); }
        }

        /// <summary>Sets a property (for input nodes: "Value") of the node with the given id.</summary>
        public class UpdateModelValueCommand : RecordableCommand
        {
            public UpdateModelValueCommand(string modelGuid, string name, string value)
            {
                ModelGuid = modelGuid;
                Name = name;
                Value = value;
            }
            public string ModelGuid { get; }
            public string Name { get; }
            public string Value { get; }
            protected override void ExecuteCore(DynamoModel dynamoModel)
            {
                Guid id;
                if (!Guid.TryParse(ModelGuid, out id)) return;
                NodeModel node = dynamoModel.CurrentWorkspace.Nodes.FirstOrDefault(n => n.GUID == id);
                node?.UpdateValue(Name, Value);
            }
        }
    }
}

namespace Dynamo.Engine
{
    public partial class EngineController { }
}

namespace Dynamo.Scheduler
{
    public delegate void AsyncTaskCompletedHandler(AsyncTask asyncTask);

    public abstract class AsyncTask
    {
        protected AsyncTask(IScheduler scheduler) { Scheduler = scheduler; }
        public IScheduler Scheduler { get; }
        public event AsyncTaskCompletedHandler Completed;
        /// <summary>Raised when the scheduler drops the task unrun; this scheduler runs every task, so never.</summary>
        public event AsyncTaskCompletedHandler Discarded;
        internal void Run()
        {
            HandleTaskExecutionCore();
            Completed?.Invoke(this);
        }
        protected abstract void HandleTaskExecutionCore();
    }

    public interface IScheduler
    {
        bool HasPendingTasks { get; }
        void ScheduleForExecution(AsyncTask asyncTask);
    }

    /// <summary>Runs each scheduled task at once on the caller's thread.</summary>
    public class DynamoScheduler : IScheduler
    {
        private int running;
        public bool HasPendingTasks => running > 0;
        /// <summary>
        /// There is no queue in this stub, so HasPendingTasks is true only while a task is running,
        /// while the engine's scheduler keeps a queue and can merge or reorder tasks by priority.
        /// </summary>
        public void ScheduleForExecution(AsyncTask asyncTask)
        {
            running++;
            try { asyncTask.Run(); }
            finally { running--; }
        }
    }
}

namespace Dynamo.Configuration
{
    public class PreferenceSettings
    {
        private readonly List<string> trustedLocations = new List<string>();

        public bool DisableTrustWarnings { get; set; }
        public List<string> CustomPackageFolders { get; set; } = new List<string>();
        public IEnumerable<string> TrustedLocations => trustedLocations;

        private static string Normalize(string path) =>
            Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        public bool IsTrustedLocation(string location)
        {
            if (string.IsNullOrEmpty(location)) return false;
            string full = Normalize(location);
            // a trusted folder trusts its subfolders too
            return trustedLocations.Any(t => string.Equals(t, full, StringComparison.OrdinalIgnoreCase) ||
                full.StartsWith(t + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Adds an existing folder; false for a missing folder or one already trusted.</summary>
        public bool AddTrustedLocation(string location)
        {
            if (string.IsNullOrEmpty(location) || !Directory.Exists(location) || IsTrustedLocation(location)) return false;
            trustedLocations.Add(Normalize(location));
            return true;
        }

        /// <summary>Writes the settings as XML to the preference file.</summary>
        public bool Save(string filePath)
        {
            try
            {
                // Only these three settings are written here, while the engine's class serializes
                // all of its settings with an XML serializer.
                var doc = new System.Xml.Linq.XElement("PreferenceSettings",
                    new System.Xml.Linq.XElement("DisableTrustWarnings", DisableTrustWarnings),
                    new System.Xml.Linq.XElement("TrustedLocations", trustedLocations.Select(t => new System.Xml.Linq.XElement("string", t))),
                    new System.Xml.Linq.XElement("CustomPackageFolders", CustomPackageFolders.Select(t => new System.Xml.Linq.XElement("string", t))));
                doc.Save(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class PathManager
    {
        public string SamplesDirectory { get; set; }
        public string PreferenceFilePath { get; set; }
    }
}

namespace Dynamo.Interfaces
{
    public interface IPreferences
    {
        List<string> CustomPackageFolders { get; set; }
    }
}

namespace Dynamo.Extensions
{
    public interface IExtension : IDisposable
    {
        string UniqueId { get; }
        string Name { get; }
        void Startup(StartupParams sp);
        void Ready(ReadyParams sp);
        void Shutdown();
    }

    public class StartupParams { }

    public class ReadyParams
    {
        private readonly Dynamo.Models.DynamoModel dynamoModel;
        public ReadyParams(Dynamo.Models.DynamoModel dynamoModel) { this.dynamoModel = dynamoModel; }
    }

    public class ExtensionManager
    {
        private readonly List<IExtension> extensions = new List<IExtension>();
        public IEnumerable<IExtension> Extensions => extensions;
        public void Add(IExtension extension) { extensions.Add(extension); }
    }
}

namespace Dynamo.Graph.Nodes.CustomNodes
{
    /// <summary>Keeps the folders of custom node definitions (.dyf) it was given.</summary>
    public partial class CustomNodeManager
    {
        public List<string> DefinitionPaths { get; } = new List<string>();
        public void AddUninitializedCustomNodesInPath(string path, bool isTestMode, bool isPackageMember)
        {
            // Only the .dyf file paths are recorded here, and both flags are ignored, while the
            // engine's manager also reads each definition's header and registers its info.
            if (Directory.Exists(path))
                DefinitionPaths.AddRange(Directory.GetFiles(path, "*.dyf", SearchOption.AllDirectories));
        }
    }
}

namespace Dynamo.Logging
{
    public class LogMessage
    {
        private LogMessage(string message) { Message = message; }
        public string Message { get; }
        public static LogMessage Error(string message) => new LogMessage(message);
    }
}

namespace Dynamo.Annotations
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute { }
}

namespace Dynamo.Utilities
{
    public static class TypeExtensions
    {
        public static bool ImplementsGeneric(this Type type, Type generic) =>
            type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == generic);
    }
}

namespace DynamoUtilities
{
    public static class PathHelper
    {
        /// <summary>Reads the file; true when its text parses as JSON.</summary>
        public static bool isValidJson(string path, out string fileContents, out Exception ex)
        {
            fileContents = "";
            ex = null;
            try
            {
                fileContents = File.ReadAllText(path);
                Newtonsoft.Json.Linq.JToken.Parse(fileContents);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
                return false;
            }
        }
    }
}
