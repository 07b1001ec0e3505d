/*
 * Registers a KeynoteUIServer instance with Revit's built-in external resource UI service at
 * application startup; shutdown does no cleanup.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.ExternalService;
using KeynoteUIServer;

namespace KeynoteUIServer
{
    public class ServerApp : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            //get the Service.
            ExternalService externalResService =
                ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalResourceUIService);
            // If the service is unavailable, startup still reports success, so the add-in loads
            // without registering its server.
            if (null == externalResService)
                return Result.Succeeded;

            // add the new server.
            IExternalResourceUIServer resourceServer = new KeynoteUIServer();
            externalResService.AddServer(resourceServer);

            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
