// Stand-in for the central-model server's model-access contracts used by the host-side client (part
// 012): read/write sessions on a model's data resources.
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess
{
    /// <summary>The token of one read or write session on a model's data.</summary>
    [DataContract(Namespace = Contract.Namespace)]
    public class ModelDataAccessToken
    {
        [DataMember] public EpisodeGuid TokenGuid { get; set; }

        public override string ToString()
        {
            return TokenGuid == null ? string.Empty : TokenGuid.ToString();
        }
    }
}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model
{
    /// <summary>A model data resource (one data file of a model).</summary>
    [DataContract(Namespace = Contract.Namespace)]
    public class ModelDataResourceId
    {
        [DataMember] public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ModelDataResourceInfo
    {
        [DataMember] public ModelDataResourceId ResourceId { get; set; }
        [DataMember] public VersionNumber Version { get; set; }
        [DataMember] public string ResourceFileName { get; set; }

        public override string ToString()
        {
            return ResourceId == null ? string.Empty : ResourceId.ToString();
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ModelDataResourceMetadata
    {
        [DataMember] public long Size { get; set; }
    }

    public enum ModelDataResourceWriteAction
    {
        Write,
        Delete
    }

    public enum ProductReleaseVersion
    {
        Unknown,
        Current
    }

    public enum PermissionsFormatVersion
    {
        Unknown,
        Current
    }
}
