using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;

using Autodesk.Revit.DB.Collaborate;

namespace SharedViews
{
    /// <summary>
    /// Copies a model and its linked files into a fresh temp folder for upload, and deletes
    /// leftover files.
    /// </summary>
    internal class DocManager
    {
        /// <summary>
        /// Returns (temp folder, copied model path). Every call makes a new GUID-named folder, so
        /// calls never collide, and the caller is responsible for deleting it.
        /// </summary>
        public static Tuple<string, string> PrepareDataFiles(Document document)
        {
            // get the path of the local copy of central model and replica model (if cloud model)
            String cacheFilePath = getLocalPath(document);
            // getLocalPath returns an empty string when no local or cached file is found, and
            // File.Exists rejects it, so this also covers the not-found case.
            if (!File.Exists(cacheFilePath))
            {
                throw new FileNotFoundException();
            }

            try
            {
                // create temp folder
                var tmpDirectory = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("TMP"), "SharedViews", Guid.NewGuid().ToString());
                // central file name
                var cloudModelFileName = System.IO.Path.GetFileName(document.PathName);
                // copy to temp folder
                var destFilePath = System.IO.Path.Combine(tmpDirectory, cloudModelFileName);
                // File.Copy does not create directories, so the folder must exist first. The
                // layout is %TMP%\SharedViews\<guid>\<model file name>.
                System.IO.Directory.CreateDirectory(tmpDirectory);
                Utility.LogJournal("Shared views temp folder: " + tmpDirectory, true);
                // The destination name comes from document.PathName, not from the cache file, so
                // the copy keeps the model's own name.
                File.Copy(cacheFilePath, destFilePath);

                // copy the links and templates to temp folder
                copyLinkFiles(document, tmpDirectory);

                return Tuple.Create(tmpDirectory, destFilePath);
            }
            catch (Exception e)
            {
                Utility.LogJournal("Shared View Data File Copy Exception:" + e.Message, false);
                // The error is journaled and passed on to the caller. Whatever was already copied
                // into the temp folder is not removed here.
                throw e;
            }

        }

        /// <summary>
        /// Gather the local cache path of cloud model or the local path of an  workshared local model
        /// </summary>
        /// <param name="document">document of the central model</param>
        /// <returns></returns>
        private static string getLocalPath(Document document)
        {
            // A path that exists on disk wins, so a local workshared model is used as is. Only
            // then is the cloud cache consulted.
            string revitFilePath = document.PathName;
            if (File.Exists(revitFilePath))
            {
                return revitFilePath;
            }

            if (document.IsModelInCloud)
            {
                // return the full name of the model open in the cache
                ModelPath cloudModelPath = document.GetCloudModelPath();
                // The cache result is not checked here. PrepareDataFiles checks that it exists.
                return LocalCloudCache.getModel(cloudModelPath.GetProjectGUID(), cloudModelPath.GetModelGUID());
            }
            return string.Empty;
        }

        /// <summary>
        /// Given a linked document, get its local file path from cache if exists.
        /// </summary>
        /// <param name="linkDocument">link document to find file path</param>
        /// <returns></returns>
        private static string getLocalLinkFilePath(Document linkDocument)
        {
            string revitFilePath = linkDocument.PathName;
            if (File.Exists(revitFilePath))
            {
                return revitFilePath;
            }

            if (linkDocument.IsModelInCloud)
            {
                // return the full name of the model open in the cache
                ModelPath cloudModelPath = linkDocument.GetCloudModelPath();
                // Linked models use a different cache lookup from the host model.
                return LocalCloudCache.getLinkedModel(cloudModelPath.GetProjectGUID(), cloudModelPath.GetModelGUID());
            }
            return string.Empty;
        }

        /// <summary>
        /// copy the links to the SharedView temporary folder, the the links of 
        /// local model are local files. The links of cloud model should be found
        /// from the local copy in cloud cache.
        /// 
        /// </summary>

        private static void copyLinkFiles(Document document, string tempFolder)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document).OfClass(typeof(RevitLinkInstance));

            // link instances could be two or more instances link the same file
            // keep track of unique links
            IList<string> linkFilePaths = new List<string>();

            foreach (Element e in collector.ToElements())
            {
                var linkInstance = (RevitLinkInstance)e;
                var linkDoc = linkInstance.GetLinkDocument();

                // the link can be Revit/Families
                // in the case the linked element is unloaded, in this temp folder, exchange will not
                // create content for it
                if (linkDoc != null && !linkFilePaths.Contains(linkDoc.PathName))
                {
                    linkFilePaths.Add(linkDoc.PathName);
                    // A link with neither a local file nor a cached copy is skipped without error.
                    string linkFile = getLocalLinkFilePath(linkDoc);
                    // the local cache file exists, copy to temp folder
                    if (linkFile != string.Empty)
                    {
                        // The copy is named after the link's PathName, matching how the host
                        // model's copy is named.
                        var linkDestPath = System.IO.Path.Combine(tempFolder, System.IO.Path.GetFileName(linkDoc.PathName));
                        File.Copy(linkFile, linkDestPath);
                    }
                }
            }
        }

        /// <summary>
        /// utility function. Judge whether the document opens the local Revit file or a file
        /// from Revit Server
        /// </summary>
        /// <returns></returns>
        public static bool IsRevitServerCentralFile(Document document)
        {
            // True only for a Revit Server path. Local and cloud models give false.
            return ModelPathUtils.IsValidUserVisibleFullServerPath(document.PathName);
        }

        /// <summary>
        /// check if document has any link files from server
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static bool HasLinkFileFromRevitServer(Document document)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document).OfClass(typeof(RevitLinkInstance));
            foreach (Element e in collector.ToElements())
            {
                RevitLinkInstance linkInstance = (RevitLinkInstance)e;
                Document linkDoc = linkInstance.GetLinkDocument();
                // Unloaded links are ignored. The loop stops at the first server link found.
                if (linkDoc != null && ModelPathUtils.IsValidUserVisibleFullServerPath(linkDoc.PathName))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Clear files and folders in specified folder
        /// </summary>
        ///
        /// <param name="folder">Folder path to clear.</param>
        /// <param name="whitelister">Sub-folders in the white list will not be removed.</param> 
        public static void ClearFilesAndSubFoldersInFolder(string folder, Func<string, bool> whitelister)
        {
            // whitelister receives full paths exactly as GetFiles and GetDirectories return them.
            // A failure to list the folder, for example because it is missing, is journaled and
            // the method returns. Failures on single items are journaled inside the Safe methods,
            // and the loop continues.
            try
            {
                //clear files directly in folder: no trim
                string[] allFiles = Directory.GetFiles(folder);
                foreach (string file in allFiles)
                {
                    //skip the white-listed files
                    if (!whitelister(file))
                    {
                        SafeDeleteFile(file);
                    }
                }

                //clear files in the sub-folders
                var folders = System.IO.Directory.GetDirectories(folder);
                // Only top-level entries are tested against the whitelist. A non-whitelisted
                // subfolder is deleted together with everything inside it.
                foreach (string subFolder in folders)
                {
                    //skip the white-listed sub folders
                    if (!whitelister(subFolder))
                    {
                        SafeDeleteFolder(subFolder);
                    }
                }
            }
            catch (Exception e)
            {
                Utility.LogJournal("ClearFilesAndSubFoldersInFolder error:" + e.Message, false);
            }
        }

        /// <summary>
        /// Delete a directory and its files and sub-folders.
        /// </summary>
        /// <param name="folderName">Folder to delete.</param>
        public static void SafeDeleteFolder(string folderName)
        {
            try
            {
                // Recursive delete is required. Without it, a non-empty folder throws.
                Directory.Delete(folderName, true);
            }
            catch (Exception e)
            {
                Utility.LogJournal("Cannot delete folder:" + e.Message, false);
            }
        }

        /// <summary>
        /// Delete a file.
        /// </summary>
        /// <param name="fileName">File name to delete.</param>
        public static void SafeDeleteFile(string fileName)
        {
            try
            {
                // A missing file does not throw. Read-only or locked files do, and are journaled.
                File.Delete(fileName);
            }
            catch (Exception e)
            {
                Utility.LogJournal("Cannot delete file:" + e.Message, false);
            }
        }

    }
}
