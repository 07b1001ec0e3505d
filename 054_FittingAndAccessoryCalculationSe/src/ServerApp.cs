/*
 * Registers pressure-drop servers with Revit's built-in duct and pipe fitting services when the
 * database application starts, and provides a near-zero test for the servers. OnStartup adds the
 * duct servers first, then the pipe servers. Each registration step looks up its service in the
 * registry and does nothing if that service is not a MultiServerService. Each pipe server's
 * Calculate fills in the loss coefficients when the Calculation flag is set.
 */
using System;
using System.Security.Policy;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Mechanical;

namespace FittingAndAccessoryCalculationServers
{
    public class FittingAndAccessoryCalculationUtils
    {
        public static bool AlmostZero(double val)
        {
            // double.Epsilon is the smallest positive double, so only 0.0 and -0.0 pass; a
            // velocity pressure of 1e-300 still counts as non-zero and is used as a divisor.
            return Math.Abs(val) < double.Epsilon;
        }
    }

    /// <summary>
    /// Implements the Autodesk revit IExternalDBApplication interface. 
    /// Called when the addin is first started, and when Revit is closing down
    /// </summary>
    public class ServerApp : IExternalDBApplication
    {
        /// <summary>
        /// Startup reports success even when either service is missing and no servers were added.
        /// </summary>
        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {
            // External Services Initialization (adding externalServices)
            AddDuctFittingAndAccessoryPressureDropServers();
            AddPipeFittingAndAccessoryPressureDropServers();
            return ExternalDBApplicationResult.Succeeded;
        }

        private void AddDuctFittingAndAccessoryPressureDropServers()
        {
            // The as-cast yields null for a service of any other kind, so the duct servers are
            // simply skipped rather than raising an error.
            MultiServerService service1 = ExternalServiceRegistry.GetService(BuiltInExternalServices.DuctFittingAndAccessoryPressureDropService) as MultiServerService;
            if (service1 == null)
                return;

            Duct.NotDefinedPressureDropServer Src1 = new Duct.NotDefinedPressureDropServer();
            if (Src1 != null)
                service1.AddServer(Src1);

            Duct.AshraeTableDuctPressureDropServer Src2 = new Duct.AshraeTableDuctPressureDropServer();
            if (Src2 != null)
                service1.AddServer(Src2);

            Duct.SpecificCoefficientPressureDropServer Src3 = new Duct.SpecificCoefficientPressureDropServer();
            if (Src3 != null)
                service1.AddServer(Src3);

            Duct.SpecificLossPressureDropServer Src4 = new Duct.SpecificLossPressureDropServer();
            if (Src4 != null)
                service1.AddServer(Src4);
        }

        private void AddPipeFittingAndAccessoryPressureDropServers()
        {
            // The pipe group follows the same rule; skipping it has no effect on the duct servers
            // already added.
            MultiServerService service1 = ExternalServiceRegistry.GetService(BuiltInExternalServices.PipeFittingAndAccessoryPressureDropService) as MultiServerService;
            if (service1 == null)
                return;

            // This server sets every coefficient to 0.0, so fittings using it add no pressure
            // drop.
            Pipe.NotDefinedPressureDropServer Src1 = new Pipe.NotDefinedPressureDropServer();
            if (Src1 != null)
                service1.AddServer(Src1);

            Pipe.KFactorTablePipePressureDropServer Src2 = new Pipe.KFactorTablePipePressureDropServer();
            if (Src2 != null)
                service1.AddServer(Src2);

            Pipe.SpecificCoefficientPressureDropServer Src3 = new Pipe.SpecificCoefficientPressureDropServer();
            if (Src3 != null)
                service1.AddServer(Src3);

            Pipe.SpecificLossPressureDropServer Src4 = new Pipe.SpecificLossPressureDropServer();
            if (Src4 != null)
                service1.AddServer(Src4);
        }

        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {
            return ExternalDBApplicationResult.Succeeded;
        }
    }
}
