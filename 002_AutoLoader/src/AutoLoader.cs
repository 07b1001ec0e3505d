/*
 * Watches Revit's add-in locations at runtime and queues newly created manifest files for loading.
 * On startup it creates one external event tied to the shared handler. It then watches the
 * current-user and all-users add-in folders for new .addin files. Through reflection on a
 * separately loaded parser assembly, it also watches bundle folders for new PackageContents.xml
 * files; when a bundle folder is absent, it watches that folder's parent for an ApplicationPlugins
 * directory and starts watching it once it appears. Watcher callbacks run on worker threads, so
 * they only append paths to shared lists under a lock and raise the event, and the handler drains
 * the lists later.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;


namespace AutoLoader
{
    internal class AutoLoader : IExternalApplication
    {
        #region Fields:
        FileSystemWatcher m_currUserWatcher;
        FileSystemWatcher m_allUersWatcher;
        #endregion

        #region Private methods
        ExternalEvent m_eEvent = null;

        List<FileSystemWatcher> m_bundleWatchers = new List<FileSystemWatcher>();

        public Result OnStartup(UIControlledApplication uiControlledApplication)
        {
            // The event must exist before any watcher is enabled, because every Created callback
            // calls Raise on it.
            m_eEvent = ExternalEvent.Create(FileWatcherEventHandler.Instance); 

            initWatcher(out m_currUserWatcher, uiControlledApplication.ControlledApplication.CurrentUserAddinsLocation);
            initWatcher(out m_allUersWatcher, uiControlledApplication.ControlledApplication.AllUsersAddinsLocation);
            // Bundle watching is optional: failures inside it are swallowed, so startup still
            // succeeds if the parser assembly or its methods cannot be found.
            initBundleWatcher();

            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication uiControlledApplication)
        {
            // Watchers are disabled before the event is disposed so later file changes no longer
            // try to raise it.
            m_allUersWatcher.EnableRaisingEvents = false;
            m_currUserWatcher.EnableRaisingEvents = false;
       
            foreach (var watcher in m_bundleWatchers)
                watcher.EnableRaisingEvents = false;

            if (m_eEvent != null)
                m_eEvent.Dispose();

            return Result.Succeeded;
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        private void initWatcher(out FileSystemWatcher watcher, string folderPath)
        {
            watcher = new FileSystemWatcher();
            watcher.Path = folderPath;
            // Only file-name changes are tracked and only Created is subscribed, so edits,
            // deletions and renames of .addin files are not reported.
            watcher.NotifyFilter = NotifyFilters.FileName;
            watcher.Filter = "*.addin";
            watcher.Created += OnNewAddinFound;
            watcher.EnableRaisingEvents = true;
        }
        
        private void initBundleWatcher()
        {
            // Each parent-folder method name travels with its folder method so a fallback watcher
            // can be set up when the dedicated folder does not exist yet.
            checkDedicatedFolder("GetDedicatedAllUserFolder",
                "GetDedicatedAllUserParentFolder");
            checkDedicatedFolder("GetDedicatedCurrUserFolder",
                "GetDedicatedCurrUserParentFolder");
        }
        /// <summary>
        /// Gets a folder path by invoking a static parameterless method, named by bundleFolder, on
        /// a type from the PackageContentsParser assembly. Any failure, such as a missing assembly,
        /// type or method, is caught and leaves that location unwatched.
        /// </summary>
        private void checkDedicatedFolder(string bundleFolder, 
             string bundleParentFolder)
        {
            try
            {
                // Try to find the "PackageContentsParser" assembly.
                var assembly = Assembly.Load("PackageContentsParser");
                var packageContentsParserType = assembly.GetType(
                    "Autodesk.ExchangeStore.PackageContentsParser");
                var method = packageContentsParserType.GetMethod(bundleFolder);
                var res = method.Invoke(null, null);
                var path = res as string;

                // A non-string result becomes null through the as cast, and Directory.Exists
                // returns false for null, so that case also takes the parent-folder branch.
                if (Directory.Exists(path))
                {
                    initBundleWatcher(path);
                }
                else
                {
                    var method2 = packageContentsParserType.GetMethod(bundleParentFolder);
                    var res2 = method2.Invoke(null, null);
                    var path2 = res2 as string;

                    initBundleParentFolderWatcher(path2);
                }
            }
            catch (Exception)
            {
            }
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        private void initBundleWatcher(string path)
        {
            var watcher = new FileSystemWatcher();
            watcher.Path = path;
            watcher.NotifyFilter = NotifyFilters.FileName;
            watcher.Filter = "PackageContents.xml";
            watcher.Created += OnNewPackageContentsFound;
            // The whole tree is watched, so a PackageContents.xml created in any bundle subfolder
            // at any depth is reported.
            watcher.IncludeSubdirectories = true;
            watcher.EnableRaisingEvents = true;

            // Kept in the list so OnShutdown can disable it.
            m_bundleWatchers.Add(watcher);
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        private void initBundleParentFolderWatcher(string path)
        {
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = path;
            // Only directory-name events for a direct child named exactly ApplicationPlugins are
            // reported, because subdirectories are excluded.
            watcher.NotifyFilter = NotifyFilters.DirectoryName;
            watcher.Filter = "ApplicationPlugins";
            watcher.Created += OnNewApplicationPluginsFolderFound;
            watcher.IncludeSubdirectories = false;
            watcher.EnableRaisingEvents = true;

            m_bundleWatchers.Add(watcher);
        }
        #endregion

        #region Private handlers
        private void OnNewAddinFound(object source, System.IO.FileSystemEventArgs e)
        {
            // Runs on a watcher thread; locking the list object matches the lock in the handler's
            // Execute, so no path is added while the handler iterates and clears that list.
            lock (NewAddinPaths.s_instance)
            {
                NewAddinPaths.s_instance.Add(e.FullPath);
                m_eEvent.Raise();
            }
        }
        private void OnNewPackageContentsFound(object srouce, System.IO.FileSystemEventArgs e)
        {
            lock (NewPackageContentsPaths.s_instance)
            {
                NewPackageContentsPaths.s_instance.Add(e.FullPath);
                m_eEvent.Raise();
            }
        }

        private void OnNewApplicationPluginsFolderFound(object source, System.IO.FileSystemEventArgs e)
        {
            // Starts the same bundle watcher that would have been created had the folder existed
            // at startup; this parent watcher stays enabled.
            initBundleWatcher(e.FullPath);
        }
        #endregion
    }
}
