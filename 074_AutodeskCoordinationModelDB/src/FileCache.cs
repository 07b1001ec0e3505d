using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.CoordinationModelDB
{
    /// <summary>
    /// The downloaded files of one document: a set of subdirectories under the cache root, emptied
    /// when the document closes.
    /// </summary>
    public class FileCache
    {
        private readonly List<string> m_directories = new List<string>();

        public IList<string> Directories => m_directories;

        /// <summary>Creates (or, with create false, finds) the subdirectories; false when one is missing or can't be made.</summary>
        public bool InitSubdirectories(string root, IList<string> names, bool create)
        {
            m_directories.Clear();
            try
            {
                foreach (string name in names)
                {
                    string dir = Path.Combine(root, name);
                    if (create) Directory.CreateDirectory(dir);
                    else if (!Directory.Exists(dir)) return false;
                    m_directories.Add(dir);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Deletes the files of the cache; with removeDirectories also its subdirectories.</summary>
        public void EmptyCache(bool removeDirectories)
        {
            foreach (string dir in m_directories)
            {
                CleanDirectory(dir);
                if (removeDirectories && Directory.Exists(dir))
                {
                    try { Directory.Delete(dir, true); } catch (Exception) { }
                }
            }
        }

        /// <summary>Deletes everything under the directory, keeping the directory itself.</summary>
        public static void CleanDirectory(string path)
        {
            if (!Directory.Exists(path)) return;
            foreach (string file in Directory.GetFiles(path))
            {
                try { File.Delete(file); } catch (Exception) { }
            }
            foreach (string dir in Directory.GetDirectories(path))
            {
                try { Directory.Delete(dir, true); } catch (Exception) { }
            }
        }
    }
}
