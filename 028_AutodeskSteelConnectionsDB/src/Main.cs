using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.Utils;
using static Autodesk.SteelConnectionsDB.SteelDwgServices;


namespace Autodesk.SteelConnectionsDB
{
    public class Main : IExternalDBApplication
    {
        private int _nestedLinkedFilesDepth = 0;

        int nDocClosingId = -1;

        public Main()
        {
            HelperMethods.SetAddinEnvironment();
        }

        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {

            //These 2 lines must be before anything that might change the result of API RevitLanguage.Read()
            ExtensionMethods.SetLanguageDependentData(application);

            // These static classes' static members must be able to access the main and active document, 
            // even if called from outside a Revit context
            ApplicationUtilities.App = application;


            // Register warnings
            RvtExtWarnings.Register();

            // Create syncState for all new and open documents.
            application.DocumentCreating += new EventHandler<DocumentCreatingEventArgs>(ControlledApplication_DocumentCreating);
            application.DocumentCreated += new EventHandler<DocumentCreatedEventArgs>(ControlledApplication_DocumentCreated);
            application.DocumentOpening += new EventHandler<DocumentOpeningEventArgs>(ControlledApplication_DocumentOpening);
            application.DocumentOpened += new EventHandler<DocumentOpenedEventArgs>(ControlledApplication_DocumentOpened);
            application.DocumentClosing += new EventHandler<DocumentClosingEventArgs>(ControlledApplication_DocumentClosing);


            // document about to be saved
            application.DocumentSaving += new EventHandler<DocumentSavingEventArgs>(ControlledApplication_DocumentSaving);

            // document about to be saved to new file path
            application.DocumentSavingAs += new EventHandler<DocumentSavingAsEventArgs>(ControlledApplication_DocumentSavingAs);

            // document saved
            application.DocumentSaved += new EventHandler<DocumentSavedEventArgs>(ControlledApplication_DocumentSaved);

            // document saved to new file path
            application.DocumentSavedAs += new EventHandler<DocumentSavedAsEventArgs>(ControlledApplication_DocumentSavedAs);

            // Monitor document changed
            application.DocumentChanged += new EventHandler<DocumentChangedEventArgs>(ControlledApplication_DocumentChanged);

            // After Document is closed
            application.DocumentClosed += new EventHandler<DocumentClosedEventArgs>(ControlledApplication_DocumentClosed);

            application.LinkedResourceOpened += new EventHandler<LinkedResourceOpenedEventArgs>(ControlledApplication_LinkedResourceOpened);
            application.LinkedResourceOpening += new EventHandler<LinkedResourceOpeningEventArgs>(ControlledApplication_LinkedResourceOpening);
            application.DocumentSynchronizingWithCentral += new EventHandler<DocumentSynchronizingWithCentralEventArgs>(ControlledApplication_DocumentSynchronizingWithCentral);
            application.DocumentSynchronizedWithCentral += new EventHandler<DocumentSynchronizedWithCentralEventArgs>(ControlledApplication_DocumentSynchronizedWithCentral);
            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RegisterExtModelCallback(SteelModelManager.Instance.ExtModelCallback);
            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RegisterExtModelLibrary(SteelModelLibrary.Instance);

            // Registering Updater
            SteelModelDynamicUpdater updater = new SteelModelDynamicUpdater();
            UpdaterRegistry.RegisterUpdater(updater);
            ElementFilter filter = ElementSelection.GetRevitElementsThatCanHaveCellFilter(true);
            // The trigger covers any change, deletion or addition on elements that match the
            // filter, so the updater also sees elements being created or removed.
            ChangeType changeType = ChangeType.ConcatenateChangeTypes(Element.GetChangeTypeAny(), Element.GetChangeTypeElementDeletion());
            changeType = ChangeType.ConcatenateChangeTypes(changeType, Element.GetChangeTypeElementAddition());
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), filter, changeType);
            IStructuralConnectionsProvider provider = (IStructuralConnectionsProvider)Activator.CreateInstance(
                typeof(StructuralConnectionsProvider));
            StructuralConnectionsProviderRegistry.RegisterConnectionsProvider(provider);

            // The thread id is recorded during startup, which runs on the main thread.
            SteelModelManager.MainThreadId = Thread.CurrentThread.ManagedThreadId;
            // Init the utilities that will not be launched if it is secondary revit session
            if (!Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess())
            {
                SteelDwgSettingsManager.Instance.UsingOutOfProcessMechanismForDelayedCalculation = false;
                SteelDwgServices _ = SteelDwgServices.Instance;

            }

            ForceProviderAddInManager.GetInstance().RegisterAddIn(new RevitForceProviderAddIn());
            // The result is ignored. Startup succeeds whether or not the force provider was
            // registered.
            LoadSATLink();

            return ExternalDBApplicationResult.Succeeded;
        }
        private static bool LoadSATLink()
        {
            bool result = false;

            try
            {
                // BaseDirectory ends with a separator, so GetDirectoryName gives back the
                // application folder itself, and the relative add-in path is resolved from there.
                var execonfigpath = System.IO.Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);

                // We lookup for the assembly "StructuralAnalysisResults.dll" 
                // This assembly only exists if Dynamo is installed
                var dynamoAssemblyPath = System.IO.Path.Combine(execonfigpath,
                     "Addins\\DynamoForRevit\\Revit\\nodes\\steel-pkg\\bin",
                     "StructuralAnalysisResults.dll");

                // If the assembly, type or method is missing, the method returns false without
                // raising an error. Exceptions thrown by the invoked method are swallowed as well.
                if (File.Exists(dynamoAssemblyPath))
                {
                    var assembly = System.Reflection.Assembly.LoadFrom(dynamoAssemblyPath);
                    if (null != assembly)
                    {
                        // Then we look for the entry method "RegisterForceProvider" in the class
                        // Dynamo.Applications.RobotForceProviderManager
                        // We need to wraps the tandem Class+Method, in order to be able to use it
                        // from a static context. That is why we use the reflection service.
                        var t1 = assembly.GetType("Dynamo.Applications.RobotForceProviderManager");
                        if ((null != t1))
                        {
                            var m1 = t1.GetMethod("RegisterForceProvider");
                            if ((null != m1))
                            {
                                // RegisterForceProvider is called as a static method with no
                                // arguments.
                                m1.Invoke(null, null);
                                result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Bypass any exception
                // if and only if Dynamo is not installed, this feature must not be activated.
            }

            return result;
        }

        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {

            // The order of shutdown is the reverse of startup: the provider and updater are
            // removed first, then the event handlers, and the services are stopped last. Removing
            // a handler with a new delegate works because delegates to the same instance method
            // compare equal.
            StructuralConnectionsProviderRegistry.UnregisterConnectionsProvider();

            UpdaterRegistry.UnregisterUpdater(SteelModelDynamicUpdater.UpdaterId);

            application.DocumentCreating -= new EventHandler<DocumentCreatingEventArgs>(ControlledApplication_DocumentCreating);
            application.DocumentCreated -= new EventHandler<DocumentCreatedEventArgs>(ControlledApplication_DocumentCreated);
            application.DocumentOpening -= new EventHandler<DocumentOpeningEventArgs>(ControlledApplication_DocumentOpening);
            application.DocumentOpened -= new EventHandler<DocumentOpenedEventArgs>(ControlledApplication_DocumentOpened);
            application.DocumentClosing -= new EventHandler<DocumentClosingEventArgs>(ControlledApplication_DocumentClosing);
            application.DocumentSaving -= new EventHandler<DocumentSavingEventArgs>(ControlledApplication_DocumentSaving);
            application.DocumentSavingAs -= new EventHandler<DocumentSavingAsEventArgs>(ControlledApplication_DocumentSavingAs);
            application.DocumentSaved -= new EventHandler<DocumentSavedEventArgs>(ControlledApplication_DocumentSaved);
            application.DocumentSavedAs -= new EventHandler<DocumentSavedAsEventArgs>(ControlledApplication_DocumentSavedAs);
            application.DocumentChanged -= new EventHandler<DocumentChangedEventArgs>(ControlledApplication_DocumentChanged);
            application.LinkedResourceOpened  -= new EventHandler<LinkedResourceOpenedEventArgs>(ControlledApplication_LinkedResourceOpened);
            application.LinkedResourceOpening -= new EventHandler<LinkedResourceOpeningEventArgs>(ControlledApplication_LinkedResourceOpening);
            application.DocumentSynchronizingWithCentral -= new EventHandler<DocumentSynchronizingWithCentralEventArgs>(ControlledApplication_DocumentSynchronizingWithCentral);
            application.DocumentSynchronizedWithCentral -= new EventHandler<DocumentSynchronizedWithCentralEventArgs>(ControlledApplication_DocumentSynchronizedWithCentral);
            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().UnregisterExtModelLibrary();

            SteelDwgServices.Stop();
            ForceProviderAddInManager.GetInstance().Clean();
            return ExternalDBApplicationResult.Succeeded;
        }

        private void ControlledApplication_DocumentSavingAs(object sender, DocumentSavingAsEventArgs e)
        {
            if (SteelModelManager.Instance.UIProxy != null)
            {
                SteelModelManager.Instance.UIProxy.DocStatusChanged(null);
            }
        }

        private void ControlledApplication_DocumentSaving(object sender, DocumentSavingEventArgs e)
        {
            if (SteelModelManager.Instance.UIProxy != null)
            {
                SteelModelManager.Instance.UIProxy.DocStatusChanged(null);
            }
        }
        private void ControlledApplication_DocumentSavedAs(object sender, DocumentSavedAsEventArgs e)
        {
            Document doc = e.Document;
            if (doc != null)
            {
                // Analytics are collected only after a successful save or save-as, and never for a
                // null document.
                SteelModelCallback.CollectModelDataAnalytics(doc);
            }
        }

        private void ControlledApplication_DocumentSaved(object sender, DocumentSavedEventArgs e)
        {
            Document doc = e.Document;
            if (doc != null)
            {
                SteelModelCallback.CollectModelDataAnalytics(doc);
            }
        }


        private void ControlledApplication_DocumentSynchronizedWithCentral(object sender, DocumentSynchronizedWithCentralEventArgs e)
        {

        }

        private void ControlledApplication_DocumentSynchronizingWithCentral(object sender, DocumentSynchronizingWithCentralEventArgs e)
        {

            Document doc = e.Document;
            // The attached model is saved before synchronisation, so its data goes to central
            // together with the document.
            SteelModelManager.Instance.SaveAttachedModel(doc);
        }

        private void ControlledApplication_DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            if (SteelModelManager.Instance.UIProxy != null)
            {
                SteelModelManager.Instance.UIProxy.DocStatusChanged(null);
            }

            // This value is checked in ControlledApplication_DocumentClosed, which asserts that
            // the closed document is the same one that was announced as closing.
            nDocClosingId = e.DocumentId;

            // Detach all connections that we are holding for the closing document
            // and its linked connections projects
            Document doc = e.Document;
            // A document that never received a sync state has no attached models to close, so that
            // part is skipped. DuringClose is still set to true.
            if (doc != null && SteelModelSyncState.HasStateFor(doc))
            {
                var setProjects = SteelModelSyncState.Instance(doc).GetLinkedProjects();
                // Attached models of linked projects are closed before the host's own model.
                // SteelModelSyncState.Remove then drops the sync states of both the host and its
                // linked projects.
                foreach (var p in setProjects)
                {
                    SteelModelManager.Instance.CloseAttachedModel(p);

                }
                SteelModelManager.Instance.CloseAttachedModel(e.Document);

                // Remove docs sync state (this method will remove all sync states related to doc linked projects)
                SteelModelSyncState.Remove(e.Document);


            }


            // This stays true until DocumentClosed clears it, and it covers the whole time between
            // the two events.
            SteelModelSyncState.DuringClose = true;
        }

        private void ControlledApplication_DocumentClosed(object sender, DocumentClosedEventArgs e)
        {
            int nDocClosedId = e.DocumentId;
            // DuringClose is cleared before the assert, so a mismatch in the order of events never
            // leaves the flag set.
            SteelModelSyncState.DuringClose = false;

            // Important assumption for all connections logic to work correctly
            // Assert if the previous assumption is true and closed doc was not closing.
            SCAssert.Assert(nDocClosedId == nDocClosingId,
                "Wrong assumption about documents closing events order. Could we have a bug because of this?");
        }

        private void ControlledApplication_DocumentOpening(object sender, DocumentOpeningEventArgs e)
        {
            if (SteelModelManager.Instance.UIProxy != null)
            {
                SteelModelManager.Instance.UIProxy.DocStatusChanged(null);
            }

            // DuringOpen is cleared by HandleDocumentOpened once the document has an external
            // model id. It is also cleared unconditionally in DocumentOpened, so a failed open
            // still resets it.
            SteelModelSyncState.DuringOpen = true;
        }

        private void ControlledApplication_DocumentCreating(object sender, DocumentCreatingEventArgs e)
        {
            if (SteelModelManager.Instance.UIProxy != null)
            {
                SteelModelManager.Instance.UIProxy.DocStatusChanged(null);
            }
           
            // DuringOpen is set for new documents too. This is what lets
            // RequestUpgradeForSteelElements run from HandleDocumentOpened when a created document
            // carries a model id.
            SteelModelSyncState.DuringOpen = true;
        }

        /// <summary>
        /// This method answers to events or changes in Revit documents.
        /// the code listeners to *all events* and bails only for events relevant to us -
        /// i.e events that indicates changes in steel-based elements.
        /// the Revit API doesn't give us a mechanism to filter only the events of interest to us,
        /// so we do this in the code.
        /// </summary>
        /// <param name="sender">the revit app - not used</param>
        /// <param name="e">changed-event arguments</param>
        private void ControlledApplication_DocumentChanged(object sender, Autodesk.Revit.DB.Events.DocumentChangedEventArgs e)
        {
            if (SteelModelManager.Instance.UIProxy != null)
            {
                // propagate the event to the ui. we use this mechanism to update the ui when switching documents.
                SteelModelManager.Instance.UIProxy.DocStatusChanged(e);
            }

            Document doc = e.GetDocument();

            SteelAttDocument attachDoc = SteelModelManager.Instance.GetAttachments(doc);
            // Documents with no attached steel model leave early, so neither undo handling nor the
            // audit runs for them.
            if (attachDoc == null)
                return;


            // Consume all undo/redo info
            if (e.Operation == UndoOperation.TransactionUndone)
            {
                attachDoc.GetUndoInfo().ClearPendingTasksQueue();
            }


            // Changes coming from the steel side are cleared on every change event, including undo
            // and redo, for each document that has attachments.
            SteelModelSyncState.Instance(doc).ClearChangesFromAS();
            attachDoc.GetUndoInfo().UpdateRvtElementsGraphicsAfterUndoRedo(doc);
            
            var sdSettings = SteelDwgSettingsManager.Instance;
            if (sdSettings.EnableAudit)
            {
                AuditHelper.CheckCurrentModel(doc);
            }
        }



        private void HandleDocumentOpened(Document doc, bool bIsLinkedProject=false)
        {
            if (SteelModelManager.Instance.UIProxy != null)
            {
                SteelModelManager.Instance.UIProxy.DocStatusChanged(null);
            }
            
            if (doc == null)
                return;

            // The sync state is created before SteelModelInfo is read. Later calls in this method,
            // and RequestGraphicUpdateForTemporaryDisabledSteelElements, expect
            // SteelModelSyncState.Instance(doc) to return it.
            SteelModelSyncState.DocumentOpened(doc);
            SteelModelInfo modelData = SteelModelInfo.Instance(doc);
            if (modelData != null)
            {
                string idAsString = modelData.ExtModelId;
                if (!string.IsNullOrWhiteSpace(idAsString))
                {
                    SteelModelManager.Instance.LoadAttachedModel(doc, SteelModelFlavour.Synchronous,0, null);
                    // Upgrades run only while a document open is in progress, after the attached
                    // model has been loaded synchronously. A document that gets a model id later
                    // is not upgraded here.
                    if (SteelModelSyncState.DuringOpen)
                    {
                        RequestUpgradeForSteelElements(doc);
                    }

                    // Opening a linked project clears only the link flag, so the host's DuringOpen
                    // stays set until the host's own DocumentOpened finishes.
                    if (!bIsLinkedProject)
                        SteelModelSyncState.DuringOpen = false;
                    else
                        SteelModelSyncState.DuringLinkProjectOpen = false;

                    // Call GetGraphics on all relevant revit elements to be sure the graphic geometry cache mechanism will have
                    // all projections for the temporary disabled connections
                    RequestGraphicUpdateForTemporaryDisabledSteelElements(doc);

                    var sdSettings = SteelDwgSettingsManager.Instance;
                    if (sdSettings.EnableAudit)
                    {
                        AuditHelper.CheckCurrentModel(doc);
                    }
                }
            }
            
            // Upgraders are cleared for every document, including those without a model id, so
            // upgrades left pending for one open never carry over to a later one.
            SteelModelSyncState syncState = SteelModelSyncState.Instance(doc);
            if (syncState != null)
            {
                syncState.ClearUpgraders(doc);
            }
        }

        /// <summary>
        /// Get the list of revit elements with valid connections to AS Element
        /// and call GetGraphics for them (Revit API) in order to mark the graphic geometry as invalid and calculate the graphics again
        /// </summary>
        /// <param name="doc"></param>
        private void RequestGraphicUpdateForTemporaryDisabledSteelElements(Document doc)
        {
            SteelModelSyncState syncState = SteelModelSyncState.Instance(doc);
            if (syncState != null)
            {
                SteelAttDocument attachDoc = SteelModelManager.Instance.GetAttachments(doc);
                if (attachDoc != null)
                {
                    RvtExtLink link = attachDoc.RevitLink;
                    if (link != null)
                    {
                        // Guid ids from the steel side are mapped to Revit ids through the link.
                        // Ids that have no Revit element map to InvalidElementId and are dropped,
                        // but the full Guid set is still used to clear the sub-element caches.
                        HashSet<Guid> setAScElementIdsToRefresh = syncState.GetElementIdsRequiringRefresh();
                        HashSet<ElementId> setElementIdsToRefresh = new HashSet<ElementId>();

                        setElementIdsToRefresh.UnionWith(syncState.GetConnectionIdsRequiringRefresh());

                        setElementIdsToRefresh.UnionWith(setAScElementIdsToRefresh
                            .Select(u => link.GetRevitId(u))
                            .Where(eId => eId != ElementId.InvalidElementId));

                        // This call can itself open linked projects through HandleDocumentOpened.
                        // It therefore runs before the caches for the host's own elements are
                        // cleared.
                        HashSet<ElementId> setRvtLinkInstances = GetRevitLinkInstanceIdsForGraphicalUpdate(doc);

                        // Caches are cleared before the graphical update is requested, so the
                        // regeneration does not reuse stale sub-element data.
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance()
                            .ClearSubElementsCacheForExternalEntities(doc, setAScElementIdsToRefresh.ToList());
                        if (attachDoc != null)
                        {
                            attachDoc.SubelementsInfo.Reset(setAScElementIdsToRefresh);
                        }

                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance()
                            .RequestGraphicalUpdateForSteelElements(doc, setElementIdsToRefresh, setRvtLinkInstances);

                        // The refresh sets are emptied only after the update has been requested,
                        // so a later open starts with an empty set.
                        syncState.ClearElementsRequiringRefresh();
                        return;
                    }
                }

                else
                {
                    // With no attachments, only the linked instances are refreshed, using an empty
                    // set of host elements.
                    HashSet<ElementId> setRvtLinkInstances = GetRevitLinkInstanceIdsForGraphicalUpdate(doc);

                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(doc, new HashSet<ElementId>(), setRvtLinkInstances);
                    return;
                }
            }
            else
            {
                SCAssert.Assert(false, "This should never happen");
            }
        }

        private void RequestUpgradeForSteelElements(Document doc)
        {
            SteelModelSyncState syncState = SteelModelSyncState.Instance(doc);
            SCAssert.Assert(syncState != null, "This should never happen");

            SteelAttDocument attachDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (attachDoc != null)
            {
                IList<Guid> setUpgraders = syncState.GetUpgraders(doc);
                if (setUpgraders != null)
                {
                    foreach (Guid id in setUpgraders)
                    {
                        // Unknown upgrader ids return null and are skipped. Recorded changes and
                        // ModelChanges are reset after each upgrader, so the edits an upgrade
                        // makes are not treated as user changes.
                        Action<Document> method = SteelModelSyncState.GetUpgraderMethod(id);
                        if (method != null)
                        {
                            method(doc);
                            SteelDwgServices.Instance.Changes.ClearChanges(doc);
                            attachDoc.ModelChanges = null;
                        }
                    }
                    // Upgraders are cleared even when some had no method, so they will not run
                    // again on the next open.
                    syncState.ClearUpgraders(doc);
                }
            }
        }

        /// <summary>
        /// Collect all Revit Link Instance Ids in the projec "doc" with at least one
        /// SteelConnection inside.
        /// </summary>
        /// <param name="hostDoc">The main document</param>
        /// <returns>Set of Revit Link Instance Ids contained in "hostDoc".</returns>
        private HashSet<ElementId> GetRevitLinkInstanceIdsForGraphicalUpdate(Document hostDoc)
        {
            HashSet<ElementId> setRevitLinkInstanceIds = new HashSet<ElementId>();

            // Get all existing Rvt links in the project "hostDoc"
            FilteredElementCollector collector = new FilteredElementCollector(hostDoc);
            // The constructor of FilteredElementCollector never returns null. This check returns
            // an empty set only as a guard.
            if (collector == null)
                return setRevitLinkInstanceIds;

            collector.OfClass(typeof(RevitLinkInstance));
            if (collector.Count() > 0)
            {
                List<Document> docs = new List<Document>();
                List<RevitLinkInstance> instances = collector.Cast<RevitLinkInstance>().ToList();

                // For each link: Chek if it has a Steel Connections project attached
                // and if it has at least one connection with valid Revit geometry
                foreach (var link in instances)
                {
                    if (link != null)
                    {
                        Document linkedDoc = link.GetLinkDocument();
                        if (linkedDoc != null)
                        {
                            SteelModelInfo data = SteelModelInfo.Instance(linkedDoc);
                            if (data != null)
                            {
                                // note that the information always exists even when no model exists currently in "M15 format"
                                // therefor we cannot just use the "model info" presence as a way to check for connections, we must inspect the id
                                string idAsString = data.ExtModelId;
                                if (!string.IsNullOrWhiteSpace(idAsString))
                                {
                                    SteelAttDocument attachedAScDoc = SteelModelManager.Instance.GetAttachments(linkedDoc);
                                    // A linked project that already has attachments was handled
                                    // when it was opened on its own. It is neither reprocessed nor
                                    // counted for the graphical refresh.
                                    if (attachedAScDoc == null) // If the project is already open, then  it was handled when this doc opened
                                    {
                                        docs.Add(linkedDoc); // Collect the documents which need to be processed

                                        // Check if it has at least one Steel Connection with valid Revit Geometry,
                                        // and save the link id in that case
                                        if (ElementSelection.GetNumberOfRelevantRevitElements(linkedDoc, true) > 0) // To optimize performance, check at least 1 relevant element.
                                        {
                                            setRevitLinkInstanceIds.Add(link.Id);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The documents are handled after the collection loop has finished.
                // HandleDocumentOpened loads attachments, so the check is repeated in case an
                // earlier entry already attached the same document.
                foreach (Document projDoc in docs)
                {
                    SteelAttDocument attachProj = SteelModelManager.Instance.GetAttachments(projDoc);
                    if (attachProj == null) // If the project is already open, then it was handled when this doc open change event was triggered
                    {
                        // Refresh the Steel Connections of the linked projects with the valid Revit elements that were
                        // modified before to use the analytical model.
                        SteelElementProperties.FlushWarnings(projDoc, true); // Send cached warnings to the API
                        // The true argument makes this open clear DuringLinkProjectOpen rather
                        // than the host's DuringOpen.
                        HandleDocumentOpened(projDoc, true);
                    }
                }
            }
            return setRevitLinkInstanceIds;
        }

        private void ControlledApplication_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            try
            {
                if (e.Status == RevitAPIEventStatus.Succeeded)
                {
                    HandleDocumentOpened(e.Document);
                }
                else
                {
                    // Handle the situation of document failed to open due to missing extension DLL
                    // Note: we do not handle the case that the document probably was already open before setup was missing, and it failed due to Saving As or by using docs Applications methods directly, where the
                    //  previous "Document" probably will become invalid report our Add-in which watches this document.
                    // So, make sure such documents are properly closed and their copies are reopened (no "Save changes?" notification then, and if needed, the user may click setup link or not - will not matter)
                    // It is party done forcing removal of entries with invalid (unloaded?) documents from mappings SteelModelSyncState::ms_syncStates(need to iterate on copies)
                    SteelModelManager.Instance.RemoveInvalidAttachementsEntries();
                    SteelModelSyncState.RemoveInvalidStatesEntries();
                }
            }
            catch (Exception ex) // User experience and crash reporting
            {
                SCAssert.Assert(false, ex, "Steel Connections");
            }
            // The flag and the open state are reset whether the open succeeded, failed or threw an
            // exception.
            SteelModelSyncState.DuringOpen = false;
            SteelModelSyncState.ResetStateForDocBeingOpened(false); // Sets the model mapping to be properly saved

        }

        private void ControlledApplication_DocumentCreated(object sender, DocumentCreatedEventArgs e)
        {
            try
            {
                HandleDocumentOpened(e.Document);
            }
            catch (Exception ex) // User experience and crash reporting
            {
                SCAssert.Assert(false, ex, "Steel Connections");
            }
            // This is reset in the same way after creation, even if HandleDocumentOpened threw.
            SteelModelSyncState.DuringOpen = false;
            SteelModelSyncState.ResetStateForDocBeingOpened(false); // Sets the model mapping to be properly saved

        }


        /// <summary>
        /// Event raised after a linked RVT file is opened.
        /// Note: the events DocumentOpening and DocumentOpened hold behind the project document.
        /// </summary>
        /// <param name="sender">Sender (unused)</param>
        /// <param name="e">Event arguments (must not be null)</param>
        private void ControlledApplication_LinkedResourceOpened(object sender, LinkedResourceOpenedEventArgs e)
        {
            // Only the outermost link (depth 1) is handled.
            // GetRevitLinkInstanceIdsForGraphicalUpdate walks every link instance of this
            // document, so handling nested links as well would process the same linked projects
            // more than once.
            if (e.Status == RevitAPIEventStatus.Succeeded
                && e.Document != null
                && _nestedLinkedFilesDepth==1)
            {
                HandleLinkedDocumentOpened(e.Document);
            }
            // Every LinkedResourceOpening raises the depth and every LinkedResourceOpened lowers
            // it, so the counter only returns to zero once the outermost link has finished
            // opening. Nested links opened from inside another link raise it above 1, and those
            // are not processed here.
            _nestedLinkedFilesDepth--;
            if (_nestedLinkedFilesDepth==0)
            {
                // The link-open flags are reset only when the whole chain of nested links has
                // completed, not after each inner link.
                SteelModelSyncState.DuringLinkProjectOpen = false;
                SteelModelSyncState.ResetStateForDocBeingOpened(true); // Sets the model mapping to be properly saved
            }
        }


        /// <summary>
        /// Event raised before a linked RVT file is opened.
        /// Note: the events DocumentOpening and DocumentOpened hold behind the project document.
        /// </summary>

        private void ControlledApplication_LinkedResourceOpening(object sender, LinkedResourceOpeningEventArgs e)
        {
            SteelModelSyncState.DuringLinkProjectOpen = true;
            // This is paired with the decrement in ControlledApplication_LinkedResourceOpened. If
            // an Opening arrives without a matching Opened, the depth never returns to zero and
            // DuringLinkProjectOpen stays true.
            _nestedLinkedFilesDepth++;
        }

        /// <summary>
        /// Called during the opening of the main document or a project to
        /// handle the steel connections probably contained in attached Revit link instances.
        /// </summary>
        /// <param name="hostDoc">The main document</param>
        private void HandleLinkedDocumentOpened(Document hostDoc)
        {
            HashSet<ElementId> setRevitLinkInstanceIds = GetRevitLinkInstanceIdsForGraphicalUpdate(hostDoc);
            // This is non-empty only for links whose projects were newly opened with relevant
            // elements. In that case the host redraws the link instances and passes no host
            // elements.
            if (setRevitLinkInstanceIds.Count > 0) // Then it means that we need to refresh some AS Elements in the main doc cache with new elements
            {
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(hostDoc, new HashSet<ElementId>(), setRevitLinkInstanceIds);
            }

            FilteredElementCollector collector = new FilteredElementCollector(hostDoc);
            if (collector != null)
            {
                collector.OfClass(typeof(RevitLinkInstance));
                if (collector.Count() > 0)
                {
                   
                    List<RevitLinkInstance> allLinks = collector.Cast<RevitLinkInstance>().ToList();
                    // Collect the necessary information for the linked projects
                    foreach (var link in allLinks)
                    {
                        if (link != null)
                        {
                            Document linkedDoc = link.GetLinkDocument();
                            if (linkedDoc != null)
                            {
                                SteelModelInfo data = SteelModelInfo.Instance(linkedDoc);
                                if (data != null)
                                {
                                    // note that the information always exists even when no model exists currently in "M15 format"
                                    // therefor we cannot just use the "model info" presence as a way to check for connections, we must inspect the id
                                    string idAsString = data.ExtModelId;
                                    // A link instance is recorded only for linked documents that
                                    // carry a model id. SteelModelSyncState.Instance is expected
                                    // to exist, because GetRevitLinkInstanceIdsForGraphicalUpdate
                                    // above opened those documents through HandleDocumentOpened.
                                    if (!string.IsNullOrWhiteSpace(idAsString))
                                    {
                                        SteelModelSyncState syncStateLinkedDocument = SteelModelSyncState.Instance(linkedDoc);
                                        syncStateLinkedDocument.AddRevitLinkInstance(link);    // Save the Revit Link Instance
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
