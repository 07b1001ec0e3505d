// Stands in for the cloud drive's desktop connector client API (Autodesk.DesktopConnector.API): the
// client of the connector service that runs on the user's machine. No connector service runs here, so
// every call that would reach it fails with DesktopConnectorNotRunningException, as the real client
// does when the service is not started.
using System;
using System.Collections.Generic;

namespace Autodesk.DesktopConnector.API
{
    public enum Result
    {
        Success,
        NotFound,
        Failed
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

    public class DesktopConnectorService
    {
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
