using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    /// <summary>
    /// Puts this plug-in's dialog in place of the built-in view/sheet set UI.
    /// </summary>
    public class ViewSheetSetUIApp : IExternalApplication
    {
        /// <summary>
        /// Implement this method to implement the external application which should be called when 
        /// Revit shuts down
        /// </summary>
        /// <param name="application">Gives you access to Revit's UIApplication</param>
        /// <returns>Return whether the method has succeeded</returns>
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Implement this method to implement the external application which should be called when 
        /// Revit starts up
        /// </summary>
        /// <param name="application">Gives you access to Revit's UIControlledApplication</param>
        /// <returns>Return whether the method has succeeded</returns>
        public Result OnStartup(UIControlledApplication application)
        {
            // Registration waits until the application has initialized, because the external
            // service registry may not be ready during OnStartup.
            application.ControlledApplication.ApplicationInitialized += ApplicationInitialized;

            return Result.Succeeded;
        }

        private void ApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            SingleServerService extService = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ViewSheetSetUIService) as SingleServerService;
            
            // A service of any other kind, or none at all, is skipped, and the built-in UI stays
            // in place.
            if (extService != null)
            {
                extService.AddServer(new ViewSheetSetUIServer());

                // Make sure our served is the active server.
                extService.SetActiveServer(ViewSheetSetUIServer.ServerId);
            }
        }
    }
}
