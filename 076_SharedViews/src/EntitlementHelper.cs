/*
 * Turns a one-off license check for the shared views feature into an EntitlementStatus, logging
 * each outcome to the journal.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using System;
using ServiceEntitlement = Autodesk.Revit.ServiceEntitlement;

namespace SharedViews
{
    internal class EntitlementHelper
    {
        private const string featureId = "svc0000086";

        public static EntitlementStatus GetEntitlement()
        {
            Utility.LogJournal("Checking entitlement for shared views.");

            var serviceEntitlement = GetExtensionLicense();
            // kNotValid gives NonEntitledSubscriptionUser and kAvailable gives
            // EntitledSubscriptionUser. kNotEntitled gives MaintenanceUser without a subscription
            // and NonEntitledSubscriptionUser with one. Any other value falls through to
            // OtherError.
            if (serviceEntitlement == ServiceEntitlement.kNotValid)
            {
                Utility.LogJournal("Entitlement Token expired, User has to purchase the license and restart the product.");
                return EntitlementStatus.NonEntitledSubscriptionUser;
            }
            else if (serviceEntitlement == ServiceEntitlement.kAvailable)
            {
                Utility.LogJournal("User is entitled to shared views.");
                return EntitlementStatus.EntitledSubscriptionUser;
            }
            else if (serviceEntitlement == ServiceEntitlement.kNotEntitled)
            {
                Utility.LogJournal("User is NOT entitled to shared views.");
                bool isSubscription = Autodesk.Revit.ApplicationServices.Application.IsOnSubscription();
                if (!isSubscription)
                    return EntitlementStatus.MaintenanceUser;
                else
                    return EntitlementStatus.NonEntitledSubscriptionUser;
            }

            return EntitlementStatus.OtherError;
        }

        private static ServiceEntitlement GetExtensionLicense()
        {
            // The request id is released right after the check, so each GetEntitlement call makes
            // its own request.
            Guid requestid = LicensingUtils.GetProductId("Shared View", "", featureId);
            // The raw integer from CheckExtensionLicense is cast to ServiceEntitlement; any value
            // not matched above ends up as OtherError in GetEntitlement.
            var result = (ServiceEntitlement)LicensingUtils.CheckExtensionLicense(requestid); // check license
            LicensingUtils.ReleaseLicense(requestid);
            return result;
        }
    }
}
