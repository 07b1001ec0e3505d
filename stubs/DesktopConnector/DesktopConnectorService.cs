// Stand-in for the cloud drive desktop connector's .NET API (Autodesk.DesktopConnector.API): the service that
// maps a cloud file's permanent id to its copy in the local workspace. The connector's workspace index is a
// plain text file, one "permanent id|local path" a line, named by the environment variable
// DESKTOP_CONNECTOR_INDEX (no index: no connector installed, every id is not found).
using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.DesktopConnector.API
{
    public enum Result { Success = 0, NotFound = 1, Failure = 2 }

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
    }
}
