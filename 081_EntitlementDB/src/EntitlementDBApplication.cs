using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Collaborate.Interface;
using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;

namespace EntitlementDB
{
    /// <summary>
    /// Main entry point to the EntitlementDB service.
    /// </summary>
    public class EntitlementDBApplication : IExternalDBApplication
    {
        /// <summary>
        /// This method is called when the Revit Build Server application shuts down. 
        /// It should be overridden within the application to provide "unstartup" capability and resource
        /// disposal.
        /// </summary>        
        /// <returns>The status of the external application.</returns>
        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {
            // Nothing is registered for teardown, so shutdown has no resources to release and
            // always reports success.
            return ExternalDBApplicationResult.Succeeded;
        }

        /// <summary>
        /// This method is called when the Revit Build Server application starts up.
        /// It should be overridden within the application to provide "startup" capability and resources
        /// allocation.
        /// </summary>      
        /// <returns>The status of the external application.</returns>
        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {
            // Registration happens once at startup, so the server is available to the entitlement
            // service before any model is opened. App is set here because every failure path
            // writes to this application's journal through it.
            EntitlementExternalServiceUtils.RegisterEntitlementExternalServer(new EntitlementExternalServer { App = application });
            return ExternalDBApplicationResult.Succeeded;
        }
    }
}
