/*
 * Turns exceptions from calls to the storage service into the client's own exception types, and
 * wraps two local-service queries with a retry and that translation. The Handle methods either
 * throw a mapped exception or return false, so callers chain them with && and let each one fall
 * through to the next, ending at a catch-all. The Is methods only classify and never throw.
 * DataStorageLocalClient runs the raw calls in DataStorageLocalClientImplementation through a
 * shared Retry object, then sends any failure through a fixed order of handlers.
 */
namespace DataStorageClient
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.Reflection;
    using System.Management;

    using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Local;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.System;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Authorization;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Exceptions;

    using DataStorageClient.Exceptions;


    /// <summary>
    /// Every Handle method either throws or returns false. A true result never comes back, so the
    /// bool only means "not mine, try the next handler".
    /// </summary>
    public static class DataStorageExceptionHandlerUtility
    {
        /// <summary>
        /// An exception that is already a ServerCommunicationException is rethrown as it is, so it
        /// is not wrapped a second time. Any other exception that IsServiceCommunicationException
        /// accepts is wrapped with an empty message, and everything else returns false.
        /// </summary>
        public static bool HandleServiceCommunicationException(Exception e)
        {
            if (e is ServerCommunicationException)
            {
                throw e;
            } 
            else if (IsServiceCommunicationException(e))
            {
                throw new ServerCommunicationException("", e);
            }
            return false;
        }

        /// <summary>
        /// The order of the checks matters. In WCF, FaultException derives from
        /// CommunicationException, so without the early return for FaultException every typed
        /// service fault would count as a communication failure. Central-server faults are checked
        /// before that return, because they are themselves FaultExceptions.
        /// </summary>
        public static bool IsServiceCommunicationException(Exception e)
        {
            if (IsLocalToCentralCommunicationException(e))
            {
                return true;
            }

            if (e is ProxyGenerationException)
            {
                return true;
            }

            // first handle those that always derived from faults
            if (e is FaultException)
            {
                return false;
            }

            if (e is CommunicationException
                || e is ObjectDisposedException
                || e is TimeoutException
                || e is ServiceActivationException
                || e is UriFormatException
                || e is QuotaExceededException)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A central-server communication fault is recognised by its text. The fault message must
        /// begin with the full type name of CentralServerCommunicationFault, which is read from a
        /// newly made instance. A fault whose message starts any other way, even a typed one, gives
        /// false.
        /// </summary>
        public static bool IsLocalToCentralCommunicationException(Exception e)
        {
            // first handle those that always derived from faults
            if (e is FaultException)
            {
                CentralServerCommunicationFault commFault = new CentralServerCommunicationFault();
                if (e.Message.StartsWith(commFault.GetType().ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This is the catch-all at the end of a handler chain. It always throws and keeps the
        /// original exception as the inner exception, so its bool return is never produced.
        /// </summary>
        public static bool HandleServiceInsideException(Exception e)
        {
            throw new ServerServiceInsideException("", e);
        }
        /// <summary>
        /// Each listed model fault becomes the same ServerDataException, and the specific kind
        /// survives only as the inner exception. ModelMissingFault, ModelCorruptedFault and several
        /// others also have their own handlers further down, so whichever handler a caller runs
        /// first decides the resulting type.
        /// </summary>
        public static bool HandleServiceDataException(Exception e)
        {
            if (e is FaultException<ModelAccessContentionFault>
                || e is FaultException<ModelAccessDeniedFault>
                || e is FaultException<ModelCorruptedFault>
                || e is FaultException<ModelDataAccessTokenExpiredFault>
                || e is FaultException<ModelDataAccessTokenInvalidFault>
                || e is FaultException<ModelFault>
                || e is FaultException<ModelHasNewVersionFault>
                || e is FaultException<ModelIncompatibleOldVersionFault>
                || e is FaultException<ModelIncompatibleOverwrittenFault>
                || e is FaultException<ModelIncompatibleRollbackFault>
                || e is FaultException<ModelIncompatibleSTCWithoutSaveFault>
                || e is FaultException<ModelMissingFault>)
            {
                throw new ServerDataException("", e);
            }
            return false;
        }

        /// <summary>
        /// Each listed permission fault becomes one generic ServerPermissionException. The six
        /// PermissionsIs faults also map to specific types in HandlePermissionsRelatedException, so
        /// running that method first gives the finer-grained exception.
        /// </summary>
        public static bool HandleServicePermissionException(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (!(e is System.ServiceModel.FaultException))
            {
                return false;
            }

            if (e is FaultException<PermissionSourceNotFoundFault>
                || e is FaultException<PermissionSourceCorruptionFault>
                || e is FaultException<PermissionSourceFault>
                || e is FaultException<PermissionsTransactionFault>
                || e is FaultException<PermissionsIsReconstructedFault>
                || e is FaultException<PermissionsIsObsoletedFault>
                || e is FaultException<PermissionsIsUpgradedFault>
                || e is FaultException<PermissionsIsRenewedFault>
                || e is FaultException<PermissionsIsInFutureFormatFault>
                || e is FaultException<PermissionsIsInOlderFormatFault>)
            {
                throw new ServerPermissionException("", e);
            }
            return false;
        }

        /// <summary>
        /// Each admin-lock database fault maps to one ServerAdminLockDBException tagged with its
        /// kind. The plain AdminLockDBFault is tested last and becomes Unknown. Only the message is
        /// copied; the original fault is not attached as an inner exception.
        /// </summary>
        public static bool HandleAdminLockDBException(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (!(e is System.ServiceModel.FaultException))
            {
                return false;
            }

            if (e is FaultException<AdminLockDBMissingFault>)
            {
                throw new ServerAdminLockDBException(e.Message, ServerAdminLockDBException.ExceptionType.Missing);
            }
            else if (e is FaultException<AdminLockDBCorruptedFault>)
            {
                throw new ServerAdminLockDBException(e.Message, ServerAdminLockDBException.ExceptionType.Corrupted);
            }
            else if (e is FaultException<AdminLockDBContentionFault>)
            {
                throw new ServerAdminLockDBException(e.Message, ServerAdminLockDBException.ExceptionType.Contention);
            }
            else if (e is FaultException<AdminLockDBFault>)
            {
                throw new ServerAdminLockDBException(e.Message, ServerAdminLockDBException.ExceptionType.Unknown);
            }
            return false;
        }

        /// <summary>
        /// Only the busy-on-model fault is mapped. Every other exception returns false, with no
        /// check that it is a FaultException first.
        /// </summary>
        public static bool HandleAdminLockBusyException(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (e is FaultException<AdminLockBusyOnModelFault>)
            {
                throw new ServerAdminLockBusyException(e.Message, ServerAdminLockBusyException.ExceptionType.BusyOnModel);
            }
            return false;
        }

        /// <summary>
        /// Reports contention on either the data lock or the permission lock without throwing, and
        /// leaves the response to the caller.
        /// </summary>
        public static bool IsModelLockDBContentionException(Exception e)
        {
            if (e is FaultException<DataLockContentionFault>
                || e is FaultException<PermissionLockContentionFault>)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Data-lock and permission-lock faults of the same kind map to the same ExceptionType, so
        /// the thrown exception does not say which lock failed. Contention, busy and aborted faults
        /// are not matched here; separate Is methods classify them.
        /// </summary>
        public static bool HandleModelLockDBException(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (!(e is System.ServiceModel.FaultException))
            {
                return false;
            }

            if (e is FaultException<DataLockMissingFault>
                || e is FaultException<PermissionLockMissingFault>)
            {
                throw new ServerModelLockDBException(e.Message, ServerModelLockDBException.ExceptionType.Missing);
            }
            else if (e is FaultException<DataLockCorruptedFault>
                || e is FaultException<PermissionLockCorruptedFault>)
            {
                throw new ServerModelLockDBException(e.Message, ServerModelLockDBException.ExceptionType.Corrupted);
            }
            else if (e is FaultException<DataLockFault>
                || e is FaultException<PermissionLockFault>)
            {
                throw new ServerModelLockDBException(e.Message, ServerModelLockDBException.ExceptionType.Unknown);
            }
            return false;
        }
        /// <summary>
        /// Checks both lock families for the busy fault and never throws.
        /// </summary>
        public static bool IsModelLockBusyException(Exception e)
        {
            if (e is FaultException<DataLockBusyFault>
                || e is FaultException<PermissionLockBusyFault>)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This is the non-throwing twin of HandleModelLockAbortedException and matches the same
        /// two fault types.
        /// </summary>
        public static bool IsModelLockAbortedException(Exception e)
        {
            if (e is FaultException<DataLockAbortedFault>
                || e is FaultException<PermissionLockAbortedFault>)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Classification only; IsAcceleratorNode uses it to treat this fault as a plain false
        /// answer.
        /// </summary>
        public static bool IsMissingRoleEnvironmentVariableException(Exception e)
        {
            return (e is FaultException<MissingRoleEnvironmentVariableFault>);
        }

        /// <summary>
        /// This handler matches a missing-model fault and also an already-translated
        /// ServerModelMissingException. Before throwing, it deletes the cached node info for the
        /// model identity. A null token skips that cleanup. The new exception carries neither the
        /// fault's message nor an inner exception.
        /// </summary>
        internal static bool HandleModelMissingException(Exception e, ServiceModelSessionToken modelSessionToken)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (e is FaultException<ModelMissingFault>
                || e is ServerModelMissingException)
            {
                if (modelSessionToken != null)
                {
                    NodeInfoManager.Instance.DeleteNodeInfo(modelSessionToken.ModelIdentity);
                }
                
                throw new ServerModelMissingException();
            }
            return false;
        }

        /// <summary>
        /// The new exception drops the fault's message and inner exception, unlike the generic
        /// ServerDataException mapping.
        /// </summary>
        internal static bool HandleModelCorruptedException(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (e is FaultException<ModelCorruptedFault>)
            {
                throw new ServerModelCorruptedException();
            }
            return false;
        }

        /// <summary>
        /// Maps the unauthorized-resource fault; anything else returns false.
        /// </summary>
        internal static bool HandleAuthorizationException(Exception e)
        {
            if (e is FaultException<UnauthorizedResourceFault>)
            {
                throw new UnauthorizedResourceException();
            }
            return false;
        }

        internal static bool HandleServerLowDiskSpaceException(Exception e)
        {
            if (e is FaultException<ServerLowDiskSpaceFault>)
            {
                throw new ServerLowDiskSpaceException();
            }

            return false;
        }

        internal static bool HandleIncompatibleOverwritten(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (e is FaultException<ModelIncompatibleOverwrittenFault>)
            {
                throw new CentralModelIncompatibleOverwrittenException();
            }
            return false;
        }

        /// <summary>
        /// Unlike IsModelLockAbortedException, this throws. It uses a fixed message and keeps the
        /// original fault as the inner exception.
        /// </summary>
        public static bool HandleModelLockAbortedException(Exception e)
        {
            if (e is FaultException<DataLockAbortedFault>
                || e is FaultException<PermissionLockAbortedFault>)
            {
                throw new ServerModelLockAbortedException("Converted from model lock aborted exception.", e);
            }
            return false;
        }

        /// <summary>
        /// Each of the six permission-state faults maps to its own exception type, keeping the
        /// fault's message and attaching the fault as the inner exception. Other permission faults,
        /// such as PermissionSourceFault, return false here.
        /// </summary>
        internal static bool HandlePermissionsRelatedException(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (!(e is System.ServiceModel.FaultException))
            {
                return false;
            }
            if (e is FaultException<PermissionsIsRenewedFault>)
            {
                throw new ServerPermissionsIsRenewedException(e.Message, e);
            }
            else if (e is FaultException<PermissionsIsObsoletedFault>)
            {
                throw new ServerPermissionsIsObsoletedException(e.Message, e);
            }
            else if (e is FaultException<PermissionsIsUpgradedFault>)
            {
                throw new ServerPermissionsIsUpgradedException(e.Message, e);
            }
            else if (e is FaultException<PermissionsIsReconstructedFault>)
            {
                throw new ServerPermissionsIsReconstructedException(e.Message, e);
            }
            else if (e is FaultException<PermissionsIsInFutureFormatFault>)
            {
                throw new ServerPermissionsIsInFutureFormatException(e.Message, e);
            }
            else if (e is FaultException<PermissionsIsInOlderFormatFault>)
            {
                throw new ServerPermissionsIsInOlderFormatException(e.Message, e);
            }
            return false;
        }

        internal static bool HandleModelIncompatibleOldVersionException(Exception e)
        {
            // this is to ensure the exceptions thrown by Service are all handled.
            if (e is FaultException<ModelIncompatibleOldVersionFault>)
            {
                throw new CentralModelIsOldVersionException();
            }
            return false;
        }
    }

    public static class DataStorageLocalClient
    {
        /// <summary>
        /// The shared Retry is created on first read and reused by every call in this class.
        /// </summary>
        private static Retry m_retryObj = null;
        private static Retry Retry
        {
            get
            {
                if (m_retryObj == null)
                {
                    m_retryObj = new Retry(new GeneralRetryAlgo(1u), false);
                }

                return m_retryObj;
            }

            // Assigning null makes the next read build the default Retry again.
            set
            {
                m_retryObj = value;
            }
        }

        /// <summary>
        /// The handlers run in a fixed order. A skipped command passes through unchanged, then
        /// communication mapping runs, then data mapping. Anything left becomes
        /// ServerServiceInsideException, so this method always ends by throwing.
        /// </summary>
        private static void handleException(Exception e)
        {
            if (e is ServerCommandSkippedException)
            {
                throw e;
            }

            if (!DataStorageExceptionHandlerUtility.HandleServiceCommunicationException(e)
                && !DataStorageExceptionHandlerUtility.HandleServiceDataException(e))
            {
                DataStorageExceptionHandlerUtility.HandleServiceInsideException(e);
            }
        }

        /// <summary>
        /// A TimeoutException or EndpointNotFoundException that reaches this method is read as "not
        /// alive" and gives false. Any other exception goes through handleException and is rethrown
        /// in translated form.
        /// </summary>
        public static bool IsServiceAlive(string targetNode)
        {
            bool res = false;
            try
            {
                res = Retry.FuncWith1Params<bool, string>(DataStorageLocalClientImplementation.IsServiceAlive, targetNode);
            }
            catch (TimeoutException)
            {
            }
            catch (EndpointNotFoundException)
            {
            }
            catch (Exception e)
            {
                handleException(e);
            }
            return res;
        }

        /// <summary>
        /// A missing role environment variable fault and communication failures are swallowed and
        /// give false. Everything else, including model data faults, is wrapped as
        /// ServerServiceInsideException, because this path does not use handleException.
        /// </summary>
        public static bool IsAcceleratorNode(string targetNode)
        {
            bool retVal = false;
            try
            {
                retVal = Retry.FuncWith1Params<bool, string>(DataStorageLocalClientImplementation.IsAcceleratorNode, targetNode);
            }
            catch (Exception e)
            {
                if (!DataStorageExceptionHandlerUtility.IsMissingRoleEnvironmentVariableException(e)
                    && !DataStorageExceptionHandlerUtility.IsServiceCommunicationException(e))
                {
                    DataStorageExceptionHandlerUtility.HandleServiceInsideException(e);
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// These are the raw service calls with no retry or exception translation;
    /// DataStorageLocalClient adds both.
    /// </summary>
    public static class DataStorageLocalClientImplementation
    {
        /// <summary>
        /// A fast proxy is opened for this one call and disposed by the using block as soon as the
        /// answer is read.
        /// </summary>
        public static bool IsServiceAlive(string targetNode)
        {
            bool aliveState = false;
            using (IClientProxy<ILocalService> localServiceProxy = ProxyProvider.Instance.GetFastProxy<ILocalService>(targetNode, false))
            {
                ILocalService localSrv = localServiceProxy.Proxy;
                aliveState = localSrv.IsServiceAlive();
            }
            return aliveState;
        }

        /// <summary>
        /// Asks the node's local service whether it is an accelerator. It uses a buffered proxy
        /// from ProxyProvider rather than the fast proxy that IsServiceAlive uses.
        /// </summary>
        public static bool IsAcceleratorNode(string targetNode)
        {
            bool retVal = false;
            IClientProxy<ILocalService> localServiceProxy =
                ProxyProvider.Instance.GetBufferedProxy<ILocalService>(targetNode);
            ILocalService localSrv = localServiceProxy.Proxy;

            retVal = localSrv.IsAcceleratorNode();
            return retVal;
        }
    }
}
