/*
 * Revit add-in entry point. At startup it gives ADPWorker the add-in id and the controlled
 * application, then defers server registration until ApplicationInitialized. At that point it
 * looks up the SiteLinkerUI external service and adds a SiteLinkerUIServer to it. Shutdown does no
 * work.
 */
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
using SiteLinker.ADP;

namespace SiteLinkerUI
{
    public class SiteLinkerUIApp : IExternalApplication
    {
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            ADPWorker.SetAddinId(application.ActiveAddInId);
            ADPWorker.SetControlledApplication(application.ControlledApplication);

            // register server at ApplicationInitialized event to make sure the service is available
            application.ControlledApplication.ApplicationInitialized += OnApplicationInitialized;

            return Result.Succeeded;
        }

        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            var service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.SiteLinkerUIService);
            // If the service cannot be found, no server is added and the link dialog is never
            // offered through this add-in.
            if (service != null)
            {
                // register server
                var server = new SiteLinkerUIServer();
                service?.AddServer(server);
            }
        }
    }
}
