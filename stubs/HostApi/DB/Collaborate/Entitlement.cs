// Stand-in for the host API's entitlement service (Autodesk.Revit.DB.Collaborate.Interface:
// IEntitlementExternalServer, Entitlements, EntitlementExternalServiceUtils, ManagementClientWrapper).
// This is an entitlement check: the management client's stand-in always refuses, so no entitlement is
// ever granted.
using System;
using System.Threading.Tasks;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.DB.Collaborate.Interface
{
    /// <summary>Entitlement bits the management client reports.</summary>
    [Flags]
    public enum Entitlements
    {
        None = 0,
        CloudCollaborationBuild = 1,
        CloudSynchronizationBuild = 2,
        eHasBIM360IntegratePnID = 4,
    }

    public interface IEntitlementExternalServer : IExternalServer
    {
        bool HasWorksharedCloudModelEntitlement(bool allowThrow);
        bool HasCloudModelEntitlement(bool allowThrow);
    }

    public static partial class EntitlementExternalServiceUtils
    {
        /// <summary>Adds the server to the host's entitlement service.</summary>
        public static void RegisterEntitlementExternalServer(IEntitlementExternalServer server)
        {
            ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.EntitlementExternalService).AddServer(server);
        }

        /// <summary>
        /// The user check before asking the management client. Sign-in is a plain stand-in: the user of the
        /// session counts as validated, so the question reaches the management client, which refuses.
        /// </summary>
        public static bool ValidateUser() => true;
    }

    /// <summary>The client of the maker's entitlement management service. Its stand-in always refuses.</summary>
    public static partial class ManagementClientWrapper
    {
        public static Task<Entitlements> GetEntitlementsAsync()
        {
            TaskCompletionSource<Entitlements> refused = new TaskCompletionSource<Entitlements>();
            refused.SetException(new UnauthorizedAccessException("The entitlement management service refuses: no entitlement is granted."));
            return refused.Task;
        }
    }
}
