/*
 * Keeps one shared helper that registers the Changes dockable pane with Revit and passes calls
 * between Revit events, the ChangesModelessUI object and the browser page shown in the pane.
 * RegisterLBDockablePanel must run first with a non-null application; until then IsShown returns
 * false and Show and Hide do nothing. RegisterModelessUI creates the modeless UI lazily when the
 * pane is shown or becomes visible, so the forwarding methods do nothing before that. Updates
 * meant for the page are queued on the page's WPF dispatcher and return without waiting.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Windows.Threading;

namespace Autodesk.LightboxUI
{
    public class DockablePaneHelper
    {
        private const string DockablePaneName = "Changes";
        /// <summary>
        /// A fixed pane id, so registration and every later GetDockablePane lookup refer to the
        /// same pane.
        /// </summary>
        private DockablePaneId m_LBDockablePaneId = new DockablePaneId(new Guid("AC5F914E-1771-42DB-B666-B49AB6D9F428"));
        private UIControlledApplication m_RvtUIControlledApp;
        private ExternalModelChangesPanePage m_DockablePanePage;
        private ChangesModelessUI m_ModelessUI;
        /// <summary>
        /// Created by the first GetInstance call and then reused by every caller.
        /// </summary>
        static DockablePaneHelper Instance;
        public DockablePaneId LBDockablePaneId => m_LBDockablePaneId;

        public static DockablePaneHelper GetInstance()
        {
            if (Instance == null)
                Instance = new DockablePaneHelper();
            return Instance;
        }

        public void RegisterLBDockablePanel(UIControlledApplication uiControlledApp)
        {
            if (uiControlledApp != null)
            {
                m_RvtUIControlledApp = uiControlledApp;
                m_DockablePanePage = new ExternalModelChangesPanePage();
                string dockablePaneName = DockablePaneName;
                // The page itself supplies the pane's initial layout through
                // IDockablePaneProvider.
                uiControlledApp.RegisterDockablePane(m_LBDockablePaneId, dockablePaneName, m_DockablePanePage as IDockablePaneProvider);
            }
        }

        public bool IsShown()
        {
            bool shown = false;

            if (m_RvtUIControlledApp != null)
            {
                DockablePane dockablePane = m_RvtUIControlledApp.GetDockablePane(m_LBDockablePaneId);
                if (dockablePane != null)
                {
                    if (dockablePane.IsShown())
                        shown = true;
                }
            }

            return shown;
        }

        // called from UI when view has changed
        public void OnViewActivated(UIApplication uiApp, Document doc, View view)
        {
            if (null == doc)
                return;

            // The modeless UI is only registered while the pane is visible; otherwise the view
            // change reaches it only if it already exists.
            if (IsShown())
            {
                RegisterModelessUI(uiApp);
            }

            m_ModelessUI?.OnViewActivated(doc, view);
        }

        internal void SetDefaultPaletteData(Document doc)
        {
            m_ModelessUI?.SetDefaultDocumentStateAndUpdatePalette(doc);
        }

        public void OnAppDockableFrameVisibilityChanged(UIApplication uiApp, Boolean shown)
        {
            if (shown)
            {
                RegisterModelessUI(uiApp);
            }
            else
            {
                // On hide, the palette is reset to the default document state before the modeless
                // UI is unregistered.
                m_ModelessUI?.SetDefaultDocumentStateAndUpdatePalette(uiApp?.ActiveUIDocument?.Document);
                m_ModelessUI?.Unregister();
            }
        }

        internal void OnDocumentOpened(Document document)
        {
            m_ModelessUI?.OnDocumentOpened(document);
        }

        internal void OnDocumentClosing(Document doc)
        {
            m_ModelessUI?.OnDocumentClosing(doc);
        }

        internal void OnDocumentChanged(Document doc)
        {
            m_ModelessUI?.OnDocumentChanged(doc);
        }

        internal void OnDocumentSaving(Document doc)
        {
            m_ModelessUI?.OnDocumentSaving(doc);
        }

        public void IgnoreChanges()
        {
            m_ModelessUI?.IgnoreCurrentExternalChangesForCurrentSelectedElement();
        }

        public void ApplyRules()
        {
            m_ModelessUI?.ApplyRulesOnCurrentExternalChangesForCurrentSelectedElement();
        }

        public void Show(UIApplication uiApp)
        {
            if (m_RvtUIControlledApp != null)
            {
                RegisterModelessUI(uiApp);
                DockablePane dockablePane = m_RvtUIControlledApp.GetDockablePane(m_LBDockablePaneId);
                // Data is refreshed and the pane shown only when it is hidden; calling Show on a
                // visible pane still re-registers the modeless UI.
                if ((dockablePane != null) && !dockablePane.IsShown())
                {
                    // m_ModelessUI is non-null here because RegisterModelessUI has just run.
                    m_ModelessUI.UpdateCurrentDataAndPalette(uiApp?.ActiveUIDocument?.Document);
                    dockablePane.Show();
                }
            }
        }

        public void Hide()
        {
            if (m_RvtUIControlledApp != null)
            {
                DockablePane dockablePane = m_RvtUIControlledApp.GetDockablePane(m_LBDockablePaneId);
                if (null != dockablePane)
                {
                    dockablePane.Hide();
                }
            }
        }

        public void ChangesUpdated(JSExternalModelChangesData data)
        {
            // BeginInvoke runs the update on the page's dispatcher thread at normal priority; the
            // null-conditional skips it when no page was created.
            m_DockablePanePage?.Dispatcher.BeginInvoke(new System.Action(() => { m_DockablePanePage.ChangesDataUpdated(data); }), DispatcherPriority.Normal);
        }

        public void DocDataUpdated(JSRevitDocState data)
        {
            m_DockablePanePage?.Dispatcher.BeginInvoke(new System.Action(() => { m_DockablePanePage.DocDataUpdated(data); }), DispatcherPriority.Normal);
        }

        internal void ShowDuringCheckForChanges(bool show)
        {
            m_DockablePanePage?.Dispatcher.BeginInvoke(new System.Action(() => { m_DockablePanePage.ShowDuringCheckForChanges(show); }), DispatcherPriority.Normal);
        }

        public void LocalHighlightedElementSelectionChanged(JSExternalModelElementData param)
        {
            m_DockablePanePage?.Dispatcher.BeginInvoke(new System.Action(() => { m_DockablePanePage.SelectionChanged(param); }), DispatcherPriority.Normal);
        }

        public JSExternalModelChangesData GetModelChangesData()
        {
            // Returns null while the modeless UI or its changes collector does not exist yet.
            return m_ModelessUI?.CurrentChangesDataCollector?.GetJSModelChangesData();
        }

        public JSRevitDocState GetDocState()
        {
            return m_ModelessUI?.GetActiveDocumentState();
        }

        internal void UpdatePalette(Document doc)
        {
            m_ModelessUI?.UpdateCurrentDataAndPalette(doc);
        }

        internal void RegisterModelessUI(UIApplication uiApp)
        {
            // Created once, with the first UIApplication seen; Register is called on every
            // invocation.
            if (m_ModelessUI == null)
                m_ModelessUI = new ChangesModelessUI(uiApp);
            m_ModelessUI.Register();
        }

        internal void ChangesCalculationFinished(Document doc)
        {
            // Finished calculations are only passed on while the pane is visible.
            if (IsShown())
            {
                m_ModelessUI?.ChangesCalculationFinished(doc);
            }
        }
    }
}
