/*
 * Answers Revit's entitlement queries by validating the user, then fetching the entitlement flags
 * and testing the requested flag against them. HasWorksharedCloudModelEntitlement and
 * HasCloudModelEntitlement each choose one flag and delegate to HasEntitlement, which blocks on
 * the asynchronous fetch. Failures are written to the Revit journal through App, so App has to be
 * set before any query; EntitlementDBApplication sets it at startup.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Collaborate.Interface;
using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using System;

namespace EntitlementDB
{
    public class EntitlementExternalServer : IEntitlementExternalServer
    {
        internal ControlledApplication App;

        /// <summary>
        /// A fixed identity shared by every instance and returned by GetServerId.
        /// </summary>
        static private System.Guid ServerId = new Guid("C7CDEB6D-93B8-42B0-9FBD-B5F2BAF15BB1");
        static ExternalServiceId ServiceId = Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.EntitlementExternalService;

        public Guid GetServerId()
        {
            return ServerId;
        }

        public ExternalServiceId GetServiceId()
        {
            return ServiceId;
        }

        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        /// <returns>The name of the objects.</returns>
        public string GetName()
        {
            return "EntitlementExternalServer";
        }

        /// <summary>
        /// The description of the object, which could be used for display purpose.
        /// </summary>
        /// <returns>The description of the object.</returns>
        public string GetDescription()
        {
            return "Provides entitlement information for EntitlementExternalService.";
        }

        /// <summary>
        /// Gets the vendor ID which is a recognized abbreviation for the company that provides the external service.
        /// This vendor Id has a maximum of 4 chars.
        /// </summary>
        /// <returns>The vendor ID string.</returns>
        public string GetVendorId()
        {
            return "JALRANIX";
        }
        /// <summary>
        /// Returns true only when user validation passes and the fetched flags share at least one
        /// bit with entitlement; a bitwise AND of zero means the flag is absent, so the result is
        /// false.
        /// </summary>
        bool HasEntitlement(Entitlements entitlement, bool allowThrow)
        {
            try
            {
                if (!EntitlementExternalServiceUtils.ValidateUser())
                {
                    WriteComment("Entitlement Validation: Failed user validation.");
                    return false;
                }
                else
                {
                    // The continuation turns a faulted or canceled fetch into false with a journal
                    // note, so those cases never reach the catch block below.
                    var hasEntitlement = ManagementClientWrapper.GetEntitlementsAsync().ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {
                            WriteComment("Entitlement Validation: Fault when trying to get entitlements.");
                            return false;
                        }
                        else if (t.IsCanceled)
                        {
                            WriteComment("Entitlement Validation: Canceled when trying to get entitlements.");
                            return false;
                        }
                        else
                        {
                            return ((t.Result & entitlement) != 0);
                        }
                    });
                    // Result blocks the calling thread until the continuation finishes, so the
                    // query runs synchronously for the caller.
                    return hasEntitlement.Result;
                }
            }
            catch (Exception exc)
            {
                Exception innerExc = exc;
                // Peels off nested AggregateException wrappers so the journal shows the underlying
                // message and allowThrow rethrows the inner exception.
                while(innerExc is AggregateException)
                    innerExc = innerExc.InnerException;

                WriteComment("Entitlement Validation: Caught Exception: " + innerExc.Message);
                // With allowThrow false, any caught exception is reported as a missing
                // entitlement.
                if (allowThrow)
                    throw innerExc;

                return false;
            }
        }

        public bool HasWorksharedCloudModelEntitlement(bool allowThrow)
        {
            return HasEntitlement(Entitlements.CloudCollaborationBuild, allowThrow);
        }

        public bool HasCloudModelEntitlement(bool allowThrow)
        {
            return HasEntitlement(Entitlements.CloudSynchronizationBuild, allowThrow);
        }

        public void WriteComment(string comment, bool timeStamp = false)
        {
            App.WriteJournalComment(comment, timeStamp);
        }
    }
}
