/*
 * Hooks the add-in into Revit startup and shutdown. Startup records the host version, registers a
 * dockable pane, binds a Revit command id to handlers that show or hide that pane, and subscribes
 * to application-initialized and view-activated events. One controller instance is shared by all
 * of these handlers. It gets its UIApplication only after Revit finishes initializing, and it
 * loads the shared-views address the first time the pane is visible. Shutdown only forwards to the
 * controller.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System;
using System.Globalization;

namespace SharedViews
{
    class Application : IExternalApplication
    {
        /// <summary>
        /// Command id that the add-in binding attaches to; LookupCommandId resolves it during
        /// startup.
        /// </summary>
        const string SHARED_VIEWS_COMMAND = "ID_SHARED_VIEWS";
        DockableWindowHelper m_dockableWindowHelper = new DockableWindowHelper();
        /// <summary>
        /// Shared by the pane registration, the command handlers and the event handlers; its UIApp
        /// stays null until AppInitializedHandler runs.
        /// </summary>
        SharedViewController m_controller = new SharedViewController();

        public Result OnShutdown(UIControlledApplication application)
        {
            m_controller.OnShutdown();

            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication uiApplication)
        {
            // Stores the host version number on a static helper before any other registration
            // runs.
            ProductionHelper.VersionNumber = uiApplication.ControlledApplication.VersionNumber;

            m_dockableWindowHelper.register(uiApplication, m_controller);

            registerSharedViewsCommand(uiApplication);

            registeEventHandlers(uiApplication);

            SharedViewsAdpAnalytics.Instance.SetApplication(uiApplication.ControlledApplication);

            // Here is a workaround for CEFSharp for the issue of float number format depends on prefer language of OS.
            // ie. "0.5" on zh-TW becomes "50".
            // Solution copied from: https://www.gitmemory.com/issue/cefsharp/CefSharp/2445/585920191
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;

            return Result.Succeeded;
        }

        private void registerSharedViewsCommand(UIControlledApplication application)
        {
            var sharedViewCommand = RevitCommandId.LookupCommandId(SHARED_VIEWS_COMMAND);
            // The binding supplies the command's behaviour: Executed toggles the pane and
            // CanExecute enables it only when a document is open.
            var commanBinding = application.CreateAddInCommandBinding(sharedViewCommand);

            commanBinding.Executed += new System.EventHandler<ExecutedEventArgs>(Executed);
            commanBinding.CanExecute += new System.EventHandler<CanExecuteEventArgs>(CanExecute);
        }

        private void registeEventHandlers(UIControlledApplication uiApplication)
        {
            Autodesk.Revit.ApplicationServices.ControlledApplication app = uiApplication.ControlledApplication;
            app.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(AppInitializedHandler);
            uiApplication.ViewActivated += new EventHandler<ViewActivatedEventArgs>(UiApp_ViewActivated);
        }

        private void AppInitializedHandler(object sender, ApplicationInitializedEventArgs e)
        {
            // The sender is cast defensively; if it is not an Application, the controller keeps a
            // null UIApp, and ShareViews then returns without doing anything.
            Autodesk.Revit.ApplicationServices.Application app = sender as Autodesk.Revit.ApplicationServices.Application;
            if (app != null)
            {
                UIApplication uiApp = new UIApplication(app);
                m_controller.UIApp = uiApp;
            }
        }

        private void UiApp_ViewActivated(object sender, Autodesk.Revit.UI.Events.ViewActivatedEventArgs e)
        {
            var doc = e.Document;
            // View activations that carry no document are ignored.
            if (doc == null)
            {
                return;
            }

            var uiApplication = sender as Autodesk.Revit.UI.UIApplication;
            // If the pane cannot be obtained, neither the hide nor the load step below runs.
            var pane = m_dockableWindowHelper.getSharedViewsPane(uiApplication);
            if (pane == null)
            {
                return;
            }

            // Family documents hide a visible pane, so the load check that follows sees it as
            // hidden and loads nothing.
            if (doc.IsFamilyDocument && pane.IsShown())
            {
                // close SharedViews pane
                pane.Hide();
            }

            // Lazy load: the first project view activated while the pane is visible triggers
            // navigation, and after IsAddressInitialized becomes true this branch is skipped.
            if (!m_controller.MainFrame.IsAddressInitialized && pane.IsShown())
            {
                // Load SharedViews url if it is not initialized and pane is shown
                m_controller.LoadSharedViewsUrl();
            }
        }

        private void CanExecute(object sender, CanExecuteEventArgs e)
        {
            e.CanExecute = (e.ActiveDocument != null);
        }

        private void Executed(object sender, ExecutedEventArgs e)
        {
            var uiApplication = sender as Autodesk.Revit.UI.UIApplication;
            var pane = m_dockableWindowHelper.getSharedViewsPane(uiApplication);
            if (pane != null)
            {
                // Toggle: a visible pane is hidden, and a hidden one is shown and loads the
                // address only on its first showing.
                if (pane.IsShown())
                {
                    pane.Hide();
                }
                else
                {
                    pane.Show();
                    if (!m_controller.MainFrame.IsAddressInitialized)
                    {
                        m_controller.LoadSharedViewsUrl();
                    }
                }
            }
        }
    }
}
