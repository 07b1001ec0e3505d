// Stand-in for the host's extension licence and subscription checks (Autodesk.Revit.UI.LicensingUtils
// .CheckExtensionLicense, Autodesk.Revit.ApplicationServices.Application.IsOnSubscription). The checks stay
// in force: no extension is licensed here and no user is on subscription; every check refuses.
namespace Autodesk.Revit.UI
{
    public static partial class LicensingUtils
    {
        /// <summary>The entitlement answer for an extension: always 7, "not entitled".</summary>
        public static int CheckExtensionLicense(System.Guid productId) => 7;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>Always false: no user is on subscription here.</summary>
        public static bool IsOnSubscription() => false;
    }
}
