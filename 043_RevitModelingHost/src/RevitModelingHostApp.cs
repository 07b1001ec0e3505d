/*
 * Provides two Revit UI helpers. AvailabilityNoOpenDocument enables a command only when no
 * document is active, and records the UIApplication in GlobalInfo on each check.
 * DockableWindowUtils registers the P&ID dockable pane under the fixed _Id and shows, hides,
 * queries or enables it. Register must run with the UIControlledApplication at startup; the static
 * methods then look up the pane by the same _Id.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows;
using PnIDModeler.ViewModels;
using Autodesk.ProcessPower.P360.Data;
using Autodesk.Revit.DB.Plumbing;

namespace RevitModelingHost
{
    public class AvailabilityNoOpenDocument : IExternalCommandAvailability
    {
        public bool IsCommandAvailable(UIApplication a, CategorySet b)
        {
            // Stored on every availability check, which gives other code such as
            // PipePropertyUpdater a UIApplication.
            GlobalInfo.s_UIApplication = a;
            if (null == a.ActiveUIDocument)
            {
                return true;
            }
            return false;
        }
    }

    public class DockableWindowUtils
    {
        public Result Register(UIControlledApplication application)
        {
            ESWMainPage panel = new ESWMainPage();
            _DockableMainPage = panel;

            DockablePaneId id = new DockablePaneId(_Id);
            application.RegisterDockablePane(id, RevitModelingHost.Resources.ResourceMain.DockWindowTitle, panel as IDockablePaneProvider);

            // View activation and dockable frame visibility changes are routed to GlobalInfo
            // handlers from registration on.
            application.ViewActivated += new EventHandler<Autodesk.Revit.UI.Events.ViewActivatedEventArgs>(GlobalInfo.Application_ViewActivated);
            application.DockableFrameVisibilityChanged += new EventHandler<Autodesk.Revit.UI.Events.DockableFrameVisibilityChangedEventArgs>(GlobalInfo.AppDockableFrameVisibilityChanged);

            return Result.Succeeded;
        }

        public static Result ShowDockableWindow(UIApplication uiApp)
        {
            if (null == uiApp)
                return Result.Failed;
            // A failed pane lookup is swallowed and still reports Succeeded; only a null uiApp
            // gives Failed.
            try
            {
                DockablePaneId id = new DockablePaneId(_Id);
                DockablePane pane = uiApp.GetDockablePane(id);
                pane.Show();
            }
            catch (Exception)
            {
            }            
            return Result.Succeeded;
        }

        public static Result HideDockableWindow(UIApplication uiApp)
        {
            if (null == uiApp)
                return Result.Failed;
            try
            {
                DockablePaneId id = new DockablePaneId(_Id);
                DockablePane pane = uiApp.GetDockablePane(id);
                pane.Hide();
            }
            catch (Exception)
            {
            }
            return Result.Succeeded;
        }

        public static bool IsDockableWindowVisible(UIApplication uiApp)
        {
            if (null == uiApp)
                return false;
            // Any failure while looking up the pane is reported as not shown.
            try
            {
                DockablePaneId id = new DockablePaneId(_Id);
                DockablePane pane = uiApp.GetDockablePane(id);
                return pane.IsShown();
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static void EnableOrDisableBrowser(Autodesk.Revit.DB.Document document)
        {
            if (null == document)
                return;
            // The browser is disabled in sketch, edit, group edit and assembly edit modes, in
            // family documents, and in views not enabled for it; otherwise it is enabled.
            if (BrowserUtility.IsInSketchMode(document)
                || BrowserUtility.IsInEditMode(document)
                || BrowserUtility.IsInGroupEditMode(document)
                || BrowserUtility.IsInAssemblyEditMode(document)
                || document.IsFamilyDocument)
            {
                PnIDInterop.DockableMainWindow.DockableMainPage.IsEnabled = false;
                return;
            }
            else
            {
                if (!PnIDInterop.IsViewEnabledForBrowser(document.ActiveView))
                {
                    PnIDInterop.DockableMainWindow.DockableMainPage.IsEnabled = false;
                    return;
                }
                PnIDInterop.DockableMainWindow.DockableMainPage.IsEnabled = true;
            }
        }

        public static readonly Guid _Id = new Guid("{88F34112-FF0A-4F8F-812F-FDA9AACC70D7}");
        private ESWMainPage _DockableMainPage;
        public ESWMainPage DockableMainPage
        {
            get { return _DockableMainPage; }
        }
    }
}
