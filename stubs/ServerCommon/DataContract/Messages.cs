// Stand-in for the central-model server's request/response messages (DataContract.Message).
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message
{
    [DataContract(Namespace = Contract.Namespace)]
    public class FileDownloadRequestMessage
    {
        public FileDownloadRequestMessage(ServiceSessionToken sessionToken, EpisodeGuid creationDate, string sourceFile)
        {
            SessionToken = sessionToken;
            CreationDate = creationDate;
            SourceFile = sourceFile;
        }

        [DataMember] public ServiceSessionToken SessionToken { get; set; }
        [DataMember] public EpisodeGuid CreationDate { get; set; }
        [DataMember] public string SourceFile { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class IsModelLockedByAdminRequestMessage
    {
        [DataMember] public ServiceModelSessionToken SessionToken { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class IsModelLockedByAdminResponseMessage
    {
        [DataMember] public bool bModelLockedByAdmin { get; set; }
        [DataMember] public bool bLockedForReadOnly { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class LatestModelVersionResponseMessage
    {
        [DataMember] public VersionNumber Version { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class GetSizeResponseMessage
    {
        [DataMember] public ulong size { get; set; }
    }
}
