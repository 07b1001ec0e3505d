// Stand-in for the central-model server's service contracts: IModelService (models, data files, locks)
// and ILocalService (a node's own service). Only the operations the clients call.
using System.Collections;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.Social.Services.Files.ServiceContracts.Client.Internals;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model
{
    [ServiceContract(Namespace = Contract.Namespace)]
    public partial interface IModelService
    {
        [OperationContract]
        [FaultContract(typeof(ModelMissingFault))]
        FileDownloadMessageStream DownloadFile(FileDownloadRequestMessage request);

        [OperationContract]
        [FaultContract(typeof(ModelMissingFault))]
        ValidationStatus GetListOfModelDataFilesWithoutLocking(ServiceModelSessionToken sessionToken, out ArrayList modelDataFiles);

        [OperationContract(Name = "ModelExists")]
        bool ModelExists(ServiceModelSessionToken sessionToken);

        [OperationContract(Name = "ModelExistsAtPath")]
        bool ModelExists(ServiceSessionToken sessionToken, string modelPath);

        [OperationContract]
        [FaultContract(typeof(ArgumentFault))]
        bool FolderExists(ServiceSessionToken sessionToken, string folderPath);

        [OperationContract]
        bool IsValidServerModelPath(ServiceSessionToken sessionToken, string modelPath);

        [OperationContract]
        [FaultContract(typeof(ModelMissingFault))]
        ModelIdentity IdentifyModel(ServiceSessionToken sessionToken, string modelPath, bool usedForAccess);

        [OperationContract]
        [FaultContract(typeof(ModelMissingFault))]
        string LocateModel(ServiceModelSessionToken sessionToken);

        [OperationContract]
        [FaultContract(typeof(ModelMissingFault))]
        LockStatus LockData(ServiceModelSessionToken sessionToken, uint lockOptions, bool ignoreReservedTeamMemberModelPathConflict, ModelVersion localModelVersion, out EpisodeGuid creationDate);

        [OperationContract]
        [FaultContract(typeof(ModelMissingFault))]
        LockStatus UnlockData(ServiceModelSessionToken sessionToken);

        [OperationContract]
        bool IsDataLocked(ServiceModelSessionToken sessionToken);

        [OperationContract]
        IsModelLockedByAdminResponseMessage IsModelLockedByAdmin(IsModelLockedByAdminRequestMessage request);

        [OperationContract]
        bool IsServiceAlive(ServiceSessionToken sessionToken);

        [OperationContract]
        int GetMaxModelPathLength(ServiceSessionToken sessionToken);

        [OperationContract]
        [FaultContract(typeof(ModelMissingFault))]
        DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken);
    }
}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local
{
    [ServiceContract(Namespace = Contract.Namespace)]
    public interface ILocalService
    {
        [OperationContract]
        bool IsServiceAlive();

        [OperationContract]
        bool IsAcceleratorNode();
    }
}
