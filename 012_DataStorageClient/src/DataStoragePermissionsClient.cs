/*
 * Passes permissions calls to DataStoragePermissionsClientImplementation, mostly through one
 * shared static Retry helper, and sends any failure through a chain of
 * DataStorageExceptionHandlerUtility checks. The data methods first set their results and out
 * values to failure defaults. They then call the implementation through the Retry method that
 * matches their parameter shape, and on an exception clear their outputs and pass the error to
 * handleException. The lock, commit, unlock and full-updates paths add model-lock handling ahead
 * of that chain. Two bulk reads try a buffered call first and switch to a streamed call on
 * QuotaExceededException.
 */
using DataStorageClient.Exceptions;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace DataStorageClient
{
    /// <summary>
    /// The only state is m_retryObj, so every method that goes through Retry shares one instance
    /// and one retry algorithm.
    /// </summary>
    public static class DataStoragePermissionsClient
    {
        /// <summary>
        /// Backing field for Retry; it stays null until the property is first read.
        /// </summary>
        private static Retry m_retryObj;

        /// <summary>
        /// Builds the Retry from GeneralRetryAlgo(1u) and false on the first read. Later reads
        /// return that same object until the setter replaces it.
        /// </summary>
        private static Retry Retry
        {
            get { if (m_retryObj == null) { m_retryObj = new Retry(new GeneralRetryAlgo(1u), false); } return m_retryObj; }
            set { m_retryObj = value; }
        }

        /// <summary>
        /// Logs the exception and then each InnerException in turn, one line per level, with the
        /// indent growing by two spaces per level. For an exception with one inner exception, the
        /// outer line starts with two spaces and the inner line with four. A null argument logs
        /// nothing.
        /// </summary>
        public static void outputExceptionMessageToJournal(Exception e)
        {
            string totalLog = string.Empty;
            Exception curexc = e;
            while (curexc != null)
            {
                // totalLog only ever accumulates spaces, so it works as the indent prefix for the
                // current depth, not as a buffer of messages.
                totalLog += "  ";
                DataStorageClientUtils.LogMessage(totalLog + curexc.GetType().ToString() + ": " + curexc.Message);
                curexc = curexc.InnerException;
            }
        }

        /// <summary>
        /// Final classifier for errors the callers did not claim themselves. The token is narrowed
        /// to ServiceModelSessionToken because only the model-missing handler takes it. Any other
        /// token type, or null, passes null there.
        /// </summary>
        public static void handleException(Exception e, ServiceSessionToken sessionToken)
        {
            ServiceModelSessionToken modelSessionToken = null;
            if (sessionToken != null && sessionToken is ServiceModelSessionToken)
            {
                modelSessionToken = (ServiceModelSessionToken)sessionToken;
            }

            // Skipped-command errors bypass every handler and reach the caller as the same
            // exception object.
            if (e is ServerCommandSkippedException)
            {
                throw e;
            }
            // Each Handle call returns whether it claimed the exception, and && stops at the first
            // one that returns true, so the order matters. Communication failures are tested
            // before the model-missing, corrupted, lock-aborted, permission, authorization,
            // incompatible-overwritten and low-disk cases. HandleServiceInsideException runs only
            // when none of them claims the error.
            if (!DataStorageExceptionHandlerUtility.HandleServiceCommunicationException(e) &&
                !DataStorageExceptionHandlerUtility.HandleModelMissingException(e, modelSessionToken) &&
                !DataStorageExceptionHandlerUtility.HandleModelCorruptedException(e) &&
                !DataStorageExceptionHandlerUtility.HandleModelLockAbortedException(e) &&
                !DataStorageExceptionHandlerUtility.HandleServicePermissionException(e) &&
                !DataStorageExceptionHandlerUtility.HandleAuthorizationException(e) &&
                !DataStorageExceptionHandlerUtility.HandleIncompatibleOverwritten(e) &&
                !DataStorageExceptionHandlerUtility.HandleServerLowDiskSpaceException(e))
            {
                DataStorageExceptionHandlerUtility.HandleServiceInsideException(e);
            }
        }

        /// <summary>
        /// Requests the permissions lock for this token. It returns LockStatus.Error unless the
        /// implementation call succeeds or a contention error turns the result into Preempted.
        /// lockTally starts at 0 and otherwise holds whatever the implementation call sets.
        /// </summary>
        public static LockStatus lockPermissions(ServiceModelSessionToken sessionToken,
                                                 bool bReadOnly,
                                                 ModelVersion localModelVersion,
                                                 out uint lockTally)
        {
            // Error stays the result whenever an exception is caught and is not converted to
            // Preempted.
            LockStatus lockStatus = LockStatus.Error;
            lockTally = 0;

            try
            {
                // The delegate's type arguments match the token, read-only flag, model version and
                // out tally, so RetLockStatusFourDiffParamIIIO can invoke it with the caller's
                // inputs and pass the tally back.
                Retry.delLockStatusSTUV<ServiceModelSessionToken, bool, ModelVersion, uint> lockStatusImpl = DataStoragePermissionsClientImplementation.lockPermissions;
                lockStatus = Retry.RetLockStatusFourDiffParamIIIO(lockStatusImpl, sessionToken, bReadOnly, localModelVersion, out lockTally);
            }
            catch (Exception e)
            {
                // The admin lock database and admin lock busy handlers get first claim. If either
                // returns true, the method returns Error with no further handling.
                if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) &&
                    !DataStorageExceptionHandlerUtility.HandleAdminLockBusyException(e))
                {
                    // Contention becomes a status value rather than an exception, so it never
                    // reaches handleException on this path.
                    if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
                    {
                        lockStatus = LockStatus.Preempted;
                    }
                    else if (!DataStorageExceptionHandlerUtility.HandleModelLockDBException(e))
                    {   // Model is preserved in Lock DB
                        // Reached only when no lock-specific handler claimed the error. If
                        // handleException returns normally, the method still returns Error.
                        handleException(e, sessionToken);
                    }
                }
            }

            return lockStatus;
        }

        /// <summary>
        /// Commits permissions under a PatientOperationRetry built over the shared Retry. Its
        /// algorithm is a contention algorithm wrapping a lock-busy algorithm for this token and
        /// the "permissions" label. Unlike lockPermissions, contention and lock-busy errors are
        /// rethrown as ServerModelLockBusyException, with the original as InnerException.
        /// </summary>
        public static void commitPermissions(ServiceModelSessionToken sessionToken)
        {
            // The using block disposes the PatientOperationRetry when the block exits, including
            // when one of the converted exceptions is thrown from inside it.
            using (new PatientOperationRetry(Retry,
                        new ModelLockDBContentionRetryAlgo(new ModelLockBusyRetryAlgo(sessionToken, "permissions")))
                  )
            {
                try
                {
                    Action<ServiceModelSessionToken> commitPermissionImpl = DataStoragePermissionsClientImplementation.commitPermissions;
                    Retry.ActWith1Params(commitPermissionImpl, sessionToken);
                }
                catch (Exception e)
                {
                    // Same admin-lock screening as lockPermissions, written as a negated OR. An
                    // admin error that either handler claims ends handling silently.
                    if (!(DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) ||
                        DataStorageExceptionHandlerUtility.HandleAdminLockBusyException(e)))
                    {
                        if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
                        {
                            // Contention is turned into the same exception type as lock busy, so
                            // callers catch one type for both.
                            throw new ServerModelLockBusyException("Converted from model lock db contention exception", e);
                        }
                        else if (!DataStorageExceptionHandlerUtility.HandleModelLockDBException(e))
                        {   // Model is preserved in Lock DB
                            // Lock busy is tested only after HandleModelLockDBException declines,
                            // so a busy error that the handler claims is not converted.
                            if (DataStorageExceptionHandlerUtility.IsModelLockBusyException(e))
                            {
                                throw new ServerModelLockBusyException("Converted from model lock busy exception", e);
                            }
                            else
                            {
                                handleException(e, sessionToken);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the permissions lock under a PatientOperationRetry whose algorithm covers
        /// contention only, with no lock-busy algorithm as in commitPermissions. It returns Error
        /// whenever an exception was caught.
        /// </summary>
        public static LockStatus unlockPermissions(ServiceModelSessionToken sessionToken)
        {
            LockStatus lockStatus = LockStatus.Error;
            using (new PatientOperationRetry(Retry, new ModelLockDBContentionRetryAlgo(sessionToken, "permissions")))
            {
                try
                {
                    lockStatus = Retry.FuncWith1Params(DataStoragePermissionsClientImplementation.unlockPermissions, sessionToken);
                }
                catch (Exception e)
                {
                    // Contention is only tested here, not rethrown, so a contention error that
                    // reaches this catch is dropped and the method returns Error. Unlike the lock
                    // and commit paths, there is no admin-lock-busy check in this chain.
                    if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) &&
                        !DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e) &&
                        !DataStorageExceptionHandlerUtility.HandleModelLockDBException(e))
                    {   // Model may be preserved in Lock DB
                        handleException(e, sessionToken);
                    }
                }
            }
            return lockStatus;
        }

        /// <summary>
        /// Reads the user table. It returns the implementation's bool, or false with userTable null
        /// when an exception was caught and handleException returned.
        /// </summary>
        public static bool readAllUsernames(ServiceModelSessionToken sessionToken, out UserTable userTable)
        {
            userTable = null;
            bool bResult = false;
            try
            {
                Retry.delBoolSTio<ServiceModelSessionToken, UserTable> readUserTableImpl = DataStoragePermissionsClientImplementation.readAllUsernames;
                bResult = Retry.RetBoolTwoDiffParamIO(readUserTableImpl, sessionToken, out userTable);
            }
            catch (Exception e)
            {
                // Reset because the out argument passes through the Retry call and may already
                // have been written when it failed.
                userTable = null;
                handleException(e, sessionToken);
            }
            return bResult;
        }

        /// <summary>
        /// Reads every element permission record together with latestTransId. When a caught failure
        /// is not rethrown, both outputs are null and the result is false.
        /// </summary>
        public static bool readAllElementPermissionRecords(ServiceModelSessionToken sessionToken, out List<PermissionRecord> elementCheckoutRecords, out PermissionsTransactionId latestTransId)
        {
            elementCheckoutRecords = null;
            latestTransId = null;
            bool bResult = false;
            try
            {
                Retry.delBoolSTUioo<ServiceModelSessionToken, List<PermissionRecord>, PermissionsTransactionId> readElementPermissionRecImpl = DataStoragePermissionsClientImplementation.readAllElementPermissionRecords;
                bResult = Retry.RetBoolThreeDiffParamIOO(readElementPermissionRecImpl, sessionToken, out elementCheckoutRecords, out latestTransId);
            }
            catch (Exception e)
            {
                elementCheckoutRecords = null;
                latestTransId = null;
                handleException(e, sessionToken);
            }
            return bResult;
        }

        /// <summary>
        /// Passes strFileName and bCompressFile through to the implementation and gets back only
        /// latestTransId and a bool; no records are returned to the client.
        /// writeElementPermissionRecordsFromTempFileOnServer takes the same file-name and
        /// compression pair.
        /// </summary>
        public static bool readAllElementPermissionRecordsIntoTempFileOnServer(ServiceModelSessionToken sessionToken, string strFileName, bool bCompressFile, out PermissionsTransactionId latestTransId)
        {
            latestTransId = null;
            bool bResult = false;
            try
            {
                Retry.delBoolSTUViiio<ServiceModelSessionToken, string, bool, PermissionsTransactionId> readElementPermissionImpl = DataStoragePermissionsClientImplementation.readAllElementPermissionRecordsIntoTempFileOnServer;
                bResult = Retry.RetBoolFourDiffParamIIIO(readElementPermissionImpl, sessionToken, strFileName, bCompressFile, out latestTransId);
            }
            catch (Exception e)
            {
                latestTransId = null;
                handleException(e, sessionToken);
            }
            return bResult;
        }

        /// <summary>
        /// Reads the workset checkout records. The output is null and the result false after a
        /// caught failure that handleException does not rethrow.
        /// </summary>
        public static bool readAllWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, out List<PermissionRecord> worksetCheckoutRecords)
        {
            worksetCheckoutRecords = null;
            bool bResult = false;
            try
            {
                Retry.delBoolSTio<ServiceModelSessionToken, List<PermissionRecord>> readWorksetCheckoutRecordsImpl = DataStoragePermissionsClientImplementation.readAllWorksetCheckoutRecords;
                bResult = Retry.RetBoolTwoDiffParamIO(readWorksetCheckoutRecordsImpl, sessionToken, out worksetCheckoutRecords);
            }
            catch (Exception e)
            {
                worksetCheckoutRecords = null;
                handleException(e, sessionToken);
            }
            return bResult;
        }

        /// <summary>
        /// Reads the editing request records as a RequestsPack, with the same null-and-false
        /// outcome on a failure that is handled without a throw.
        /// </summary>
        public static bool readAllEditingRequestRecords(ServiceModelSessionToken sessionToken, out RequestsPack requestsPack)
        {
            requestsPack = null;
            bool bResult = false;
            try
            {
                Retry.delBoolSTio<ServiceModelSessionToken, RequestsPack> readEditingRequestRecords = DataStoragePermissionsClientImplementation.readAllEditingRequestRecords;
                bResult = Retry.RetBoolTwoDiffParamIO(readEditingRequestRecords, sessionToken, out requestsPack);
            }
            catch (Exception e)
            {
                requestsPack = null;
                handleException(e, sessionToken);
            }
            return bResult;
        }

        /// <summary>
        /// Writes element permissions from strFileName, with isCompressedFile passed through, and
        /// returns the new transaction id. newTransId is null after any caught exception.
        /// </summary>
        public static void writeElementPermissionRecordsFromTempFileOnServer(ServiceModelSessionToken sessionToken,
                                                                             string strFileName,
                                                                             bool isCompressedFile,
                                                                             out PermissionsTransactionId newTransId)
        {
            newTransId = null;
            try
            {
                Retry.delVoidSTUViiio<ServiceModelSessionToken, string, bool, PermissionsTransactionId> writeElementPermissionRecImpl = DataStoragePermissionsClientImplementation.writeElementPermissionRecordsFromTempFileOnServer;
                Retry.RetVoidFourDiffParamIIIO(writeElementPermissionRecImpl, sessionToken, strFileName, isCompressedFile, out newTransId);
            }
            catch (Exception e)
            {
                newTransId = null;
                handleException(e, sessionToken);
            }
        }

        /// <summary>
        /// Sends the element records as one list through the void Retry variant, so there is no
        /// success flag. A failure that the handlers absorb without throwing leaves newTransId
        /// null.
        /// </summary>
        public static void writeElementPermissionRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> elementPermRecords, out PermissionsTransactionId newTransId)
        {
            newTransId = null;
            try
            {
                Retry.delVoidSTUiio<ServiceModelSessionToken, List<PermissionRecord>, PermissionsTransactionId> writeElementPermissionRecImpl = DataStoragePermissionsClientImplementation.writeElementPermissionRecords;
                Retry.RetVoidThreeDiffParamIIO(writeElementPermissionRecImpl, sessionToken, elementPermRecords, out newTransId);
            }
            catch (Exception e)
            {
                newTransId = null;
                handleException(e, sessionToken);
            }
        }

        /// <summary>
        /// Returns nothing. A failure either propagates out of handleException or is absorbed by
        /// one of its handlers, with no sign to the caller.
        /// </summary>
        public static void writeWorksetCheckoutRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> worksetCheckoutRecords)
        {
            try
            {
                Retry.ActWith2Params(DataStoragePermissionsClientImplementation.writeWorksetCheckoutRecords, sessionToken, worksetCheckoutRecords);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
        }

        /// <summary>
        /// Writes the user table, with the same exception-only failure reporting as
        /// writeWorksetCheckoutRecords.
        /// </summary>
        public static void writeUserTable(ServiceModelSessionToken sessionToken, UserTable userTable)
        {
            try
            {
                Retry.ActWith2Params(DataStoragePermissionsClientImplementation.writeUserTable, sessionToken, userTable);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
        }

        /// <summary>
        /// Writes the editing request records. The explicit type arguments pin ActWith2Params to
        /// the token and RequestsPack types.
        /// </summary>
        public static void writeEditingRequestRecords(ServiceModelSessionToken sessionToken, RequestsPack requestsPack)
        {
            try
            {
                Retry.ActWith2Params<ServiceModelSessionToken, RequestsPack>(DataStoragePermissionsClientImplementation.writeEditingRequestRecords, sessionToken, requestsPack);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
        }

        /// <summary>
        /// Fetches only the element records updated or deleted since localTransId, along with the
        /// newer transaction id. A buffered call is tried first, and a streamed call is made on
        /// QuotaExceededException. Errors from either call go to HandlePermissionsRelatedException
        /// before handleException.
        /// </summary>
        public static bool readLatestElementPermissionsUpdates(ServiceModelSessionToken sessionToken,
                                                               PermissionsTransactionId localTransId,
                                                               out List<PermissionRecord> updatedElements,
                                                               out List<PermissionRecord> deletedElements,
                                                               out PermissionsTransactionId latestTransId)
        {
            updatedElements = null;
            deletedElements = null;
            latestTransId = null;
            bool bResult = false;

            try
            {
                try
                {
                    // An unusable local id throws QuotaExceededException on purpose, so the inner
                    // catch skips the buffered call and goes straight to the streamed one, still
                    // passing the same localTransId. For example, a null localTransId, or one
                    // whose TransactionId.isValid() returns false, never reaches the buffered
                    // call.
                    if (localTransId == null || localTransId.PermssionsIdentity == null || localTransId.TransactionId == null ||
                        !localTransId.TransactionId.isValid())
                    {
                        //Local cache is invalid
                        throw new QuotaExceededException("Invalid local permissions cache.");
                    }

                    Retry.delBoolSTUUViiooo<ServiceModelSessionToken, PermissionsTransactionId, List<PermissionRecord>, PermissionsTransactionId> readPermissionImpl = DataStoragePermissionsClientImplementation.readLatestElementPermissionsUpdatesBuffered;
                    bResult = Retry.RetBoolFiveDiffParamIIOOO(readPermissionImpl, sessionToken, localTransId, out updatedElements, out deletedElements, out latestTransId);
                }
                catch (QuotaExceededException qee)
                {
                    // The logged message separates a real quota failure on the buffered call from
                    // the invalid-cache message thrown above.
                    DataStorageClientUtils.LogMessage(string.Format("Using streamed proxy instead of buffered: {0}", qee.Message));
                    // This delegate has the same shape as the buffered one, so the outputs are
                    // filled the same way. An exception here, even another QuotaExceededException,
                    // goes to the outer catch.
                    Retry.delBoolSTUUViiooo<ServiceModelSessionToken, PermissionsTransactionId, List<PermissionRecord>, PermissionsTransactionId> readPermissionImpl = DataStoragePermissionsClientImplementation.readLatestElementPermissionsUpdatesStreamed;
                    bResult = Retry.RetBoolFiveDiffParamIIOOO(readPermissionImpl, sessionToken, localTransId, out updatedElements, out deletedElements, out latestTransId);
                }
            }
            catch (Exception e)
            {
                // All three outputs are cleared together, so a caller never gets update lists
                // paired with a stale transaction id.
                updatedElements = null;
                deletedElements = null;
                latestTransId = null;
                // Permission-specific errors get first claim, before the general chain.
                if (!DataStorageExceptionHandlerUtility.HandlePermissionsRelatedException(e))
                {
                    handleException(e, sessionToken);
                }
            }

            return bResult;
        }

        public static void writeUpdatedElementPermissionsRecords(ServiceModelSessionToken sessionToken, List<PermissionRecord> addedPermissionRecList,
                                                                 List<PermissionRecord> updatedPermissionRecList,
                                                                 List<PermissionRecord> erasedPermissionRecList,
                                                                 out PermissionsTransactionId newTransId)
        {
            newTransId = null;
            try
            {
                Retry.delVoidSTTTUiiiio<ServiceModelSessionToken, List<PermissionRecord>, PermissionsTransactionId> writeElementPermissionRecImpl = DataStoragePermissionsClientImplementation.writeUpdatedElementPermissionsRecords;
                Retry.RetVoidFiveDiffParamIIIIO(writeElementPermissionRecImpl, sessionToken, addedPermissionRecList, updatedPermissionRecList, erasedPermissionRecList, out newTransId);
            }
            catch (Exception e)
            {
                newTransId = null;
                handleException(e, sessionToken);
            }
        }

        /// <summary>
        /// Asks targetNode whether the service is alive. A timeout or a missing endpoint yields
        /// false instead of an error. It takes the base ServiceSessionToken, so handleException
        /// passes null to the model-missing handler unless the caller supplied a
        /// ServiceModelSessionToken.
        /// </summary>
        public static bool IsServiceAlive(ServiceSessionToken sessionToken, string targetNode)
        {
            bool result = false;
            try
            {
                result = Retry.FuncWith2Params(DataStoragePermissionsClientImplementation.IsServiceAlive, sessionToken, targetNode);
            }
            catch (TimeoutException)
            {
                //ignore
            }
            catch (EndpointNotFoundException)
            {
                //ignore
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
            return result;
        }

        /// <summary>
        /// Reads the user table, workset checkout records and editing requests in one call. It has
        /// the same buffered-then-streamed fallback as readLatestElementPermissionsUpdates but no
        /// precheck, so the streamed call runs only after the buffered one throws
        /// QuotaExceededException.
        /// </summary>
        public static bool readAllNonElementPermissions(ServiceModelSessionToken sessionToken, out UserTable userTable, out List<PermissionRecord> worksetCheckoutRecords, out RequestsPack requestsPack)
        {
            userTable = null;
            worksetCheckoutRecords = null;
            requestsPack = null;
            bool bResult = false;

            try
            {
                try
                {
                    Retry.delBoolSTUViooo<ServiceModelSessionToken, UserTable, List<PermissionRecord>, RequestsPack> readPermissionsImpl = DataStoragePermissionsClientImplementation.readAllNonElementPermissionsBuffered;
                    bResult = Retry.RetBoolFourDiffParamIOOO(readPermissionsImpl, sessionToken, out userTable, out worksetCheckoutRecords, out requestsPack);
                }
                catch (QuotaExceededException)
                {
                    // Unlike the element-updates fallback, this log line does not include the
                    // quota exception's message.
                    DataStorageClientUtils.LogMessage("Using streamed proxy instead of buffered");
                    Retry.delBoolSTUViooo<ServiceModelSessionToken, UserTable, List<PermissionRecord>, RequestsPack> readPermissionsImpl = DataStoragePermissionsClientImplementation.readAllNonElementPermissionsStreamed;
                    bResult = Retry.RetBoolFourDiffParamIOOO(readPermissionsImpl, sessionToken, out userTable, out worksetCheckoutRecords, out requestsPack);
                }
            }
            catch (Exception e)
            {
                // Failures here skip HandlePermissionsRelatedException and go straight to
                // handleException.
                userTable = null;
                worksetCheckoutRecords = null;
                requestsPack = null;
                handleException(e, sessionToken);
            }

            return bResult;
        }

        /// <summary>
        /// Calls the implementation directly, not through Retry or a PatientOperationRetry scope.
        /// The outputs get no defaults up front because the call assigns them on success and the
        /// catch assigns null, which satisfies the out rules on every path.
        /// </summary>
        public static bool readAllPermissionsUpdates(ServiceModelSessionToken sessionToken, PermissionsTransactionId localTransId, ModelVersion localModelVersion, out PermissionsUpdatesExt permissionUpdates, out PermissionsTransactionId latestTransId)
        {
            bool bResult = false;
            try
            {
                bResult = DataStoragePermissionsClientImplementation.readAllPermissionsUpdates(sessionToken, localTransId, localModelVersion, out permissionUpdates, out latestTransId);
            }
            catch (Exception e)
            {
                permissionUpdates = null;
                latestTransId = null;
                // Contention and lock busy are rethrown as ServerModelLockBusyException before the
                // permission handlers run. Every other error that the lock handlers did not
                // claim goes on to HandlePermissionsRelatedException and then handleException.
                if (!DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e) &&
                    !DataStorageExceptionHandlerUtility.HandleAdminLockBusyException(e))
                {
                    if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
                    {
                        throw new ServerModelLockBusyException("Converted from model lock db contention exception", e);
                    }
                    else if (!DataStorageExceptionHandlerUtility.HandleModelLockDBException(e))
                    {
                        if (DataStorageExceptionHandlerUtility.IsModelLockBusyException(e))
                        {
                            throw new ServerModelLockBusyException("Converted from model lock busy exception", e);
                        }
                        else if (!DataStorageExceptionHandlerUtility.HandlePermissionsRelatedException(e))
                        {
                            handleException(e, sessionToken);
                        }
                    }
                }
            }

            // The result is false whenever the catch ran and none of its branches threw.
            return bResult;
        }

        /// <summary>
        /// Writes the user table, workset checkout records and editing requests in one call, the
        /// write counterpart of readAllNonElementPermissions. It has no buffered-to-streamed
        /// fallback.
        /// </summary>
        public static void writeAllNonElementPermissions(ServiceModelSessionToken sessionToken, UserTable userTable, List<PermissionRecord> worksetCheckoutRecords, RequestsPack requestsPack)
        {
            try
            {
                Retry.ActWith4Params(DataStoragePermissionsClientImplementation.writeAllNonElementPermissions, sessionToken, userTable, worksetCheckoutRecords, requestsPack);
            }
            catch (Exception e)
            {
                handleException(e, sessionToken);
            }
        }
    }
}
