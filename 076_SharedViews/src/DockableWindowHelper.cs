/*
 * Registers the shared views dockable pane with Revit under one fixed pane id, and later looks
 * that pane up through the same id.
 */
using Autodesk.Revit.UI;
using System;

namespace SharedViews
{
    public class DockableWindowHelper
    {
        private DockablePaneId m_sharedViewsPanelId = new DockablePaneId(new Guid("{534B6DBB-1FFE-426E-AF85-9D738593D1F4}"));

        public Result register(UIControlledApplication application, SharedViewController sharedViewController)
        {
            if (application == null)
                return Result.Failed;

            // Registration is idempotent: a second call finds the id already registered, logs it
            // and still reports success without building another frame.
            if (DockablePane.PaneIsRegistered(m_sharedViewsPanelId))
            {
                Utility.LogJournal("Shared views dockable pane has already been registered!");
                return Result.Succeeded;
            }
            // The frame is built with the host's UI language, the "light" theme string and the
            // create button shown.
            var dockablePane = new SharedViewsFrame(sharedViewController, application.ControlledApplication.Language,"light",CreateButtonState.Show);
            application.RegisterDockablePane(m_sharedViewsPanelId, Properties.Resources.SharedViewPaneTitle, dockablePane);
            // The controller gets the same frame instance that Revit now hosts in the pane.
            sharedViewController.MainFrame = dockablePane;
            Utility.LogJournal("Shared views dockable pane is registered successfully!");

            return Result.Succeeded;
        }

        public DockablePane getSharedViewsPane(UIApplication uiApp)
        {
            if (uiApp == null)
            {
                Utility.LogJournal("getSharedViewsPane: No UIApplication available?");
                return null;
            }
            return uiApp.GetDockablePane(m_sharedViewsPanelId);
        }
    }
}
