/*
 * Brings the Revit document's stored instance mapping in line with the service, using the same
 * one-per-document-hash registry as the fetcher. DoWork first compares each project item's
 * Sequence with the sync status stored in the document and stops if all match. Otherwise it resets
 * the modeler context, downloads every line group and line end id, and records start and end
 * timestamps. The completion handler then opens the project page when already synced, or raises
 * SyncPnIDProjectEventHandler to write the ids into data storages, and in both cases starts a
 * fetcher. Errors and cancellation send the UI back to the model-specified step. LindorEndItem is
 * the JSON shape the download is parsed into.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Autodesk.ProcessPower.P360.Data;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using PnIDModeler.Web;
using RevitModelingHost.ViewModels;
using RevitModelingHost.RevitHelpers;
using PnIDModeler;


using Newtonsoft.Json;

using RevitModelingHost.Resources;

namespace RevitModelingHost
{
    /// <summary>
    /// This is the JSON shape of one line group or end part returned by the service, deserialized
    /// with Newtonsoft.Json. Properties holds nullable integers, so a JSON null stays null and is
    /// skipped when the ids are collected.
    /// </summary>
    public class LindorEndItem
    {
        public string Id { get; set; }

        public Dictionary<string, int?> Properties { get; set; }
    }

    /// <summary>
    /// This class is to fetch project data into memory
    /// </summary>
    internal class PnIdProjectSyncer
    {
        #region instances management
        /// <summary>
        /// The registry is keyed by document hash, an entry is replaced on start, and it is removed
        /// by stopSync or by the owning syncer on completion.
        /// </summary>
        private static Dictionary<int, PnIdProjectSyncer> s_PnIdProjectSyncers = new Dictionary<int, PnIdProjectSyncer>();
        public static void startSyncer(Document doc)
        {
            if (doc == null)
            {
                return;
            }
            // A replaced syncer is not cancelled. When it completes, isSyncing still sees the
            // newer entry, so the replaced syncer raises its own sync event and starts a fetcher,
            // but it leaves that entry in place.
            var newSyncer = new PnIdProjectSyncer(doc);
            // Replace the old one because the project may will be synced actually.
            s_PnIdProjectSyncers[doc.GetHashCode()] = newSyncer;
            newSyncer.start();
        }

        public static bool isSyncing(Document doc)
        {
            if (doc == null)
            {
                return false;
            }
            return isSyncing(doc.GetHashCode());
        }
        public static bool isSyncing(int docHash)
        {
            return s_PnIdProjectSyncers.ContainsKey(docHash);
        }

        public static void stopSync(Document doc)
        {
            if (doc == null)
            {
                return;
            }
            if (!s_PnIdProjectSyncers.ContainsKey(doc.GetHashCode()))
            {
                return;
            }
            var three = s_PnIdProjectSyncers[doc.GetHashCode()];
            // Cancel is only a request. Because the entry is removed at once, a syncer that still
            // completes normally skips the sync event, though it still starts a fetcher.
            three.cancel();
            s_PnIdProjectSyncers.Remove(doc.GetHashCode());
        }

        public static void removeSyncer(int docHash)
        {
            if (s_PnIdProjectSyncers.ContainsKey(docHash))
            {
                s_PnIdProjectSyncers.Remove(docHash);
            }
        }
        #endregion
        #region asycn fetching process++

        readonly BackgroundWorker ProjectSyncWrorker = new BackgroundWorker();

        private PnIdProjectSyncer(Document doc)
        {
            DocHash = doc.GetHashCode();
            ProjectSyncWrorker.WorkerReportsProgress = true;
            ProjectSyncWrorker.WorkerSupportsCancellation = true;
            ProjectSyncWrorker.DoWork += ProjectSync_DoWork;
            ProjectSyncWrorker.RunWorkerCompleted += ProjectSync_RunWorkerCompleted;
            ProjectSyncWrorker.ProgressChanged += ProjectSync_ProgressChanged;
        }

        private void ProjectSync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Unlike the fetcher, every progress step reaches the loading page: 5, 20, 30 and 90.
            Progress = Math.Min(e.ProgressPercentage, 100);
            if (ClientApp.ModelerViewModel != null)
            {
                PnIdProjectSyncViewModel loadingPage = ClientApp.ModelerViewModel.CurrentPage as PnIdProjectSyncViewModel;
                if (loadingPage != null)
                {
                    loadingPage.SyncProgress = Progress;
                }
            }
        }

        private void ProjectSync_DoWork(object sender, DoWorkEventArgs e)
        {
            // Make instance references in settings be in aync with Lindor+ service
            // Step1: Delete instance references not existed in Lindor+
            // Step2: Add new instance references existed in Lindor+ but not in settings
            if (ProjectSyncWrorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            ProjectSyncWrorker.ReportProgress(5);

            // The stored status is checked before anything is reset. The result is kept in a field
            // because the completion handler chooses its path from it.
            IsSyncedWithHead = isSyncedWithHead();
            if (IsSyncedWithHead)
            {
                /// no need to update
                return;
            }

            ProjectSyncWrorker.ReportProgress(20);

            var modelerContex = PnIdModelerContext.getPnIDModelerContext(DocHash);
            if (modelerContex == null)
            {
                // A missing context ends the work without error, and IsSyncedWithHead stays false.
                return;
            }
            // Reset the settings data of Revit project
            modelerContex.reset();
            var info = new Dictionary<string, string>();
            // The 's' format is the sortable pattern yyyy-MM-ddTHH:mm:ss, taken in UTC. Both
            // stamps are sent together at the end, so a failed download sends neither.
            info.Add(PnIDWaypoint.att_downloadPnidDataStartTS, DateTime.UtcNow.GetDateTimeFormats('s')[0].ToString());

            PnIDKey key = PnIDKey.NewProjectIdKey(modelerContex.SelectedProject.Id, null);

            String region = modelerContex.SelectedProject.Region;

            if (ProjectSyncWrorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            ProjectSyncWrorker.ReportProgress(30);
            // Parsing matches the fetcher: ConnectedPart values fill AllLineEndIds, PipeLineGroup
            // values fill AllLineIds, duplicates collapse in the sets, and an item lacking either
            // key throws KeyNotFoundException.
            GetAllLineGroupsAndEndPartsRequest allLinesEndsRequest = new GetAllLineGroupsAndEndPartsRequest(region, key.ProjectId);
            GetAllLineGroupsAndEndPartsResponse allLinesAndEnds = allLinesEndsRequest.GetResponse() as GetAllLineGroupsAndEndPartsResponse;
            if (allLinesAndEnds != null)
            {
                string result = allLinesAndEnds.JsonResult;
                AllLineIds = new HashSet<string>();
                AllLineEndIds = new HashSet<string>();
                List<LindorEndItem> lindorEnds = JsonConvert.DeserializeObject<List<LindorEndItem>>(result);
                foreach (var item in lindorEnds)
                {
                    if (item.Properties["ConnectedPart"] != null)
                    {
                        AllLineEndIds.Add(item.Properties["ConnectedPart"].ToString());
                    }
                    if (item.Properties["PipeLineGroup"] != null)
                    {
                        AllLineIds.Add(item.Properties["PipeLineGroup"].ToString());
                    }
                }   
            }
            else
            {
                // Thrown errors reach completion as e.Error, which reports the failure and sends
                // the UI back to the model-specified step.
                throw new InvalidOperationException("No response for the line groups and end parts request.");
            }
            ProjectSyncWrorker.ReportProgress(90);

            info.Add(PnIDWaypoint.att_downloadPnidDataEndTS, DateTime.UtcNow.GetDateTimeFormats('s')[0].ToString());
            PnIDWaypoint.Instance.collectADPData(info);
        }

        /// <summary>
        /// Returns true only when the service returns a project item list, the document holds a
        /// sync status with exactly as many entries, and each item id is stored with the same
        /// Sequence. Example: service {A:3, B:7} against stored {A:3, B:6} returns false at B. A
        /// missing context, document, list or status also yields false.
        /// </summary>
        private bool isSyncedWithHead()
        {
            var modelerContex = PnIdModelerContext.getPnIDModelerContext(DocHash);
            if (modelerContex == null)
            {
                return false;
            }
            Document doc = GlobalInfo.getDocument(DocHash);
            if (doc == null)
            {
                return false;
            }

            // The context's ProjectInfos is overwritten with the fresh list even when the method
            // returns false.
            modelerContex.ProjectInfos = CloudDocumentService.GetPlantItemInfo(modelerContex.SelectedProject.Region, modelerContex.SelectedProject.Id);
            if (modelerContex.ProjectInfos == null)
            {
                return false;
            }
            // Check if project is synced
            var syncStatus = PnIDDataStorageUtils.getSyncStatus(doc);
            if (syncStatus == null)
            {
                return false;
            }
            // Equal counts, combined with every service id being present, mean the stored keys
            // match the service list.
            if (modelerContex.ProjectInfos.Count != syncStatus.Count)
            {
                return false;
            }
            foreach (var projItemInfo in modelerContex.ProjectInfos)
            {
                if (!syncStatus.ContainsKey(projItemInfo.Id))
                {
                    return false;
                }
                if (syncStatus[projItemInfo.Id] != projItemInfo.Sequence)
                {
                    return false;
                }
            }
            return true;
        }

        private void ProjectSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An early return here also skips the registry cleanup at the end.
            var modelerContex = PnIdModelerContext.getPnIDModelerContext(DocHash);
            if (modelerContex == null)
            {
                return;
            }
            // Error and cancel both return the UI to the model-specified step, but only the error
            // path records and reports the failure.
            if (e.Error != null)
            {
                // an error happened in downloading
                Dictionary<string, string> failingInfo = new Dictionary<string, string>();
                failingInfo.Add(PnIDWaypoint.att_downloadPnidError, "Download pnid error occurred");
                PnIDWaypoint.Instance.collectADPData(failingInfo);
                ClientApp.HostApp.ReportError(ResourceMain.ErrorHappendOnConnectingServer_Instruction, ResourceMain.ErrorHappendOnConnectingServer_Content);
                if (ClientApp.ModelerViewModel != null)
                {
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex(ViewStep.eModelSpecified);
                }
            }
            else if (e.Cancelled)
            {
                if (ClientApp.ModelerViewModel != null)
                {
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex(ViewStep.eModelSpecified);
                }
            }
            else
            {
                // Because the async event is worked in main UI thread, 
                // it's possible some check in the code runnning 
                // before the real sync executing, thus need to 
                // check current status.
                if (IsSyncedWithHead)
                {
                    // When already in sync, the project page opens without writing storages.
                    // Either way a fetcher is started afterwards with mapping mode off, so that
                    // fetcher never raises a sync event of its own.
                    if (ClientApp.ModelerViewModel != null)
                    {
                        ClientApp.ModelerViewModel.SetCurrentPageByIndex(ViewStep.eOpeningProject);
                    }
                }
                else if (isSyncing(DocHash))
                {
                    // only setup new data storages for instance mapping in addin thread
                    SyncPnIDProjectEventHandler.raiseNewEvent(DocHash, AllLineIds, AllLineEndIds);
                }
                // not depend on the sync thread status,
                PnIdProjectFetcher.startFetcher(GlobalInfo.getDocument(DocHash));
            }
            // The map entry, if it still belongs to this syncer, is removed on every path that
            // reaches this line, including error and cancel.
            if (isSyncing(DocHash) && s_PnIdProjectSyncers[DocHash] == this)
            {
                removeSyncer(DocHash);
            }
        }
        #endregion
        public void start()
        {
            // Each syncer is started once by startSyncer; a second call while the worker is busy
            // would throw InvalidOperationException.
            ProjectSyncWrorker.RunWorkerAsync();
        }

        public void cancel()
        {
            // This sets CancellationPending only; DoWork stops at its next check.
            ProjectSyncWrorker.CancelAsync();
        }
        /// <summary>
        /// Revit document hash code
        /// </summary>
        private int DocHash;
        /// <summary>
        /// Set to ture when the project is already synced
        /// </summary>
        private bool IsSyncedWithHead;

        /// <summary>
        /// The syncing progress percent
        /// </summary>
        private int Progress;

        /// <summary>
        /// All line ids
        /// </summary>
        private HashSet<string> AllLineIds { get; set; }
        /// <summary>
        /// All line connector ids
        /// </summary>
        private HashSet<string> AllLineEndIds { get; set; }
    }
}
