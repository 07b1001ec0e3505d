/*
 * Hooks the add-in into the Revit application's startup and shutdown. Startup always subscribes to
 * selection changes, builds the core command bindings and initialises the assisted-association
 * updaters. Only when the debug mode flag is set does it also wire document, view, dockable-pane
 * and idling events, build two ribbon panels and register this instance as the UI proxy. Document
 * and view events go to the DockablePaneHelper singleton, which keeps the palette in step with the
 * active document. Shutdown detaches the same handlers under the same flag check and unregisters
 * each collected updater id, so the two methods must be changed together.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Events;
using Autodesk.LightboxDB;
using LightboxClientManager = Autodesk.LightboxDB.LightboxClientManager;
using Autodesk.CoordinationModelDB;
using CEFRevitUtils.APIHandlers;
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Serves both as the Revit external application and as the IUIProxy, whose two callbacks at
    /// the bottom let LightboxClientManager push notifications into the palette once startup
    /// assigns this instance as its UIProxy.
    /// </summary>
    public class Main : IExternalApplication, IUIProxy
    {
        /// <summary>
        /// Command bindings created in OnStartup: three in every mode, plus three more when the
        /// debug mode flag is set.
        /// </summary>
        private IList <LBCmdBinding> _commands;
        /// <summary>
        /// Filled through the ref parameter of InitializeAssistedAssociation and walked by
        /// OnShutdown; starting as an empty list means shutdown unregisters nothing if startup
        /// never reached that call.
        /// </summary>
        private List<UpdaterId> _assistedAssociationUpdaterIds = new List<UpdaterId>();

        /// <summary>
        /// External application interface method (Implemented). This method is called when shutting down the external user interface application.
        /// </summary>
        /// <param name="application">Handle to the external user interface application.</param>
        /// <returns>The result type that will be returned to the caller.</returns>
        public Result OnShutdown(Autodesk.Revit.UI.UIControlledApplication application)
        {
            // Mirrors the flag check in OnStartup, because these handlers were attached only under
            // the same flag.
            if (Application.IsDebugModeSet("LinkCloudSvf"))
            {
                // The document events hang off ControlledApplication, so they are skipped when it
                // is null, exactly as the subscription was.
                if (application.ControlledApplication != null)
                {
                    application.ControlledApplication.DocumentCreated -= ControlledApplication_DocumentCreated;
                    application.ControlledApplication.DocumentOpened -= ControlledApplication_DocumentOpened;
                    application.ControlledApplication.DocumentChanged -= ControlledApplication_DocumentChanged;
                    application.ControlledApplication.DocumentClosing -= ControlledApplication_DocumentClosing;
                    application.ControlledApplication.DocumentSaving -= ControlledApplication_DocumentSaving;
                }

                application.DockableFrameVisibilityChanged -= AppDockableFrameVisibilityChanged;
                application.ViewActivated -= Application_ViewActivated;
                application.Idling -= LightboxIdling;
            }
            // SelectionChanged was subscribed outside the flag block at startup, so it is detached
            // here in every mode.
            application.SelectionChanged -= Application_SelectionChanged;
            // Each id was recorded by InitializeAssistedAssociation during startup; unregistering
            // them releases the updaters when the application closes.
            foreach (UpdaterId assistedAssociationUpdaterId in _assistedAssociationUpdaterIds)
            {
                UpdaterRegistry.UnregisterUpdater(assistedAssociationUpdaterId);
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// External application interface method (Implemented). This method is called when starting up the external user interface application. 
        /// </summary>
        /// <param name="application">Handle to the external user interface application.</param>
        /// <returns>The result type that will be returned to the caller.</returns>
        public Result OnStartup(Autodesk.Revit.UI.UIControlledApplication application)
        {
            // Subscribed in every mode so that an empty selection resets highlights whether or not
            // the debug mode flag is set.
            application.SelectionChanged += Application_SelectionChanged;

            // These three bindings exist in every mode, and each receives the controlled
            // application.
            _commands = new List<LBCmdBinding>
            {
                new AddAnalytical2PhysicalRelationCmd(application),
                new RemoveAssociationCmd(application),
                new HighlightRelationCounterpartsCmd(application)
            };

            // Everything in this block depends on the flag. Without it there is no palette,
            // ribbon, document or idling wiring, and OnShutdown skips the matching detach.
            if (Application.IsDebugModeSet("LinkCloudSvf"))
            {
                _commands.Add(new AddAssociationCmd(application));
                _commands.Add(new ApplicableRulesCmd(application));
                _commands.Add(new CheckChangesCmd(application));

                ExternalEventsManager.Instance.RegisterHandlers(false);

                application.Idling += LightboxIdling;

                application.ViewActivated += Application_ViewActivated;
                application.DockableFrameVisibilityChanged += AppDockableFrameVisibilityChanged;

                if (application.ControlledApplication != null)
                {
                    application.ControlledApplication.DocumentCreated += ControlledApplication_DocumentCreated;
                    application.ControlledApplication.DocumentOpened += ControlledApplication_DocumentOpened;
                    application.ControlledApplication.DocumentChanged += ControlledApplication_DocumentChanged;
                    application.ControlledApplication.DocumentClosing += ControlledApplication_DocumentClosing;
                    application.ControlledApplication.DocumentSaving += ControlledApplication_DocumentSaving;
                }

                // Ribbon setup comes after the events are attached. AddMenu reuses an existing
                // panel with the same name instead of failing on a duplicate.
                AddMenu(application);

                // Assigning this instance as UIProxy is what routes LighboxReposUpdated and
                // ChangesCalculationFinished calls into the palette.
                LightboxClientManager.GetInstance().UIProxy = this;
                DockablePaneHelper.GetInstance().RegisterLBDockablePanel(application);

                // The external data type server gets the LightboxProxyImpl singleton, the same
                // instance whose CommitPendingChangedData the idling handler polls.
                BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer().LightboxProxy = LightboxProxyImpl.Instance;
            }

            // Runs in every mode. The updater ids it produces are written back through ref into
            // the field that OnShutdown iterates.
            AssistedAssociationUpdater.InitializeAssistedAssociation(application, ref _assistedAssociationUpdaterIds);

            return Result.Succeeded;
        }
	    
        /// <summary>
        /// Resets all element highlights in the document when the selection becomes empty, meaning
        /// zero references. A non-empty selection, a null document or a null reference list leaves
        /// highlights untouched.
        /// </summary>
        private void Application_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e != null)
            {
                var doc = e.GetDocument();
                var selRef = e.GetReferences();

                if (doc != null && selRef != null && !selRef.Any())
                {
                    HighlightHelper.ResetAllHighlightForElementsInDocument(doc);
                }
            }
        }

        private void ControlledApplication_DocumentSaving(object sender, DocumentSavingEventArgs e)
        {
            if (e != null)
            {
                DockablePaneHelper.GetInstance().OnDocumentSaving(e.Document);
            }
        }

        /// <summary>
        /// A newly created document is handled the same way as an opened one; both go through
        /// OnDocumentOpened.
        /// </summary>
        private void ControlledApplication_DocumentCreated(object sender, DocumentCreatedEventArgs e)
        {
            if (e != null)
            {
                DockablePaneHelper.GetInstance().OnDocumentOpened(e.Document);
            }
        }

        private void ControlledApplication_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            if (e != null)
            {
                DockablePaneHelper.GetInstance().OnDocumentOpened(e.Document);
            }
        }

        private void ControlledApplication_DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            if (e != null)
            {
                DockablePaneHelper.GetInstance().OnDocumentClosing(e.Document);
            }
        }

        /// <summary>
        /// DocumentChangedEventArgs exposes its document through GetDocument() rather than a
        /// Document property, unlike the other event arguments here.
        /// </summary>
        private void ControlledApplication_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            if (e != null)
            {
                DockablePaneHelper.GetInstance().OnDocumentChanged(e.GetDocument());
            }
        }

        private void Application_ViewActivated(object sender, ViewActivatedEventArgs e)
        {
            // The sender is cast to UIApplication. If the cast yields null, the event is ignored
            // and the palette is not told about the view switch.
            var app = sender as Autodesk.Revit.UI.UIApplication;
            if (app != null && e != null)
            {
                DockablePaneHelper.GetInstance().OnViewActivated(app, e.Document, e.CurrentActiveView);
            }
        }

        private void AppDockableFrameVisibilityChanged(object sender, Autodesk.Revit.UI.Events.DockableFrameVisibilityChangedEventArgs e)
        {
            var app = sender as Autodesk.Revit.UI.UIApplication;
            // Only visibility changes of the pane whose id matches LBDockablePaneId are forwarded;
            // other dockable panes toggling are ignored.
            if (app != null && e != null && e.PaneId == DockablePaneHelper.GetInstance().LBDockablePaneId)
            {
                DockablePaneHelper.GetInstance().OnAppDockableFrameVisibilityChanged(app, e.DockableFrameShown);
            }
        }

        /// <summary>
        /// Builds two ribbon panels, each looked up by name and created only if absent, then adds
        /// push buttons whose class names refer to commands in this assembly. All buttons share one
        /// contextual help object.
        /// </summary>
        private void AddMenu(Autodesk.Revit.UI.UIControlledApplication app)
        {
            var assemblyPath = Assembly.GetExecutingAssembly().Location;
            var binPath = Path.GetFileNameWithoutExtension(assemblyPath);

            RibbonPanel ribbonPanel = null;
            // If GetRibbonPanels throws, the catch creates the panel directly, so a failed lookup
            // does not stop button creation.
            try
            {
                var panels = app.GetRibbonPanels();
                if (panels != null && panels.Count > 0)
                {
                    // The match is by exact panel name, so a panel already registered under that
                    // name is reused rather than duplicated.
                    ribbonPanel = panels.Where(u => u.Name == "Lightbox").FirstOrDefault();
                }

                if (ribbonPanel == null)
                {
                    ribbonPanel = app.CreateRibbonPanel("Lightbox");
                }
            }
            catch (Exception)
            {
                ribbonPanel = app.CreateRibbonPanel("Lightbox");
            }

            // Set pop-up help
            ContextualHelp partHelp = new ContextualHelp(ContextualHelpType.Url, "http://docs.example/adv-steel-revit-extension-help-2017-enu");

            // Create high-light counterpart button
            var buttonHighlightCounterpart = new Autodesk.Revit.UI.PushButtonData("Hightlight counterpart", "Highlight counterpart", assemblyPath, @"Autodesk.LightboxUI.CmdHighlightCounterpart");
            // The item added to the panel is cast to PushButton so that the shared contextual help
            // can be attached to it.
            var highlightCounterPartBtn = ribbonPanel.AddItem(buttonHighlightCounterpart) as Autodesk.Revit.UI.PushButton;
            highlightCounterPartBtn.SetContextualHelp(partHelp);

            // Create ApplyRules button
            var buttonApplyRules = new Autodesk.Revit.UI.PushButtonData("Execute rules", "Execute rules", assemblyPath, @"Autodesk.LightboxUI.CmdApplyRulesOnChanges");
            var applyRulesBtn = ribbonPanel.AddItem(buttonApplyRules) as Autodesk.Revit.UI.PushButton;
            applyRulesBtn.SetContextualHelp(partHelp);

            // Create Add Association button
            var buttonAddAssociation = new Autodesk.Revit.UI.PushButtonData("Add association", "Add association", assemblyPath, @"Autodesk.LightboxUI.AddSourceTargetAssociationCmd");
            var addAssociationBtn = ribbonPanel.AddItem(buttonAddAssociation) as Autodesk.Revit.UI.PushButton;
            addAssociationBtn.SetContextualHelp(partHelp);

            // Create ack button
            var buttonAckChanges = new Autodesk.Revit.UI.PushButtonData("Acknowledge change", "Acknowledge change", assemblyPath, @"Autodesk.LightboxUI.AcknowledgeChangeCmd");
            var ackChangeBtn = ribbonPanel.AddItem(buttonAckChanges) as Autodesk.Revit.UI.PushButton;
            ackChangeBtn.SetContextualHelp(partHelp);


            // The second panel is found or created the same way as the first and holds the
            // many-to-many association buttons.
            RibbonPanel ribbonPanelMMRelations = null;
            try
            {
                var panelsInner = app.GetRibbonPanels();
                if (panelsInner != null && panelsInner.Count > 0)
                {
                    ribbonPanelMMRelations = panelsInner.Where(u => u.Name == "LightboxManyToMany").FirstOrDefault();
                }

                if (ribbonPanelMMRelations == null)
                {
                    ribbonPanelMMRelations = app.CreateRibbonPanel("LightboxManyToMany");
                }
            }
            catch (Exception)
            {
                ribbonPanelMMRelations = app.CreateRibbonPanel("LightboxManyToMany");
            }


            // The internal name repeats the first panel's "Add association", but the two buttons
            // sit on different panels.
            var buttonAddMMAssoc = new Autodesk.Revit.UI.PushButtonData("Add association", "Add association ", assemblyPath, @"Autodesk.LightboxUI.AddMMAssociationCmd");
            var addMMAssocBtn = ribbonPanelMMRelations.AddItem(buttonAddMMAssoc) as Autodesk.Revit.UI.PushButton;
            addMMAssocBtn.SetContextualHelp(partHelp);

            var buttonRemoveMMAssoc = new Autodesk.Revit.UI.PushButtonData("Remove all associations for element", "Remove all associations for element ", assemblyPath, @"Autodesk.LightboxUI.RemoveMMAssociationCmd");
            var removeMMAssocBtn = ribbonPanelMMRelations.AddItem(buttonRemoveMMAssoc) as Autodesk.Revit.UI.PushButton;
            removeMMAssocBtn.SetContextualHelp(partHelp);

            // The "\n" in the caption splits the button label over two lines.
            var buttonAddElementsToMMAssocRelation = new Autodesk.Revit.UI.PushButtonData("Edit Association - Add elements", "Edit Association \n Add elements ", assemblyPath, @"Autodesk.LightboxUI.AddElementsToMMAssocCmd");
            var AddElementsToMMRelationBtn = ribbonPanelMMRelations.AddItem(buttonAddElementsToMMAssocRelation) as Autodesk.Revit.UI.PushButton;
            AddElementsToMMRelationBtn.SetContextualHelp(partHelp);

            var buttonRemoveElementsFromMMAssocRelation = new Autodesk.Revit.UI.PushButtonData("Edit Association - Remove elements", "Edit Association \n Remove elements ", assemblyPath, @"Autodesk.LightboxUI.RemoveElementsFromMMAssocCmd");
            var removeElementsFromMMRelationBtn = ribbonPanelMMRelations.AddItem(buttonRemoveElementsFromMMAssocRelation) as Autodesk.Revit.UI.PushButton;
            removeElementsFromMMRelationBtn.SetContextualHelp(partHelp);

            // Create high-light filter neighbours button

            var buttonHighlightNeighbors = new Autodesk.Revit.UI.PushButtonData("Highlight Neighbors", "Highlight Neighbors ", assemblyPath, @"Autodesk.LightboxUI.CmdHighlightElementNeighbors");
            var highlightNeighborsBtn = ribbonPanelMMRelations.AddItem(buttonHighlightNeighbors) as Autodesk.Revit.UI.PushButton;
            highlightNeighborsBtn.SetContextualHelp(partHelp);

            var buttonHighlightCounterparts = new Autodesk.Revit.UI.PushButtonData("Highlight counterparts", "Highlight counterparts ", assemblyPath, @"Autodesk.LightboxUI.CmdHighlightElementCounterparts");
            var highlightCounterpartsBtn = ribbonPanelMMRelations.AddItem(buttonHighlightCounterparts) as Autodesk.Revit.UI.PushButton;
            highlightCounterpartsBtn.SetContextualHelp(partHelp);
        }

        /// <summary>
        ///  Revit Idling event
        /// </summary>
        private void LightboxIdling(object sender, IdlingEventArgs e)
        {
            // During Idling the sender is the UIApplication. With no active UI document, doc stays
            // null and the handler does nothing.
            var app = sender as Autodesk.Revit.UI.UIApplication;
            var uidoc = app.ActiveUIDocument;
            var doc = uidoc?.Document;

            if (doc != null)
            {
                // RegisterModelessUI is called on every idle tick while the pane is shown, not
                // once, so it is repeated many times.
                if (DockablePaneHelper.GetInstance().IsShown())
                {
                    DockablePaneHelper.GetInstance().RegisterModelessUI(app);
                }
                // Commits changes queued for this document. The palette is refreshed only when a
                // non-null result comes back, which keeps idle ticks with nothing to commit cheap.
                LightboxProxyImpl.InstanceUpdateData pendingChangedData = LightboxProxyImpl.Instance.CommitPendingChangedData(doc);
                if (pendingChangedData != null)
                {
                    DockablePaneHelper.GetInstance().UpdatePalette(doc);
                }
            }
        }

        /// <summary>
        /// IUIProxy callback that resolves the project id to a Revit document and refreshes that
        /// document's palette; an id that resolves to no document is ignored.
        /// </summary>
        public void LighboxReposUpdated(string lbProjectId)
        {
            Document doc = RevitRepoStorageHelper.GetRevitDocument(lbProjectId);
            if (doc != null)
            {
                DockablePaneHelper.GetInstance().UpdatePalette(doc);
            }
        }

        /// <summary>
        /// IUIProxy callback passed unchanged to the palette helper for the given document.
        /// </summary>
        public void ChangesCalculationFinished(Document doc)
        {
            DockablePaneHelper.GetInstance().ChangesCalculationFinished(doc);
        }
    }
}
