/*
 * Revit external command and command handlers that let the user pick a project to associate with
 * the active Revit document and then open the dockable modeler window.
 * CanPnIdModelerCommandExecute enables the command only for a modifiable, non-family document
 * outside sketch mode whose active view passes IsViewEnabledForBrowser.
 * invokePnIdProjectSelectionDialog makes sure the user is logged in, can reopen the project
 * already stored in the document, shows the project dialog and, on a choice, rebuilds the
 * per-document modeler context before storing the association. That context is keyed by the
 * document's hash code, and the static dockable window helper is also read by the export commands.
 */
using Autodesk.Revit;
using Autodesk.ProcessPower.ProjectManagerUI;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using System;
using System.Drawing;
using System.Windows.Controls;
using PnIDModeler;
using PnIDModeler.Models;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Events;
using Core = Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using PnIDModeler.ViewModels;
using static PnIDModeler.ClientApp;
using RevitModelingHost.RevitHelpers;

namespace RevitModelingHost
{
    [Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class PnIDInterop : Autodesk.Revit.UI.IExternalCommand
    {
        private static DockableWindowUtils _dockableMainWindow = new DockableWindowUtils();
        public static DockableWindowUtils DockableMainWindow
        {
            get { return _dockableMainWindow; }
        }
        public static void CanPnIdModelerCommandExecute(object obj, Autodesk.Revit.UI.Events.CanExecuteEventArgs avgs)
        {

            Document curDocument = avgs.ActiveDocument;
            // The checks run in order and the first failing one disables the command; ActiveView
            // is read only after the document is known to be non-null.
            if (curDocument == null || curDocument.IsFamilyDocument
                || false == IsViewEnabledForBrowser(avgs.ActiveDocument.ActiveView))
            {
                avgs.CanExecute = false;
                return;
            }
            else
            {
                if (!Autodesk.Revit.UI.BrowserUtility.DocumentAllowChange(curDocument))
                {
                    avgs.CanExecute = false;
                    return;
                }
                else if (Autodesk.Revit.UI.BrowserUtility.IsInSketchMode(curDocument))
                {
                    avgs.CanExecute = false;
                    return;
                }
            }
            avgs.CanExecute = true;
        }


        public static bool IsViewEnabledForBrowser(Autodesk.Revit.DB.View activeView)
        {
            if (activeView == null)
                return false;

            bool enabled = true;
            // Plan, elevation, section, detail, area plan, engineering plan and project browser
            // views are allowed, and all other types start out disabled.
            switch (activeView.ViewType)
            {
                case ViewType.FloorPlan:
                case ViewType.CeilingPlan:
                case ViewType.Elevation:
                case ViewType.Section:
                case ViewType.Detail:
                case ViewType.AreaPlan:
                case ViewType.EngineeringPlan:
                case ViewType.ProjectBrowser:
                    enabled = true;
                    break;
                default:
                    enabled = false;
                    break;
            }

            // 3D views are decided separately: an orthographic 3D view is allowed and a
            // perspective one is not.
            if (activeView.ViewType == ViewType.ThreeD)
            {
                enabled = true;
                View3D view3d = activeView as View3D;
                if (view3d != null && view3d.IsPerspective)
                    enabled = false;
            }

            return enabled;
        }


        public static void PnIdModelerCommandExecute(object obj, Autodesk.Revit.UI.Events.ExecutedEventArgs avgs)
        {
            try
            {
                // The returned Result is discarded here, and any exception is rethrown to the
                // caller.
                invokePnIdProjectSelectionDialog();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static Result invokePnIdProjectSelectionDialog(bool bOpenAssociatedProject = false)
        {
             Autodesk.Revit.AdWebServicesBase hostInstance = Autodesk.Revit.AdWebServicesBase.GetInstance();
             Autodesk.Revit.AdWebServicesBaseUI hostUIInstance = Autodesk.Revit.AdWebServicesBaseUI.GetInstance();
            
            // The entitlement check runs only right after a fresh login; an already valid session
            // skips both.
            if (!hostInstance.IsLoggedIn() || hostInstance.IsLoginExpired())
            {
                if (!hostUIInstance.Login())
                    return Autodesk.Revit.UI.Result.Cancelled;
                if (!HostApp.HasEntitlement())
                {
                    // Without entitlement the modeler switches to page index 2 and redraws it, and
                    // the command ends as cancelled.
                    ModelerViewModel.SetCurrentPageByIndex(2);
                    ModelerViewModel.CurrentPage.InvalidateView();
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
            }

            Document curDocument = GlobalInfo.s_UIApplication.ActiveUIDocument.Document;
            if(curDocument == null)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }

            // isCanceled records that reopening the stored project failed, which changes what the
            // dialog shows below.
            var isCanceled = false;
            // Region and project id are read from data stored in the document; an empty id means
            // no project is associated yet.
            String regionId = PnIDDataStorageUtils.GetAssociatedProjectRegion(curDocument);
            String projectId = PnIDDataStorageUtils.GetAssociatedProjectIdData(curDocument);

            if (bOpenAssociatedProject && !string.IsNullOrEmpty(projectId))
            {
                // An existing context with a selected project means the association is already
                // loaded, so the code goes straight on to the dialog.
                PnIdModelerContext modelContext = PnIdModelerContext.getPnIDModelerContext(curDocument.GetHashCode());
                if (modelContext == null || modelContext.SelectedProject == null)
                {

                    // A stale or empty context is dropped before the stored project is opened
                    // again; a non-null result ends the command as succeeded.
                    PnIdModelerContext.removePnIDModelerContext(curDocument.GetHashCode());
                    
                    // if fail to open associated project successfully, then open project selection dialog.
                    if ((null != GlobalInfo.openAssociatedPnIdProject(curDocument, true)))
                        return Autodesk.Revit.UI.Result.Succeeded;
                    isCanceled = true;
                }
            }

            var projSelDialog = new P360OpenProjectDialog();
            ProjectSelectionViewModel = new P360OpenProjectDialogViewModel();
            if (ProjectSelectionViewModel.CloseAction == null)
                ProjectSelectionViewModel.CloseAction = () => projSelDialog.Close();
            projSelDialog.DataContext = ProjectSelectionViewModel;

            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(projSelDialog);
            // Owning the dialog by Revit's main window keeps it above Revit while it is modal.
            windowInteropHelper.Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

            if (isCanceled)
            {
                if (bOpenAssociatedProject)
                {
                    // Reached only after reopening the stored project failed, so the view model
                    // shows its error page.
                    ProjectSelectionViewModel.ShowErrorMessagePage();
                } else
                {
                    ProjectSelectionViewModel.HasPermissionToAssociatedProject = false;
                }
            }

            // The current context is saved so it can be put back when no new association is made.
            PnIdModelerContext previousContext = PnIdModelerContext.getPnIDModelerContext(curDocument.GetHashCode());
            projSelDialog.ShowDialog();

            if (ProjectSelectionViewModel.DialogResult == true && ProjectSelectionViewModel.SelectedProject != null)
            {
                CloudDocProject proj = ProjectSelectionViewModel.SelectedProject;

                bool hasAssociatedProject = !string.IsNullOrEmpty(projectId);

                if (hasAssociatedProject)
                {
                    // Picking the already associated project with a loaded context only shows the
                    // dockable window again, without rebuilding anything.
                    if (projectId == proj.Id)
                    {
                        if (null != previousContext && null != previousContext.SelectedProject)
                        {
                            DockableWindowUtils.ShowDockableWindow(GlobalInfo.s_UIApplication);
                            return Autodesk.Revit.UI.Result.Succeeded;
                        }
                    }
                    else
                    {
                        // If switching to another project fails, an existing loaded context is
                        // kept; otherwise the stored project is reopened and used as the
                        // selection, and the command ends quietly if that also returns null.
                        if (!HostApp.SwitchPnIDProject(proj.Id, proj.Name))
                        {
                            if (null != previousContext && null != previousContext.SelectedProject)
                                return Autodesk.Revit.UI.Result.Succeeded;

                            proj = P360OpenProjectDialogViewModel.OpenPnIdProject(regionId, projectId);
                            if (null == proj)
                                return Autodesk.Revit.UI.Result.Succeeded;
                        }
                    }
                }

                // The document's context is replaced by a fresh one, so no drawings or selections
                // of the previous project remain in it.
                PnIdModelerContext.removePnIDModelerContext(curDocument.GetHashCode());
                PnIdModelerContext.createPnIDModelerContext(curDocument.GetHashCode());
                PnIdModelerContext modelContext = PnIdModelerContext.getPnIDModelerContext(curDocument.GetHashCode());

                PnIDKey index = PnIDKey.NewProjectIdKey(proj.Id);
                String projectRegion = proj.Region;
                modelContext.SelectedProject = proj;
                // The drawing list is loaded into the cache, using the project's region, only when
                // none is cached for this project key.
                if (null == modelContext.getDrawingInfoList(index))
                {
                    // query drawings
                    modelContext.createDrawingInfoListCache(projectRegion, index);
                }

                try
                {
                    // The last argument is true when the document had no association before this
                    // choice.
                    GlobalInfo.changeAssociatedPnIdProject(curDocument, proj, !hasAssociatedProject);
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                catch (Exception ex)
                {
                }
            }
            // Reached on cancel, with no selection, or when changing the association throws; the
            // saved context is put back under the document's key.
            PnIdModelerContext.setPnIDModelerContext(curDocument.GetHashCode(), previousContext);

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The UI application is stored globally first, because
            // invokePnIdProjectSelectionDialog reads the active document from it.
            GlobalInfo.s_UIApplication = commandData.Application;

            return invokePnIdProjectSelectionDialog();
        }
    }
}
