/*
 * Refreshes the P&ID modeler's welcome/message page after login, running through the external
 * event manager so that Execute receives a Revit UIApplication.
 */
using Autodesk.Revit.UI;
using RevitModelingHost.RevitHelpers;
using System;

namespace RevitModelingHost
{
    class RefreshBrowserOnLoginEventHandler : IExternalEventWorker
    {
        
        public static void raiseNewEvent()
        {
            RefreshBrowserOnLoginEventHandler handler = new RefreshBrowserOnLoginEventHandler();
            PnIDExternalEventHandlerManager.Instance.RaiseEvent(handler);
        }
        

        public async void Execute(UIApplication app)
        {
            if (app == null)
                return;

            string prjId = PnIDDataStorageUtils.GetAssociatedProjectIdData(app.ActiveUIDocument?.Document);

            // Skips the refresh when the active document has no associated project id and the
            // dockable window is hidden.
            if (string.IsNullOrEmpty(prjId) && !DockableWindowUtils.IsDockableWindowVisible(GlobalInfo.s_UIApplication))
                return;

            if (PnIDModeler.ClientApp.ModelerViewModel != null && PnIDModeler.ClientApp.ModelerViewModel.CurrentPage is PnIDModeler.ViewModels.WelcomeOrMessageViewModel)
            {
                // The entitlement check runs off the calling thread and its result is discarded;
                // awaiting it makes InvalidateView run only after the check finishes.
                await System.Threading.Tasks.Task.Run(() => 
                {
                    var ret = PnIDModeler.ClientApp.HostApp.HasEntitlement();
                    return ret;
                });
                PnIDModeler.ClientApp.ModelerViewModel.CurrentPage.InvalidateView();
            }

        }

        public string GetName()
        {
            return "RefreshBrowserOnLoginEventHandler";
        }

    }
}
