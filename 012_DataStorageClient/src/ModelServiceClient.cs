/*
 * Wraps each model storage operation of ModelServiceClientImplementation in calls through one
 * shared Retry object, so reads, writes, commits and permission changes are retried rather than
 * failing on the first error. Each public method picks a wrapper scope: a PatientOperationRetry
 * with a ModelAccessContentionRetryAlgo for operations that can meet central-lock contention, or a
 * HostFailoverRetry with a HostFailoverRetryAlgo keyed on the model identity for data transfer and
 * statistics. The scope is created in a using block, handed mRetry, and disposed once the wrapped
 * call returns or throws. The access tokens returned by BeginReadData and BeginWriteData are what
 * the later read, write, abort, commit and end calls take.
 */
using System;
using System.ServiceModel;

using System.Collections.Generic;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;

using DataStorageServices;

using DataStorageClient.Exceptions;

using DataStorageClient.Result;


namespace DataStorageClient
{
    /// <summary>
    /// Per-instance state is only the Retry and the optional callback wrapper, and both are shared
    /// by every call made on one instance.
    /// </summary>
    public class ModelServiceClient
    {
        /// <summary>
        /// Single Retry instance used by every method and passed to each scope wrapper, so all
        /// retry scopes of one client act on the same object.
        /// </summary>
        private Retry mRetry;
        // Call back object to notify the caller when server is holding the models lock waiting either for an offline user's timeout 
        // or during contention when other clients holds the central lock
        CentralLockedCallBackWrapper mCentralLockedCallBackWrapper;

        // Constructor(s): (Constructs Using Default Retry Policy - Failover + Long Duration Hold Off)
        public ModelServiceClient()
        {
            // No callback wrapper is set here, so mCentralLockedCallBackWrapper stays null and
            // every ModelAccessContentionRetryAlgo built by this instance receives null.
            mRetry = new Retry(new GeneralRetryAlgo(1), true);
        }
        // Constructors for the clients who wish to recieve the callback about the long running operations
        public ModelServiceClient(CentralLockedCallBackWrapper centralLockedCallBackWrapper)
        {
            mCentralLockedCallBackWrapper = centralLockedCallBackWrapper;
            // Same retry policy as the default constructor; the stored callback is the only
            // difference.
            mRetry = new Retry(new GeneralRetryAlgo(1), true);
        }

        // Call using retry logic
        public List<KeyValuePair<ModelDataResourceInfo, ModelDataResourceMetadata>> BeginReadData(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion, out ModelDataAccessToken dataAccessToken, out bool bPossibleConflictsExist)
        {
            

            // Contention scope only, with no HostFailoverRetryAlgo nested in it, unlike
            // BeginWriteData and CommitWriteData; the operation name string and the callback
            // wrapper go to the algo.
            using (PatientOperationRetry patiantOperationRetry = new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(serviceModelSessionToken, "BeginReadData", mCentralLockedCallBackWrapper)))
            {
                Retry.delGenericListSTUiioo<KeyValuePair<ModelDataResourceInfo, ModelDataResourceMetadata>, ServiceModelSessionToken, ModelVersion, ModelDataAccessToken, bool> wrappedDelegate = new Retry.delGenericListSTUiioo<KeyValuePair<ModelDataResourceInfo, ModelDataResourceMetadata>, ServiceModelSessionToken, ModelVersion, ModelDataAccessToken, bool>(ModelServiceClientImplementation.BeginReadData);
                // Both out parameters are routed through the retry helper to the wrapped delegate;
                // dataAccessToken is the token that ReadData and EndReadData take afterwards.
                return mRetry.RetGenericListFourDiffParamIIOO<KeyValuePair<ModelDataResourceInfo, ModelDataResourceMetadata>, ServiceModelSessionToken, ModelVersion, ModelDataAccessToken, bool>(wrappedDelegate, serviceModelSessionToken, localModelVersion, out dataAccessToken, out bPossibleConflictsExist);
            }
            
        }

        public void ReadData(ServiceModelSessionToken serviceModelSessionToken,  ModelDataAccessToken dataAccessToken, ModelDataResourceInfo resourceInfoToRead, string strLocalDataFile)
        {
            // File transfer uses only host failover retry keyed by the session token's
            // ModelIdentity, with no contention handling; WriteData and AbortWriteData follow the
            // same pattern.
            using (HostFailoverRetry HostFailoverRetry = new HostFailoverRetry(mRetry, new HostFailoverRetryAlgo(serviceModelSessionToken.ModelIdentity)))
            {
                mRetry.ActWith4Params<ServiceModelSessionToken, ModelDataAccessToken, ModelDataResourceInfo, string>(ModelServiceClientImplementation.ReadData, serviceModelSessionToken, dataAccessToken, resourceInfoToRead, strLocalDataFile);
            }
        }

        public void EndReadData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken)
        {
            
                // Unlike the other methods, no PatientOperationRetry or HostFailoverRetry scope is
                // wrapped around mRetry for this call.
                mRetry.ActWith2Params<ServiceModelSessionToken, ModelDataAccessToken>(ModelServiceClientImplementation.EndReadData, serviceModelSessionToken, dataAccessToken);
        }

        public ModelDataAccessToken BeginWriteData(ServiceModelSessionToken serviceModelSessionToken, ModelVersion modelVersion)
        {
            
            // This contention algo also gets a HostFailoverRetryAlgo for the model, so starting a
            // write combines lock-contention waiting with host failover; CommitWriteData is built
            // the same way.
            using (PatientOperationRetry patiantOperationRetry = new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(serviceModelSessionToken, "BeginWriteData", new HostFailoverRetryAlgo(serviceModelSessionToken.ModelIdentity), mCentralLockedCallBackWrapper)))
            {
                // The returned ModelDataAccessToken is the token that WriteData, AbortWriteData
                // and CommitWriteData take.
                return mRetry.FuncWith2Params<ModelDataAccessToken, ServiceModelSessionToken, ModelVersion>(ModelServiceClientImplementation.BeginWriteData, serviceModelSessionToken, modelVersion);
            }
        }

        public void WriteData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken,
            ModelDataResourceId ResourceIdToWrite, ModelDataResourceWriteAction modelDataResourceWriteAction, string strLocalDataFile,
            string modelDataResourceFileName)
        {
            using (HostFailoverRetry HostFailoverRetry = new HostFailoverRetry(mRetry, new HostFailoverRetryAlgo(serviceModelSessionToken.ModelIdentity)))
            {
                // All six arguments go to ModelServiceClientImplementation.WriteData in the
                // declared order, with the local file path before the resource file name.
                mRetry.ActWith6Params<ServiceModelSessionToken, ModelDataAccessToken, ModelDataResourceId, ModelDataResourceWriteAction, string, string>(
                ModelServiceClientImplementation.WriteData, serviceModelSessionToken, dataAccessToken, ResourceIdToWrite, modelDataResourceWriteAction, strLocalDataFile, modelDataResourceFileName);
            }
           
        }

        public void AbortWriteData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken)
        {
            using (HostFailoverRetry HostFailoverRetry = new HostFailoverRetry(mRetry, new HostFailoverRetryAlgo(serviceModelSessionToken.ModelIdentity)))
            {
                // Abort uses the same failover-only scope as the transfer calls, not the
                // contention scope used by CommitWriteData.
                mRetry.ActWith2Params<ServiceModelSessionToken, ModelDataAccessToken>(ModelServiceClientImplementation.AbortWriteData, serviceModelSessionToken, dataAccessToken);
            }
        }

        public ModelIdentity CommitWriteData(ServiceModelSessionToken serviceModelSessionToken, ModelDataAccessToken dataAccessToken, ModelVersion localNewModelVersion, string strComment)
        {
            
            // Because the return sits inside the using block, the scope is disposed only after the
            // implementation's ModelIdentity result has been computed.
            using (PatientOperationRetry patiantOperationRetry = new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(serviceModelSessionToken, "CommitWriteData", new HostFailoverRetryAlgo(serviceModelSessionToken.ModelIdentity), mCentralLockedCallBackWrapper)))
            {
                return mRetry.FuncWith4Params<ModelIdentity, ServiceModelSessionToken, ModelDataAccessToken, ModelVersion, string>(ModelServiceClientImplementation.CommitWriteData, serviceModelSessionToken, dataAccessToken, localNewModelVersion, strComment);
            }
        }

        
        // Call using retry logic
        public ServerStatisticsResponseMessage GatherServerStatistics(ServiceModelSessionToken serviceModelSessionToken, bool forceCollection, bool clearLog)
        {
           
            // Statistics gathering uses a HostFailoverRetry scope, so no contention algo or
            // callback wrapper is involved.
            using (HostFailoverRetry patiantOperationRetry = new HostFailoverRetry(mRetry, new HostFailoverRetryAlgo(serviceModelSessionToken.ModelIdentity)))
            {
                Retry.delServerStatisticsResponseMessageSTUiii<ServiceModelSessionToken, bool, bool> wrappedDelegate = new Retry.delServerStatisticsResponseMessageSTUiii<ServiceModelSessionToken, bool, bool>(ModelServiceClientImplementation.GatherServerStatistics);
                return mRetry.RetServerStatisticsResponseMessageParamIII<ServiceModelSessionToken, bool, bool>(wrappedDelegate, serviceModelSessionToken, forceCollection, clearLog);
            }
            
        }

        public PermissionsUpdateData RelinquishPermissions(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion, PermissionsTransactionId basePermTransactionId, RelinquishPermissionsOperationData relinquishPermissionsData)
        {
            
            // The three permission-changing methods share this shape: a contention scope named
            // after the operation, no host failover algo, and a four-argument call carrying the
            // local model version and the base permission transaction id.
            using (PatientOperationRetry patiantOperationRetry = new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(serviceModelSessionToken, "RelinquishPermissions", mCentralLockedCallBackWrapper)))
            {

                return mRetry.FuncWith4Params<PermissionsUpdateData, ServiceModelSessionToken, ModelVersion, PermissionsTransactionId, RelinquishPermissionsOperationData>(ModelServiceClientImplementation.RelinquishPermissions, serviceModelSessionToken, localModelVersion, basePermTransactionId, relinquishPermissionsData);
            }
        }

        public PermissionsWorksetsUpdateData CheckoutAndRelinquishWorksets(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion, PermissionsTransactionId basePermTransactionId, CheckoutAndRelinquishWorksetsData worksetsData)
        {

            using (PatientOperationRetry patiantOperationRetry = new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(serviceModelSessionToken, "CheckoutAndRelinquishWorksets", mCentralLockedCallBackWrapper)))
            {
                return mRetry.FuncWith4Params<PermissionsWorksetsUpdateData, ServiceModelSessionToken, ModelVersion, PermissionsTransactionId, CheckoutAndRelinquishWorksetsData>(ModelServiceClientImplementation.CheckoutAndRelinquishWorksets, serviceModelSessionToken, localModelVersion, basePermTransactionId, worksetsData);
            }
        }

        public PermissionsRequestsUpdateData GrantDenyRetractEditingRequests(ServiceModelSessionToken serviceModelSessionToken, ModelVersion localModelVersion, PermissionsTransactionId basePermTransactionId, EditingRequestsData requestsData)
        {
          
            using (PatientOperationRetry patiantOperationRetry = new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(serviceModelSessionToken, "GrantDenyRetractEditingRequests", mCentralLockedCallBackWrapper)))
            {
                return mRetry.FuncWith4Params<PermissionsRequestsUpdateData, ServiceModelSessionToken, ModelVersion, PermissionsTransactionId, EditingRequestsData>(ModelServiceClientImplementation.GrantDenyRetractEditingRequests, serviceModelSessionToken, localModelVersion, basePermTransactionId, requestsData);
            }
        }


        /// <summary>
        /// Read all the delta data needed to bring the localTransId up to date with the hosttransid
        /// </summary>
        public ReadAllPermissionsUpdatesResult readAllPermissionsUpdates(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, ModelVersion localModelVersion, bool useCacheProxy = true
            , bool noWaitOnContention = false)
        {
            // Starts false; the invalid-id check below or the quota fallback in the catch switches
            // it to true.
            bool useStreamProxy = false;

            // Cannot use cached proxy if localTransId is invalid
            if ((localTransId.PermssionsIdentity.IdentityGUID == GUIDValue.Invalid)
                || localTransId.TransactionId == TransactionId.Invalid)
            {
                // An invalid identity GUID or transaction id forces the stream proxy from the
                // first attempt, so the quota fallback in the catch can no longer apply.
                useStreamProxy = true;
            }

            // The lambda captures useStreamProxy as a variable rather than its value, so setting
            // it in the catch block changes what the second action() call sends.
            Func<ReadAllPermissionsUpdatesResult> action = () =>
            {
                // When noWaitOnContention is true the using statement receives null, which C#
                // accepts without disposing anything, so the call runs through mRetry with no
                // contention scope or callback.
                using (noWaitOnContention ? null :
                     new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(sessionToken, "readAllPermissionsUpdates", mCentralLockedCallBackWrapper)))
                {

                    // useStreamProxy and useCacheProxy go last, in that order; useCacheProxy
                    // defaults to true and is never changed in this method.
                    return mRetry.FuncWith5Params<ReadAllPermissionsUpdatesResult, ServiceModelSessionToken, PermissionsTransactionId, ModelVersion, bool, bool>(ModelServiceClientImplementation.readAllPermissionsUpdates, sessionToken, localTransId, localModelVersion, useStreamProxy, useCacheProxy);
                }
            };


            try
            {
                // First attempt; the using block inside the lambda is disposed before any
                // exception reaches the catch below.
                return action();
            }
            catch (ServerCommunicationException e)
            {
                // Example: a valid localTransId starts with useStreamProxy false; if the call
                // throws a ServerCommunicationException wrapping a QuotaExceededException, the
                // flag becomes true and the whole action, including a fresh contention scope, runs
                // once more.
                if (!useStreamProxy && e.InnerException != null
                    && e.InnerException is QuotaExceededException)
                {
                    useStreamProxy = true;
                    // The second attempt is not wrapped in a try, so any failure from it
                    // propagates to the caller.
                    return action();
                }
                else
                {
                    // Other ServerCommunicationException cases, including a quota error when the
                    // stream proxy was already in use, are rethrown with their stack trace kept.
                    throw;
                }
            }
        }

        //BEGIN added for partial workshare
        public bool checkoutElements(ServiceModelSessionToken serviceModelSessionToken, PermissionsTransactionId basePermTransactionId, List<Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.KingElementSnapshot> toCheckoutElements, bool bPreCheckout, bool bPlaceRequest, ModelVersion localModelVersion, out PermissionsElementCheckoutUpdateData permissionsUpdateData)
        {
            
            // Element checkout uses the same contention-only scope as the other permission
            // operations.
            using (PatientOperationRetry patiantOperationRetry = new PatientOperationRetry(mRetry, new ModelAccessContentionRetryAlgo(serviceModelSessionToken, "checkoutElements", mCentralLockedCallBackWrapper)))
            {
                // The single bool type argument covers both bPreCheckout and bPlaceRequest, and
                // the last type argument is the type of the out result.
                Retry.delBoolSTUVVWXiiiiiio<ServiceModelSessionToken, PermissionsTransactionId,
                                                List<KingElementSnapshot>, 
                                                bool, ModelVersion,PermissionsElementCheckoutUpdateData> 
                wrappedDelegate = new Retry.delBoolSTUVVWXiiiiiio<ServiceModelSessionToken, PermissionsTransactionId, List<KingElementSnapshot>, bool, ModelVersion, PermissionsElementCheckoutUpdateData>(ModelServiceClientImplementation.checkoutElements);
                // Returns the implementation's bool result; permissionsUpdateData is filled
                // through the retry helper's out parameter.
                return mRetry.RetBoolSixDiffParamIIIIIIO<ServiceModelSessionToken, PermissionsTransactionId, List<KingElementSnapshot>, bool, ModelVersion, PermissionsElementCheckoutUpdateData>(wrappedDelegate, serviceModelSessionToken, basePermTransactionId, toCheckoutElements, bPreCheckout, bPlaceRequest, localModelVersion, out permissionsUpdateData);
            }
        }

        //END added for partial workshare
    }
}
