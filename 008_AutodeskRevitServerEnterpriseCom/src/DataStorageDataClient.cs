/*
 * Wraps the data storage service calls in DataStorageDataClientImplementation so callers get a
 * plain result instead of an exception. Each public method binds the matching implementation
 * method to a typed Retry delegate and runs it through a retry object. On failure it sends the
 * exception through handlers built on DataStorageExceptionHandlerUtility. Most calls share one
 * Retry created on first use and held in a static field, while DownloadFile and IsServiceAlive
 * each build their own with HostFailoverRetryAlgo. When a handler returns without throwing, the
 * method falls back to a fixed default such as false, null, zero or a failure status.
 */
using System;
using System.Collections;
using System.ServiceModel;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.Config.Proxy;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
using Autodesk.RevitServer.Enterprise.CommandServiceClient;
using Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    public static class DataStorageDataClient
    {
        /// <summary>
        /// Shared by every method that calls through the Retry property. It stays null until first
        /// read, and the setter can swap in another instance for all later calls.
        /// </summary>
        private static Retry m_retryObj = null;

        private static Retry Retry
        {
            // Builds the GeneralRetryAlgo-based Retry on the first read and hands back the same
            // object afterwards.
            get
            {
                if (m_retryObj == null)
                {
                    m_retryObj = new Retry(
                        new GeneralRetryAlgo(1)
                        );
                }

                return m_retryObj;
            }

            set
            {
                m_retryObj = value;
            }
        }

        //
        // Outputs exception message to log file
        //
        public static void outputExceptionMessageToLogFile(Exception e)
        {
            // Walks the InnerException chain from the outer exception inward and logs one line per
            // level with the type name and message. The prefix grows by two spaces per level, so
            // the outer exception is indented by 2, its inner one by 4, and so on.
            string strError = String.Empty;

            Exception ex = e;

            while( ex != null ) 
            {
                strError += "  ";
                DataStorageClientUtils.LogMessage(strError + ex.GetType().ToString() + ": " + ex.Message);

                ex = ex.InnerException;
            }
        }

        /// <summary>
        /// Common fallback for caught exceptions. ServerCommandSkippedException is rethrown at
        /// once, before any handler sees it. Otherwise the communication handler is tried first and
        /// the authorization handler only if that returns false. If neither returns true, the
        /// exception goes to HandleServiceDataException. Callers return their default value only
        /// when this method comes back without throwing.
        /// </summary>
        private static void handleException(Exception e)
        {
            // Log exceptions and determine which ones we can retry 

            if (e is ServerCommandSkippedException)
            {
                //This exception is not from client side problem but from
                //server side sticky command. we just bail it here and do not
                //log anything 
                throw e; 
            }

            if (DataStorageExceptionHandlerUtility.HandleServiceCommunicationException(e) 
                || DataStorageExceptionHandlerUtility.HandleAuthorizationException(e)
            )
            {
            }
            else
            {
                DataStorageExceptionHandlerUtility.HandleServiceDataException(e); 
            }        
        }

        public static Boolean DownloadFile(
                ServiceSessionToken token,
                String sourceFile,
                String destFile,
                String acceleratorNode,
                String hostNode,
                EpisodeGuid creationDate)
        {
            // A fresh Retry with HostFailoverRetryAlgo is built for this call instead of the
            // shared one. The six arguments are passed in the order the delegate's type expects.
            try
            {
                //Must use HostFailoverRetryAlgo 
                Retry retryObj = new Retry(new HostFailoverRetryAlgo(null));
                                                        
                // The delegate type name encodes the shape of the implementation method it binds.
                // The matching Ret method on the retry object invokes it with the arguments given.
                Retry.delBoolSTTTTUiiiiii<ServiceSessionToken, String, EpisodeGuid> del = DataStorageDataClientImplementation.DownloadFile;

                return retryObj.RetBoolThreeDiffParamIIIIII(del, token, sourceFile, destFile, acceleratorNode, hostNode, creationDate);               
            }
            catch (Exception e)
            {
                handleException(e);

                return false;
            }
        }

        public static ValidationStatus GetListOfModelDataFilesWithoutLocking(
                ServiceModelSessionToken sessionToken, 
                out ArrayList modelDataFiles, 
                String hostNode
        )
        {           
            // Starts as InvalidServerContext, which is what the caller gets if the call fails and
            // the handler does not throw.
            ValidationStatus validationStatus = ValidationStatus.InvalidServerContext;
            // Cleared first because the out parameter must be assigned on the catch path too. On
            // success it holds what the retry call wrote back through its own out argument.
            modelDataFiles = null; 

            try
            {                                                
                Retry.delValStatSTUioi<ServiceModelSessionToken, ArrayList, String> del = DataStorageDataClientImplementation.GetListOfModelDataFilesWithoutLocking;
                validationStatus = Retry.RetValidationStatusThreeDiffParamIOI(del, sessionToken, out modelDataFiles, hostNode); 
            }
            catch (Exception e)
            {
                handleException(e);
            }

            return validationStatus; 
        }

        /// <summary>
        /// Checks the model named by the model session token itself. The overload below takes an
        /// explicit path with a plain session token.
        /// </summary>
        public static Boolean ModelExists(ServiceModelSessionToken sessionToken, String hostNode)
        {
            try
            {              
                Retry.delBoolSTii<ServiceModelSessionToken, String> del = DataStorageDataClientImplementation.ModelExists;
                return Retry.RetBoolTwoDiffParamII(del, sessionToken, hostNode); 
            }
            catch (Exception e)
            {
                handleException(e);

                return false; 
            }
        }

        //Check if the file path is a valid Model Path. The file path could be a local path, a path relative to RSN
        //or a complete UNC path to the model 
        public static Boolean ModelExists(ServiceSessionToken sessionToken, String strModelPath, String hostNode)
        {
            try
            {
                Retry.delBoolSTTiii<ServiceSessionToken, String> del = DataStorageDataClientImplementation.ModelExists;
                return Retry.RetBoolTwoDiffParamIII(del, sessionToken, strModelPath, hostNode); 
            }
            catch (Exception e)
            {
                handleException(e);

                return false; 
            }
        }

        /// <summary>
        /// An ArgumentFault from the service yields false without passing through handleException,
        /// so it is neither logged nor rethrown there. Any other exception goes through the usual
        /// handling and also yields false.
        /// </summary>
        public static Boolean FolderExists(ServiceSessionToken sessionToken, String strFolderPath, String hostNode)
        {
            try
            {
                Retry.delBoolSTTiii<ServiceSessionToken, String> del = DataStorageDataClientImplementation.FolderExists;
                return Retry.RetBoolTwoDiffParamIII(del, sessionToken, strFolderPath, hostNode); 
            }
            catch (FaultException<ArgumentFault>)
            {
                //Don't log 
                return false; 
            }  
            catch (Exception e)
            {
                handleException(e); 
                return false; 
            }

        }

        //This goes directly with the central data store. The caller should figure out what host to ask 
        public static Boolean IsValidServerModelPath(ServiceSessionToken sessionToken, String strModelPath, String hostNode)
        {
            try
            {
                Retry.delBoolSTTiii<ServiceSessionToken, String> del = DataStorageDataClientImplementation.IsValidServerModelPath;
                return Retry.RetBoolTwoDiffParamIII(del, sessionToken, strModelPath, hostNode); 
            }
            catch (Exception e)
            {
                handleException(e);

                return false; 
            }
        }

        /// <summary>
        /// Returns null when identification fails and the handler does not throw, so callers must
        /// check the result for null.
        /// </summary>
        public static ModelIdentity IdentifyModel(ServiceSessionToken sessionToken, String modelPath, Boolean bUsedForAccess, String hostNode)
        {
            try
            {
                Retry.delModelIdentitySTUTiiii<ServiceSessionToken, String, Boolean> del = DataStorageDataClientImplementation.IdentifyModel;
                return Retry.RetModelIdentityThreeDiffParamIIII(del, sessionToken, modelPath, bUsedForAccess, hostNode); 
            }
            catch (Exception e)
            {
                handleException(e);

                return null;
            }
        }

        /// <summary>
        /// Like IdentifyModel, a failed lookup that the handler does not rethrow yields null rather
        /// than a path.
        /// </summary>
        public static String LocateModel(
                ServiceModelSessionToken sessionToken, 
                String hostNode
        )
        {
            try
            {   

                Retry.delStringSTii<ServiceModelSessionToken, String> del = DataStorageDataClientImplementation.LocateModel;
                return Retry.RetStringTwoDiffParamII(del, sessionToken, hostNode); 
            }
            catch (Exception e)
            {
                handleException(e);

                return null;
            }
        }

        /// <summary>
        /// Classifies a lock failure; the checks run in order and the first match wins. The order
        /// is admin lock database, missing model, admin lock busy, model lock contention, the
        /// general model lock database check, and finally handleException. Only the contention
        /// branch changes the status, to LockStatus.Contention, through the ref parameter. Every
        /// other branch leaves it as the caller set it.
        /// </summary>
        private static void handleLockDataException(Exception e, ref LockStatus lockStatus)
        {
            if (DataStorageExceptionHandlerUtility.IsAdminLockDBException(e))
            {
                DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e);
            }
            else if (DataStorageExceptionHandlerUtility.IsModelMissingException(e))
            {
                DataStorageExceptionHandlerUtility.HandleModelMissingException(e); 
            }    
            else if (DataStorageExceptionHandlerUtility.IsAdminLockBusyException(e))
            {
                DataStorageExceptionHandlerUtility.HandleAdminLockBusyException(e);                
            }        
            else if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
            {
                lockStatus = LockStatus.Contention;
            }
            else if (DataStorageExceptionHandlerUtility.IsModelLockDBException(e))
            {
                DataStorageExceptionHandlerUtility.HandleModelLockDBException(e); 
            }       
            else
            {
                handleException(e);
            }
        }

        //Was model locked or unlocked with this call 
        public static LockStatus LockData(
                ServiceModelSessionToken sessionToken, 
                UInt32 lockOptions, 
                ModelVersion localModelVersion, 
                out EpisodeGuid creationDate, 
                String hostNode
        )
        {
            // Stays InternalServerError unless the retry call returns a status or the contention
            // branch overrides it.
            LockStatus lockStatus = LockStatus.InternalServerError;
            // Set to null so the out parameter is assigned even when the call throws.
            creationDate = null; 

            try
            {
                Retry.delLockStatusRSTUV<ServiceModelSessionToken, UInt32, String, ModelVersion, EpisodeGuid> del = DataStorageDataClientImplementation.LockData;
                // The delegate takes hostNode before localModelVersion, following its type
                // arguments rather than the order of this method's parameters.
                lockStatus = Retry.RetLockStatusFiveDiffParamIIIIO(del, sessionToken, lockOptions, hostNode, localModelVersion, out creationDate); 
            }     
            catch (Exception e)
            {
                handleLockDataException(e, ref lockStatus);
            }    


            return lockStatus;
        }

        /// <summary>
        /// Like handleLockDataException but without the missing-model and admin-busy checks.
        /// Contention is swallowed with no status change, so UnlockData then reports
        /// InternalServerError.
        /// </summary>
        private static void handleUnlockDataException(Exception e)
        {
            if (DataStorageExceptionHandlerUtility.IsAdminLockDBException(e))
            {
                DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e);
            }
            else if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
            {
                // ignore this exception, and do not propagate it.
                // Although the fact that model lock is being contended
                // indicates that the model may be already locked with
                // a different set of communication ports, e.g., as a
                // result of a service restart. If the model lock
                // is in fact established with this set of ports,
                // the next attempt at unlocking is going to succeed.
                // Otherwise, the user will be notified of the fact that
                // the model is really not locked.
            }
            else if (DataStorageExceptionHandlerUtility.IsModelLockDBException(e))
            {
                // check for these expected exceptions and rethrow specific exceptions
                DataStorageExceptionHandlerUtility.HandleModelLockDBException(e);
            }
            else
            {
                handleException(e);
            }
        }

        //Was model locked or unlocked with this call 
        public static LockStatus UnlockData(
                ServiceModelSessionToken sessionToken,
                String hostNode
        )
        {
            // Returned unchanged whenever the unlock throws and the handler does not rethrow,
            // including the swallowed contention case.
            LockStatus lockStatus = LockStatus.InternalServerError;

            try
            {
                Retry.delLockStatusST<ServiceModelSessionToken, String> del = DataStorageDataClientImplementation.UnlockData;
                lockStatus = Retry.RetLockStatusTwoDiffParamII(del, sessionToken, hostNode); 
            }   
            catch (Exception e)
            {
                handleUnlockDataException(e);
            }


            return lockStatus;
        }

        //Returns if the model is locked currently 
        public static Boolean IsDataLocked(
                ServiceModelSessionToken sessionToken, 
                String hostNode
        )
        {
            // Any exception the handlers let through, including lock contention, makes the method
            // report false, the same answer as for an unlocked model.
            try
            {
                Retry.delBoolSTii<ServiceModelSessionToken, String> del = DataStorageDataClientImplementation.IsDataLocked;
                return Retry.RetBoolTwoDiffParamII(del, sessionToken, hostNode); 
            }
            catch (Exception e)
            {
                // ignore expected exceptions and do not propagate them 
                if (DataStorageExceptionHandlerUtility.IsAdminLockDBException(e))
                {
                    DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e);
                }
                else if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
                {
                    // check for these expected exceptions but do not propagate them
                }
                else if (DataStorageExceptionHandlerUtility.IsModelLockDBException(e))
                {
                    // check for these expected exceptions and rethrow specific exceptions
                    DataStorageExceptionHandlerUtility.HandleModelLockDBException(e);
                }
                else
                {
                    handleException(e);
                }
            }

            return false;
        }

        //Returns if the model is locked currently 
        public static Boolean IsModelLockedByAdmin(
                ServiceModelSessionToken sessionToken, 
                String hostNode,
                out Boolean isLockedForReadOnly
        )
        {
            // Assigned before the try so the out parameter has a value on the failure path, where
            // both flags come back false.
            isLockedForReadOnly = false;

            try
            {                
                // This call uses request and response messages rather than plain arguments. The
                // token travels inside the request, and both flags are read from the response.
                IsModelLockedByAdminRequestMessage reqMsg = new IsModelLockedByAdminRequestMessage();
                reqMsg.SessionToken = sessionToken;

                Retry.delIsModelLockedByAdminResponseMessageSTii<IsModelLockedByAdminRequestMessage, String> del = DataStorageDataClientImplementation.IsModelLockedByAdmin;

                IsModelLockedByAdminResponseMessage respMsg = new IsModelLockedByAdminResponseMessage();
                respMsg = Retry.RetIsModelLockedByAdminResponseMessageTwoDiffParamII(del, reqMsg, hostNode);

                isLockedForReadOnly = respMsg.bLockedForReadOnly;
                return respMsg.bModelLockedByAdmin;
            }
            catch (Exception e)
            {
                // ignore expected exceptions and do not propagate them 
                if (DataStorageExceptionHandlerUtility.IsAdminLockDBException(e))
                {
                    DataStorageExceptionHandlerUtility.HandleAdminLockDBException(e);
                }
                else
                {
                    handleException(e);
                }
            }

            return false;
        }


        /// <summary>
        /// Uses its own HostFailoverRetryAlgo retry, as DownloadFile does. Timeouts and unreachable
        /// endpoints are caught without logging or handling and leave result false; other
        /// exceptions go through handleException.
        /// </summary>
        public static Boolean IsServiceAlive(ServiceSessionToken sessionToken, String acceleratorNode, String hostNode)
        {
            Boolean result = false;
            try
            {
                //Must use HostFailoverRetryAlgo 
                Retry retryObj = new Retry(new HostFailoverRetryAlgo(null));

                Retry.delBoolSTTiii<ServiceSessionToken, String> del = DataStorageDataClientImplementation.IsServiceAlive;
                result = retryObj.RetBoolTwoDiffParamIII(del, sessionToken, acceleratorNode, hostNode); 
            }
            catch (TimeoutException)
            {
                //this can happen if after closing the session the service is 
                //not reachable. 
                //the caller can check the bool for failure
            }
            catch (EndpointNotFoundException)
            {
                //this can happen if after closing the session the service is 
                //not reachable. 
                //the caller can check the bool for failure
            }
            catch (Exception e)
            {
                handleException(e);

            }
            return result;
        }

        public static Int32 GetMaxModelPathLength(ServiceSessionToken sessionToken, string hostNode)
        {
            // Zero is returned when the call fails and handleException does not throw.
            int iModelPathLen = 0;
            try
            {                                
                Retry.delIntSTii<ServiceSessionToken, String> del = DataStorageDataClientImplementation.GetMaxModelPathLength;
                iModelPathLen = Retry.RetIntTwoDiffParamII(del, sessionToken, hostNode); 
            }
            catch (Exception e)
            {
                handleException(e);
            }

            return iModelPathLen; 
        }

        public static DataFormatVersion ModelDataFormatVersion(ServiceModelSessionToken sessionToken, String server)
        {
            // VersionUnknown is the result when the call fails and the handler does not throw. The
            // server parameter fills the place the other methods give to hostNode.
            DataFormatVersion returnValue = DataFormatVersion.VersionUnknown;

            try
            {
                Retry.delDataFormatVersionSTii<ServiceModelSessionToken, String> del = DataStorageDataClientImplementation.ModelDataFormatVersion;
                returnValue = Retry.RetDataFormatVersionTwoDiffParamII(del, sessionToken, server); 
            }
            catch (Exception e)
            {
                handleException(e);
            }

            return returnValue;
        }
    }
}
