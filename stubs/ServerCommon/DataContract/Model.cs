// Stand-in for the central-model server's model data contracts (DataContract.Model): model identity,
// location, version and the status values the server answers with.
using System;
using System.Runtime.Serialization;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model
{
    [DataContract(Namespace = Contract.Namespace)]
    public class EpisodeGuid
    {
        public static readonly EpisodeGuid Invalid = new EpisodeGuid(Guid.Empty);

        public EpisodeGuid(Guid guid)
        {
            GUID = guid;
        }

        [DataMember] public Guid GUID { get; set; }

        public override string ToString()
        {
            return GUID.ToString();
        }
    }

    /// <summary>A model's identity; two identities are equal when their GUIDs are.</summary>
    [DataContract(Namespace = Contract.Namespace)]
    public class ModelIdentity
    {
        public static readonly ModelIdentity InvalidModelIdentity = new ModelIdentity(Guid.Empty);
        public static readonly ModelIdentity IdentityForModelsPre2013 = new ModelIdentity(new Guid("00000000-0000-0000-0000-000000002013"));

        public ModelIdentity(Guid guid)
        {
            IdentityGUID = new EpisodeGuid(guid);
        }

        [DataMember] public EpisodeGuid IdentityGUID { get; set; }

        public override bool Equals(object obj)
        {
            ModelIdentity other = obj as ModelIdentity;
            return other != null && other.IdentityGUID != null && IdentityGUID != null && other.IdentityGUID.GUID == IdentityGUID.GUID;
        }

        public override int GetHashCode()
        {
            return IdentityGUID == null ? 0 : IdentityGUID.GUID.GetHashCode();
        }

        public static bool operator ==(ModelIdentity a, ModelIdentity b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(ModelIdentity a, ModelIdentity b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return IdentityGUID == null ? string.Empty : IdentityGUID.ToString();
        }
    }

    public enum ModelLocationType
    {
        Local,
        Server
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ModelLocation
    {
        public ModelLocation(string centralServer, string relativePath, ModelLocationType type)
        {
            CentralServer = centralServer;
            RelativePath = relativePath;
            Type = type;
        }

        [DataMember] public string CentralServer { get; set; }
        [DataMember] public string RelativePath { get; set; }
        [DataMember] public ModelLocationType Type { get; set; }

        public override string ToString()
        {
            return CentralServer + ":" + RelativePath;
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class VersionNumber
    {
        public VersionNumber(int number)
        {
            Number = number;
        }

        [DataMember] public int Number { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ModelHistoryCheckInfo
    {
        public ModelHistoryCheckInfo(EpisodeGuid episode)
        {
            Episode = episode;
        }

        [DataMember] public EpisodeGuid Episode { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class ModelVersion
    {
        public ModelVersion(VersionNumber number, ModelHistoryCheckInfo history)
        {
            Number = number;
            History = history;
        }

        [DataMember] public VersionNumber Number { get; set; }
        [DataMember] public ModelHistoryCheckInfo History { get; set; }
    }

    public enum DataFormatVersion
    {
        VER_ERROR = -1,
        VersionUnknown = 0,
        Current = 1
    }

    public enum ValidationStatus
    {
        Unknown,
        Success,
        AccessFromServerDenied,
        ModelNotExist,
        ModelCorrupted,
        InvalidServerContext
    }
}
