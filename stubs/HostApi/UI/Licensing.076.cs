// Stand-in for the host's extension licence check (Autodesk.Revit.UI.LicensingUtils.CheckExtensionLicense; the
// subscription check Application.IsOnSubscription is in ContentDelivery.047.cs). The checks stay in force: no
// extension is licensed here and no user is on subscription; every check refuses.
namespace Autodesk.Revit.UI
{
    public static partial class LicensingUtils
    {
        /// <summary>The entitlement answer for an extension: always 7, "not entitled".</summary>
        public static int CheckExtensionLicense(System.Guid productId) => 7;
    }
}
