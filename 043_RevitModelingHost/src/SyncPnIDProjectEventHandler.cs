using Autodesk.Revit.UI;
using PnIDModeler;
using PnIDModeler.Models;
using RevitModelingHost.Resources;
using RevitModelingHost.RevitHelpers;
using RevitModelingHost.ViewModels;
using System.Collections.Generic;

namespace RevitModelingHost
{
    /// <summary>
    /// Perform syncing actually in Revit main UI thread
    /// </summary>
    class SyncPnIDProjectEventHandler : IExternalEventWorker
    {
        /// <summary>
        /// Docunent hash code
        /// </summary>
        private int DocHashCode { get; set; }

        /// <summary>
        /// All line ids
        /// </summary>
        private HashSet<string> AllLineIds { get; set; }
        /// <summary>
        /// All line connector ids
        /// </summary>
        private HashSet<string> AllLineEndIds { get; set; }

        /// <summary>
        /// The returned name identifies this worker to the external event manager; it is a fixed
        /// string, so every instance reports the same name.
        /// </summary>
        public string GetName()
        {
            return "SyncPnIDProjectEventHandler";
        }

        /// <summary>
        /// Perform instance data sync actually in Revit main thread context.
        /// </summary>
        /// <param name="app"></param>
        public void Execute(UIApplication app)
        {
            if (app == null)
            {
                return;
            }
            // The document is looked up again by hash because the worker runs later on the Revit
            // main thread, and by then the document may have been closed.
            var doc = GlobalInfo.getDocument(DocHashCode);
            if (doc == null)
            {
                return;
            }

            // The line and line-end id sets come from the background download. They can be null
            // when that download returned no response.
            if (PnIDDataStorageUtils.SetupDataStorages4InstanceMapping(doc, AllLineIds, AllLineEndIds))
            {
                if (ClientApp.ModelerViewModel != null)
                {
                    // On success the panel moves on to opening the project; on failure the context
                    // is dropped and the user goes back to choosing a model.
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex(ViewStep.eOpeningProject);
                }
            }
            else
            {
                // Remove PnIdModelerContext instance because of failed sync
                PnIdModelerContext.removePnIDModelerContext(doc.GetHashCode());
                if (ClientApp.ModelerViewModel != null)
                {
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex(ViewStep.eModelSpecified);
                }
            }
        }

        /// <summary>
        /// Start a new async event to excute instance sync actually in main UI thread
        /// </summary>
        /// <param name="docHash"></param>
        /// <param name="allLines"></param>
        /// <param name="allLineEnds"></param>
        internal static void raiseNewEvent(int docHash, HashSet<string> allLines, HashSet<string> allLineEnds)
        {
            // A new worker is created for each request, so the captured document hash and id sets
            // belong to that one sync and are not shared.
            var syncProject = new SyncPnIDProjectEventHandler();
            syncProject.DocHashCode = docHash;
            syncProject.AllLineIds = allLines;
            syncProject.AllLineEndIds = allLineEnds;
            PnIDExternalEventHandlerManager.Instance.RaiseEvent(syncProject);
        }
    }
}
