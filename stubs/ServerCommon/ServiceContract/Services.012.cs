// Stand-in for the operations of the central-model server's IModelService that only the host-side
// client (part 012) calls: model data read/write sessions, saves, model creation, permissions.
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model
{
    public partial interface IModelService
    {
        [OperationContract] List<KeyValuePair<ModelDataResourceInfo, ModelDataResourceMetadata>> BeginReadData(ServiceModelSessionToken sessionToken, ModelVersion localModelVersion, out ModelDataAccessToken dataAccessToken, out bool possibleConflictsExist, bool includeMetadata);
        [OperationContract] ReadDataResponseMessage ReadData(ReadDataRequestMessage request);
        [OperationContract] void EndReadData(ServiceModelSessionToken sessionToken, ModelDataAccessToken dataAccessToken);
        [OperationContract] ModelDataAccessToken BeginWriteData(ServiceModelSessionToken sessionToken, ModelVersion localModelVersion);
        [OperationContract] WriteDataResponseMessage WriteData(WriteDataRequestMessage request);
        [OperationContract] void AbortWriteData(AbortWriteDataRequestMessage request);
        [OperationContract] CommitWriteDataResponseMessage CommitWriteData(CommitWriteDataRequestMessage request);
        [OperationContract] ServerStatisticsResponseMessage GatherServerStatistics(ServerStatisticsRequestMessage request);

        [OperationContract] PermissionsUpdatesResponseMessage RelinquishPermissions(RelinquishPermissionsRequestMessage request);
        [OperationContract] CheckoutAndRelinquishWorksetsResponseMessage CheckoutAndRelinquishWorksets(CheckoutAndRelinquishWorksetsRequestMessage request);
        [OperationContract] GrantDenyRetractEditingRequestsResponseMessage GrantDenyRetractEditingRequests(GrantDenyRetractEditingRequestsRequestMessage request);
        [OperationContract] PermissionsUpdatesResponseMessage readAllPermissionsUpdates_Stream(ReadAllPermissionsUpdatesRequestMessage request);
        [OperationContract] CheckoutElementsResponseMessage checkoutElements(CheckoutElementsRequestMessage request);
        [OperationContract] LockStatus lockPermissions(ServiceModelSessionToken sessionToken, bool readOnly, ModelVersion localModelVersion, out uint lockTally);
        [OperationContract] LockStatus unlockPermissions(ServiceModelSessionToken sessionToken);
        [OperationContract] void CommitPermissions(ServiceModelSessionToken sessionToken);
        [OperationContract] bool readAllUsernames(ServiceModelSessionToken sessionToken, out UserTable userTable);
        [OperationContract] PermissionsStreamResponseMessage readAllElementPermissionsFromStream(PermissionsStreamRequestMessage request);
        [OperationContract] void readAllElementPermissionsIntoTempFile(ServiceModelSessionToken sessionToken, string fileName, bool compressFile, out PermissionsTransactionId latestTransId);
        [OperationContract] bool readAllWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, out List<PermissionRecord> worksetCheckoutRecords);
        [OperationContract] bool readAllEditingRequestRecords(ServiceModelSessionToken sessionToken, out RequestsPack requestsPack);
        [OperationContract] void writeAllElementPermissionsFromTempFile(ServiceModelSessionToken sessionToken, string fileName, bool compressedFile, out PermissionsTransactionId newTransId);
        [OperationContract] PermissionsStreamResponseMessage writeAllElementPermissionsToStream(PermissionsStreamRequestMessage request);
        [OperationContract] void writeWorksetCheckoutRecords_Data(ServiceModelSessionToken sessionToken, byte[] data);
        [OperationContract] void writeWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> worksetCheckoutRecords);
        [OperationContract] void writeUserTable_Data(ServiceModelSessionToken sessionToken, byte[] data);
        [OperationContract] void writeUserTable(ServiceModelSessionToken sessionToken, UserTable userTable);
        [OperationContract] void writeEditingRequestRecords_Data(ServiceModelSessionToken sessionToken, byte[] data);
        [OperationContract] void writeEditingRequestRecords(ServiceModelSessionToken sessionToken, RequestsPack requestsPack);
        [OperationContract] void readElementPermissionsUpdates(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, out List<PermissionRecord> updatedElements, out List<PermissionRecord> deletedElements, out PermissionsTransactionId latestTransId);
        [OperationContract] void writeElementPermissionsUpdates_Data(ServiceModelSessionToken sessionToken, byte[] added, byte[] updated, byte[] erased, out PermissionsTransactionId newTransId);
        [OperationContract] void writeElementPermissionsUpdates(ServiceModelSessionToken sessionToken, List<PermissionRecord> added, List<PermissionRecord> updated, List<PermissionRecord> erased, out PermissionsTransactionId newTransId);
        [OperationContract] void readAllNonElementPermissions(ServiceModelSessionToken sessionToken, out UserTable userTable, out List<PermissionRecord> worksetCheckoutRecords, out RequestsPack requestsPack);
        [OperationContract] void readAllPermissionsUpdates(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, ModelVersion localModelVersion, out PermissionsUpdatesExt permissionUpdates, out PermissionsTransactionId latestTransId);
        [OperationContract] void writeAllNonElementPermissions_Data(ServiceModelSessionToken sessionToken, byte[] userTable, byte[] worksets, byte[] requests);
        [OperationContract] void writeAllNonElementPermissions(ServiceModelSessionToken sessionToken, UserTable userTable, List<PermissionRecord> worksetCheckoutRecords, RequestsPack requestsPack);

        [OperationContract] void DeleteFile(ServiceModelSessionToken sessionToken, string fileToDelete);
        [OperationContract] SynchronousFileUploadResponseMessage SynchronousUpload(SynchronousFileUploadRequestMessage request);
        [OperationContract] bool ListSubFoldersAndModels(ServiceSessionToken sessionToken, string relativeFolderPath, out ArrayList subFolderList, out ArrayList modelList);
        [OperationContract] LatestModelVersionResponseMessage LatestModelVersion(LatestModelVersionRequestMessage request);
        [OperationContract] VersionNumber LatestStreamVersion(ServiceModelSessionToken sessionToken, string streamName);
        [OperationContract] GetSizeResponseMessage GetSize(GetSizeRequestMessage request);
        [OperationContract] ModelIdentity CreateModel(ServiceSessionToken sessionToken, string modelPath, ProductReleaseVersion productReleaseVersion, DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion);
        [OperationContract] bool UpgradeModel(ServiceModelSessionToken sessionToken, ProductReleaseVersion productReleaseVersion, DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion);
        [OperationContract] BeginSaveResponseMessage BeginSave(SaveRequestMessage request);
        [OperationContract] CommitSaveResponseMessage CommitSave(CommitSaveRequestMessage request);
        [OperationContract] bool IsHostNode();
    }
}
