using System;
using System.Collections;
using System.IO;
using System.ServiceModel;
using System.Security.Principal;
using Autodesk.RevitServer.Enterprise.Common.ClientHost;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ErrorReporting;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Authorization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Local;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Exceptions;
using Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions;
using Autodesk.Social.BaseEntities.Patterns;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    /// <summary>
    /// Has methods that invoke wcf web service calls.
    /// </summary>
    public static class DataStorageDataClientImplementation
    {
        /// <summary>
        /// Download a file and store it at a specified location.
        /// </summary>
        /// <param name="token">Session token</param>
        /// <param name="sourceFile">Identity of API-root-relative file.</param>
        /// <param name="targetFile">Target file where downloaded file will be stored.</param>
        /// <param name="acceleratorNode">Address of Accelerator</param>
        /// <param name="hostNode">Address of host node</param>
        /// <param name="creationDate">The guid specifying creationDate of the file to be downloaded</param>
        /// <returns>True</returns>
        public static bool DownloadFile(ServiceSessionToken token, string sourceFile, string targetFile, string acceleratorNode, string hostNode, EpisodeGuid creationDate)
        {
            // Stays false only if an exception is thrown, in which case it is never returned; a
            // completed download always yields true.
            bool bReturnValue = false;

            try
            {
                IClientProxy<IModelService> instance;

                // The relay is bypassed in failover, when no accelerator is given, or when the
                // accelerator is the host itself (case-insensitive match under the current
                // culture). Since the whitespace test comes first, Equals is never called on a
                // null accelerator.
                if ((ServerInfo.ConnectionState == ServerInfo.ConnectionStateEnum.Failover) ||
                            (string.IsNullOrWhiteSpace(acceleratorNode)) ||
                            (acceleratorNode.Equals(hostNode, StringComparison.CurrentCultureIgnoreCase)))
                {
                    // A streamed proxy is used here rather than a buffered one because the file
                    // content arrives as a stream.
                    instance = GetStreamedProxy(hostNode);
                }
                else
                {
                    // Routes the call through the accelerator's local service to reach the model
                    // service on the host.
                    instance = GetRoutedProxy(acceleratorNode, hostNode);
                }

                IModelService proxy = instance.Proxy;
                // The proxy is passed by ref, but performDownload never reassigns it.
                bReturnValue = performDownload(ref proxy, token, sourceFile, targetFile, creationDate);
                return bReturnValue;
            }
            catch (Exception e)
            {
                DataStorageClientUtils.LogMessage(e.Message);
                throw;
            }
        }

        private static bool performDownload(ref IModelService proxy, ServiceSessionToken sessionToken, string sourceFile, string targetFile, EpisodeGuid creationDate)
        {
            // Disposing the download message closes the response stream even if the copy throws
            // part way through.
            using (Autodesk.Social.Services.Files.ServiceContracts.Client.Internals.FileDownloadMessageStream download =
                proxy.DownloadFile(new FileDownloadRequestMessage(sessionToken,creationDate, sourceFile)))
            {
                //Check for a null return stream.
                if (download.Stream == null)
                {
                    // Raised as a CommunicationException so that IsServiceCommunicationException
                    // classes it as a communication failure.
                    throw new CommunicationException("Null stream returned");
                }

                // GetDirectoryName returns empty or null for a bare file name or a root path; in
                // that case no directory is created and the file goes to the current directory.
                String targetDir = Path.GetDirectoryName(targetFile);
                if (!String.IsNullOrEmpty(targetDir))
                {
                    // Creates any missing parent folders and does nothing when they already exist.
                    Directory.CreateDirectory(targetDir);
                }

                DateTime now = DateTime.Now;
                // Example log line: "Time: 3/7/2024 14:05:09:042 Beginning to download: x", with
                // milliseconds padded to three digits.
                DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Beginning to download: {2}",
                    now.ToString("M/d/yyyy HH:mm:ss"),
                    now.Millisecond,
                    sourceFile));

                // FileMode.Create truncates an existing target, so a failed download can leave a
                // partial file behind.
                using (FileStream stream = File.Open(targetFile, FileMode.Create, FileAccess.Write))
                {
                    // Copy buffer of 4 * 4 * 1024 = 16384 bytes (16 KB).
                    byte[] buffer = new byte[4 * 4 * 1024];
                    int read = 0;
                    do
                    {
                        // Read can return fewer bytes than the buffer holds; only 0 marks the end
                        // of the stream.
                        read = download.Stream.Read(buffer, 0, buffer.Length);
                        if (read > 0)
                        {
                            stream.Write(buffer, 0, read);
                        }
                    }
                    while (read > 0);
                }
                // Closed explicitly before the enclosing using disposes the message as well.
                download.Stream.Close();
            }
            return true;
        }

        /// <summary>
        /// Get the list of model data files without locking the model.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="modelDataFiles">model files with versions out</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        ///   Validation status
        /// </returns>
        public static ValidationStatus GetListOfModelDataFilesWithoutLocking(ServiceModelSessionToken sessionToken, out ArrayList modelDataFiles, string hostNode)
        {
            // Overwritten by the service call; the 0 initial value is never returned.
            ValidationStatus validationStatus = 0;
            // The out parameter has to be assigned before the call; the service sets it.
            modelDataFiles = null;

            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;

            // A buffered proxy is used here and in the other query and lock calls below; only the
            // download and alive checks use streamed or routed proxies.
            validationStatus = proxy.GetListOfModelDataFilesWithoutLocking(sessionToken, out modelDataFiles);

            return validationStatus;
        }
        /// <summary>
        /// Check if given model exists.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// True if model exists, false otherwise
        /// </returns>
        public static bool ModelExists(ServiceModelSessionToken sessionToken, string hostNode)
        {
            bool bExists = false;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            bExists = proxy.ModelExists(sessionToken);
            return bExists;
        }

        /// <summary>
        /// Check if model exists at the given location   
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="strModelPath">Path of the model whose existing is to be checked</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// True if exists and false otherwise.
        /// </returns>
        public static bool ModelExists(ServiceSessionToken sessionToken, string strModelPath, string hostNode)
        {
            bool bExists = false;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            bExists = proxy.ModelExists(sessionToken, strModelPath);
            return bExists;
        }

        /// <summary>
        /// Check if folder exists.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="strFolderPath">Path of the folder whose existence is to be checked</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// True if exists, false otherwise
        /// </returns>
        public static bool FolderExists(ServiceSessionToken sessionToken, string strFolderPath, string hostNode)
        {
            bool bExists = false;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            bExists = proxy.FolderExists(sessionToken, strFolderPath);
            return bExists;
        }

        /// <summary>
        /// This checks if the input path it a valid server model path.
        ///  This doesn't check if the model actually exists or not.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="strModelPath">string specifying path to model files</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>True / False : Valid / Not valid.</returns>
        public static bool IsValidServerModelPath(ServiceSessionToken sessionToken, string strModelPath, string hostNode)
        {
            bool bIsValid = false;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;

            bIsValid = proxy.IsValidServerModelPath(sessionToken, strModelPath);
            return bIsValid;
        }

        /// <summary>
        /// Identify model.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="modelPath">Path of model to be identified</param>
        /// <param name="bUsedForAccess">True if operartion using model identity is a DWF; false otherwise.</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// Model identity
        /// </returns>
        public static ModelIdentity IdentifyModel(ServiceSessionToken sessionToken, string modelPath, bool bUsedForAccess, string hostNode)
        {
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            ModelIdentity id = proxy.IdentifyModel(sessionToken, modelPath, bUsedForAccess);
            return id;
        }

        /// <summary>
        /// Locate a model.
        /// </summary>
        /// <param name="sessionToken">File download session token</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// Path of model located
        /// </returns>
        public static string LocateModel(ServiceModelSessionToken sessionToken, string hostNode)
        {
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            return proxy.LocateModel(sessionToken);
        }

        /// <summary>
        /// Lock down a model, or upgrade lock from administrative lock to data lock, or downgrade lock from data lock to administrative lock
        /// </summary>
        /// <param name="sessionToken">File download session token with a model identifier</param>
        /// <param name="lockOptions">A combination of bit values which defines how the model should be locked</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <param name="localModelVersion">The version of the central model on the disk</param>
        /// <param name="creationDate">The creation guid of the ary version of the central model on the disk</param>
        /// <returns>
        /// The status of the lock operation
        /// </returns>
        public static LockStatus LockData(ServiceModelSessionToken sessionToken, uint lockOptions, string hostNode, ModelVersion localModelVersion, out EpisodeGuid creationDate)
        {
            LockStatus lockStatus = 0;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            // Always asks the service to ignore reserved team-member model path conflicts; callers
            // cannot change this.
            lockStatus = proxy.LockData(sessionToken, lockOptions, /* ignoreReservedTeamMemberModelPathConflict = */true, localModelVersion, out creationDate);
            return lockStatus;
        }

        /// <summary>
        /// Unlock a model.
        /// </summary>
        /// <param name="sessionToken">File download session token with a model identifier</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// The status of the unlock operation
        /// </returns>
        public static LockStatus UnlockData(ServiceModelSessionToken sessionToken, string hostNode)
        {
            LockStatus lockStatus = 0;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            lockStatus = proxy.UnlockData(sessionToken);
            return lockStatus;
        }

        /// <summary>
        /// It checks for a shallower data lock i.e. whether the model is locked or not.
        /// </summary>
        /// <param name="sessionToken">File download session token with a model identifier</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// True if model is locked, false otherwise
        /// </returns>
        public static bool IsDataLocked(ServiceModelSessionToken sessionToken, string hostNode)
        {
            bool isLocked;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            isLocked = proxy.IsDataLocked(sessionToken);
            return isLocked;
        }
        /// <summary>
        /// Check if given model is locked by admin
        /// </summary>
        /// <param name="request">request message</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// True if model is locked, false otherwise
        /// </returns>
        public static IsModelLockedByAdminResponseMessage IsModelLockedByAdmin(IsModelLockedByAdminRequestMessage request, string hostNode)
        {
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            IsModelLockedByAdminResponseMessage response = proxy.IsModelLockedByAdmin(request);
            return response;
        }
       
        /// <summary>
        /// Checks if the host node service is alive or not.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="acceleratorNode">Network address of accelerator node</param>
        /// <param name="hostNode">Network address of destination host node</param>
        /// <returns>true if the service is running, false otherwise</returns>
        public static bool IsServiceAlive(ServiceSessionToken sessionToken, string acceleratorNode, string hostNode)
        {
            bool bIsAlive = false;
            IClientProxy<IModelService> instance;
            
            // Same routing rule as DownloadFile, so the alive check goes over the same path the
            // download would take.
            if ((ServerInfo.ConnectionState == ServerInfo.ConnectionStateEnum.Failover) ||
                (string.IsNullOrWhiteSpace(acceleratorNode)) ||
                (acceleratorNode.Equals(hostNode, StringComparison.CurrentCultureIgnoreCase)))
            {
                instance = GetStreamedProxy(hostNode);
            }
            else
            {
                instance = GetRoutedProxy(acceleratorNode, hostNode);
            }
            
            IModelService proxy = instance.Proxy;
            bIsAlive = proxy.IsServiceAlive(sessionToken);

            return bIsAlive;
        }
        
        /// <summary>
        /// Get the max path length for model.
        /// </summary>
        /// <param name="sessionToken">File download session token</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>
        /// Max path length.
        /// </returns>
        public static int GetMaxModelPathLength(ServiceSessionToken sessionToken, string hostNode)
        {
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            return proxy.GetMaxModelPathLength(sessionToken);
        }
        
        /// <summary>
        /// Returns the file version for RFA and GG1.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="hostNode">Network address of host node</param>
        /// <returns>File version for Model XYZ.rfa/Model XYZ.gg1</returns>
        public static DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken, string hostNode)
        {
            // VER_ERROR is only a placeholder; the service result always replaces it.
            DataFormatVersion fileVersion = DataFormatVersion.VER_ERROR;
            IClientProxy<IModelService> instance = GetBufferedProxy(hostNode);
            IModelService proxy = instance.Proxy;
            fileVersion = proxy.ModelDataFormatVersion(sessionToken);
            return fileVersion;
        }

        #region Private helper methods

        /// <summary>
        /// Returns an steam client proxy for a (statefull) service located on a specific Top Level Host node.
        /// </summary>
        private static IClientProxy<IModelService> GetStreamedProxy(String targetNode)
        {

            // Each proxy helper picks the secured or the plain variant of the same proxy kind,
            // based on ServerInfo.SecureCommunication.
            if (!ServerInfo.SecureCommunication)
            {
                return ProxyProvider.Instance.GetStreamedProxy<IModelService>(targetNode);
            }

            return ProxyProvider.Instance.GetSecuredStreamedProxy<IModelService>(targetNode);
        }

        /// <summary>
        /// Returns an steam client proxy for a (statefull) service located on a specific Top Level Host node,
        /// routed through the given node.
        /// </summary>
        private static IClientProxy<IModelService> GetRoutedProxy(String viaNode, String targetNode)
        {
            if (!ServerInfo.SecureCommunication)
            {
                // The relay node is reached through its ILocalService, which forwards the call to
                // the IModelService on the target node.
                return ProxyProvider.Instance.GetRoutedProxy<ILocalService, IModelService>(viaNode, targetNode);
            }

            return ProxyProvider.Instance.GetSecuredRoutedProxy<ILocalService, IModelService>(viaNode, targetNode);
        }

        /// <summary>
        /// Returns a buffered client proxy for a (stateless) service located on a specific Top Level Host node.
        /// </summary>
        private static IClientProxy<IModelService> GetBufferedProxy(String targetNode)
        {
            if (!ServerInfo.SecureCommunication)
            {
                return ProxyProvider.Instance.GetBufferedProxy<IModelService>(targetNode);
            }

            return ProxyProvider.Instance.GetSecuredBufferedProxy<IModelService>(targetNode);
        }

        #endregion

    }

    /// <summary>
    /// Handles all the exceptions that can be thrown up from command client.
    /// </summary>
    public static class DataStorageExceptionHandlerUtility
    {
        /// <summary>
        /// Checks if the exception thrown is a communication exception.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>true if the exception is a communication error, false for all other conditions.</returns>
        public static bool IsServiceCommunicationException(Exception e)
        {
            // Checked first because a central-server fault is a FaultException, which the next
            // checks would otherwise report as not a communication error.
            if (IsLocalToCentralCommunicationException(e))
            {
                return true;
            }

            if (e is ProxyGenerationException)
            {
                return true;
            }

            // Any other service fault counts as an application error, even though FaultException
            // derives from CommunicationException, so this test has to come before the
            // CommunicationException test.
            if (e is FaultException) // SocialFaultException
            {
                return false;
            }
            
            if (e is CommunicationException || e is ObjectDisposedException || e is TimeoutException || e is ServiceActivationException)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Checks if the exception thrown is a communication exception between local and central server.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>true if the exception is a communication error between local and central server, false for all other conditions.</returns>
        public static bool IsLocalToCentralCommunicationException(Exception e) 
        {
            if (e is FaultException)
            {
                var central = new CentralServerCommunicationFault();
                // Matched by the message prefix, which must begin with the full type name of
                // CentralServerCommunicationFault; the fault detail type is not checked.
                if (e.Message.StartsWith(central.GetType().ToString()))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Handles the exception caused by a communication error.
        /// </summary>
        /// <param name="e">Exception</param>
        public static bool HandleServiceCommunicationException(Exception e)
        {
            // Never returns true: it either throws a ServerCommunicationException wrapping e or
            // returns false. An existing ServerCommunicationException is wrapped again rather than
            // rethrown.
            if (IsServiceCommunicationException(e) || e is ServerCommunicationException)
            {
                throw new ServerCommunicationException("", e);
            }

            return false;
        }

        /// <summary>
        /// Handles the exception caused due to corruption in one of the data stores.
        /// </summary>
        /// <param name="e">Exception</param>
        public static void HandleServiceDataException(Exception e)
        {
            // Always throws, either a model-missing exception or ServerDataException wrapping e.
            if (IsModelMissingException(e))
            {
                HandleModelMissingException(e);
            }
            else
            {
                throw new ServerDataException("", e);
            }
        }

        /// <summary>
        /// Checks if the exception thrown is an admin database exception.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>true if the exception is an admin database exception.</returns>
        public static bool IsAdminLockDBException(Exception e)
        {
            if (e is FaultException)
            {
                if ((e is FaultException<AdminLockDBFault>)
                    || (e is FaultException<AdminLockDBMissingFault>)
                    || (e is FaultException<AdminLockDBCorruptedFault>)
                    || (e is FaultException<AdminLockDBContentionFault>))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the exception caused by admin database error.
        /// </summary>
        /// <param name="e">Exception</param>
        public static void HandleAdminLockDBException(Exception e)
        {
            // Starts as Unknown so that a plain AdminLockDBFault, or any other exception, is still
            // thrown with a type.
            var ale = new ServerAdminLockDBException(e.Message, ServerAdminLockDBException.ExceptionType.Unknown);
            
            if (e is FaultException<AdminLockDBMissingFault>)
            {
                ale.ExType = ServerAdminLockDBException.ExceptionType.Missing;
            }
            else if (e is FaultException<AdminLockDBCorruptedFault>)
            {
                ale.ExType = ServerAdminLockDBException.ExceptionType.Corrupted;
            }
            else if (e is FaultException<AdminLockDBContentionFault>)
            {
                ale.ExType = ServerAdminLockDBException.ExceptionType.Contention;
            }

            throw ale;
        }

        /// <summary>
        /// Checks if the exception thrown is an admin lock busy exception.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>true if the exception is an admin lock busy exception.</returns>
        public static bool IsAdminLockBusyException(Exception e)
        {
            if (e is FaultException<AdminLockBusyOnModelFault>)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the exception caused by admin lock busy.
        /// </summary>
        /// <param name="e">Exception</param>
        public static void HandleAdminLockBusyException(Exception e)
        {
            // Anything other than a busy-on-model fault is reported as AnyBusy.
            var ale = new ServerAdminLockBusyException(e.Message, ServerAdminLockBusyException.ExceptionType.AnyBusy);

            if (e is FaultException<AdminLockBusyOnModelFault>)
            {
                ale.ExType = ServerAdminLockBusyException.ExceptionType.BusyOnModel;
            }

            throw ale;
        }

        /// <summary>
        /// Checks if the exception thrown is a Model lock databse contention exception.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>true if the exception is an data lock database contention chunk of exception.</returns>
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
        /// Checks if the exception thrown is a Model database error.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>true if the exception is an data lock database error. false otherwise.</returns>
        public static bool IsModelLockDBException(Exception e)
        {
            if (e is FaultException)
            {
                if ((e is FaultException<DataLockFault>)
                   || (e is FaultException<DataLockMissingFault>)
                   || (e is FaultException<DataLockCorruptedFault>)
                   || (e is FaultException<PermissionLockFault>)
                   || (e is FaultException<PermissionLockMissingFault>)
                   || (e is FaultException<PermissionLockCorruptedFault>))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the exceptions caused by data lock database errors.
        /// </summary>
        /// <param name="e">Exception</param>
        public static void HandleModelLockDBException(Exception e)
        {
            // Data-lock and permission-lock faults are mapped to the same types; a plain or
            // contention fault stays Unknown.
            var mle = new ServerModelLockDBException(e.Message, ServerModelLockDBException.ExceptionType.Unknown);

            if (e is FaultException<DataLockMissingFault> || e is FaultException<PermissionLockMissingFault>)
            {
                mle.ExType = ServerModelLockDBException.ExceptionType.Missing;
            }
            else if (e is FaultException<DataLockCorruptedFault> || e is FaultException<PermissionLockCorruptedFault>)
            {
                mle.ExType = ServerModelLockDBException.ExceptionType.Corrupted;
            }

            throw mle;
        }
        /// <summary>
        /// Checks if the error is due to model busy.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns> True if the error is due to model busy. False otherwise.</returns>
        public static bool IsModelLockBusyException(Exception e)
        {
            if (e is FaultException<DataLockBusyFault> || e is FaultException<PermissionLockBusyFault>)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the exception thrown is a model missing exception.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>true if the exception is a model missing exception.</returns>
        internal static bool IsModelMissingException(Exception e)
        {
            if (e is FaultException<ModelMissingFault>)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the exception caused expected model missing.
        /// </summary>
        /// <param name="e">Exception</param>
        internal static void HandleModelMissingException(Exception e)
        {
            // The original exception is not attached as the inner exception.
            throw new ServerModelMissingException();
        }

        /// <summary>
        /// Checks and handles the exception caused as resource target is not an authorized one.
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>false if the exception is not an authorization fault. Exception is thrown in other cases.</returns>
        internal static bool HandleAuthorizationException(Exception e)
        {
            if (e is FaultException<UnauthorizedResourceFault>)
            {
                throw new UnauthorizedResourceException();
            }

            return false;
        }
    }
}
