/*
 * Registers the add-in's parts at Revit startup: an updater that shows queued surface warnings
 * when a TopographyLink is added or changed, the failure ids, and the ADPWorker context. Server
 * registration waits for ApplicationInitialized. At that point OnApplicationInitialized adds a
 * SiteServer to the site insert service and makes it active.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.Exceptions;
using SiteLinker.ADP;
using System;

namespace SiteLinker
{
    public class SiteServerApp : IExternalDBApplication
    {
        public ExternalDBApplicationResult OnStartup(Autodesk.Revit.ApplicationServices.ControlledApplication application)
        {
            application.ApplicationInitialized += new EventHandler<Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs>(OnApplicationInitialized);

            SiteWarnUpdater siteWarnUpdater = new SiteWarnUpdater(application.ActiveAddInId);
            Autodesk.Revit.DB.UpdaterRegistry.RegisterUpdater(siteWarnUpdater);
            ElementFilter filter = new ElementClassFilter(typeof(TopographyLink));
            // Two triggers share one filter, for element addition and for any change, so the
            // updater runs both when a link is created and when it is later edited.
            Autodesk.Revit.DB.UpdaterRegistry.AddTrigger(siteWarnUpdater.GetUpdaterId(), filter, Element.GetChangeTypeElementAddition());
            Autodesk.Revit.DB.UpdaterRegistry.AddTrigger(siteWarnUpdater.GetUpdaterId(), filter, Element.GetChangeTypeAny());

            // Register Failure IDs
            ErrorMessage.RegisterFailureIds();

            ADPWorker.SetAddinId(application.ActiveAddInId);
            ADPWorker.SetControlledApplication(application);
            return ExternalDBApplicationResult.Succeeded;
        }
        public ExternalDBApplicationResult OnShutdown(Autodesk.Revit.ApplicationServices.ControlledApplication application)
        {
            return ExternalDBApplicationResult.Succeeded;
        }

        /// <summary>
        /// Throws when the service can't be found or isn't a single-server service; otherwise the
        /// new server is added and made active.
        /// </summary>
        void OnApplicationInitialized(object sender, EventArgs eventArgs)
        {
            SingleServerService svc = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.SiteInsertService) as SingleServerService;

            if (null != svc)
            {
                SiteServer server = new SiteServer();
                svc.AddServer(server);
                svc.SetActiveServer(server.GetServerId());

                return;
            }
            throw new Autodesk.Revit.Exceptions.InvalidOperationException("Failed to get Site Insert service.");
        }
            
    }
}
