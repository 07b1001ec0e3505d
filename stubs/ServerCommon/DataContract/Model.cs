// Stand-in for the central-model server's model data contracts (DataContract.Model): model identity,
// location, version and the status values the server answers with.
using System;
using System.Runtime.Serialization;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model
{
    /// <summary>A GUID value; two are equal when their GUIDs are.</summary>
    [DataContract(Namespace = Contract.Namespace)]
    [KnownType(typeof(EpisodeGuid))]
    public class GUIDValue
    {
        public static readonly GUIDValue Invalid = new GUIDValue(Guid.Empty);

        public GUIDValue(Guid guid)
        {
            GUID = guid;
        }

        [DataMember] public Guid GUID { get; set; }

        public override bool Equals(object obj)
        {
            GUIDValue other = obj as GUIDValue;
            return other != null && other.GUID == GUID;
        }

        public override int GetHashCode()
        {
            return GUID.GetHashCode();
        }

        public static bool operator ==(GUIDValue a, GUIDValue b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(GUIDValue a, GUIDValue b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return GUID.ToString();
        }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public class EpisodeGuid : GUIDValue
    {
        public static readonly new EpisodeGuid Invalid = new EpisodeGuid(Guid.Empty);

        public EpisodeGuid(Guid guid) : base(guid)
        {
        }
    }

    /// <summary>A model's identity; two identities are equal when their GUIDs are.</summary>
    [DataContract(Namespace = Contract.Namespace)]
    public class ModelIdentity
    {
        public static readonly ModelIdentity InvalidModelIdentity = new ModelIdentity(Guid.Empty);
        public static readonly ModelIdentity IdentityForModelsPre2013 = new ModelIdentity(new Guid("00000000-0000-0000-0000-000000002013"));

        public ModelIdentity(Guid guid)
            : this(new GUIDValue(guid))
        {
        }

        public ModelIdentity(GUIDValue guid)
        {
            IdentityGUID = guid;
        }

        [DataMember] public GUIDValue IdentityGUID { get; set; }

        public bool isValid()
        {
            return IdentityGUID != null && IdentityGUID.GUID != Guid.Empty;
        }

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
        Server,
        CentralServer,
        CloudServer,
        FullyQualified,
        Standard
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

        public ModelLocation(ModelLocation other)
            : this(other.CentralServer, other.RelativePath, other.Type)
        {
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
        public VersionNumber()
        {
        }

        public VersionNumber(int number)
        {
            Number = number;
        }

        [DataMember] public int Number { get; set; }

        public bool isValid()
        {
            return Number > 0;
        }
    }

    [DataContract(Namespace = Contract.Namespace)] public class ModelMissingFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ArgumentFault { }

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
        Unknown = VersionUnknown,
        Current = 1,
        DefaultDataFormatVersion = Current
    }

    public enum ValidationStatus
    {
        Unknown,
        Invalid,
        OK,
        Success,
        AccessFromServerDenied,
        ModelNotExist,
        ModelCorrupted,
        InvalidServerContext
    }
}
