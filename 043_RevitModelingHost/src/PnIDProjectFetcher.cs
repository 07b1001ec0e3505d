/*
 * Loads a P&ID project's drawing, line and part lists into the modeler context caches on a
 * BackgroundWorker, with one fetcher registered per Revit document under the document's hash code.
 * startFetcher replaces any registered fetcher and starts the new one, isFetching reports
 * registration, and stopFetch requests cancellation and unregisters. DoWork reuses cached lists or
 * creates missing ones from the service, refreshes the substitution file, and in mapping mode also
 * collects every line group and line end id, then passes summary counts to PnIDWaypoint. The
 * completion handler, which runs on the context that started the worker, reports errors, refreshes
 * the line-selection panel, raises the instance-mapping sync event in mapping mode, and removes
 * its own registry entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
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
    /// This class is to fetch project data into memory
    /// </summary>
    internal class PnIdProjectFetcher
    {
        #region instances management
        /// <summary>
        /// The registry keeps one fetcher per document hash code. An entry lives from startFetcher
        /// until stopFetch runs or until the owning fetcher's completion handler removes it.
        /// </summary>
        private static Dictionary<int, PnIdProjectFetcher> s_PnIdProjectFetchers = new Dictionary<int, PnIdProjectFetcher>();
        public static void startFetcher(Document doc, bool bUpdateInstanceMapping = false)
        {
            if (doc == null)
            {
                return;
            }
            // A fetcher already registered for this hash is replaced but not cancelled, so it
            // keeps running. When it completes, it sees that it no longer owns the entry and
            // leaves the new one in place.
            var newFetcher = new PnIdProjectFetcher(doc, bUpdateInstanceMapping);
            // Replace the old one because the project may will be fetched actually.
            s_PnIdProjectFetchers[doc.GetHashCode()] = newFetcher;
            newFetcher.start();
        }

        /// <summary>
        /// This reports registration, not worker activity: the result stays true after the worker
        /// finishes, until the completion handler removes the entry.
        /// </summary>
        public static bool isFetching(Document doc)
        {
            if (doc == null)
            {
                return false;
            }
            return isFetching(doc.GetHashCode());
        }
        public static bool isFetching(int docHash)
        {
            return s_PnIdProjectFetchers.ContainsKey(docHash);
        }

        public static void stopFetch(Document doc)
        {
            if (doc == null)
            {
                return;
            }
            if (!s_PnIdProjectFetchers.ContainsKey(doc.GetHashCode()))
            {
                return;
            }
            var three = s_PnIdProjectFetchers[doc.GetHashCode()];
            // Cancellation is only requested here, and the worker stops at its next
            // CancellationPending check. Because the entry is removed at once, the completion
            // handler neither removes anything nor raises the sync event.
            three.cancel();
            s_PnIdProjectFetchers.Remove(doc.GetHashCode());
        }

        public static void removeFetcher(int docHash)
        {
            if (s_PnIdProjectFetchers.ContainsKey(docHash))
            {
                s_PnIdProjectFetchers.Remove(docHash);
            }
        }
        #endregion
        #region asycn fetching process++

        readonly BackgroundWorker ProjectFetchWorker = new BackgroundWorker();

        /// <summary>
        /// Only the document's hash is kept. DoWork looks the document up again through
        /// GlobalInfo.getDocument and ends early if that lookup returns null.
        /// </summary>
        private PnIdProjectFetcher(Document doc, bool bUpdateInstanceMapping = false)
        {
            m_bUpdateInstanceMapping = bUpdateInstanceMapping;
            DocHash = doc.GetHashCode();
            ProjectFetchWorker.WorkerReportsProgress = true;
            ProjectFetchWorker.WorkerSupportsCancellation = true;
            ProjectFetchWorker.DoWork += ProjectFetch_DoWork;
            ProjectFetchWorker.RunWorkerCompleted += ProjectFetch_RunWorkerCompleted;
            ProjectFetchWorker.ProgressChanged += ProjectFetch_ProgressChanged;
        }

        private void ProjectFetch_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values above 100 are clamped. The loading page is driven only in mapping mode, where
            // DoWork reports the fixed steps 30, 60 and 80. In normal mode the per-drawing
            // percentages update only Progress.
            Progress = Math.Min(e.ProgressPercentage, 100);
            var modelerContex = PnIdModelerContext.getPnIDModelerContext(DocHash);
            // Only the instance mapping changed, it needs to update loading page
            if (m_bUpdateInstanceMapping && ClientApp.ModelerViewModel != null)
            {
                PnIdProjectSyncViewModel loadingPage = ClientApp.ModelerViewModel.CurrentPage as PnIdProjectSyncViewModel;
                if (loadingPage != null)
                {
                    loadingPage.SyncProgress = Progress;
                }
            }
        }

        private void downloadSubstitutionPalettes(PnIdModelerContext pmc)
        {
            // If the project has no such item, nothing is downloaded and no error is raised.
            // Otherwise the file is written to the same path that DoWork tests with File.Exists.
            ProjectItemInfo projectItemInfo = CloudDocumentService.GetProjectItem(pmc.SelectedProject.Region, pmc.SelectedProject.Id, CloudDocumentService.FILEITEM, CloudDocumentService.SYMBOLFILENAME);
            if (projectItemInfo != null)
            {
                CloudDocumentService.DownloadPlantItem(pmc.SelectedProject, projectItemInfo, PnIDModeler.Utils.getSubstitutionFileName(pmc.SelectedProject.Id), true, true);
            }
        }

        private void ProjectFetch_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cancellation is checked at several points: here, after the substitution step, and
            // before each drawing and each line.
            if (ProjectFetchWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            var modelerContex = PnIdModelerContext.getPnIDModelerContext(DocHash);
            if (modelerContex == null)
            {
                return;
            }
            // Check substitution files
            bool isSubstitutionCached = false;
            // A missing substitution file is downloaded before the caches are built. An existing
            // one is used as is and downloaded again only after all caches are filled, near the
            // end of this method.
            if (System.IO.File.Exists(PnIDModeler.Utils.getSubstitutionFileName(modelerContex.SelectedProject.Id)))
            {
                isSubstitutionCached = true;
            }
            else
            {
                downloadSubstitutionPalettes(modelerContex);
            }
            // This is the project-level key; the drawing and line keys below extend it with a
            // drawing id and a line id.
            PnIDKey key = PnIDKey.NewProjectIdKey(modelerContex.SelectedProject.Id, null);

            String region = modelerContex.SelectedProject.Region;

            if (ProjectFetchWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            // Cached lists are reused, and only a missing list is requested from the service, so a
            // repeated fetch reuses whatever is already cached.
            ObservableCollection<DrawingInfoViewModel> drawingInfos = modelerContex.getDrawingInfoList(key);
            if (drawingInfos == null)
            {
                drawingInfos = modelerContex.createDrawingInfoListCache(region, key);
            }

            if (m_bUpdateInstanceMapping)
            {
                ProjectFetchWorker.ReportProgress(30);
            }

            // Without the document the method ends here, before the summary is sent, and the
            // worker completes without an error.
            Document doc = GlobalInfo.getDocument(DocHash);
            if (doc == null)
            {
                return;
            }

            if (m_bUpdateInstanceMapping)
            {
                // In mapping mode every line group and end part of the project is fetched. Each
                // item's ConnectedPart goes into AllLineEndIds and its PipeLineGroup into
                // AllLineIds, as decimal strings. Example: items {ConnectedPart 12, PipeLineGroup
                // 5} and {ConnectedPart null, PipeLineGroup 5} give AllLineEndIds {"12"} and
                // AllLineIds {"5"}.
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
                        // Both keys must exist in every item's Properties. Otherwise the
                        // dictionary indexer throws KeyNotFoundException, which reaches the
                        // completion handler as e.Error.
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
                    // The exception ends DoWork and arrives in the completion handler as e.Error,
                    // which reports a connection error to the user.
                    throw new InvalidOperationException("No response for the line groups and end parts request.");
                }
                ProjectFetchWorker.ReportProgress(60);
            }

            int totalDrawings = drawingInfos.Count;
            int currentDrawing = 0;

            int countOfLines = 0;
            bool instanceMappingChanged = false;
            foreach (DrawingInfoViewModel drawingInfo in drawingInfos)
            {
                // Progress is computed before currentDrawing is incremented, so 4 drawings report
                // 0, 25, 50 and 75, and this loop never reports 100. totalDrawings cannot be zero
                // inside the loop body.
                if (!m_bUpdateInstanceMapping)
                {
                    ProjectFetchWorker.ReportProgress(Convert.ToInt32(currentDrawing * 100 / totalDrawings));
                }
                currentDrawing++;
            
                if (ProjectFetchWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                PnIDKey drawingKey = new PnIDKey(key.ProjectId, drawingInfo.DrawingId);
                // Each drawing's line list is taken from the cache or, when missing, created from
                // the service.
                ObservableCollection<LineInfoViewModel> linesCache = modelerContex.getLineInfoList(drawingKey);
                if (linesCache == null)
                {
                    linesCache = modelerContex.createLineInfoListCache(region, drawingKey);
                }

                foreach (LineInfoViewModel lineInfoCache in linesCache)
                {
                    countOfLines++;
                    if (ProjectFetchWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    PnIDKey lineKey = new PnIDKey(key.ProjectId, drawingInfo.DrawingId, lineInfoCache.LineId);
                    ObservableCollection<PartInfoViewModel> inlineParts = modelerContex.getInlinePartList(lineKey);
                    // Creating any missing part list sets instanceMappingChanged, which triggers
                    // the storage update below. If every part list was already cached, the flag
                    // stays false.
                    if (inlineParts == null)
                    {
                        modelerContex.createPartListCache(region, lineKey);
                        instanceMappingChanged = true;
                    }
                }
            }

            if (instanceMappingChanged)
            {
                ClientApp.HostApp.UpdateInstanceMappingStorage(DocHash);
            }

            // Parts of the whole project are counted by row type for the summary below. Other row
            // types are ignored, and a null list leaves all three counts at zero.
            int countOfPAs = 0, countOfMEs = 0, countOfSRs = 0;
            ObservableCollection<PartInfoViewModel> partsCache = modelerContex.getAllPartsByProject(key);
            if (partsCache != null)
            {
                foreach (PartInfoViewModel part in partsCache)
                {
                    PartRowType rowType = part.RowType;
                    if (rowType == PartRowType.ePartRowPA)
                    {
                        countOfPAs++;
                    }
                    else if (rowType == PartRowType.ePartRowME)
                    {
                        countOfMEs++;
                    }
                    else if (rowType == PartRowType.ePartRowSR)
                    {
                        countOfSRs++;
                    }
                }
            }

            // This refreshes a substitution file that was already on disk when the fetch began; a
            // file downloaded earlier in this run is not fetched twice.
            if (isSubstitutionCached)
            {
                downloadSubstitutionPalettes(modelerContex);
            }
            if (m_bUpdateInstanceMapping)
            {
                ProjectFetchWorker.ReportProgress(80);
            }
            // Summary values are sent as strings; for example, 3 drawings with 12 lines in total
            // give "3" and "12".
            var info = new Dictionary<string, string>();
            info.Add(PnIDWaypoint.att_pnidProjectName, modelerContex.SelectedProject.Name);
            info.Add(PnIDWaypoint.att_revitProjectName, doc.PathName);
            info.Add(PnIDWaypoint.att_pnidDrawingCount, drawingInfos.Count.ToString());
            info.Add(PnIDWaypoint.att_pnidLineGroupCount, countOfLines.ToString());
            info.Add(PnIDWaypoint.att_pipeAccessoryCount, countOfPAs.ToString());
            info.Add(PnIDWaypoint.att_mechanicalEquipmentgCount, countOfMEs.ToString());
            info.Add(PnIDWaypoint.att_reducerCount, countOfSRs.ToString());
            PnIDWaypoint.Instance.collectADPData(info);
        }

        private void ProjectFetch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Returning here also skips the registry cleanup at the end of this handler. The entry
            // then stays until stopFetch runs or a later startFetcher replaces it.
            var modelerContex = PnIdModelerContext.getPnIDModelerContext(DocHash);
            if (modelerContex == null)
            {
                return;
            }
            // A failed fetch, whether from the thrown InvalidOperationException or any service
            // error, is recorded and shown to the user, and nothing else is refreshed.
            if (e.Error != null)
            {
                // an error happened in downloading
                Dictionary<string, string> failingInfo = new Dictionary<string, string>();
                failingInfo.Add(PnIDWaypoint.att_downloadPnidError, "Download pnid error occurred");
                PnIDWaypoint.Instance.collectADPData(failingInfo);
                ClientApp.HostApp.ReportError(ResourceMain.ErrorHappendOnConnectingServer_Instruction, ResourceMain.ErrorHappendOnConnectingServer_Content);
            }
            else if (e.Cancelled)
            {
                // noting to do currently
            }
            else
            {
                // Update sync progress
                ViewerPanelViewModel viewerPanelViewModel = ClientApp.ModelerViewModel == null ? null : ClientApp.ModelerViewModel.CurrentPage as ViewerPanelViewModel;
                if (viewerPanelViewModel != null)
                {
                    LineSelectionViewModel lineSelectionViewModel = viewerPanelViewModel.CurrentPanel as LineSelectionViewModel;
                    if (lineSelectionViewModel != null)
                    {
                        lineSelectionViewModel.RaiseDrawingProgressChanged();

                        foreach (LineInfoViewModel lineInfo in lineSelectionViewModel.LinesList)
                        {
                            lineInfo.RaiseLineProgressChange();
                        }
                    }
                }

                // isFetching is true while this fetcher or a newer one is registered for the
                // document, and false after stopFetch, which skips the event. The id sets are
                // filled only in mapping mode, which this check also requires.
                if (m_bUpdateInstanceMapping && isFetching(DocHash))
                {
                    // sync the instance mapping to Revit project
                    // Instance mapping should be updated unless a new project is selected
                    // When it is updated, sync start after updating happened but before Worker completed.
                    // It will cause confliction, so raise new event to fix.
                    SyncPnIDProjectEventHandler.raiseNewEvent(DocHash, AllLineIds, AllLineEndIds);
                }
            }
            // A reference comparison ensures that a replaced fetcher never removes its successor's
            // entry.
            if (isFetching(DocHash) && s_PnIdProjectFetchers[DocHash] == this)
            {
                removeFetcher(DocHash);
            }
        }
        #endregion
        public void start()
        {
            // Each fetcher is started once by startFetcher. Calling RunWorkerAsync again while the
            // worker is busy would throw InvalidOperationException.
            ProjectFetchWorker.RunWorkerAsync();
        }

        public void cancel()
        {
            // This only sets CancellationPending; DoWork decides where to stop.
            ProjectFetchWorker.CancelAsync();
        }

        /// <summary>
        /// When true, DoWork fetches line ids and reports the 30/60/80 steps, and the completion
        /// handler raises the sync event.
        /// </summary>
        private bool m_bUpdateInstanceMapping;
        /// <summary>
        /// Revit document hash code
        /// </summary>
        private int DocHash;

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
