// Stand-in for the central-model server's fault contracts (the details of its typed SOAP faults).
using System.Runtime.Serialization;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract
{
    /// <summary>The XML namespace of every stand-in contract.</summary>
    public static class Contract
    {
        public const string Namespace = "urn:model-server";
    }

}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Local
{
    [DataContract(Namespace = Contract.Namespace)] public class CentralServerCommunicationFault { }
}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Authorization
{
    [DataContract(Namespace = Contract.Namespace)] public class UnauthorizedResourceFault { }
}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks
{
    public enum LockStatus
    {
        InternalServerError,
        Success,
        SuccessWithUpdateAvailableInServer,
        CommunicationFailed,
        Contention,
        Unlocked,
        LockStatusStale,
        LockStatusFailed,
        Error,
        Preempted
    }

    [DataContract(Namespace = Contract.Namespace)] public class AdminLockDBFault { }
    [DataContract(Namespace = Contract.Namespace)] public class AdminLockDBMissingFault { }
    [DataContract(Namespace = Contract.Namespace)] public class AdminLockDBCorruptedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class AdminLockDBContentionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class AdminLockBusyOnModelFault { }
    [DataContract(Namespace = Contract.Namespace)] public class DataLockFault { }
    [DataContract(Namespace = Contract.Namespace)] public class DataLockMissingFault { }
    [DataContract(Namespace = Contract.Namespace)] public class DataLockCorruptedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class DataLockContentionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class DataLockBusyFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionLockFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionLockMissingFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionLockCorruptedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionLockContentionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionLockBusyFault { }
    [DataContract(Namespace = Contract.Namespace)] public class DataLockAbortedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionLockAbortedFault { }
}
