/*
 * Wraps the data-storage calls in `DataStorageDataClientImplementation` with retry and exception
 * handling for callers working on server models. Each public method hands its arguments to the
 * matching implementation call through a `Retry` object. That object is either the shared, lazily
 * built one behind the `Retry` property or a fresh one built per call around a host failover
 * algorithm keyed by the token's model identity. Any exception goes to `handleException` or to a
 * lock-specific filter placed in front of it. If the handler returns without throwing, the method
 * returns a fallback such as false, null, `Invalid`, zero, `Unknown` or `LockStatusFailed`.
 * Unlock, lock-state and commit calls run inside a `PatientOperationRetry` scope with contention
 * algorithms, so they can wait out other lock holders.
 */
using System;
using System.Collections;
using System.ServiceModel;
using System.Management;
using System.IO;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.IServiceContract;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.System;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SystemStatus;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Statuses;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy.NetBinaryWsHttp;
using System.Diagnostics;
using Autodesk.RevitServer.Webservices.Core.Utils;

namespace DataStorageClient
{
    public static class DataStorageDataClient
    {
        /// <summary>
        /// Backing field for the shared retry object. It stays null until the property getter first
        /// runs, and the setter can replace it or set it back to null to force a rebuild.
        /// </summary>
        private static Retry m_retryObj = null;
        private static Retry Retry
        {
            // Lazily creates a `Retry` over a `GeneralRetryAlgo` built with 1 on first use. Every
            // `Retry.FuncWithNParams` call in this class that does not use a local `retry` reuses
            // this single instance.
            get
            {
                if (m_retryObj == null)
                {
                    m_retryObj = new Retry(new GeneralRetryAlgo(1), false);
                }
                return m_retryObj;
            }
            set { m_retryObj = value; }
        }

        /// <summary>
        /// Central exception router used by most methods here. It converts the token to
        /// `ServiceModelSessionToken` when possible, so only model-level tokens reach the
        /// model-missing handler and plain service tokens pass null. Skipped-command exceptions are
        /// rethrown untouched. Otherwise the handlers are tried in order and evaluation stops at
        /// the first that reports it handled the exception. Only when none does is the exception
        /// passed to `HandleServiceInsideException`.
        /// </summary>
        private static void handleException(Exception e, ServiceSessionToken sessionToken)
        {
            ServiceModelSessionToken serviceModelSessionToken = null;

            // The `is` check already rejects null, so a null token or a non-model token leaves
            // `serviceModelSessionToken` null.
            if (sessionToken != null && sessionToken is ServiceModelSessionToken)
                serviceModelSessionToken = (ServiceModelSessionToken)sessionToken;

            // No handling, simply rethrow exception
            if (e is DataStorageClient.Exceptions.ServerCommandSkippedException)
                throw e;

            // Order matters: communication failures are checked before model, lock, version,
            // authorization, disk and data errors. An exception that more than one handler would
            // accept is therefore taken by the earliest one in this chain.
            if (!DataStorageExceptionHandlerUtility.HandleServiceCommunicationException(e) &&
                !DataStorageExceptionHandlerUtility.HandleModelMissingException(e, serviceModelSessionToken) &&
                !DataStorageExceptionHandlerUtility.HandleModelCorruptedException(e) &&
                !DataStorageExceptionHandlerUtility.HandleModelLockAbortedException(e) &&
                !DataStorageExceptionHandlerUtility.HandleModelIncompatibleOldVersionException(e) &&
                !DataStorageExceptionHandlerUtility.HandleAuthorizationException(e) &&
                !DataStorageExceptionHandlerUtility.HandleIncompatibleOverwritten(e) &&
                !DataStorageExceptionHandlerUtility.HandleServerLowDiskSpaceException(e) &&
                !DataStorageExceptionHandlerUtility.HandleServiceDataException(e))
                DataStorageExceptionHandlerUtility.HandleServiceInsideException(e);
        }

        /// <summary>
        /// Deletes a server file through a per-call failover retry built from the token's model
        /// identity rather than the shared retry. Any exception, including a null token failing on
        /// `ModelIdentity` inside the try, goes to `handleException`.
        /// </summary>
        public static bool DeleteFile(ServiceModelSessionToken sessionToken,
            string strFileToDelete)
        {
            try
            {
                // Find the owning host which has this file to delete.
                HostFailoverRetryAlgo failoverRetry = new HostFailoverRetryAlgo(sessionToken.ModelIdentity);
                Retry retry = new Retry(failoverRetry, false);
                return retry.FuncWith2Params<bool, ServiceModelSessionToken, string>(DataStorageDataClientImplementation.DeleteFile,
                    sessionToken, strFileToDelete);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
            // Reached only when `handleException` returns without throwing, so a handled failure
            // reports false.
            return false;
        }

        /// <summary>
        /// Uploads a local file to a server path, retrying through the host failover algorithm for
        /// the model. On failure, the destination file name picks which of two exception handlers
        /// runs.
        /// </summary>
        public static bool UploadFile(ServiceModelSessionToken sessionToken,
            string strLocalSrcFile, string strServerDestFile)
        {
            try
            {
                // Find the owning host which the file is uploaded to.
                HostFailoverRetryAlgo failoverRetry = new HostFailoverRetryAlgo(sessionToken.ModelIdentity);
                Retry retry = new Retry(failoverRetry, false);
                return retry.FuncWith3Params<bool, ServiceModelSessionToken, string, string>(DataStorageDataClientImplementation.UploadFile,
                    sessionToken, strLocalSrcFile, strServerDestFile);
            }
            catch (Exception e)
            {
                // Only the file name part is tested. For example, a destination of
                // `Data\elementpermissions.dat` yields `elementpermissions.dat`, which matches the
                // prefix check below case-insensitively, so the permissions client's handler runs
                // instead of this class's handler.
                string fileName = System.IO.Path.GetFileName(strServerDestFile);
                if (fileName.StartsWith("ElementPermissions", StringComparison.InvariantCultureIgnoreCase))
                {
                    DataStoragePermissionsClient.handleException(e, sessionToken);
                }
                else
                {
                    handleException(e, sessionToken);
                }
            }
            return false;
        }

        /// <summary>
        /// Downloads a server file to a local path through the model's failover retry.
        /// `creationDate` is passed unchanged to the implementation call.
        /// </summary>
        public static bool DownloadFile(ServiceModelSessionToken sessionToken,
            string strServerSrcFile, string strLocalDestFile, EpisodeGuid creationDate)
        {
            try
            {
                // Find the owning host which has the file to download.
                HostFailoverRetryAlgo failoverRetry = new HostFailoverRetryAlgo(sessionToken.ModelIdentity);
                Retry retry = new Retry(failoverRetry, false);
                return retry.FuncWith4Params<bool, ServiceModelSessionToken, string, string, EpisodeGuid>(DataStorageDataClientImplementation.DownloadFile,
                    sessionToken, strServerSrcFile, strLocalDestFile, creationDate);
            }
            catch (Exception e)
            {
                // Same routing as in `UploadFile`, but keyed on the server source path. A source
                // named `ElementPermissionsX` goes to the permissions handler, while any other
                // name goes to `handleException`.
                string fileName = System.IO.Path.GetFileName(strServerSrcFile);
                if (fileName.StartsWith("ElementPermissions", StringComparison.InvariantCultureIgnoreCase))
                {
                    DataStoragePermissionsClient.handleException(e, sessionToken);
                }
                else
                {
                    handleException(e, sessionToken);
                }
            }
            return false;
        }

        /// <summary>
        /// Same flow as `DownloadFile` through a different implementation call. Every failure goes
        /// to `handleException`, with no check on the file name.
        /// </summary>
        public static bool DownloadFileWithPrivateProxy(ServiceModelSessionToken token,
            string sourceFile, string destFile, EpisodeGuid creationDate)
        {
            try
            {
                HostFailoverRetryAlgo failoverRetry = new HostFailoverRetryAlgo(token.ModelIdentity);
                Retry retry = new Retry(failoverRetry, false);
                return retry.FuncWith4Params<bool, ServiceModelSessionToken, string, string, EpisodeGuid>(
                    DataStorageDataClientImplementation.DownloadFileWithPrivateProxy,
                    token, sourceFile, destFile, creationDate);
            }
            catch (Exception e)
            {
                handleException(e, token);
            }
            return false;
        }

        /// <summary>
        /// Lists the sub-folders and models under a folder path on a node, returning both through
        /// out parameters. It uses the shared retry's three-input, two-output helper, passing the
        /// two strings as its same-typed inputs.
        /// </summary>
        public static bool ListSubFoldersAndModels(ServiceSessionToken sessionToken,
            string targetNode, string relativeFolderPath,
            out ArrayList subFolderList, out ArrayList modelList)
        {
            // Out parameters must be assigned before any return, so they start as null.
            subFolderList = null;
            modelList = null;
            try
            {
                Retry.delBoolSTTUUiiioo<ServiceSessionToken, string, ArrayList> del = DataStorageDataClientImplementation.ListSubFoldersAndModels;
                return Retry.RetBoolThreeDiffParamIIIOO<ServiceSessionToken, string, ArrayList>(del, sessionToken, targetNode, relativeFolderPath, out subFolderList, out modelList);
            }
            catch (Exception e)
            {
                // Cleared again after a failure, because the failed call may already have written
                // partial lists into the out arguments. Callers always see null lists with a false
                // result.
                subFolderList = null;
                modelList = null;
                handleException(e, sessionToken);
            }
            return false;
        }

        /// <summary>
        /// Returns `ValidationStatus.Invalid` unless the retried call completes, and the file list
        /// comes back through the out parameter. `modelDataFiles` starts as null so the out rule
        /// holds on every path.
        /// </summary>
        public static ValidationStatus GetListOfModelDataFilesWithoutLocking(ServiceModelSessionToken sessionToken, out ArrayList modelDataFiles)
        {
            ValidationStatus valStat = ValidationStatus.Invalid;
            modelDataFiles = null;
            try
            {
                Retry.delValStatSTio<ServiceModelSessionToken, ArrayList> del = DataStorageDataClientImplementation.GetListOfModelDataFilesWithoutLocking;
                valStat = Retry.RetValidationStatusTwoDiffParamIO<ServiceModelSessionToken, ArrayList>(del, sessionToken, out modelDataFiles);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return valStat;
        }

        /// <summary>
        /// Checks model existence using only the token. `ServerModelMissingException` is caught
        /// before the general catch and turned into a plain false without passing through
        /// `handleException`; reversing the two catch clauses would not compile.
        /// </summary>
        public static bool ModelExists(ServiceModelSessionToken sessionToken)
        {
            try
            {
                Func<ServiceModelSessionToken, bool> func = DataStorageDataClientImplementation.ModelExists;
                return Retry.FuncWith1Params<bool, ServiceModelSessionToken>(func, sessionToken);
            }
            catch (DataStorageClient.Exceptions.ServerModelMissingException)
            {
                return false;
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return false;
        }

        /// <summary>
        /// Node-and-path overload of the existence check. A missing model likewise yields false
        /// directly, and any other failure is routed to the handler.
        /// </summary>
        public static bool ModelExists(ServiceSessionToken sessionToken,
            string targetNode, string strModelPath)
        {
            try
            {
                Func<ServiceSessionToken, string, string, bool> func = DataStorageDataClientImplementation.ModelExists;
                return Retry.FuncWith3Params<bool, ServiceSessionToken, string, string>(func, sessionToken, targetNode, strModelPath);
            }
            catch (DataStorageClient.Exceptions.ServerModelMissingException)
            {
                return false;
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return false;
        }

        /// <summary>
        /// Overload that checks the token's model on a given node, with the same missing-model to
        /// false mapping as the other two overloads.
        /// </summary>
        public static bool ModelExists(ServiceModelSessionToken sessionToken, string targetNode)
        {
            try
            {
                Func<ServiceModelSessionToken, string, bool> func = DataStorageDataClientImplementation.ModelExists;
                return Retry.FuncWith2Params<bool, ServiceModelSessionToken, string>(func, sessionToken, targetNode);
            }
            catch (DataStorageClient.Exceptions.ServerModelMissingException)
            {
                return false;
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return false;
        }

        /// <summary>
        /// An `ArgumentFault` fault from the service is treated as a folder that does not exist, so
        /// it returns false without involving `handleException`.
        /// </summary>
        public static bool FolderExists(ServiceSessionToken sessionToken,
            string targetNode, string strFolderPath)
        {
            try
            {
                Func<ServiceSessionToken, string, string, bool> func = DataStorageDataClientImplementation.FolderExists;
                return Retry.FuncWith3Params<bool, ServiceSessionToken, string, string>(func, sessionToken, targetNode, strFolderPath);
            }
            catch (FaultException<ArgumentFault>)
            {
                // Handle non-existent folder
                return false;
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return false;
        }

        /// <summary>
        /// Returns true when another process named `Revit` runs under the same owner name as the
        /// current process. The comparison is on the lower-cased owner names from WMI, so for
        /// example owners `User1` and `user1` count as the same.
        /// </summary>
        public static bool MultipleRevitApplicationsAreOpen()
        {
            try
            {
                Process currentProc = System.Diagnostics.Process.GetCurrentProcess();
                // The current process's owner is looked up once and reused for every candidate
                // process.
                string userName = ProcessUserName(currentProc.Id).ToLower();

                Process[] procs = Process.GetProcessesByName("Revit");
                foreach (Process proc in procs)
                {
                    // The current process is excluded by id because `GetProcessesByName` also
                    // returns it when its name is `Revit`. If owner lookup fails for both
                    // processes, both names are `""` and so compare equal here.
                    if (proc.Id != currentProc.Id &&
                        ProcessUserName(proc.Id).ToLower() == userName)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                // Any failure, including WMI errors, goes to `handleException` with no token. Only
                // if that returns does the method report false.
                handleException(e, null);
            }
            
            return false;
        }

        /// <summary>
        /// Queries WMI `Win32_Process` for the given id and calls `GetOwner` on each match. A
        /// one-element argument array receives only the user name. The first owner whose `GetOwner`
        /// returns 0 (success) is returned, and `""` is returned when nothing matches or every call
        /// fails.
        /// </summary>
        private static string ProcessUserName(int processId)
        {
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
            System.Management.ManagementObjectCollection processList = searcher.Get();

            foreach (System.Management.ManagementObject obj in processList)
            {
                String[] argList = new String[] { String.Empty };
                int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
                if (returnVal == 0)
                {
                    return argList[0];
                }
            }

            return "";
        }

        /// <summary>
        /// Requests the latest model version by wrapping the token in a request message and sending
        /// it through the shared retry.
        /// </summary>
        public static VersionNumber LatestModelVersion(ServiceModelSessionToken sessionToken)
        {
            // This response instance is overwritten by the retried call on success. On failure the
            // method returns a fresh `VersionNumber` instead, so the response's `Version` is read
            // only after a completed call.
            LatestModelVersionResponseMessage lmvReplyDcObj = new LatestModelVersionResponseMessage();
            LatestModelVersionRequestMessage lmvRequestMessage = new LatestModelVersionRequestMessage();
            lmvRequestMessage.SessionToken = sessionToken;
            try
            {
                Func<LatestModelVersionRequestMessage, LatestModelVersionResponseMessage> func = DataStorageDataClientImplementation.LatestModelVersion;
                lmvReplyDcObj = Retry.FuncWith1Params<LatestModelVersionResponseMessage, LatestModelVersionRequestMessage>(func, lmvRequestMessage);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
                return new VersionNumber();
            }

            return lmvReplyDcObj.Version;
        }

        /// <summary>
        /// Returns the latest version of the named stream. A handled failure yields a new default
        /// `VersionNumber`, not the initial local value.
        /// </summary>
        public static VersionNumber LatestStreamVersion(ServiceModelSessionToken sessionToken, String strStreamName)
        {
            VersionNumber localLSVNumber = new VersionNumber();
            try
            {
                Func<ServiceModelSessionToken, string, VersionNumber> func = DataStorageDataClientImplementation.LatestStreamVersion;
                localLSVNumber = Retry.FuncWith2Params<VersionNumber, ServiceModelSessionToken, string>(func, sessionToken, strStreamName);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
                return new VersionNumber();
            }
            return localLSVNumber;
        }

        /// <summary>
        /// Requests a file's size through the model's host failover retry. A handled failure
        /// returns 0, so callers cannot tell a zero-length file from a failed call by the result
        /// alone.
        /// </summary>
        public static ulong GetSize(ServiceModelSessionToken sessionToken, String strFilePath)
        {
            try
            {
                GetSizeRequestMessage requestMessage = new GetSizeRequestMessage();
                requestMessage.SessionToken = sessionToken;
                requestMessage.strFilePath = strFilePath;

                HostFailoverRetryAlgo failoverRetry = new HostFailoverRetryAlgo(sessionToken.ModelIdentity);
                Retry retry = new Retry(failoverRetry, false);

                // The preset response is replaced by the retried call's result before `size` is
                // read.
                GetSizeResponseMessage replyMessage = new GetSizeResponseMessage();
                replyMessage = retry.FuncWith1Params<GetSizeResponseMessage, GetSizeRequestMessage>(DataStorageDataClientImplementation.GetSize, requestMessage);

                return replyMessage.size;
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
                return 0;
            }
        }

        /// <summary>
        /// Asks the service whether the path is valid for a model on the node. False is returned
        /// both for an invalid path and for any handled failure.
        /// </summary>
        public static bool IsValidServerModelPath(ServiceSessionToken sessionToken,
            string targetNode, string strModelPath)
        {
            try
            {
                Func<ServiceSessionToken, string, string, bool> func = DataStorageDataClientImplementation.IsValidServerModelPath;
                return Retry.FuncWith3Params<bool, ServiceSessionToken, string, string>(func, sessionToken, targetNode, strModelPath);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return false;
        }

        /// <summary>
        /// Identifies a model on a node after first validating the cached host entry for that node
        /// through `NodeInfoManager`. A failure in that validation goes to the same handler as the
        /// service call and returns null.
        /// </summary>
        public static ModelIdentity IdentifyModel(ServiceSessionToken sessionToken,
            string targetNode, string modelPath, bool bUsedForAccess)
        {
            try
            {
                NodeInfoManager.Instance.ValidateCachedHostNode(targetNode);

                Func<ServiceSessionToken, string, string, bool, ModelIdentity> func = DataStorageDataClientImplementation.IdentifyModel;
                return Retry.FuncWith4Params<ModelIdentity, ServiceSessionToken, string, string, bool>(func, sessionToken, targetNode, modelPath, bUsedForAccess);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
            return null;
        }

        /// <summary>
        /// Locates the token's model through the shared retry and returns null if a failure is
        /// handled.
        /// </summary>
        public static ModelLocation LocateModel(ServiceModelSessionToken sessionToken)
        {
            try
            {
                Func<ServiceModelSessionToken, ModelLocation> func = DataStorageDataClientImplementation.LocateModel;
                return Retry.FuncWith1Params<ModelLocation, ServiceModelSessionToken>(func, sessionToken);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return null;
        }

        /// <summary>
        /// Exception filter for the `LockData` overloads. Admin lock DB and admin lock busy
        /// handlers run first. A model lock DB contention exception is then turned into
        /// `LockStatusStale` through the `ref` argument instead of being handled as an error.
        /// Otherwise the model lock DB and authorization handlers get a chance before the general
        /// router runs.
        /// </summary>
        private static void handleLockDataException(Exception e, ref LockStatus lockStatus)
        {
            if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) &&
                !DataStorageExceptionHandlerUtility.HandleAdminLockBusyException(e))
            {
                if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
                {
                    // Example: a contention exception raised while locking changes the caller's
                    // `LockStatusFailed` to `LockStatusStale`, and that value is what `LockData`
                    // returns.
                    lockStatus = LockStatus.LockStatusStale;
                }
                else if (!DataStorageExceptionHandlerUtility.HandleModelLockDBException(e) &&
                        !DataStorageExceptionHandlerUtility.HandleAuthorizationException(e))
                {
                    handleException(e, null);
                }
            }
        }

        /// <summary>
        /// Requests the data lock with the given options and local model version, returning the
        /// lock status and the creation date through the out parameter. Failures go through
        /// `handleLockDataException`, which may change the returned status.
        /// </summary>
        public static LockStatus LockData(ServiceModelSessionToken sessionToken,
            uint lockOptions, ModelVersion localModelVersion, out EpisodeGuid creationDate)
        {
            LockStatus lockStatus = LockStatus.LockStatusFailed;
            // Assigned first so the out parameter is set even when the retried call throws before
            // writing it.
            creationDate = null;

            try
            {
                Retry.delLockStatusSTUV<ServiceModelSessionToken,
                    uint, ModelVersion,
                    EpisodeGuid> del = DataStorageDataClientImplementation.LockData;
                
                lockStatus = Retry.RetLockStatusFourDiffParamIIIO<ServiceModelSessionToken,
                    uint, ModelVersion,
                    EpisodeGuid>(del, sessionToken, lockOptions, localModelVersion, out creationDate);
            }
            catch (Exception e)
            {
                handleLockDataException(e, ref lockStatus);
            }

            return lockStatus;
        }

        /// <summary>
        /// Overload with a local server. A null or empty `localServer` delegates to the
        /// four-argument overload, so both forms share the same behaviour in that case.
        /// </summary>
        public static LockStatus LockData(ServiceModelSessionToken sessionToken,
            uint lockOptions, ModelVersion localModelVersion, out EpisodeGuid creationDate, string localServer)
        {
            creationDate = null;
            if (string.IsNullOrEmpty(localServer))
            {
                return LockData(sessionToken, lockOptions, localModelVersion, out creationDate);
            }

            LockStatus lockStatus = LockStatus.LockStatusFailed;

            try
            {
                Retry.delLockStatusRSTUV<ServiceModelSessionToken,
                    uint, string, ModelVersion,
                    EpisodeGuid> del = DataStorageDataClientImplementation.LockData;

                lockStatus = Retry.RetLockStatusFiveDiffParamIIIIO<ServiceModelSessionToken,
                    uint, string, ModelVersion,
                    EpisodeGuid>(del, sessionToken, lockOptions, localServer, localModelVersion, out creationDate);
            }
            catch (Exception e)
            {
                handleLockDataException(e, ref lockStatus);              
            }

            return lockStatus;
        }

        /// <summary>
        /// Exception filter for unlocking. Unlike the lock filter, contention is simply absorbed
        /// here and does not change the status, so a contended unlock returns `LockStatusFailed`.
        /// </summary>
        private static void handleUnlockDataException(Exception e)
        {
            if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) &&
                !DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e) &&
                !DataStorageExceptionHandlerUtility.HandleModelLockDBException(e) &&
                !DataStorageExceptionHandlerUtility.HandleAuthorizationException(e))
            {
                handleException(e, null);
            }
        }

        /// <summary>
        /// Releases the data lock, using a local single-use retry rather than the shared one so
        /// that the patient scope below is attached to this call only.
        /// </summary>
        public static LockStatus UnlockData(ServiceModelSessionToken sessionToken)
        {
            LockStatus lockStatus = LockStatus.LockStatusFailed;

            // Other data lock retriers may hold the lock and its private proxy.
            // we need to wait until they finish up its operations.
            Retry retry = new Retry(new GeneralRetryAlgo(1), false);
            // The `using` scope ties a contention retry algorithm for the `data` lock to the local
            // retry and disposes it when the block ends. The call inside must go through `retry`,
            // not the shared property, for that scope to matter.
            using (new PatientOperationRetry(retry, new ModelLockDBContentionRetryAlgo(sessionToken, "data")))
            {
                try
                {
                    Func<ServiceModelSessionToken, LockStatus> func = DataStorageDataClientImplementation.UnlockData;
                    lockStatus = retry.FuncWith1Params<LockStatus, ServiceModelSessionToken>(func, sessionToken);
                }
                catch (Exception e)
                {
                    handleUnlockDataException(e);                    
                }
            }
            return lockStatus;
        }

        /// <summary>
        /// Local-server overload of unlock. An empty server name falls back to the one-argument
        /// form, and otherwise it uses the same patient scope and the same filter.
        /// </summary>
        public static LockStatus UnlockData(ServiceModelSessionToken sessionToken, string localServer)
        {
            if (string.IsNullOrEmpty(localServer))
            {
                return UnlockData(sessionToken);
            }

            LockStatus lockStatus = LockStatus.LockStatusFailed;

            // Other data lock retriers may hold the lock and its private proxy.
            // we need to wait until they finish up its operations.
            Retry retry = new Retry(new GeneralRetryAlgo(1), false);
            using (new PatientOperationRetry(retry, new ModelLockDBContentionRetryAlgo(sessionToken, "data")))
            {
                try
                {
                    Func<ServiceModelSessionToken, string, LockStatus> func = DataStorageDataClientImplementation.UnlockData;
                    lockStatus = retry.FuncWith2Params<LockStatus, ServiceModelSessionToken, string>
                        (func, sessionToken, localServer);
                }
                catch (Exception e)
                {
                    handleUnlockDataException(e);                    
                }
            }
            return lockStatus;
        }

        /// <summary>
        /// Checks whether the data lock is held, inside the same kind of patient contention scope
        /// as unlock. The `return` inside the `using` still disposes the scope. Admin lock DB,
        /// contention and model lock DB exceptions are absorbed and give false, while anything else
        /// goes to `handleException`.
        /// </summary>
        public static bool IsDataLocked(ServiceModelSessionToken sessionToken)
        {
            Retry retry = new Retry(new GeneralRetryAlgo(1), false);
            using (new PatientOperationRetry(retry, new ModelLockDBContentionRetryAlgo(sessionToken, "data")))
            {
                try
                {
                    Func<ServiceModelSessionToken, bool> func = DataStorageDataClientImplementation.IsDataLocked;
                    return retry.FuncWith1Params<bool, ServiceModelSessionToken>(func, sessionToken);
                }
                catch (Exception e)
                {
                    if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e)
                        && !DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e)
                        && !DataStorageExceptionHandlerUtility.HandleModelLockDBException(e))
                    {
                        handleException(e, sessionToken);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads both flags from one response message: whether an admin holds the model lock, and
        /// whether that lock is read-only. `isLockedForReadOnly` is only overwritten after a
        /// completed call, so any failure leaves it false.
        /// </summary>
        public static bool IsModelLockedByAdmin(ServiceModelSessionToken sessionToken, out bool isLockedForReadOnly)
        {
            isLockedForReadOnly = false;
            try
            {
                IsModelLockedByAdminRequestMessage isModelLockedByAdminRequestMessage =
                    new IsModelLockedByAdminRequestMessage();
                isModelLockedByAdminRequestMessage.SessionToken = sessionToken;

                IsModelLockedByAdminResponseMessage isModelLockedByAdminResponseMessage =
                    new IsModelLockedByAdminResponseMessage();
                isModelLockedByAdminResponseMessage = Retry.FuncWith1Params<IsModelLockedByAdminResponseMessage, 
                    IsModelLockedByAdminRequestMessage>(DataStorageDataClientImplementation.IsModelLockedByAdmin, 
                    isModelLockedByAdminRequestMessage);

                isLockedForReadOnly = isModelLockedByAdminResponseMessage.bLockedForReadOnly;
                return isModelLockedByAdminResponseMessage.bModelLockedByAdmin;
            }
            catch (Exception e)
            {
                // Admin lock DB exceptions are absorbed here. Every other exception goes to the
                // general router.
                if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e))
                    handleException(e, sessionToken);
            }
            return false;
        }

        /// <summary>
        /// Reports whether the storage service on the node responds. A timeout or a missing
        /// endpoint is treated as not alive and returns false without any handler. Other failures
        /// are routed to `handleException`.
        /// </summary>
        public static bool IsServiceAlive(ServiceSessionToken sessionToken, string targetNode)
        {
            bool isAlive = false;
            try
            {
                isAlive = Retry.FuncWith2Params<bool, ServiceSessionToken, string>(DataStorageDataClientImplementation.IsServiceAlive, 
                    sessionToken, targetNode);
            }
            catch (TimeoutException)
            {
                /* no op – The model is likewise not alive. */
            }
            catch (EndpointNotFoundException)
            { 
                /*no op – Process dead but host is up*/
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return isAlive;
        }

        /// <summary>
        /// Creates a model on the node at the given path with the given product, data and
        /// permissions format versions. Admin lock DB and admin busy exceptions are absorbed.
        /// </summary>
        public static ModelIdentity CreateModel(ServiceSessionToken sessionToken,
            string targetNode, string modelPath, ProductReleaseVersion productReleaseVersion, DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion)
        {
            try
            {
                Func<ServiceSessionToken, string, string,
                    ProductReleaseVersion, DataFormatVersion, PermissionsFormatVersion,
                    ModelIdentity> func = DataStorageDataClientImplementation.CreateModel;
                return Retry.FuncWith6Params<ModelIdentity, ServiceSessionToken, string, string,
                    ProductReleaseVersion, DataFormatVersion, PermissionsFormatVersion>
                    (func, sessionToken, targetNode, modelPath, productReleaseVersion, dataFormatVersion, permissionsFormatVersion);
            }
            catch (Exception e)
            {
                if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) && !DataStorageExceptionHandlerUtility.HandleAdminLockBusyException(e))
                    handleException(e, sessionToken);
            }

            // Failure returns `ModelIdentity.InvalidModelIdentity` rather than null, unlike
            // `IdentifyModel`, so callers of the two methods must test their results differently.
            return ModelIdentity.InvalidModelIdentity;
        }

        /// <summary>
        /// Upgrades the token's model to the given version set and returns false unless the retried
        /// call completes and reports success.
        /// </summary>
        public static bool UpgradeModel(ServiceModelSessionToken sessionToken,
            ProductReleaseVersion productReleaseVersion, DataFormatVersion dataFormatVersion, PermissionsFormatVersion permissionsFormatVersion)
        {
            bool success = false;
            try
            {
                Func<ServiceModelSessionToken, ProductReleaseVersion, DataFormatVersion,
                    PermissionsFormatVersion, bool> func = DataStorageDataClientImplementation.UpgradeModel;
                success = Retry.FuncWith4Params<bool, ServiceModelSessionToken, ProductReleaseVersion, 
                    DataFormatVersion, PermissionsFormatVersion>
                    (func, sessionToken, productReleaseVersion, dataFormatVersion, permissionsFormatVersion);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return success;
        }

        /// <summary>
        /// Returns the server's maximum model path length for the node, or 0 if a failure is
        /// handled.
        /// </summary>
        public static int GetMaxModelPathLength(ServiceSessionToken sessionToken,
            string targetNode)
        {
            int maxModelPathLength = 0;
            try
            {
                Func<ServiceSessionToken, string, int> func = DataStorageDataClientImplementation.GetMaxModelPathLength;
                maxModelPathLength = Retry.FuncWith2Params<int, ServiceSessionToken, string>
                    (func, sessionToken, targetNode);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return maxModelPathLength;
        }

        /// <summary>
        /// Starts a save of the given version through the model's host failover retry. The flag for
        /// the first pass of creating a new central model is passed through unchanged.
        /// </summary>
        public static bool BeginSave(ServiceModelSessionToken sessionToken,
            VersionNumber version, bool bFirstPassForCreateNewCentral)
        {
            try
            {
                // Find the owning host which has the file to save.
                HostFailoverRetryAlgo failoverRetry = new HostFailoverRetryAlgo(sessionToken.ModelIdentity);
                Retry retry = new Retry(failoverRetry, false);

                Func<ServiceModelSessionToken, VersionNumber, bool, bool> func = DataStorageDataClientImplementation.BeginSave;
                return retry.FuncWith3Params<bool, ServiceModelSessionToken, VersionNumber, bool>
                    (func, sessionToken, version, bFirstPassForCreateNewCentral);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }

            return false;
        }

        /// <summary>
        /// Commits a started save and returns the resulting model identity. That value is null if a
        /// handled failure occurs.
        /// </summary>
        public static ModelIdentity CommitSave(ServiceModelSessionToken sessionToken,
            VersionNumber version, string comment, EpisodeGuid latestEpisodeGUID, EpisodeGuid creationDate)
        {
            ModelIdentity modelIdentity = null;

            // Find the owning host which has the file saved.
            HostFailoverRetryAlgo failoverRetry = new HostFailoverRetryAlgo(sessionToken.ModelIdentity);
            // The failover retry is built outside the try, so an exception from building it, for
            // example a null token, propagates without any of the handling below.
            Retry retry = new Retry(failoverRetry, false);

            // Other data lock retriers may hold the lock and its private proxy.
            // we need to wait until they finish up its operations.

            ModelLockBusyRetryAlgo mlbAlgo = new ModelLockBusyRetryAlgo(sessionToken, "data");
            // Unlike unlock, the contention algorithm here wraps a model lock busy algorithm for
            // the `data` lock, so both contention and busy conditions are tied to this retry for
            // the duration of the call.
            using (new PatientOperationRetry(retry, new ModelLockDBContentionRetryAlgo(mlbAlgo)))
            {
                try
                {
                    Func<ServiceModelSessionToken, VersionNumber, string, EpisodeGuid, EpisodeGuid,
                        ModelIdentity> func = DataStorageDataClientImplementation.CommitSave;
                    // This call goes through the local failover retry that the using block made
                    // patient, so the contention and busy waiting set up above applies to it.
                    modelIdentity = retry.FuncWith5Params<ModelIdentity, ServiceModelSessionToken, VersionNumber, string, EpisodeGuid, EpisodeGuid>
                        (func, sessionToken, version, comment, latestEpisodeGUID, creationDate);
                }
                catch (Exception e)
                {
                    // Admin lock DB and admin busy exceptions are absorbed and return null.
                    // Contention and model lock busy are both rethrown as
                    // `ServerModelLockBusyException` with the original as inner exception, so
                    // callers catch a single type for either condition.
                    if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) && !DataStorageExceptionHandlerUtility.HandleAdminLockBusyException(e))
                    {
                        if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
                        {
                            throw new DataStorageClient.Exceptions.ServerModelLockBusyException
                                ("Converted from model lock db contention exception", e);
                        }
                        else if (DataStorageExceptionHandlerUtility.HandleModelLockDBException(e))
                        { 
                            // do nothing
                        }
                        else
                        {
                            // Checked only after the model lock DB handler has declined the
                            // exception, so a busy exception that handler accepts never gets
                            // converted.
                            if (DataStorageExceptionHandlerUtility.IsModelLockBusyException(e))
                            {
                                throw new DataStorageClient.Exceptions.ServerModelLockBusyException
                                ("Converted from model lock busy exception", e);
                            }
                            handleException(e, sessionToken);
                        }
                    }
                }
            }

            return modelIdentity;
        }

        /// <summary>
        /// Returns the token's model data format version, or `DataFormatVersion.Unknown` if a
        /// failure is handled.
        /// </summary>
        public static DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken)
        {
            DataFormatVersion dfv = DataFormatVersion.Unknown;
            try
            {
                Func<ServiceModelSessionToken, DataFormatVersion> func = DataStorageDataClientImplementation.ModelDataFormatVersion;
                dfv = Retry.FuncWith1Params<DataFormatVersion, ServiceModelSessionToken>(func, sessionToken);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
            return dfv;
        }

        /// <summary>
        /// Local-server overload. An empty server name reuses the token-only overload, and
        /// otherwise it passes the server name to the implementation's two-argument call with the
        /// same fallback of `Unknown`.
        /// </summary>
        public static DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken, string localServer)
        {
            DataFormatVersion dfv = DataFormatVersion.Unknown;

            if (string.IsNullOrEmpty(localServer))
            {
                dfv = ModelDataFormatVersion(sessionToken);
            }
            else
            {
                try
                {
                    Func<ServiceModelSessionToken, string, DataFormatVersion> func = DataStorageDataClientImplementation.ModelDataFormatVersion;
                    dfv = Retry.FuncWith2Params<DataFormatVersion, ServiceModelSessionToken, string>(func, sessionToken, localServer);
                }
                catch (Exception e)
                {
                    handleException(e, sessionToken);
                }
            }
            return dfv;
        }

        /// <summary>
        /// Asks whether the node is a host node. Communication failures go through
        /// `handleException` with no token. `ServiceFault` faults and missing role environment
        /// variable exceptions are absorbed, leaving false. Any other exception skips the handler
        /// chain and goes straight to `HandleServiceInsideException`.
        /// </summary>
        public static bool IsHostNode(string targetNode)
        {
            bool isHost = false;
            try
            {
                Func<string, bool> func = DataStorageDataClientImplementation.IsHostNode;
                isHost = Retry.FuncWith1Params<bool, string>(func, targetNode);
            }
            catch (Exception e)
            {
                // allow recovery even if the master role is down.
                if (DataStorageExceptionHandlerUtility.IsServiceCommunicationException(e))
                {
                    handleException(e, null);
                }
                else if (!(e is FaultException<ServiceFault>) &&
                    !DataStorageExceptionHandlerUtility.IsMissingRoleEnvironmentVariableException(e))
                {
                    DataStorageExceptionHandlerUtility.HandleServiceInsideException(e);
                }
            }
            return isHost;
        }
    }
}
