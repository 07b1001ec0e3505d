// Stand-in for more of the central-model server's fault contracts: the ones the host-side client
// (part 012) maps to its exceptions.
using System.Runtime.Serialization;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model
{
    [DataContract(Namespace = Contract.Namespace)] public class ModelFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelCorruptedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionSourceCorruptionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelHasNewVersionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelIncompatibleOverwrittenFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelIncompatibleRollbackFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelIncompatibleSTCWithoutSaveFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelIncompatibleOldVersionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsKeepOwnershipFailedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionSourceNotFoundFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionSourceFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsTransactionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsIsReconstructedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsIsObsoletedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsIsUpgradedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsIsRenewedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsIsInFutureFormatFault { }
    [DataContract(Namespace = Contract.Namespace)] public class PermissionsIsInOlderFormatFault { }
}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess
{
    [DataContract(Namespace = Contract.Namespace)] public class ModelAccessContentionFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelAccessDeniedFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelDataAccessTokenExpiredFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ModelDataAccessTokenInvalidFault { }
}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.System
{
    [DataContract(Namespace = Contract.Namespace)] public class ServiceFault { }
    [DataContract(Namespace = Contract.Namespace)] public class ServerLowDiskSpaceFault { }
    [DataContract(Namespace = Contract.Namespace)] public class MissingRoleEnvironmentVariableFault { }
}
