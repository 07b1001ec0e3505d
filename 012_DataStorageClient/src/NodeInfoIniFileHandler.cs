using System;
using System.Collections;
using System.IO;

namespace DataStorageClient
{
    /// <summary>
    /// Reads the server nodes that this client may use from the node ini file, RSN.ini: one node
    /// name a line, blank lines skipped. The file is taken from the given install folder, else from
    /// the program's own folder; a missing file throws.
    /// </summary>
    internal class NodeInfoIniFileHandler : IDisposable
    {
        public const string NodeIniFileName = "RSN.ini";

        private readonly string mIniFilePath;

        public NodeInfoIniFileHandler(string installDir)
        {
            string folder = string.IsNullOrEmpty(installDir) ? AppDomain.CurrentDomain.BaseDirectory : installDir;
            mIniFilePath = Path.Combine(folder, NodeIniFileName);
        }

        public ArrayList Nodes()
        {
            ArrayList nodes = new ArrayList();
            foreach (string line in File.ReadAllLines(mIniFilePath))
            {
                string node = line.Trim();
                if (node.Length > 0 && !nodes.Contains(node))
                    nodes.Add(node);
            }
            return nodes;
        }

        public void Dispose()
        {
        }
    }
}
