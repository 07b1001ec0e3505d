/*
 * Drives a dockable palette that shows, for the active Revit document, its cloud model references
 * and the external changes tied to the user's current selection. It highlights the changed objects
 * and lets the user ignore those changes or apply rules to them. Document, view and selection
 * events all lead to UpdateCurrentDataAndPalette. That method sorts the single selected reference
 * into a cloud reference or a highlighted local element, rebuilds CurrentDocData and
 * CurrentChangesDataCollector, and pushes JS-ready data to the pane. Ignore, apply-rules and
 * deferred highlight actions are queued as ChangesRequest objects and run later in AccessGranted,
 * once ModelessUIManager grants access to this UI's registered ID.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.CoordinationModelDB;



namespace Autodesk.LightboxUI
{
    //
    // Modeless IUI that allows changes to be regsitered from Event handling
    //
    internal class ChangesModelessUI : IModelessUI
    {
        // Private and internal members
        UIApplication m_RevitUIApp = null;
        Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer m_BIM360EDTserver = null;
        /// <summary>
        /// Pending requests added by ChangesRequestAccess and drained by AccessGranted. The
        /// constructor creates the list, so it is not null afterwards.
        /// </summary>
        private List<ChangesRequest> m_Requests = null;
        /// <summary>
        /// Guid.Empty means this UI is not registered with ModelessUIManager. Register and
        /// Unregister switch it, and SelectionChanged and AccessGranted compare it with the ID the
        /// manager reports as executing.
        /// </summary>
        private Guid m_ModelessID = Guid.Empty;
        
        // For performance reasons, store the references to current selected elements
        // The saved references will be used for palette representation
        private Reference m_selectedLocalElement = null;
        /// <summary>
        /// After UpdateCurrentSelectionData, at most one of these two references is non-null. Which
        /// one is set decides the branch taken in UpdateCurrentDataAndPalette.
        /// </summary>
        private Reference m_selectedCloudReference = null;

        // CurrentExternalChangesCollector will refresh only if references haven't changed (same external data instance id, doc did not change)
        public ExternalModelChangesDataCollector CurrentChangesDataCollector { get; private set; }
        // Data structure upper 1st level for palette representation
        public RevitDocData CurrentDocData { get; private set; }

        /// <summary>
        /// Created once and handed to a new DynamoRulesExecutor each time rules are applied to a
        /// selected element.
        /// </summary>
        private DynamoScriptPlayerApplication _dynScriptPlayer;

        public ChangesModelessUI(UIApplication uiApp)
        {
            // Stored first because the later steps read the active document and build the script
            // player from it.
            m_RevitUIApp = uiApp;

            m_BIM360EDTserver = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();

            // Created before anything can queue a request, so ChangesRequestAccess and
            // AccessGranted can rely on a non-null list.
            m_Requests = new List<ChangesRequest>();

            // With no open document this yields null, GetOrCreateCurrentDocData returns null, and
            // CurrentDocData stays null until a document event arrives.
            Document currentTransactionDoc = uiApp?.ActiveUIDocument?.Document;
            CurrentDocData = GetOrCreateCurrentDocData(currentTransactionDoc);

            _dynScriptPlayer = new DynamoScriptPlayerApplication(m_RevitUIApp, new DynamoScriptPlayerSettings());
        }

        /// <summary>
        /// Keeps the cached RevitDocData, with its stored cloud reference count, while it still
        /// wraps the same valid document. Otherwise it replaces CurrentDocData with a fresh
        /// instance whose count is taken from the references repository. For example, switching
        /// from document A to B discards A's data and recounts for B. A null or invalid doc returns
        /// null and leaves CurrentDocData as it was.
        /// </summary>
        public RevitDocData GetOrCreateCurrentDocData(Document doc)
        {
            // IsValidObject rejects Document wrappers whose underlying document is no longer
            // valid.
            if (doc != null && doc.IsValidObject)
            {
                // The cached document is itself checked for validity before Equals, since it may
                // belong to a document that has since closed.
                if (CurrentDocData != null 
                    && CurrentDocData.RevitDocument != null 
                    && CurrentDocData.RevitDocument.IsValidObject 
                    && CurrentDocData.RevitDocument.Equals(doc)
                ){
                    // do not update cloud model refs num
                }
                else
                {
                    CurrentDocData = new RevitDocData();
                    CurrentDocData.RevitDocument = doc;
                    CurrentDocData.CloudModelViewReferencesNo = GetNumberOfCloudReferencesInDoc(doc);
                }
                // Returns the field itself, so callers that change the returned object change
                // CurrentDocData.
                return CurrentDocData;
            }
            return null;
        }
        
        /// <summary>
        /// Handle step when the user changes the current selection in the document
        /// </summary>
        public void SelectionChanged()
        {
            // Selection events are ignored unless this UI is the one ModelessUIManager currently
            // reports as executing.
            bool isPaletteUIExecuting = ModelessUIManager.Instance().GetCurrentExecutingUI().Equals(m_ModelessID);
            if (isPaletteUIExecuting)
            {
                // May be null when no document is active; UpdateCurrentDataAndPalette then only
                // posts a debug warning if the pane is shown.
                Document doc = m_RevitUIApp?.ActiveUIDocument?.Document;

                // Before updating UI fields, set button states to default ("inactive")
                // Current limitation: button states are set globally according to current document (not associate button state with selected element)
                // Associate local element will be used when performing (ignore, execute rules) actions
                DockablePaneHelper.GetInstance().ShowDuringCheckForChanges(false);
                // Re-reads the selection from the active document and rebuilds palette data from
                // it.
                UpdateCurrentDataAndPalette(doc);
            }
        }
        /// <summary>
        /// Handler where changes are received from ExternalEvent
        /// </summary>
        public void AccessGranted()
        {
            // Queued requests are left untouched when another modeless UI holds access; they stay
            // in m_Requests for a later grant.
            if (!ModelessUIManager.Instance().GetCurrentExecutingUI().Equals(m_ModelessID))
            {
                return;
            }     

            if (m_Requests != null)
            {
                // Takes a snapshot and clears the queue before running anything. Requests queued
                // while handling, for example by ChangesRequestAccess, go to the next access round
                // instead of changing the list being iterated, which foreach would reject.
                List<ChangesRequest> requests = new List<ChangesRequest>();
                requests.AddRange(m_Requests);
                m_Requests.Clear();

                foreach (ChangesRequest request in requests)
                {
                    try
                    {
                        switch (request.RequestType)
                        {
                            case ChangesRequest.Type.kDisplayTempGraphics:
                                // A display request runs only if it still matches the current
                                // collector: same document and same link instance. A request left
                                // over from a previous selection is dropped. When it matches, the
                                // current collector, not the request's copy, is highlighted.
                                if (CurrentChangesDataCollector != null 
                                    && request.ChangesData != null 
                                    && CurrentChangesDataCollector.RevitDocument != null
                                    && request.ChangesData.RevitDocument != null
                                    && CurrentChangesDataCollector.RevitDocument.Equals(request.ChangesData.RevitDocument)
                                    && request.ChangesData.ExternalLinkInstanceRvtElementId == CurrentChangesDataCollector.ExternalLinkInstanceRvtElementId)
                                {
                                    HighlightChangedAssociatedObjects(CurrentChangesDataCollector);
                                }
                                break;

                            case ChangesRequest.Type.kClearTempGraphics:
                                // Clears using the collector captured on the request, which may be
                                // an older one than CurrentChangesDataCollector.
                                ResetAllHighlightedObjects(request.ChangesData);
                                break;

                            case ChangesRequest.Type.kApplyRules:
                                // Only the document comes from the request; the local element and
                                // the changes are read from the fields at run time.
                                ExecuteRulesOnChangesForSelectedRvtElement(request.ChangesData?.RevitDocument);
                                break;

                            case ChangesRequest.Type.kIgnoreChanges:
                                IgnoreCurrentChangesForSelectedRvtElement(request.ChangesData?.RevitDocument);
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // Each request has its own try, so one failure is posted as a debug
                        // warning and the remaining requests still run.
                        Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(
                            e.Message,
                            "Dana Reed", "2021/07/26",
                            209, @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ChangesModelessUI.cs"
                            );
                    }
                }
            }
        }
        
        internal void ChangesCalculationFinished(Document doc)
        {
            // A null document is ignored.
            if (doc != null)
            {
                Document activeDoc = m_RevitUIApp.ActiveUIDocument?.Document;
                // Results for a background or inactive document do not touch the palette.
                if (activeDoc != null && activeDoc.Equals(doc))
                {
                    // Before updating UI fields, set button states as default ("inactive")
                    // Current limitation: button states are set globally according to current document (not associate button state with selected element)
                    // Associate local element will be used when performing (ignore, execute rules) actions
                    DockablePaneHelper.GetInstance().ShowDuringCheckForChanges(false);
                    // Done after the buttons are reset to inactive, so they are set again from
                    // freshly computed data.
                    UpdateCurrentDataAndPalette(doc);
                }
            }
        }

        public void IgnoreCurrentExternalChangesForCurrentSelectedElement()
        {
            // Only queues the request, together with the collector current at this moment. The
            // acknowledgement itself runs in AccessGranted.
            ChangesRequestAccess(ChangesRequest.Type.kIgnoreChanges, CurrentChangesDataCollector);
        }
        public void ApplyRulesOnCurrentExternalChangesForCurrentSelectedElement()
        {
            // Queued like the ignore action; AccessGranted later runs the rules engine, the Dynamo
            // scripts and then the acknowledgement.
            ChangesRequestAccess(ChangesRequest.Type.kApplyRules, CurrentChangesDataCollector);
        }

        //
        // Register the modeless form if it isn't already
        //
        public void Register()
        {
            // Idempotent: a second call keeps the existing ID instead of registering twice.
            if (m_ModelessID == Guid.Empty)
                m_ModelessID = ModelessUIManager.Instance().RegisterUI(this);
        }

        public void Unregister()
        {
            // The ID is cleared even when it was already empty, so later calls to Register start a
            // new registration.
            if (m_ModelessID != Guid.Empty)
                ModelessUIManager.Instance().UnregisterUI(m_ModelessID);
            m_ModelessID = Guid.Empty;
        }        

        #region Document/View related event handlers

        public void OnViewActivated(Document doc, View view)
        {
            // Registers lazily, so a UI that was unregistered when a document closed takes part
            // again on the next view activation.
            if (m_ModelessID == Guid.Empty)
            {
                Register();
            }

            if (doc != null)
            {
                // No palette work is done while the pane is hidden.
                if (DockablePaneHelper.GetInstance().IsShown())
                {
                    // Only a change of document resets the palette. Activating another view of the
                    // same document keeps the current selection data and highlights.
                    if (CurrentDocData == null || CurrentDocData.RevitDocument == null || !CurrentDocData.RevitDocument.Equals(doc))
                    {
                        DockablePaneHelper.GetInstance().ShowDuringCheckForChanges(false);
                        SetDefaultDocumentStateAndUpdatePalette(doc);
                    }
                }
            }
            else
            {
                // Case of Lightbox opened while no active doc.
                // Random crash might occur after Lightbox with no active opened doc
                // Expected behaviour: after opening a file the Lightbox stays active
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(
                    "Invalid document for Lightbox Changes palette",
                    "Chris Vale", "2021/08/24",
                    288, @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ChangesModelessUI.cs"
                    );
            }
        }

        public void OnDocumentOpened(Document doc)
        {
            // A newly opened document starts from the default palette state, with no selection and
            // no changes, but only if the pane is shown.
            if (DockablePaneHelper.GetInstance().IsShown())
            {
                DockablePaneHelper.GetInstance().ShowDuringCheckForChanges(false);
                SetDefaultDocumentStateAndUpdatePalette(doc);
            }
        }
        public void OnDocumentChanged(Document doc)
        {
            // Unlike the selection and view handlers, this one does not reset the button states
            // first.
            UpdateCurrentDataAndPalette(doc);
        }
        public void OnDocumentClosing(Document doc)
        {
            // Unregisters before resetting. The reset still refreshes the palette only if the
            // closing document is the active one.
            Unregister();
            SetDefaultDocumentStateAndUpdatePalette(doc);
        }
        public void OnDocumentSaving(Document doc)
        {
            // Saving drops the current selection, changes and highlights and returns the palette
            // to its default state.
            SetDefaultDocumentStateAndUpdatePalette(doc);
        }

        #endregion // Document/View related event handlers
        

        #region Update current state and refresh UI

        /// <summary>
        /// Safely update CurrentData from a given document (should be currently opened in Revit UI active document)
        /// Set default state if document is not active.
        /// </summary>
        /// <param name="doc"></param>
        public void UpdateCurrentDataAndPalette(Document doc)
        {
            // Changes palette UI state will be updated according to document changes.
            // If palette is shown, retrieve updated docData;
            if (DockablePaneHelper.GetInstance().IsShown())
            {
                // A null document while the pane is shown only posts a debug warning; the palette
                // is left as it was.
                if (doc != null)
                {                    
                    Document activeDoc = m_RevitUIApp.ActiveUIDocument?.Document;
                    // Events for a document that is not active leave both state and palette
                    // unchanged.
                    if (activeDoc != null && activeDoc.Equals(doc))
                    {
                        // Retrieve current UI selected elements (revit selected elements);
                        // Associate external doc/element (external changes instance) and/or local doc element(Rvt, highlight element instance)
                        // to regenerate CurrentDocData; Push changes data representation step to palette
                        UpdateCurrentSelectionData(doc);

                        if (CurrentDocData != null)
                        {
                            if (CurrentDocData.RevitDocument != null)
                            {
                                if (CurrentDocData.RevitDocument.Equals(doc))
                                {
                                    // Stays true unless a selected cloud reference or a
                                    // highlighted local element resolved to an external data
                                    // instance. Any case left true ends in a full reset to the
                                    // default state.
                                    bool isUDB = true;
                                    // Recounted on every update so references added or removed
                                    // since the last event show up.
                                    CurrentDocData.CloudModelViewReferencesNo = GetNumberOfCloudReferencesInDoc(doc);
                                    // With no cloud references in the project, neither selection
                                    // branch runs and the palette falls back to its default state.
                                    if (CurrentDocData.CloudModelViewReferencesNo > 0)
                                    {
                                        // Case user selected a cloud model reference
                                        if (m_selectedCloudReference != null)
                                        {
                                            ElementId elemId = m_selectedCloudReference.ElementId;
                                            // Null when the selected element no longer resolves to
                                            // an external data instance. isUDB then stays true,
                                            // and the default reset below clears everything.
                                            ExternalDataInstance edi =
                                                Autodesk.CoordinationModelDB.ExternalDataInstanceUtils
                                                    .GetExternalDataInstance(doc, elemId);
                                            if (edi != null)
                                            {
                                                isUDB = false;
                                                string modelName, modelViewName, modelVer;
                                                // Model name, view name and version are read from
                                                // the instance's link properties by the server's
                                                // property keys.
                                                IDictionary<string, string> properties = edi.GetPropertiesInformation();
                                                properties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.ModelName.ToString(),
                                                    out modelName);
                                                properties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.ViewName.ToString(),
                                                    out modelViewName);
                                                properties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.Version.ToString(),
                                                    out modelVer);
                                                CurrentDocData.CurrentCloudModelName = modelName;
                                                CurrentDocData.CurrentCloudModelViewName = modelViewName;
                                                // The version property is parsed as an integer.
                                                CurrentDocData.CurrentCloudModelVersion = int.Parse(modelVer);
                                                CurrentDocData.CurrentCloudModelHasAssociations =
                                                    HasAnyAssociations(doc, edi);
                                                // Document state is pushed before any changes
                                                // lookup, so the palette shows model details even
                                                // when no changes status is found.
                                                DockablePaneHelper.GetInstance()
                                                    .DocDataUpdated(CurrentDocData.GetJSRevitDocState());

                                                if (CurrentDocData.CurrentCloudModelHasAssociations)
                                                {
                                                    // The repository is queried only for models that
                                                    // have associations. Changes with nothing bound to
                                                    // them locally are not shown.
                                                    LightboxCore.Model.ChangesStatus cs = LightboxDB.LightboxClientManager
                                                        .GetInstance()
                                                        .GetChangesStatusFromRepo(doc, elemId);
                                                    // When no status is returned, the previous collector
                                                    // and its highlights are kept.
                                                    if (cs != null)
                                                    {
                                                        ExternalModelChangesDataCollector emcdc =
                                                            new ExternalModelChangesDataCollector(doc,
                                                                elemId, edi, cs);
                                                        // Replaces the collector, clearing the old
                                                        // highlights and drawing the new ones before the
                                                        // palette receives the changes data.
                                                        UpdateCurrentChangesAndTemporaryGraphics(emcdc);
                                                        DockablePaneHelper.GetInstance()
                                                            .ChangesUpdated(emcdc.GetJSModelChangesData());
                                                    }
                                                }
                                                else
                                                {
                                                    // A model without associations clears both the
                                                    // highlights and the changes list.
                                                    UpdateCurrentChangesAndTemporaryGraphics(null);
                                                    DockablePaneHelper.GetInstance().ChangesUpdated(null);
                                                }
                                            }

                                            // Selecting a cloud reference always clears any
                                            // earlier local element and its detail panel.
                                            m_selectedLocalElement = null;
                                            DockablePaneHelper.GetInstance().LocalHighlightedElementSelectionChanged(null);
                                        }
                                        // Case user selected a local element with existing highlight graphic overrides
                                        else if (m_selectedLocalElement != null && CurrentChangesDataCollector != null)
                                        {
                                            // A local element does not identify a cloud model, so
                                            // the link instance of the collector built from the
                                            // earlier cloud selection is reused.
                                            ElementId cloudModelRefId =
                                                CurrentChangesDataCollector.ExternalLinkInstanceRvtElementId;
                                            ExternalDataInstance edi =
                                                Autodesk.CoordinationModelDB.ExternalDataInstanceUtils
                                                    .GetExternalDataInstance(doc, cloudModelRefId);
                                            // Relies on CurrentCloudModelHasAssociations left by
                                            // the earlier cloud selection. If it is false, isUDB
                                            // stays true and the default reset clears the local
                                            // selection.
                                            if (edi != null && CurrentDocData.CurrentCloudModelHasAssociations)
                                            {
                                                isUDB = false;
                                                LightboxCore.Model.ChangesStatus cs = LightboxDB.LightboxClientManager.GetInstance()
                                                    .GetChangesStatusFromRepo(doc, cloudModelRefId);
                                                if (cs != null)
                                                {
                                                    ExternalModelChangesDataCollector emcdc =
                                                        new ExternalModelChangesDataCollector(doc, cloudModelRefId,
                                                            edi, cs);
                                                    UpdateCurrentChangesAndTemporaryGraphics(emcdc);
                                                    DockablePaneHelper.GetInstance()
                                                        .ChangesUpdated(emcdc.GetJSModelChangesData());
                                                }

                                                // Builds the detail panel for the selected local
                                                // element: its name and the cloud objects and rule
                                                // names associated with it.
                                                JSExternalModelElementData emdata =
                                                    GetElementAssocDataInCloudModelReference(
                                                        doc, m_selectedLocalElement.ElementId, edi);
                                                DockablePaneHelper.GetInstance().LocalHighlightedElementSelectionChanged(emdata);
                                            }
                                        }
                                    }

                                    // The default reset also clears both selection references and
                                    // the highlights.
                                    if (isUDB)
                                    {
                                        // Default state for Lightbox UI components for active document: No cloud model(ExternalObjectReference) in document
                                        SetDefaultDocumentStateAndUpdatePalette(doc);
                                    }
                                }
                            }
                            else
                            {
                                // Cached data without a document is replaced by default data for
                                // this one.
                                SetDefaultDocumentStateAndUpdatePalette(doc);
                            }
                        }
                        else
                        {
                            // No cached data yet, for example when the UI was created with no open
                            // document; default data is created here.
                            SetDefaultDocumentStateAndUpdatePalette(doc);
                        }
                    }
                    // else document's not active: don't modify ui
                }
                else
                {
                    // handle case when Lightbox is opened while no active doc
                    // random crash might occur after Lightbox is opened with no active doc
                    // expected behaviour: after opening a file the Lightbox is still active
                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(
                        "Invalid document for Lightbox Changes palette",
                        "Chris Vale", "2021/08/24",
                        451, @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ChangesModelessUI.cs"
                        );
                }
            }
        }

        /// <summary>
        /// Set current docData state to default, then update DockablePane representation accordingly
        /// </summary>
        /// <param name="doc"></param>
        public void SetDefaultDocumentStateAndUpdatePalette(Document doc)
        {
            // Null-safe so it can run during closing, when the active UI document may already be
            // gone.
            Document activeDoc = m_RevitUIApp?.ActiveUIDocument?.Document;
            // Events for documents other than the active one change nothing.
            if (activeDoc != null && activeDoc.Equals(doc))
            {
                // Replaces CurrentDocData when it belongs to another document, so currentUiDoc and
                // CurrentDocData are the same object below.
                RevitDocData currentUiDoc = GetOrCreateCurrentDocData(doc);
                if (currentUiDoc != null)
                {
                    // Clears the cloud model fields while keeping the document, then recounts the
                    // references for that document.
                    currentUiDoc.ResetCurrentCloudModelData();
                    currentUiDoc.CloudModelViewReferencesNo = GetNumberOfCloudReferencesInDoc(doc);
                    DockablePaneHelper.GetInstance().DocDataUpdated(CurrentDocData.GetJSRevitDocState());
                    // Clears the previous collector's highlights and drops the collector, so the
                    // pane receives no changes data.
                    UpdateCurrentChangesAndTemporaryGraphics(null);
                    DockablePaneHelper.GetInstance().ChangesUpdated(null);
                    // Both selection references are cleared, so the next update starts from a
                    // fresh read of the selection.
                    m_selectedLocalElement = null;
                    m_selectedCloudReference = null;
                    DockablePaneHelper.GetInstance().LocalHighlightedElementSelectionChanged(null);
                }
                else
                {
                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(
                            "Invalid document for Lightbox Changes palette",
                            "Chris Vale", "2021/08/24",
                            490, @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ChangesModelessUI.cs"
                        );
                }
            }
            // else ignore update to UI. event occurred for document with issues in connection to existing activeDoc
        }

        /// <summary>
        /// Update docData for cloud model highlighed changes
        /// </summary>
        /// <param name="updatedChangesData"></param>
        /// <param name="addGraphicsUpdateRequest"></param>
        private void UpdateCurrentChangesAndTemporaryGraphics(ExternalModelChangesDataCollector updatedChangesData, bool addGraphicsUpdateRequest = false)
        {
            // Old highlights are removed before the collector is replaced; otherwise the overrides
            // of the previous model would stay on screen.
            if (CurrentChangesDataCollector != null)
            {
                // Clearing is queued when addGraphicsUpdateRequest is set, otherwise done at once.
                // The queued clear comes before the queued display, so AccessGranted runs them in
                // that order.
                if (addGraphicsUpdateRequest)
                {
                    //Reset current changes data highlighted objects
                    ChangesRequestAccess(ChangesRequest.Type.kClearTempGraphics, CurrentChangesDataCollector);
                }
                else
                {
                    //Reset current changes data highlighted objects
                    ResetAllHighlightedObjects(CurrentChangesDataCollector);
                }
            }

            // Replaced even when the pane is hidden, so a later show works from the latest data.
            CurrentChangesDataCollector = updatedChangesData;

            // Perform also following actions based on DockablePane active requests (buttons pressed) and if it is shown
            if (DockablePaneHelper.GetInstance().IsShown())
            {
                // A null collector leaves nothing highlighted, because the old highlights were
                // already cleared above.
                if (updatedChangesData != null)
                {
                    if (addGraphicsUpdateRequest)
                    {
                        // Overrides highlighted objects for current changes data
                        ChangesRequestAccess(ChangesRequest.Type.kDisplayTempGraphics, CurrentChangesDataCollector);
                    }
                    else
                    {
                        // Highlights at once in the current context instead of waiting for an
                        // access grant.
                        HighlightChangedAssociatedObjects(CurrentChangesDataCollector);
                    }
                }
            }
        }

        #endregion  // Update current state and refresh UI


        #region Ignore/Acknowledge changes and apply rules actions

        private void IgnoreCurrentChangesForSelectedRvtElement(Document doc)
        {
            // Does nothing unless a highlighted local element is selected and a collector exists.
            if (m_selectedLocalElement != null && CurrentChangesDataCollector != null)
            {
                // All changes held by the collector are acknowledged for this one local element.
                AcknowledgeChangeCmd.AcknowledgeChangesPerLocalElementPerExternalReference(
                    doc,
                    m_selectedLocalElement.ElementId,
                    CurrentChangesDataCollector.Changes
                );
            }
        }

        private void ExecuteRulesOnChangesForSelectedRvtElement(Document doc)
        {
            // Needs both a selected local element and a collector. Without them none of the three
            // steps runs.
            if (m_selectedLocalElement != null && CurrentChangesDataCollector != null)
            {
                // Runs in this order: rules engine, then Dynamo scripts, then acknowledgement, so
                // the changes are marked handled only after both rule passes have run.
                LightboxDB.RulesEngine.ExecuteRulesPerLocalElementPerExternalReferenceChanges(
                    doc,
                    m_selectedLocalElement.ElementId,
                    CurrentChangesDataCollector.Changes
                );
                ExecuteDynamoScripts(doc, m_selectedLocalElement.ElementId);
                AcknowledgeChangeCmd.AcknowledgeChangesPerLocalElementPerExternalReference(
                    doc,
                    m_selectedLocalElement.ElementId,
                    CurrentChangesDataCollector.Changes
                ); // ignore change in view
            }
        }

        private void ExecuteDynamoScripts(Document doc, ElementId localElemId)
        {
            // A new executor is built for each call over the shared rules manager and script
            // player.
            DynamoRulesExecutor drExecutor =
                new DynamoRulesExecutor(LightboxCore.Engine.RulesManager, _dynScriptPlayer);
            // Runs every rule the executor holds for the local element, with no filtering by the
            // changes.
            drExecutor.ExecuteAllRules(localElemId);
        }

        #endregion // execute ignore or apply rules actions


        #region handle modifications on changed elements graphics

        private void ChangesRequestAccess(ChangesRequest.Type requestType,
            ExternalModelChangesDataCollector emcdc)
        {
            // Registers lazily so RequestAccess always receives a real ID.
            if (m_ModelessID == Guid.Empty)
            {
                Register();
            }

            ChangesRequest request = new ChangesRequest(requestType);
            // The collector is captured at queue time. kClearTempGraphics later uses this one even
            // if the current collector has changed.
            request.ChangesData = emcdc;
            m_Requests.Add(request);
            // Processing happens later, when the manager calls AccessGranted.
            ModelessUIManager.Instance().RequestAccess(m_ModelessID);
        }

        private void HighlightChangedAssociatedObjects(ExternalModelChangesDataCollector emcdc)
        {
            // A missing collector or external data instance means nothing is highlighted.
            if (emcdc != null)
            {
                ExternalDataInstance edi = emcdc.ExternalDataInstance;
                if (edi != null)
                {
                    // get objects in external ref
                    HashSet<int> externalObjects;
                    HashSet<ElementId> localObjects;
                    // External keys come from the modified objects, and local element IDs from the
                    // associations of modified and deleted objects.
                    GetChangedAssociatedExternalAndLocalObjects(emcdc, out externalObjects, out localObjects);
                    // One highlight entry for this link instance, coloured with the configured
                    // alert colour.
                    HighlightHelper.ExternalDataInstanceObjectsHighlightData emdahd =
                        new HighlightHelper.ExternalDataInstanceObjectsHighlightData()
                        {
                            InstanceId = emcdc.ExternalLinkInstanceRvtElementId,
                            EDI = emcdc.ExternalDataInstance,
                            ExternalObjects = externalObjects,
                            ObjectsColor = ColorOptions.GetColorOptions().AlertColor
                        };

                    // External objects and local elements are highlighted together in the
                    // collector's document.
                    HighlightHelper.TemporaryHighlightObjects(
                        emcdc.RevitDocument,
                        new HashSet<HighlightHelper.ExternalDataInstanceObjectsHighlightData>() { emdahd },
                        localObjects);
                }
            }
        }

        private void ResetAllHighlightedObjects(ExternalModelChangesDataCollector emcdc)
        {
            // A null collector means there are no highlights to clear.
            if (emcdc != null)
            {
                // Clears the temporary highlights for this link instance, passing null for the
                // last two arguments.
                HighlightHelper.ResetTemporaryHighlightedObjects(
                    emcdc.RevitDocument, 
                    emcdc.ExternalLinkInstanceRvtElementId, 
                    emcdc.ExternalDataInstance,
                    null,
                    null);
            }
        }
        #endregion  // handle modifications on changed elements graphics
        
        
        #region Update Current Data State from Revit Selected Objects

        private void UpdateCurrentSelectionData(Document doc)
        {
            // A null document leaves the previous selection references untouched.
            if (doc != null)
            {
                // Revision note: selection is done now on a temporary (cloned) document, which is not identical with doc active document (the one user sees and Lightbox should react to, not the currently running in synchro)
                m_selectedLocalElement = null;
                // Both references are cleared first, so any early exit below leaves no selection
                // recorded.
                m_selectedCloudReference = null;

                if (m_RevitUIApp != null)
                {
                    // select objects from opened document's state
                    Document activeDoc = m_RevitUIApp.ActiveUIDocument?.Document;
                    // Selections of a document other than the active one are not recorded.
                    if (activeDoc != null && activeDoc.Equals(doc))
                    {
                        IList<Reference> selectedReferences = m_RevitUIApp.ActiveUIDocument?.Selection?.GetReferences()?.ToList();
                        // Only a single selected reference is sorted. Zero or several selected
                        // items leave both references null.
                        if (selectedReferences != null && selectedReferences.Count() == 1)
                        {
                            ElementId refId = selectedReferences[0].ElementId;
                            // Surface references skip the external data lookup and are treated as
                            // candidates for a local element.
                            ExternalDataInstance edi = (selectedReferences[0].ElementReferenceType != ElementReferenceType.REFERENCE_TYPE_SURFACE) ? Autodesk.CoordinationModelDB.ExternalDataInstanceUtils.GetExternalDataInstance(activeDoc, refId) : null;
                            if (edi != null)
                            {
                                // Selected a cloud model reference in palette
                                m_selectedCloudReference = selectedReferences[0];
                            }
                            else
                            {
                                // User selected a local element, try to find if the element has overrides in current opened state
                                if (CurrentChangesDataCollector != null
                                    && CurrentChangesDataCollector.RevitDocument != null
                                    && CurrentChangesDataCollector.RevitDocument.Equals(activeDoc)
                                    && refId != CurrentChangesDataCollector.ExternalLinkInstanceRvtElementId)
                                {
                                    // A local element is kept only if it has a temporary graphics
                                    // override in the active document, that is, if it is currently
                                    // highlighted. Selecting the link instance itself was excluded
                                    // by the condition above.
                                    ISet<ElementId> tempGO = LightboxClientManager.GetInstance().GetTemporaryGraphicsOverrides(activeDoc);
                                    if (tempGO != null && tempGO.Contains(refId))
                                    {
                                        // Selected local element has overrides
                                        m_selectedLocalElement = selectedReferences[0];
                                    }
                                    else { /* selected element is irrelevant, leave both selections references null */ }
                                }
                            }
                        }
                    }
                    else { /* document's not active: don't modify ui */ }
                }
                else { /* abnormal case: m_RevitUIApp should not be null */ }
            }
        }

        /// <summary>
        /// Both outputs are null when the collector or its external data instance is missing.
        /// Otherwise localObjects is at least an empty set.
        /// </summary>
        private void GetChangedAssociatedExternalAndLocalObjects(ExternalModelChangesDataCollector emcdc,
            out HashSet<int> externalObjects, out HashSet<ElementId> localObjects)
        {
            externalObjects = null;
            localObjects = null;

            if (emcdc != null)
            {
                ExternalDataInstance edi = emcdc.ExternalDataInstance;
                if (edi != null)
                {
                    // External keys are computed from modified objects only; deleted objects are
                    // used below only to find local associations.
                    externalObjects = HighlightHelper.GetRevitKeysForExternalLightboxIds(
                        emcdc.RevitDocument,
                        emcdc.ExternalDataInstance,
                        emcdc.ModifiedAssociatedObjects);

                    localObjects = new HashSet<ElementId>();
                    // With no modified and no deleted objects, localObjects stays empty.
                    if (emcdc.ModifiedAssociatedObjects?.Count > 0 || emcdc.DeletedAssociatedObjects?.Count > 0)
                    {
                        string projectId = LightboxDB.RevitRepoStorageHelper.GetOrCreateLightboxProjectId(emcdc.RevitDocument);
                        // Merges modified and deleted IDs. For example, modified {a,b} and deleted
                        // {b,c} give {a,b,c}. If the modified set is null, the deleted set is used
                        // as it is.
                        HashSet<string> totalChanged =
                            emcdc.ModifiedAssociatedObjects?.Union(emcdc.DeletedAssociatedObjects ?? Enumerable.Empty<string>())?.ToHashSet()
                            ?? emcdc.DeletedAssociatedObjects;
                        if (totalChanged != null)
                        {
                            // Do not look for relations when change not identified
                            string extProjectId = Autodesk.CoordinationModelDB.ExternalDataInstanceUtils.GetProjectId(edi);
                            string extItemId = Autodesk.CoordinationModelDB.ExternalDataInstanceUtils.GetItemId(edi);

                            LightboxCore.Repository.IReferencesRepository refsRepo =
                                LightboxCore.Engine.GetReferencesRepository(projectId);
                            if (refsRepo != null)
                            {
                                // A negative result means this cloud model is not registered in
                                // the project's references, so no local objects are added.
                                int referenceID = refsRepo.FindReferenceId(extProjectId, extItemId);
                                if (referenceID > -1)
                                {
                                    LightboxCore.Repository.IAssociationsRepository assocRepo =
                                        LightboxCore.Engine.GetAssociationsRepository(projectId);
                                    if (assocRepo != null)
                                    {
                                        foreach (string extObjId in totalChanged)
                                        {
                                            // Associations are looked up per changed external
                                            // object within this reference.
                                            IEnumerable<LightboxCore.Model.Association> elements = assocRepo.FindByExternalId(referenceID, extObjId);
                                            if (elements != null)
                                            {
                                                foreach (var elem in elements)
                                                {
                                                    int localKey = -1;
                                                    // LocalId holds an element ID as text. Values that
                                                    // don't parse or are negative are skipped. For
                                                    // example, "1234" becomes ElementId 1234.
                                                    bool success = Int32.TryParse(elem.LocalId, out localKey);
                                                    if (success && localKey > -1)
                                                    {
                                                        ElementId localElemId = new ElementId(localKey);
                                                        localObjects.Add(localElemId);
                                                    }
                                                }
                                            }
                                            else { /* external model object has no associations, no highlight for it */ }
                                        }
                                    }
                                }
                            }
                        }
                        else { /* nothing has changed, no relation shown */ }
                    }
                }
            }
        }

        /// <summary>
        /// True only if the project's repositories hold a reference for this cloud model with at
        /// least one association.
        /// </summary>
        private bool HasAnyAssociations(Document doc, ExternalDataInstance edi)
        {
            bool hasAssociations = false;
            // The project ID ties this document to its Lightbox repositories; the same call is
            // used by every repository lookup here.
            string projectId = LightboxDB.RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
            LightboxCore.Repository.IReferencesRepository refsRepo =
                LightboxCore.Engine.GetReferencesRepository(projectId);
            if (refsRepo != null)
            {
                IDictionary<string, string> properties = edi.GetPropertiesInformation();
                string extProjectId;
                // Unlike GetChangedAssociatedExternalAndLocalObjects, the external project and
                // item IDs are read from the instance's link properties here.
                properties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.ProjectId.ToString(), out extProjectId);
                string extItemId;
                properties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.ItemId.ToString(), out extItemId);
                int referenceID = refsRepo.FindReferenceId(extProjectId, extItemId);
                // -1 or less means the reference was not found, and false is returned.
                if (-1 < referenceID)
                {
                    LightboxCore.Repository.IAssociationsRepository assocRepo =
                        LightboxCore.Engine.GetAssociationsRepository(projectId);
                    if (assocRepo != null)
                    {
                        IEnumerable<LightboxCore.Model.Association> foundAssocConnections = assocRepo.FindByExternalReferenceId(referenceID);
                        if (foundAssocConnections != null && foundAssocConnections.Any())
                        {
                            hasAssociations = true;
                        }
                    }
                }
            }

            return hasAssociations;
        }
        
        /// <summary>
        /// Get number of attached external references for the current active opened  document.
        /// </summary>
        /// <returns></returns>
        private int GetNumberOfCloudReferencesInDoc(Document doc)
        {
            // Returns 0 for a null document or when no references repository exists for the
            // project.
            int noOfRef = 0;

            if (doc != null)
            {
                // If document is user's open document the same instance of project id will lead to selecting the same ref number as cloud listener did
                string projectId = LightboxDB.RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
                LightboxCore.Repository.IReferencesRepository refsRepo = LightboxCore.Engine.GetReferencesRepository(projectId);
                if (refsRepo != null)
                {
                    // Counts every reference stored for the project, whether or not it is
                    // associated.
                    noOfRef = refsRepo.Count();
                }
            }
            return noOfRef;
        }
        

        private JSExternalModelElementData GetElementAssocDataInCloudModelReference(
            Document doc,
            ElementId elemId,
            ExternalDataInstance cloudModelRef)
        {
            // Stays null when the element no longer exists in the document.
            JSExternalModelElementData result = null;

            Element elem = doc.GetElement(elemId);
            if (elem != null)
            {
                result = new JSExternalModelElementData();
                result.ElemName = elem.Name;
                // Falls back to the category name when the element name is blank.
                if (string.IsNullOrWhiteSpace(result.ElemName))
                {
                    result.ElemName = elem.Category?.Name;
                }

                result.AssocElems = new List<JSAssocElemData>();

                // The element ID as text, the same form that
                // GetChangedAssociatedExternalAndLocalObjects parses back from
                // Association.LocalId.
                string elemIdStr = elemId.ToString(); 
                string projectId = LightboxDB.RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);
                LightboxCore.Repository.IAssociationsRepository assocRepo =
                    LightboxCore.Engine.GetAssociationsRepository(projectId);
                LightboxCore.Repository.IRulesSetsRepository rulesSetRepo =
                    LightboxCore.Engine.GetRulesSetRepository(projectId);
                // Without both repositories, the element's name is returned with an empty
                // association list.
                if (assocRepo != null && rulesSetRepo != null)
                {
                    IEnumerable<LightboxCore.Model.Association> associations = assocRepo.FindByLocalId(elemIdStr);
                    if (associations != null && associations.Any())
                    {
                        // The server is fetched again here instead of using the field.
                        BIM360ExternalDataTypeServer bim360Server = 
                            Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();
                        foreach (LightboxCore.Model.Association association in associations)
                        {
                            JSAssocElemData assocElemData = new JSAssocElemData();
                            
                            // A negative key means the associated external ID has no object in
                            // this cloud model, and the association is left out of the list
                            // entirely.
                            int syncObjectId = bim360Server.GetObjectKey(cloudModelRef, association.ExternalId);
                            if (syncObjectId >= 0)
                            {
                                IList<ExternalDataPropertyInfo> parameters = bim360Server.GetObjectParameters(cloudModelRef, syncObjectId);
                                if (parameters != null && parameters.Count > 0)
                                {
                                    // The value of the object's first parameter serves as its
                                    // display name.
                                    ExternalDataPropertyInfo firstParam = parameters.First();
                                    string externalObjectName = 
                                        bim360Server.GetParameterValue(
                                            cloudModelRef, 
                                            syncObjectId, 
                                            firstParam.CategoryName, 
                                            firstParam.KeyName);
                                    if (!string.IsNullOrEmpty(externalObjectName)) // if element name is not valid (empty text) then leave empty string in structure
                                    {
                                        assocElemData.AssocElemName = externalObjectName;
                                    }
                                }
                                else { /* communication issues, just discard external element name */ }

                                // Rule names come from the association's rule set. Rule IDs that
                                // the rules manager cannot find are skipped.
                                assocElemData.AssocElemRules = new List<string>();
                                LightboxCore.Model.RulesSet rulesSet = rulesSetRepo.FindById(association.RulesSetId);
                                foreach (Guid ruleGuid in rulesSet.Rules)
                                {
                                    LightboxCore.Model.Rule rule = LightboxCore.Engine.RulesManager.GetRuleById(ruleGuid);
                                    if (rule != null)
                                    {
                                        assocElemData.AssocElemRules.Add(rule.Name);
                                    }
                                }

                                // Only associations that resolved to an object in this cloud model
                                // reach the palette.
                                result.AssocElems.Add(assocElemData);
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion // Update Current Data State from Revit Selected Objects


        #region quick access from live utilities

        internal JSRevitDocState GetActiveDocumentState()
        {
            // Null until document data exists, for example before any document has been active.
            JSRevitDocState res = null;
            if (CurrentDocData != null)
            {
                res = CurrentDocData.GetJSRevitDocState();
            }
            return res;
        }

        #endregion
    }
}
