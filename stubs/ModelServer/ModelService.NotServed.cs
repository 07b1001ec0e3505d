// Part of the replacement for the central-model server: the IModelService operations of the host-side
// client's model data sessions, saves and permissions. The replacement does not serve them: each
// answers with a fault saying so.
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;

namespace ModelServer
{
    public partial class ModelService
    {
        private static FaultException NotServed(string operation)
        {
            return new FaultException(operation + " is not served by the replacement model server.");
        }

        public List<KeyValuePair<ModelDataResourceInfo, ModelDataResourceMetadata>> BeginReadData(ServiceModelSessionToken sessionToken, ModelVersion localModelVersion, out ModelDataAccessToken dataAccessToken, out bool possibleConflictsExist, bool includeMetadata)
        {
            throw NotServed("BeginReadData");
        }

        public ReadDataResponseMessage ReadData(ReadDataRequestMessage request)
        {
            throw NotServed("ReadData");
        }

        public void EndReadData(ServiceModelSessionToken sessionToken, ModelDataAccessToken dataAccessToken)
        {
            throw NotServed("EndReadData");
        }

        public ModelDataAccessToken BeginWriteData(ServiceModelSessionToken sessionToken, ModelVersion localModelVersion)
        {
            throw NotServed("BeginWriteData");
        }

        public WriteDataResponseMessage WriteData(WriteDataRequestMessage request)
        {
            throw NotServed("WriteData");
        }

        public void AbortWriteData(AbortWriteDataRequestMessage request)
        {
            throw NotServed("AbortWriteData");
        }

        public CommitWriteDataResponseMessage CommitWriteData(CommitWriteDataRequestMessage request)
        {
            throw NotServed("CommitWriteData");
        }

        public ServerStatisticsResponseMessage GatherServerStatistics(ServerStatisticsRequestMessage request)
        {
            throw NotServed("GatherServerStatistics");
        }

        public PermissionsUpdatesResponseMessage RelinquishPermissions(RelinquishPermissionsRequestMessage request)
        {
            throw NotServed("RelinquishPermissions");
        }

        public CheckoutAndRelinquishWorksetsResponseMessage CheckoutAndRelinquishWorksets(CheckoutAndRelinquishWorksetsRequestMessage request)
        {
            throw NotServed("CheckoutAndRelinquishWorksets");
        }

        public GrantDenyRetractEditingRequestsResponseMessage GrantDenyRetractEditingRequests(GrantDenyRetractEditingRequestsRequestMessage request)
        {
            throw NotServed("GrantDenyRetractEditingRequests");
        }

        public PermissionsUpdatesResponseMessage readAllPermissionsUpdates_Stream(ReadAllPermissionsUpdatesRequestMessage request)
        {
            throw NotServed("readAllPermissionsUpdates_Stream");
        }

        public CheckoutElementsResponseMessage checkoutElements(CheckoutElementsRequestMessage request)
        {
            throw NotServed("checkoutElements");
        }

        public LockStatus lockPermissions(ServiceModelSessionToken sessionToken, bool readOnly, ModelVersion localModelVersion, out uint lockTally)
        {
            throw NotServed("lockPermissions");
        }

        public LockStatus unlockPermissions(ServiceModelSessionToken sessionToken)
        {
            throw NotServed("unlockPermissions");
        }

        public void CommitPermissions(ServiceModelSessionToken sessionToken)
        {
            throw NotServed("CommitPermissions");
        }

        public bool readAllUsernames(ServiceModelSessionToken sessionToken, out UserTable userTable)
        {
            throw NotServed("readAllUsernames");
        }

        public PermissionsStreamResponseMessage readAllElementPermissionsFromStream(PermissionsStreamRequestMessage request)
        {
            throw NotServed("readAllElementPermissionsFromStream");
        }

        public void readAllElementPermissionsIntoTempFile(ServiceModelSessionToken sessionToken, string fileName, bool compressFile, out PermissionsTransactionId latestTransId)
        {
            throw NotServed("readAllElementPermissionsIntoTempFile");
        }

        public bool readAllWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, out List<PermissionRecord> worksetCheckoutRecords)
        {
            throw NotServed("readAllWorksetCheckoutRecords");
        }

        public bool readAllEditingRequestRecords(ServiceModelSessionToken sessionToken, out RequestsPack requestsPack)
        {
            throw NotServed("readAllEditingRequestRecords");
        }

        public void writeAllElementPermissionsFromTempFile(ServiceModelSessionToken sessionToken, string fileName, bool compressedFile, out PermissionsTransactionId newTransId)
        {
            throw NotServed("writeAllElementPermissionsFromTempFile");
        }

        public PermissionsStreamResponseMessage writeAllElementPermissionsToStream(PermissionsStreamRequestMessage request)
        {
            throw NotServed("writeAllElementPermissionsToStream");
        }

        public void writeWorksetCheckoutRecords_Data(ServiceModelSessionToken sessionToken, byte[] data)
        {
            throw NotServed("writeWorksetCheckoutRecords_Data");
        }

        public void writeWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> worksetCheckoutRecords)
        {
            throw NotServed("writeWorksetCheckoutRecords");
        }

        public void writeUserTable_Data(ServiceModelSessionToken sessionToken, byte[] data)
        {
            throw NotServed("writeUserTable_Data");
        }

        public void writeUserTable(ServiceModelSessionToken sessionToken, UserTable userTable)
        {
            throw NotServed("writeUserTable");
        }

        public void writeEditingRequestRecords_Data(ServiceModelSessionToken sessionToken, byte[] data)
        {
            throw NotServed("writeEditingRequestRecords_Data");
        }

        public void writeEditingRequestRecords(ServiceModelSessionToken sessionToken, RequestsPack requestsPack)
        {
            throw NotServed("writeEditingRequestRecords");
        }

        public void readElementPermissionsUpdates(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, out List<PermissionRecord> updatedElements, out List<PermissionRecord> deletedElements, out PermissionsTransactionId latestTransId)
        {
            throw NotServed("readElementPermissionsUpdates");
        }

        public void writeElementPermissionsUpdates_Data(ServiceModelSessionToken sessionToken, byte[] added, byte[] updated, byte[] erased, out PermissionsTransactionId newTransId)
        {
            throw NotServed("writeElementPermissionsUpdates_Data");
        }

        public void writeElementPermissionsUpdates(ServiceModelSessionToken sessionToken, List<PermissionRecord> added, List<PermissionRecord> updated, List<PermissionRecord> erased, out PermissionsTransactionId newTransId)
        {
            throw NotServed("writeElementPermissionsUpdates");
        }

        public void readAllNonElementPermissions(ServiceModelSessionToken sessionToken, out UserTable userTable, out List<PermissionRecord> worksetCheckoutRecords, out RequestsPack requestsPack)
        {
            throw NotServed("readAllNonElementPermissions");
        }

        public void readAllPermissionsUpdates(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, ModelVersion localModelVersion, out PermissionsUpdatesExt permissionUpdates, out PermissionsTransactionId latestTransId)
        {
            throw NotServed("readAllPermissionsUpdates");
        }

        public void writeAllNonElementPermissions_Data(ServiceModelSessionToken sessionToken, byte[] userTable, byte[] worksets, byte[] requests)
        {
            throw NotServed("writeAllNonElementPermissions_Data");
        }

        public void writeAllNonElementPermissions(ServiceModelSessionToken sessionToken, UserTable userTable, List<PermissionRecord> worksetCheckoutRecords, RequestsPack requestsPack)
        {
            throw NotServed("writeAllNonElementPermissions");
        }

        public void DeleteFile(ServiceModelSessionToken sessionToken, string fileToDelete)
        {
            throw NotServed("DeleteFile");
        }

        public SynchronousFileUploadResponseMessage SynchronousUpload(SynchronousFileUploadRequestMessage request)
        {
            throw NotServed("SynchronousUpload");
        }

        public LatestModelVersionResponseMessage LatestModelVersion(LatestModelVersionRequestMessage request)
        {
            throw NotServed("LatestModelVersion");
        }

        public VersionNumber LatestStreamVersion(ServiceModelSessionToken sessionToken, string streamName)
        {
            throw NotServed("LatestStreamVersion");
        }

        public GetSizeResponseMessage GetSize(GetSizeRequestMessage request)
        {
            throw NotServed("GetSize");
        }

        public ModelIdentity CreateModel(ServiceSessionToken sessionToken, string modelPath, ProductReleaseVersion productReleaseVersion, DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion)
        {
            throw NotServed("CreateModel");
        }

        public bool UpgradeModel(ServiceModelSessionToken sessionToken, ProductReleaseVersion productReleaseVersion, DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion)
        {
            throw NotServed("UpgradeModel");
        }

        public BeginSaveResponseMessage BeginSave(SaveRequestMessage request)
        {
            throw NotServed("BeginSave");
        }

        public CommitSaveResponseMessage CommitSave(CommitSaveRequestMessage request)
        {
            throw NotServed("CommitSave");
        }
    }
}
