// Part of the replacement for the central-model server: its folder of model data.
// Layout under the root: a model is a folder named "<name>.rvt" holding "Model.rvt" and its other data
// files (all files at its top level are its data files); any other folder is a plain folder. Locks are
// files "<root>/.locks/<model GUID>.lock" holding the user name of the holder. A model's GUID is made
// from its path, so it stays the same across server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Autodesk.RevitServer.Enterprise.Utility;

namespace ModelServer
{
    public class ModelStore
    {
        public const string LocksFolderName = ".locks";

        private readonly object m_lock = new object();

        public ModelStore(string root)
        {
            Root = Path.GetFullPath(root);
        }

        public string Root { get; private set; }

        /// <summary>"Project\Tower.rvt" or "Project/Tower.rvt" as a path under the root.</summary>
        public string FullPath(string relativePath)
        {
            string relative = (relativePath ?? string.Empty).Replace('\\', '/').Trim('/');
            return Path.Combine(Root, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        public bool IsModel(string relativePath)
        {
            return DataStorageUtils.isModelFolder(FullPath(relativePath));
        }

        public static Guid ModelGuid(string relativePath)
        {
            string key = (relativePath ?? string.Empty).Replace('\\', '/').Trim('/').ToLowerInvariant();
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(key)));
            }
        }

        /// <summary>The model folder whose GUID is given, or null.</summary>
        public string FindModel(Guid guid)
        {
            foreach (string dir in Directory.GetDirectories(Root, "*.rvt", SearchOption.AllDirectories))
            {
                if (DataStorageUtils.isModelFolder(dir) && ModelGuid(RelativePath(dir)) == guid)
                    return dir;
            }
            return null;
        }

        public string RelativePath(string fullPath)
        {
            return fullPath.Substring(Root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\');
        }

        public List<string> DataFiles(string modelFolder)
        {
            return Directory.GetFiles(modelFolder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList();
        }

        private string LockFile(Guid guid)
        {
            return Path.Combine(Root, LocksFolderName, guid.ToString("D") + ".lock");
        }

        public string LockHolder(Guid guid)
        {
            string file = LockFile(guid);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        /// <summary>Takes the lock for the user; false when another user holds it.</summary>
        public bool TryLock(Guid guid, string user)
        {
            lock (m_lock)
            {
                string holder = LockHolder(guid);
                if (holder != null && !string.Equals(holder, user, StringComparison.Ordinal))
                    return false;
                Directory.CreateDirectory(Path.Combine(Root, LocksFolderName));
                File.WriteAllText(LockFile(guid), user);
                return true;
            }
        }

        /// <summary>Drops the user's lock; false when another user holds it.</summary>
        public bool Unlock(Guid guid, string user)
        {
            lock (m_lock)
            {
                string holder = LockHolder(guid);
                if (holder == null)
                    return true;
                if (!string.Equals(holder, user, StringComparison.Ordinal))
                    return false;
                File.Delete(LockFile(guid));
                return true;
            }
        }
    }
}
