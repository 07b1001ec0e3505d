using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// A collection of utility functions to manipulate I/O system.
    /// </summary>
    public static class FileSystem
    {
        /// <summary>
        /// Clean up files under the directory.
        /// </summary>
        /// <param name="dir">The directory to be cleaned.</param>
        public static void CleanDir(string dir)
        {
            // A null, empty or missing directory is a no-op. The directory itself is kept and only
            // its contents are removed.
            if (string.IsNullOrEmpty(dir) || (!Directory.Exists(dir)))
            {
                return;
            }

            // delete all files under the directory
            DeleteFiles(dir);

            // delete all sub directories under the directory.
            // And all the files & sub directories under these sub directories are also deleted.
            string[] subDirs = Directory.GetDirectories(dir);
            foreach (string subDir in subDirs)
            {
                DeleteDirectory(subDir);
            }
        }

        /// <summary>
        /// Delete all files under the given directory.
        /// </summary>
        /// <param name="dir">The directory to be processed.</param>
        public static void DeleteFiles(string dir)
        {
            // Throws if dir does not exist. File.Delete also throws on read-only or locked files,
            // and that aborts the remaining deletes.
            string[] files = Directory.GetFiles(dir);
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Delete the given directory recursively.
        /// </summary>
        /// <param name="dir">The directory to be deleted.</param>
        public static void DeleteDirectory(string dir)
        {
            try
            {
                // A single retry covers transient IOExceptions, such as files briefly held open. A
                // second failure is passed to the caller.
                Directory.Delete(dir, true);
            }
            catch (IOException) //just retry once
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Remove the files with excluded extensions from the given directory.
        /// </summary>
        /// <param name="directoryPath">The directory to be processed</param>
        /// <param name="excludedExtensions">The extensions to be removed</param>
        /// <returns>A file list from the directory that does not contain excluded extensions</returns>
        public static IList<string> FilterFiles(string directoryPath, IList<string> excludedExtensions)
        {
            List<string> validFileList = new List<string>();

            if (string.IsNullOrEmpty(directoryPath) || (!Directory.Exists(directoryPath)))
            {
                return validFileList;
            }

            string[] fileList = Directory.GetFiles(directoryPath);
            // With no exclusions, every top-level file is returned. Subdirectories are never
            // searched.
            if(excludedExtensions == null || excludedExtensions.Count == 0)
            {
                foreach (string file in fileList)
                {
                    validFileList.Add(file);
                }
                return validFileList;
            }

            List<string> lowerCaseExtensions = new List<string>();
            foreach(string ext in excludedExtensions)
            {
                // Exclusions are compared case-insensitively and must include the dot, for example
                // ".log" and not "log".
                lowerCaseExtensions.Add(ext.ToLower());
            }
            foreach (string file in fileList)
            {
                FileInfo fileInfo = new FileInfo(file);
                if (!lowerCaseExtensions.Contains(fileInfo.Extension.ToLower()))
                {
                    validFileList.Add(file);
                }

            }

            return validFileList;
        }

        public static string GetFileExtension(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            // Unlike Path.GetExtension, this searches the whole string, so "a.b\c" gives ".b\c".
            // An input of null or "" is returned unchanged.
            int index = fileName.LastIndexOf(@".");
            if (index == -1)
            {
                return string.Empty;
            }

            return fileName.Substring(index, fileName.Length - index);
        }

        /// <summary>
        /// Get the root translation folder.
        /// </summary>
        /// <param name="pathToRvt">The path to RVT file.</param>
        /// <param name="pathToIndexJson">The path to IndexJson file.</param>
        /// <returns>The parent folder of Rvt file if index json does not exist or if the RVT folder is not a sub directory of the index json folder;
        /// otherwise the parent folder of index json.</returns>
        public static string GetRootTranslationFolder(string pathToRvt, string pathToIndexJson)
        {
            if (string.IsNullOrEmpty(pathToIndexJson) || (!File.Exists(pathToIndexJson)))
            {
                //if index json path is empty of index json dose not exit on disk, the root translation folder should the same as RVT folder.
                return Path.GetDirectoryName(pathToRvt);
            }

            string indexJsonFolder = Path.GetDirectoryName(pathToIndexJson);
            string rvtFolder = Path.GetDirectoryName(pathToRvt);

            //if the RVT folder is a sub directory of the index json folder, then the root translation folder is the index json folder.
            if (rvtFolder.StartsWith(indexJsonFolder + Path.DirectorySeparatorChar))
            {
                return indexJsonFolder;
            }

            return rvtFolder;
        }

        public static string GetProcessRootFolder(string rootTranslationFolder, int processNum)
        {
            // Process 0 uses the root folder itself. Process 3 of C:\out uses C:\out-3.
            if (processNum == 0)
            {
                return rootTranslationFolder;
            }
            
            //multi process is enabled, each process gets its own root folder.
            return string.Format("{0}-{1}", rootTranslationFolder, processNum);
        }
    }
}
