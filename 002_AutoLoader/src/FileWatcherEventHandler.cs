/*
 * Holds the paths collected by the watchers and loads them into Revit when the external event
 * runs. Two static lists, one for .addin manifests and one for PackageContents.xml files, are
 * shared with the watcher callbacks and guarded by locking the list objects themselves. Execute
 * drains each list in turn, loading every entry, journaling failures, then clearing it, so each
 * queued path is attempted once.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;

namespace AutoLoader
{
    /// <summary>
    /// The struct only holds the static list, whose object also serves as the lock target.
    /// </summary>
    internal struct NewAddinPaths
    {
#pragma warning disable
        public static List<string> s_instance = new List<string>();
#pragma warning restore
    }
    internal struct NewPackageContentsPaths
    {
#pragma warning disable
        public static List<string> s_instance = new List<string>();
#pragma warning restore
    }

    internal class FileWatcherEventHandler : IExternalEventHandler
    {
#pragma warning disable
        static FileWatcherEventHandler instance;
#pragma warning restore

        private FileWatcherEventHandler() { }

        /// <summary>
        /// Lazily creates the single instance without a lock; OnStartup makes the first call.
        /// </summary>
        public static FileWatcherEventHandler Instance
        {
            get
            {
                if (instance == null)
                    instance = new FileWatcherEventHandler();
                return instance;
            }
        }

        /// <summary>
        /// Revit calls this on its API thread after the event is raised; one run handles every path
        /// queued since the previous run.
        /// </summary>
        public void Execute(UIApplication app)
        {
            lock (NewAddinPaths.s_instance)
            {
                foreach (var new_addin in NewAddinPaths.s_instance)
                {
                    try
                    {
                        app.LoadAddIn(new_addin, true);
                    }
                    catch (Exception e)
                    {
                        // A failing path is journaled and skipped so the remaining entries still
                        // load; it is not retried because the list is cleared below.
                        app.Application.WriteJournalComment("Can't load addin: " + new_addin + "\n"
                            + e.Message, true);
                    }
                }

                // Clearing while still holding the lock means no path can slip in between the loop
                // and the clear and be dropped unloaded.
                NewAddinPaths.s_instance.Clear();
            }

            lock (NewPackageContentsPaths.s_instance)
            {
                foreach (var new_bundle in NewPackageContentsPaths.s_instance)
                {
                    try
                    {
                        app.LoadPackageContents(new_bundle, true);
                    }
                    catch (Exception e)
                    {
                        app.Application.WriteJournalComment("Can't load package contents: " + new_bundle + "\n"
                            + e.Message, true);             
                    }
                }

                NewPackageContentsPaths.s_instance.Clear();
            }
        }

        public string GetName()
        {
            return "AddinAutoloaderEventHandler";
        }
    }
}
