/*
 * Keeps static, process-wide state for a Revit add-in that links project documents to a cloud P&ID
 * project, and supplies the handlers for Revit application and UI events. The open and create
 * handlers register non-family documents, upgrade their stored data and may create a per-document
 * modeler context and open the linked project. The view-activation, pane-visibility and idling
 * handlers keep the current document, the pane's data context and the cached mapping data in line
 * with what the user sees. DocumentChanged compares changed element ids against data storage
 * elements to reset part mapping status. The closing handler stops background work and drops the
 * context. Documents and contexts are keyed by Document.GetHashCode(), so every lookup depends on
 * that same hash.
 */
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.ProcessPower.P360.Data;
using Autodesk.ProcessPower.ProjectManagerUI;
using Newtonsoft.Json;
using PnIDModeler;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using static RevitModelingHost.PnIDInterop;
using RevitModelingHost.Resources;
using RevitModelingHost.RevitHelpers;
using RevitModelingHost.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace RevitModelingHost
{
    /// <summary>
    /// Every member is static, so all the event handlers read and write one shared set of fields
    /// rather than per-instance state.
    /// </summary>
    public class GlobalInfo
    {
        /// <summary>
        /// Each id wraps a fixed GUID, so the definition has the same identity in every session.
        /// </summary>
        public static readonly FailureDefinitionId MiniWarningId = new FailureDefinitionId(new Guid("5E921338-A450-4D5B-B4D5-9B253793E0F4"));
        public static readonly FailureDefinitionId SchemaLostWarningId = new FailureDefinitionId(new Guid("C4D04A2A-EFD8-4112-B1A7-F74BC99BA3B2"));
        /// <summary>
        /// Writing this field directly, as the idling and view handlers do through the property,
        /// differs from the property only in that the setter also updates the waypoint singleton.
        /// </summary>
        public static UIApplication s_uiApplication = null;
        private static Document s_CurrentDoc = null;
        /// <summary>
        /// Maps a document's hash code to the open project document. It is filled by the open and
        /// create handlers, emptied per document by the closing handler, and read by getDocument.
        /// </summary>
        private static Dictionary<int,Document> s_allDocuments = new Dictionary<int, Document>();
        /// <summary>
        /// The document whose view was last activated. ViewActivated compares against it to detect
        /// a switch between documents, and DocumentClosed resets it when no UI document remains
        /// active.
        /// </summary>
        private static Document m_docOfLastView = null;

        /// <summary>
        /// The setter reads value.Application and passes it to the waypoint singleton, so the value
        /// assigned must not be null.
        /// </summary>
        public static UIApplication s_UIApplication
        {
            get { return s_uiApplication; }
            set {
                s_uiApplication = value;
                PnIDWaypoint.Instance.setApplication(value.Application);
            }
        }

        public static Document CurrentDoc
        {
            get { return s_CurrentDoc; }
            set { s_CurrentDoc = value; }
        }

        /// <summary>
        /// Returns null both for a hash that was never registered and for one removed when its
        /// document closed.
        /// </summary>
        internal static Document getDocument(int docHashCode)
        {
            if (s_allDocuments.ContainsKey(docHashCode))
            {
                return s_allDocuments[docHashCode];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// A null document gives null without a lookup. Otherwise the context is found by the
        /// document's hash code in the modeler's own table.
        /// </summary>
        public static PnIdModelerContext GetPnIDModelerContext(Document doc)
        {
            if (doc != null)
            {
                return PnIDModeler.Models.PnIdModelerContext.getPnIDModelerContext(doc.GetHashCode());
            }

            return null;
        }

        /// <summary>
        /// A null document is ignored, so nothing is stored under any hash.
        /// </summary>
        public static void SetPnIDModelerContext(Document doc, PnIdModelerContext context)
        {
            if (doc != null)
            {
                PnIDModeler.Models.PnIdModelerContext.setPnIDModelerContext(doc.GetHashCode(), context);
            }
        }

        /// <summary>
        /// The same hash used by SetPnIDModelerContext identifies the entry, so only that
        /// document's context is removed.
        /// </summary>
        public static void RemovePnIDModelerContext(Document doc)
        {
            if (doc != null)
            {
                PnIDModeler.Models.PnIdModelerContext.removePnIDModelerContext(doc.GetHashCode());
            }
        }

        /// <summary>
        /// Family documents are skipped, so only project documents are tracked and given P&amp;ID
        /// data.
        /// </summary>
        public static void application_DocumentCreated(object sender, DocumentCreatedEventArgs e)
        {
            Document doc = e.Document;
            if (doc == null)
            {
                return;
            }

            if (doc.IsFamilyDocument == true)
            {
                return;
            }

            // Indexer assignment overwrites an entry with the same hash instead of throwing on a
            // duplicate key as Add would.
            s_allDocuments[doc.GetHashCode()] = doc;

            UpgradeDataStorageAndOpenAssociatedPnIdProject(doc);
        }

        public static void application_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            Document doc = e.Document;
            if (doc == null)
            {
                return;
            }

            if (doc.IsFamilyDocument == true)
            {
                return;
            }

            s_allDocuments[doc.GetHashCode()] = doc;
            UpgradeDataStorageAndOpenAssociatedPnIdProject(doc);
        }

        /// <summary>
        /// Being async void, the caller does not wait for it. The stored data is upgraded
        /// synchronously before the first await, and only the entitlement check and what follows
        /// happen later.
        /// </summary>
        private async static void UpgradeDataStorageAndOpenAssociatedPnIdProject(Document doc)
        {
            PnIDDataStorageUtils.UpgradeDataStorage(doc);

            string sIdData = PnIDDataStorageUtils.GetAssociatedProjectIdData(doc);
            // A project is opened when an id is stored, or when the pane is already visible even
            // without one. In that case openAssociatedPnIdProject finds no id and switches the
            // pane to the sign-in page.
            if (string.IsNullOrEmpty(sIdData) != true || DockableWindowUtils.IsDockableWindowVisible(s_UIApplication) == true)
            {
                // The entitlement check runs on a thread-pool task. Without entitlement no context
                // is created and nothing is opened.
                bool bHasEntitlement = await Task<bool>.Run(() => ClientApp.HostApp.HasEntitlement());
                if(bHasEntitlement==false)
                    return;
                // The context is created under this document's hash before opening, so
                // openAssociatedPnIdProject finds it instead of creating its own.
                PnIdModelerContext modelerContext = PnIdModelerContext.createPnIDModelerContext(doc.GetHashCode());
                openAssociatedPnIdProject(doc, false);
            }
        }

        /// <summary>
        /// Replaces the document's stored project association inside one transaction and then opens
        /// the project as a user action. It returns true only when the project id is non-empty and
        /// the commit succeeds. A modeler context must already exist for doc, because the context
        /// is used without a null check. The caller must be able to start a Revit transaction on
        /// doc.
        /// </summary>
        public static bool changeAssociatedPnIdProject(Document doc, CloudDocProject projectinfo, bool bKeepSettingData)
        {
            string sRegion = projectinfo.Region;
            string sProjectId = projectinfo.Id;
            string sProjectName = projectinfo.Name;

            if (string.IsNullOrEmpty(sProjectId) != true)
            {
                string sTransName = ResourceMain.UpdateProjectInfo;
                using (Transaction trans = new Transaction(doc, sTransName))
                {
                    trans.Start();
                    // Storages are cleared before they are set up again, so the new project starts
                    // from fresh storages. bKeepSettingData decides whether the settings mappings
                    // survive the change.
                    PnIDDataStorageUtils.ClearDataStoragesOnPnIdProjectChanged(doc, bKeepSettingData);
                    PnIDDataStorageUtils.SetupDataStoragesOnDocumentOpened(doc);

                    var modelerContext = PnIdModelerContext.getPnIDModelerContext(doc.GetHashCode());
                    // The key addresses the project-level drawing list; no second key part is
                    // given.
                    PnIDKey drawingkey = PnIDKey.NewProjectIdKey(sProjectId,null);
                    modelerContext.SelectedProject = projectinfo;
                    // The drawing list is fetched for the region only when no cache exists for
                    // this key, so repeated changes to the same project reuse it.
                    if (modelerContext.getDrawingInfoList(drawingkey) == null)
                    {
                        modelerContext.createDrawingInfoListCache(sRegion, drawingkey);
                    }

                    // With no drawings the stored thumbnail stays empty. Otherwise the first
                    // drawing's thumbnail represents the project.
                    string sThumbImage = "";
                    if (modelerContext.getDrawingInfoList(drawingkey) != null && modelerContext.getDrawingInfoList(drawingkey).Count > 0)
                    {
                        DrawingInfoViewModel d = modelerContext.getDrawingInfoList(drawingkey)[0];
                        sThumbImage = d.ThumbnailImageString;
                    }

                    try
                    {
                        PnIDDataStorageUtils.SetAssociatedProjectInfoData(doc, sRegion, sProjectId, sProjectName, sThumbImage);
                        // The project is opened only after a committed transaction. Any other
                        // status falls through to return false, and the using block disposes the
                        // transaction.
                        TransactionStatus status = trans.Commit();
                        if (status == TransactionStatus.Committed)
                        {
                            openAssociatedPnIdProject(doc, true);
                            return true;
                        }
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the stored region and project id, opens that project and rebuilds the pane's view
        /// model. It returns the opened project or null. bUserOpen marks an explicit user action,
        /// which starts a full syncer and may show the pane; otherwise it is an automatic open on
        /// document load, which starts a fetcher and never forces the pane open.
        /// </summary>
        public static CloudDocProject openAssociatedPnIdProject(Document doc, bool bUserOpen = true)
        {
            if (doc == null)
            {
                return null;
            }

            CloudDocProject projectinfo = null;
            String sRegion = PnIDDataStorageUtils.GetAssociatedProjectRegion(doc);
            String sId = PnIDDataStorageUtils.GetAssociatedProjectIdData(doc);
            AdWebServicesBase asb = AdWebServicesBase.GetInstance();
            // With no valid sign-in and a stored id, it returns null before touching the view
            // model. With no valid sign-in and no id, it continues and ends on the sign-in page.
            if (!asb.IsLoggedIn() || asb.IsLoginExpired())
            {
                if (!String.IsNullOrEmpty(sId))
                {
                    return null;
                }
            }

            if (!String.IsNullOrEmpty(sId))
            {
                projectinfo = P360OpenProjectDialogViewModel.OpenPnIdProject(sRegion, sId,false);
            }
            // A new view model is built on every call, so page state from the previous document is
            // not carried over.
            ClientApp.ModelerViewModel = new ESWViewModel();

            if (projectinfo != null)
            {
                // The context is created on demand when none exists for this document's hash.
                var modelerContext = PnIdModelerContext.getPnIDModelerContext(doc.GetHashCode());
                if (modelerContext == null)
                {
                    modelerContext = PnIdModelerContext.createPnIDModelerContext(doc.GetHashCode());
                }
                ((ModelingViewModel)ClientApp.ModelerViewModel).SelectedProject = projectinfo;
                // The project is set on both the view model and the context so the pane and the
                // per-document state refer to the same project.
                modelerContext.SelectedProject = projectinfo;               
                DockableMainWindow.DockableMainPage.DataContext = ClientApp.ModelerViewModel;

                if (ClientApp.ModelerViewModel != null)
                {
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex((int)Pivot2IndexType.eDashBoard);
                }

                // A user open starts the syncer for doc; an automatic open starts the fetcher with
                // true as its flag.
                if (bUserOpen)
                {
                    PnIdProjectSyncer.startSyncer(doc);
                }
                else
                {
                    PnIdProjectFetcher.startFetcher(doc, true);
                }

                // Examples: an automatic open with the pane hidden does nothing more; a user open
                // with the pane hidden shows it; either kind of open with the pane visible only
                // refreshes it.
                bool bDockableWindowIsVisible = DockableWindowUtils.IsDockableWindowVisible(s_UIApplication);
                if (bUserOpen && !bDockableWindowIsVisible)
                {
                    DockableWindowUtils.ShowDockableWindow(s_UIApplication);
                }
                else if(bDockableWindowIsVisible)
                {
                    ClientApp.InvalidateView();
                }
            }
            else
            {
                // No project was opened, either because no id is stored or because the open
                // returned null, so the pane shows the sign-in page.
                ClientApp.ModelerViewModel.SetCurrentPageByIndex((int)Pivot2IndexType.eSignIn);
                DockableMainWindow.DockableMainPage.DataContext = ClientApp.ModelerViewModel;
            }

            return projectinfo;
        }

        /// <summary>
        /// Prompts for a login only when there is no sign-in or it has expired. It returns Failed
        /// when the prompt does not succeed, and Succeeded otherwise, including when the existing
        /// sign-in is still valid.
        /// </summary>
        public static Result loginSever()
        {
            AdWebServicesBase asb = AdWebServicesBase.GetInstance();
            AdWebServicesBaseUI asbUI = AdWebServicesBaseUI.GetInstance();
            if (!asb.IsLoggedIn() || asb.IsLoginExpired())
            {
                if (!asbUI.Login())
                {
                    return Autodesk.Revit.UI.Result.Failed;
                }
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Offers the P&amp;ID settings as an extra item in the transfer-standards dialog, but only
        /// when the source document has a settings data storage and at least one non-empty mapping
        /// set. It also requires the target to be a non-family document.
        /// </summary>
        public static void application_TransferringSettings(object sender, TransferringProjectStandardsEventArgs e)
        {
            Document docTarget = e.TargetDocument;
            if (docTarget == null)
            {
                return;
            }

            if (docTarget.IsFamilyDocument == true)
            {
                return;
            }
            
            Document docSource = e.SourceDocument;
            if (docSource == null)
            {
                return;
            }

            Schema sModelSchema = PnIDDataStorageUtils.GetPnIdSettingsSchema();
            if (sModelSchema == null)
            {
                return;
            }

            DataStorage ds = PnIDDataStorageUtils.LookupDataStorage(docSource, sModelSchema);
            if (ds == null)
                return;

            // Check PnIdSettings data
            bool bHasSettings = false;
            // Any one of the five mapping sets being non-empty is enough. Each getter is still
            // called, because the checks do not stop early.
            if (SettingsDialogViewModel.getSystemMappingData(docSource).Count > 0)
                bHasSettings = true;
            if (SettingsDialogViewModel.getObjectMappingData(docSource, TabbedObjectMappingViewModel.MappingType.ePipe).Count > 0)
                bHasSettings = true;
            if (SettingsDialogViewModel.getObjectMappingData(docSource, TabbedObjectMappingViewModel.MappingType.ePipeAccessory).Count > 0)
                bHasSettings = true;
            if (SettingsDialogViewModel.getObjectMappingData(docSource, TabbedObjectMappingViewModel.MappingType.eMechanical).Count > 0)
                bHasSettings = true;
            if (SettingsDialogViewModel.getPropertyMappingData(docSource).Count > 0)
                bHasSettings = true;
            if (bHasSettings == false)
                return;

            // The item table is built once and reused by later transfers. Its fixed GUID lets the
            // transfer handler recognise the P&ID item among the selected ones.
            if (s_transferItems == null)
            {
                s_transferItems = new Dictionary<Guid, string>();
                s_transferItems.Add(new Guid("{08259E9F-24E2-4F18-842D-394408E7D8A7}"), ResourceMain.PnIdSettings);
            }
            e.SetExternalItems(s_transferItems);
        }

        /// <summary>
        /// Shared by both transfer handlers. It stays null until a transferring event first finds
        /// settings to offer.
        /// </summary>
        public static IDictionary<Guid, string> s_transferItems = null;
        /// <summary>
        /// Runs after the user confirms the transfer. If the P&amp;ID item is among the selected
        /// items, the copy is handed to an external event together with the source and target
        /// documents.
        /// </summary>
        public static void application_TransferSettings(object sender, TransferredProjectStandardsEventArgs e)
        {
            Document docTarget = e.TargetDocument;
            if (docTarget == null)
            {
                return;
            }

            if (docTarget.IsFamilyDocument == true)
            {
                return;
            }

            IDictionary<Guid, string> TransferedItemList = e.GetSelectedExternalItems();
            if (TransferedItemList == null || TransferedItemList.Count < 1)
            {
                return;
            }

            bool bHasSchema = false;
            foreach (var o in TransferedItemList)
            {
                // Contains on the dictionary compares whole key/value pairs, so a selected item
                // matches only when both its GUID and its display name equal the offered entry.
                if (s_transferItems.Contains(o))
                {
                    bHasSchema = true;
                    break;
                }
            }
            if (bHasSchema == false)
            {
                return;
            }

            Autodesk.Revit.ApplicationServices.Application application = docTarget.Application;

            Document docSource = e.SourceDocument;
            if (docSource == null)
            {
                return;
            }

            var objList = SettingsDialogViewModel.getObjectMappingData(docSource, TabbedObjectMappingViewModel.MappingType.ePipeAccessory);

            // The documents are set on the handler before Raise, because the raised event runs
            // later and reads them from the handler instance.
            TransferPnIDSettingsEventHandler.Instance.setDocuments(docSource, docTarget);
            TransferPnIDSettingsEventHandler.s_transferEvent.Raise();
        }

        /// <summary>
        /// On each idle tick, for an active non-family project document that has a modeler context,
        /// this marks that document's cached instance mapping data invalid.
        /// </summary>
        public static void application_OnIdling(object sender, IdlingEventArgs e)
        {
            // The UIApplication is taken from the event sender the first time an idle event
            // arrives before it was set.
            if (s_UIApplication == null)
            {
                s_UIApplication = sender as UIApplication;
            }

            if (s_UIApplication == null || s_UIApplication.ActiveUIDocument == null || s_UIApplication.ActiveUIDocument.Document == null)
            {
                return;
            }

            if (s_UIApplication.ActiveUIDocument.Document.IsFamilyDocument)
            {
                return;
            }
            var context = PnIDModeler.Models.PnIdModelerContext.getPnIDModelerContext(s_UIApplication.ActiveUIDocument.Document.GetHashCode());
            if (context == null)
            {
                return;
            }

            DocumentInstancemappingData.inValidateCache(s_UIApplication.ActiveUIDocument.Document);
        }

        /// <summary>
        /// Unregisters the closing project document, stops its sync and fetch work, and then
        /// removes its modeler context.
        /// </summary>
        public static void application_DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            Document doc = e.Document;
            if (doc == null || doc.IsFamilyDocument)
            {
                return;
            }

           s_allDocuments.Remove(doc.GetHashCode());

           PnIdProjectSyncer.stopSync(doc);
           PnIdProjectFetcher.stopFetch(doc);
           RemovePnIDModelerContext(doc);

           // The pane is refreshed only when it is visible and the active document differs from
           // the last viewed one, including when no UI document is active.
           if (DockableWindowUtils.IsDockableWindowVisible(s_UIApplication) == true && s_UIApplication != null)
           {
               if (s_UIApplication.ActiveUIDocument == null ||
                   s_UIApplication.ActiveUIDocument.Document != m_docOfLastView)
               {
                   ClientApp.InvalidateView();
               }
           }
        }

        /// <summary>
        /// When no UI document remains active after a close, both the last-viewed and the current
        /// document are cleared. The next activated view then always counts as a switch.
        /// </summary>
        public static void application_DocumentClosed(object sender, DocumentClosedEventArgs e)
        {
            if (s_UIApplication == null || s_UIApplication.ActiveUIDocument == null )
            {
                m_docOfLastView = null;
                CurrentDoc = null;
            }
        }

        /// <summary>
        /// Maps a document's hash code to the project id read when a sync with central starts.
        /// </summary>
        private static Dictionary<int,string> s_accociatedPnIdProject = new Dictionary<int,string>();
        public static void application_DocumentSyncingWithCenter(object sender, DocumentSynchronizingWithCentralEventArgs e)
        {
            Document doc = e.Document;
            if (doc == null)
            {
                return;
            }

            // A sync started while the P&ID project is still loading is cancelled with a warning,
            // and no project id is recorded for it.
            if (PnIdProjectSyncer.isSyncing(doc))
            {
                TaskDialog dlg = new TaskDialog(ResourceMain.PnIDModeler);
                dlg.MainInstruction = "Revit is loading P&ID project, please try syncing with center after loading finished";
                dlg.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                dlg.TitleAutoPrefix = false;
                dlg.Show();
                e.Cancel();
                return;
            }

            string sIdOldSync = PnIDDataStorageUtils.GetAssociatedProjectIdData(doc);
            s_accociatedPnIdProject[doc.GetHashCode()] = sIdOldSync;
        }

        public static void application_DocumentSyncedWithCenter(object sender, DocumentSynchronizedWithCentralEventArgs e)
        {
        }


        /// <summary>
        /// Handles every committed change, undo and redo in a document that has a modeler context.
        /// If the stored project id no longer matches the context's project, it recreates the
        /// context and reopens the project. If the settings storage changed, it resets mapping
        /// status for all parts. Otherwise it clears mapping status only for parts touched by the
        /// changed elements.
        /// </summary>
        public static void application_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            Document doc = e.GetDocument();
            if (doc == null)
            {
                return;
            }

            PnIDModeler.Models.PnIdModelerContext context = PnIDModeler.Models.PnIdModelerContext.getPnIDModelerContext(doc.GetHashCode());
            if (context == null)
                return;

            // For a family document with a context, only the browser's enabled state is updated.
            if (doc.IsFamilyDocument == true)
            {
                DockableWindowUtils.EnableOrDisableBrowser(doc);
                return;
            }

            DocumentInstancemappingData instanceMappingData = new DocumentInstancemappingData(doc);
            PnIdMappingHelper pnidMappingHelper = new PnIdMappingHelper(doc, instanceMappingData);

            ICollection<ElementId> idsAdded = e.GetAddedElementIds();
            ICollection<ElementId> idsModified = e.GetModifiedElementIds();
            ICollection<ElementId> idsDeleted = e.GetDeletedElementIds();
            UndoOperation operation = e.Operation;

            string sProjectId = PnIDDataStorageUtils.GetAssociatedProjectIdData(doc);
            // A missing id becomes an empty string to match the empty string used when the context
            // has no project. With no stored id and no selected project, "" equals "" and
            // processing continues.
            sProjectId = sProjectId == null ? "" : sProjectId;
           string sCurPnIdAssciatedProjectId = context != null && context.SelectedProject!=null ? context.SelectedProject.Id : "";
            // On a mismatch the context is discarded and rebuilt, the project is reopened as an
            // automatic open, and no element-level handling follows.
            if (sProjectId != sCurPnIdAssciatedProjectId)
            {
                PnIdModelerContext.removePnIDModelerContext(doc.GetHashCode());
                PnIdModelerContext.createPnIDModelerContext(doc.GetHashCode());
                openAssociatedPnIdProject(doc, false);
                ClientApp.InvalidateView();
                return;
            }

            DockableWindowUtils.EnableOrDisableBrowser(doc);

            Schema parSchema = PnIDDataStorageUtils.GetPnIdSettingsSchema();
            if (parSchema == null)
            {
                return;
            }
            DataStorage parDS = PnIDDataStorageUtils.LookupDataStorage(doc, parSchema);
            // A change to the settings storage can alter any mapping, so every part of the
            // selected project loses its mapping status and the event ends there.
            if (parDS != null && (idsAdded.Contains(parDS.Id) || idsModified.Contains(parDS.Id) || idsDeleted.Contains(parDS.Id)))
            {
                ObservableCollection<PartInfoViewModel> parts = context.SelectedProject != null ? context.getAllPartsByProject(PnIDKey.NewProjectIdKey(context.SelectedProject.Id, null)) : null;
                if (parts != null)
                {
                    foreach (PartInfoViewModel part in parts)
                    {
                        part.clearMappingStatus();
                    }
                }
                PnIDModeler.ClientApp.InvalidateView();
                return;
            }

            // Starts true for workshared documents. For other documents it becomes true only when
            // a changed id is one of the instance-mapping storages.
            bool bEmbededDS = doc.IsWorkshared;
            List<ElementId> dsElems = new List<ElementId>(PnIDDataStorageUtils.getAllIntanceMappingDataStorages(doc).Values);
            List<ElementId> allInstMappingDS = new List<ElementId>();
            foreach (ElementId dsId in dsElems)
            {
                if (idsAdded.Contains(dsId) || idsModified.Contains(dsId) || idsDeleted.Contains(dsId))
                {
                    allInstMappingDS.Add(dsId);
                    bEmbededDS= true;
                }
            }

            if (operation != UndoOperation.TransactionUndone && operation != UndoOperation.TransactionRedone)
            {
                // Instance-mapping storages changing with nothing added or deleted is treated as
                // parts being deleted by the user, so only the parts tied to those storages are
                // reset.
                bool bAnyUserDeleteDS = idsDeleted.Count == 0 && idsAdded.Count == 0 && allInstMappingDS.Count > 0;
                // "Delete parts" using "Sync with Dashboard" command
                if (bAnyUserDeleteDS == true)
                {
                    pnidMappingHelper.clearPartsStatusByDataStorage(doc, allInstMappingDS);
                }
                else
                {
                    // Deleted ids update the mapping data only when storages are embedded as
                    // computed above.
                    if (idsDeleted.Count > 0 && bEmbededDS==true && instanceMappingData != null)
                    {
                        instanceMappingData.updateMappingDataFromDeletedIds(idsDeleted);
                        pnidMappingHelper.clearPartsStatusByDataStorage(doc, allInstMappingDS);
                    }

                    if (idsAdded.Count > 0)
                    {
                        if (instanceMappingData != null)
                        {
                            instanceMappingData.updateMappingDataFromAddIds(idsAdded);
                        }

                        // Update Part's Mapping status
                        pnidMappingHelper.clearPartsStatus(doc, idsAdded);
                    }

                    if (idsModified.Count > 0)
                    {
                        // Update Part's Mapping status
                        pnidMappingHelper.clearPartsStatus(doc, idsModified);
                    }
                }
                PnIDModeler.ClientApp.InvalidateView();
            }
            else if (operation == UndoOperation.TransactionUndone)
            {
                if (idsAdded.Count > 0)
                {
                    pnidMappingHelper.clearPartsStatus(doc, idsAdded);
                }
                if (idsDeleted.Count > 0 && bEmbededDS == true)
                {
                    pnidMappingHelper.clearPartsStatusByDataStorage(doc, allInstMappingDS);
                }
                if (idsModified.Count > 0)
                {
                    // A modified piping system also adds every element of its piping network, so
                    // parts mapped to pipes in that system are reset too. The list stays free of
                    // duplicates.
                    List<ElementId> modifiedIdAndAssociatedPipingSystemId = new List<ElementId>();
                    foreach (ElementId modifiedId in idsModified)
                    {
                        if (modifiedIdAndAssociatedPipingSystemId.Contains(modifiedId) == false)
                        {
                            modifiedIdAndAssociatedPipingSystemId.Add(modifiedId);
                        }
                        Element elem = doc.GetElement(modifiedId);
                        if (elem != null && elem.Category != null && elem.Category.BuiltInCategory == BuiltInCategory.OST_PipingSystem)
                        {
                            PipingSystem ps = elem as PipingSystem;
                            if (ps != null)
                            {
                                foreach (Element pipeElem in ps.PipingNetwork)
                                {
                                    if (modifiedIdAndAssociatedPipingSystemId.Contains(pipeElem.Id) == false)
                                    {
                                        modifiedIdAndAssociatedPipingSystemId.Add(pipeElem.Id);
                                    }
                                }
                            }
                        }
                    }

                    // Update Part's Mapping status
                    pnidMappingHelper.clearPartsStatus(doc, modifiedIdAndAssociatedPipingSystemId);
                }
                PnIDModeler.ClientApp.InvalidateView();
            }
        }

        /// <summary>
        /// Returns the tracked current document only once a UIApplication has been captured, and
        /// null before that.
        /// </summary>
        public static Document getActiveDocument()
        {
            if (s_UIApplication != null)
            {
                return CurrentDoc;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the pane's view model for doc and picks a page. It shows sign-in when there is
        /// no context or project, the dashboard while syncing, and otherwise drawing selection or
        /// the viewer panel. Any exception ends it silently, leaving whatever state was reached.
        /// </summary>
        private async static void ReloadViewer(Document doc)
        {
            try
            {
                ClientApp.ModelerViewModel = new ESWViewModel();

                PnIdModelerContext context = GetPnIDModelerContext(doc);
                if (context == null || context.SelectedProject == null)
                {
                    bool bHasEntitlment = await Task<bool>.Run(() => ClientApp.HostApp.HasEntitlement());
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex((int)Pivot2IndexType.eSignIn);
                    DockableMainWindow.DockableMainPage.DataContext = ClientApp.ModelerViewModel;
                }
                else if (context != null && PnIdProjectSyncer.isSyncing(doc))
                {
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex((int)Pivot2IndexType.eDashBoard);
                    DockableMainWindow.DockableMainPage.DataContext = ClientApp.ModelerViewModel;
                }
                else
                {
                    // Example: with a drawing and a selected line, the viewer panel page opens on
                    // panel 1. With no drawing it opens drawing selection, and the panel index is
                    // applied only when the current page is a ViewerPanelViewModel.
                    int nPage = (context.SelectedDrawing == null) ? (int)Pivot2IndexType.eDrawingSelection : (int)Pivot2IndexType.eViewerPanel;
                    int activepanel = context.SelectedLineInfo!=null ?1:0;
                    ClientApp.ModelerViewModel.SetCurrentPageByIndex(nPage);

                    ViewerPanelViewModel viewModel = ClientApp.ModelerViewModel.CurrentPage as ViewerPanelViewModel;
                    if (viewModel != null)
                    {
                        viewModel.SetCurrentPanelByIndex(activepanel);
                    }
                    DockableMainWindow.DockableMainPage.DataContext = ClientApp.ModelerViewModel;
                }

                if (DockableWindowUtils.IsDockableWindowVisible(s_UIApplication))
                {
                    ClientApp.InvalidateView();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Linked documents are ignored and family documents hide the pane. For project documents,
        /// switching to a different document resets the previous document's selections and rebuilds
        /// the pane.
        /// </summary>
        public static void Application_ViewActivated(object sender, ViewActivatedEventArgs e)
        {
            if (s_UIApplication == null)
            {
                s_UIApplication = sender as UIApplication;
            }
            
            if (e.Document.IsLinked == true)
            {
                return;
            }

            if (e.Document.IsFamilyDocument == true)
            {
                DockableWindowUtils.HideDockableWindow(s_UIApplication);
                return;
            }

            DockableWindowUtils.EnableOrDisableBrowser(e.Document);

            // Equals with a null last document is false, so the first activation after all
            // documents close is treated as a switch.
            if (e.Document.Equals(m_docOfLastView) == false)
            {
                try
                {
                    PnIdModelerContext context = GetPnIDModelerContext(m_docOfLastView);
                    if (context != null && ClientApp.ModelerViewModel!=null)
                    {
                        // On the drawing selection page the drawing, line and part are cleared. In
                        // the viewer on line selection, the line and part are cleared. Otherwise
                        // only the part is cleared.
                        if (ClientApp.ModelerViewModel.CurrentPage is DrawingSelectionViewModel)
                        {
                            if (context.SelectedDrawing != null)
                            {
                                context.SelectedDrawing = null;
                            }
                            if (context.SelectedLineInfo != null)
                            {
                                context.SelectedLineInfo =  null;
                            }
                            if (context.SelectedPart != null)
                            {
                                context.SelectedPart = null;
                            }
                        }
                        else
                        {
                            ViewerPanelViewModel viewModel = ClientApp.ModelerViewModel.CurrentPage as ViewerPanelViewModel;                        
                            if(viewModel != null)
                            {
                                if (viewModel.CurrentPanel is LineSelectionViewModel)
                                {
                                      context.SelectedLineInfo =  null;
                                      context.SelectedPart = null;
                                }
                                else
                                {
                                    context.SelectedPart = null;
                                }
                            }
                        }
                    }

                    CurrentDoc = e.Document;
                    m_docOfLastView = e.Document;
                    // The data context is cleared before reloading so the pane does not keep the
                    // previous document's view model. While the pane is hidden it stays null until
                    // the visibility handler reloads it.
                    DockableMainWindow.DockableMainPage.DataContext = null;
                    if (DockableWindowUtils.IsDockableWindowVisible(s_UIApplication))
                    {
                        // ReloadViewer is async void, so InvalidateView runs as soon as it
                        // returns, which can be before its sign-in branch finishes awaiting.
                        ReloadViewer(e.Document);
                        ClientApp.InvalidateView();
                    }
                }
                catch
                {
                    if (DockableWindowUtils.IsDockableWindowVisible(s_UIApplication))
                    {
                        ClientApp.InvalidateView();
                    }
                }

            }
        }

        /// <summary>
        /// When the main P&amp;ID pane is shown, rebuilds its content for the active project
        /// document. Other panes and hide events are ignored, and an active UI document is assumed
        /// to exist.
        /// </summary>
        public static void AppDockableFrameVisibilityChanged(object sender, DockableFrameVisibilityChangedEventArgs args)
        {
            if(args.DockableFrameShown == true)
            {
                // The main pane is recognised by comparing against a pane id built from the shared
                // id constant.
                DockablePaneId DockablePaneId_Main = new DockablePaneId(DockableWindowUtils._Id);
                if(args.PaneId == DockablePaneId_Main)
                {
                    UIApplication uiApp = sender as UIApplication;
                    Document doc = uiApp.ActiveUIDocument.Document;
                    if (doc.IsLinked || doc.IsFamilyDocument)
                    {
                        return;
                    }

                    ReloadViewer(doc);
                }
            }
        }
    }
}
