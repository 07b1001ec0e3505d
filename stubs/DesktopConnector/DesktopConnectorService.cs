// Stand-in for the cloud drive desktop connector's .NET API (Autodesk.DesktopConnector.API): the client of
// the connector service that runs on the user's machine.
// - Workspace lookup (part 024): the service maps a cloud file's permanent id to its copy in the local
//   workspace. The connector's workspace index is a plain text file, one "permanent id|local path" a line,
//   named by the environment variable DESKTOP_CONNECTOR_INDEX (no index: no connector installed, every id
//   is not found).
// - Drive calls (parts 006, 009): no connector service runs here, so every call that would reach it fails
//   with DesktopConnectorNotRunningException, as the real client does when the service is not started.
using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.DesktopConnector.API
{
    public enum Result { Success = 0, NotFound = 1, Failure = 2, Failed = Failure }

    public class WorkspaceItem
    {
        internal WorkspaceItem(string permanentId, string workspacePath) { PermanentId = permanentId; WorkspacePath = workspacePath; }
        public string PermanentId { get; }
        public string WorkspacePath { get; }
    }

    public class PermanentIdToItemResult
    {
        internal PermanentIdToItemResult(string permanentId, Result result, WorkspaceItem item) { PermanentId = permanentId; Result = result; Item = item; }
        public string PermanentId { get; }
        public Result Result { get; }
        public WorkspaceItem Item { get; }
    }

    public class Item
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string RelativePath { get; set; }
        public string WorkspacePath { get; set; }
        public bool IsFolder { get; set; }
        public DateTime LastModifiedDate { get; set; }
    }

    public class Drive
    {
        public string Id { get; set; }
        public string DriveType { get; set; }
        public Item Root { get; set; }
    }

    public class WorkspacePathToItemResult
    {
        public Result Result { get; set; }
        public Item Item { get; set; }
    }

    public class SyncResult
    {
        public bool IsSuccess { get; set; }
    }

    public class TranslationItem
    {
        public TranslationItem(string id, string format, List<KeyValuePair<string, string>> options, string outputPath)
        {
            Id = id;
            Format = format;
            Options = options;
            OutputPath = outputPath;
        }

        public string Id { get; }
        public string Format { get; }
        public List<KeyValuePair<string, string>> Options { get; }
        public string OutputPath { get; }
    }

    public class TranslationResult
    {
        public Result Result { get; set; }
    }

    public class PropertyValue
    {
        public object Value { get; set; }
    }

    public class PropertyValues
    {
        public IEnumerable<PropertyValue> Values { get; set; } = new List<PropertyValue>();
    }

    public class DesktopConnectorService : IDisposable
    {
        private readonly Dictionary<string, string> m_index = new Dictionary<string, string>(StringComparer.Ordinal);

        public DesktopConnectorService()
        {
            string index = Environment.GetEnvironmentVariable("DESKTOP_CONNECTOR_INDEX");
            if (string.IsNullOrEmpty(index) || !File.Exists(index)) return;
            foreach (string line in File.ReadAllLines(index))
            {
                int bar = line.IndexOf('|');
                if (bar > 0) m_index[line.Substring(0, bar).Trim()] = line.Substring(bar + 1).Trim();
            }
        }

        public IEnumerable<PermanentIdToItemResult> GetItemsByPermanentIds(IEnumerable<string> permanentIds)
        {
            List<PermanentIdToItemResult> results = new List<PermanentIdToItemResult>();
            foreach (string id in permanentIds)
                results.Add(m_index.TryGetValue(id, out string path)
                    ? new PermanentIdToItemResult(id, Result.Success, new WorkspaceItem(id, path))
                    : new PermanentIdToItemResult(id, Result.NotFound, null));
            return results;
        }

        public void Dispose() { }

        private static Exception NotRunning() => new DesktopConnectorNotRunningException();

        public IEnumerable<Drive> GetDrives() => throw NotRunning();

        public SyncResult SyncFiles(IEnumerable<string> ids) => throw NotRunning();

        public IEnumerable<WorkspacePathToItemResult> GetItemsByWorkspacePaths(IEnumerable<string> paths) => throw NotRunning();

        public IEnumerable<TranslationResult> TranslateItem(IEnumerable<TranslationItem> items) => throw NotRunning();

        public IEnumerable<Item> GetChildFolders(string id) => throw NotRunning();

        public IEnumerable<Item> GetFolderContents(string id) => throw NotRunning();

        public IEnumerable<Item> GetItemsByRelativePaths(string driveId, IEnumerable<string> paths) => throw NotRunning();

        public PropertyValues GetProperties(IEnumerable<string> ids, IEnumerable<string> propertyIds) => throw NotRunning();
    }

    public class ApiException : Exception
    {
        public ApiException(string message) : base(message) { }
    }

    public class DesktopConnectorNotRunningException : ApiException
    {
        public DesktopConnectorNotRunningException() : base("The desktop connector is not running.") { }
    }

    public class DesktopConnectorNotInstalledException : ApiException
    {
        public DesktopConnectorNotInstalledException() : base("The desktop connector is not installed.") { }
    }

    public class DesktopConnectorRequiresUpdateException : ApiException
    {
        public DesktopConnectorRequiresUpdateException() : base("The desktop connector needs an update.") { }
    }

    public class DesktopConnectorApiRequiresUpdateException : ApiException
    {
        public DesktopConnectorApiRequiresUpdateException() : base("The desktop connector's API needs an update.") { }
    }
}
