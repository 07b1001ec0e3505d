/*
 * Supplies retry strategies that are plugged into Retry objects. HostFailoverRetryAlgo and
 * GeneralRetryAlgo call the delegate through DynamicInvoke, work on the unwrapped inner exception,
 * retry after communication failures with a growing sleep, and rethrow the saved first failure
 * once attempts run out; the host-failover variant can also switch NodeInfoManager to Failover for
 * one extra cycle. PatientOperationRetryAlgo hands itself to PatientModelAccessService as the
 * surrogate whose doAccess makes the call, and its subclasses choose which exceptions keep the
 * operation going. HostFailoverRetry and PatientOperationRetry install an algorithm on a Retry and
 * restore the old one on Dispose.
 */
using DataStorageClient.Exceptions;
using System;
using System.ServiceModel;
using System.Threading;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
using DataStorageServices;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;

namespace DataStorageClient
{
    // Retry algorithm with host failover support
    //
    public class HostFailoverRetryAlgo :
        DataStorageClient.IRetryAlgorithm
    {
        private ModelIdentity m_modelIdentity;
        /// <summary>
        /// Counts additional attempts after the first, so the default 1 allows at most two calls
        /// per cycle.
        /// </summary>
        private uint m_nRetryCount = 1;   //Retry once by default

        public HostFailoverRetryAlgo(ModelIdentity modeIdentity)
        {
            m_modelIdentity = modeIdentity;
        }
        public HostFailoverRetryAlgo(ModelIdentity modeIdentity, uint nRetryCount)
        {
            m_modelIdentity = modeIdentity;
            m_nRetryCount = nRetryCount;
        }

        // This method does actual retry
        //
        public virtual object retryMethod(System.MulticastDelegate del, ref object[] argList)
        {
            // Refuses to call at all when the database service disallows server-based operations.
            if (!DataStorageServices.RevitDBService.serverBasedOperationIsAllowed())
            {
                throw new ServerCommandSkippedException();
            }

            object oReturn = null;
            int nRetried = 0;
            // Holds the exception from the first attempt of the current cycle; this, not the
            // latest failure, is what the caller finally receives.
            Exception savedInnerException = null;

            // With m_nRetryCount 1: attempt 0 fails, nRetried becomes 1, and the code sleeps 200
            // ms. Attempt 1 fails, nRetried becomes 2 > 1, and the cycle ends either in failover
            // (nRetried reset to 0, two more attempts) or in throwing savedInnerException.
            while (nRetried <= m_nRetryCount)
            {
                try
                {
                    DateTime time = DateTime.Now;
                    DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Calling: {2}", time.ToString("M/d/yyyy HH:mm:ss"), time.Millisecond, del.Method.Name));

                    // DynamicInvoke wraps anything the target throws in TargetInvocationException,
                    // which is why the handler below works on e.InnerException.
                    oReturn = del.DynamicInvoke(argList);

                    DateTime timeAfter = DateTime.Now;
                    DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Returned from: {2}", timeAfter.ToString("M/d/yyyy HH:mm:ss"), timeAfter.Millisecond, del.Method.Name));

                }
                catch (Exception e)
                {
                    // Ensure the service proxy will be reacquired next time should the server crashes
                    ProxyProvider.Instance.ClearProxyCache();
                    DataStorageClientUtils.LogMessage("Retry Count: " + nRetried.ToString() + " . Caught exception: ");
                    DataStoragePermissionsClient.outputExceptionMessageToJournal(e.InnerException);

                    // On the first attempt of a cycle, only a service communication exception is
                    // worth retrying; any other exception is rethrown at once.
                    if (nRetried == 0)
                    {
                        if (DataStorageExceptionHandlerUtility.IsServiceCommunicationException(e.InnerException))
                        {
                            savedInnerException = e.InnerException;
                        }
                        else
                        {
                            throw e.InnerException;
                        }
                    }
                    // A local-to-central communication failure ends the call on any attempt, with
                    // no retry or failover.
                    if (DataStorageExceptionHandlerUtility.IsLocalToCentralCommunicationException(e.InnerException))
                    {
                        throw e.InnerException;
                    }
                    // Check timeout and retry only if not timeout yet
                    if (++nRetried > m_nRetryCount)
                    {
                        // The state stays Failover after this cycle, also for later calls, so a
                        // second exhaustion, or an exhaustion while already failed over, throws
                        // instead of cycling again. An empty accelerator also rules out failover.
                        if (DataStorageExceptionHandlerUtility.IsServiceCommunicationException(e.InnerException) &&
                        NodeInfoManager.Instance.ConnectionState != ConnectionState.Failover &&
                        !string.IsNullOrEmpty(ServerInfo.CurrentRevitServerAccelerator()))
                        {
                            NodeInfoManager.Instance.ConnectionState = ConnectionState.Failover;
                            nRetried = 0;
                            continue; // force one more cycle in main while loop to try failover
                        }

                        // Let the other algorithm sort it for us
                        throw savedInnerException;
                    }

                    // Linear backoff: 200 ms after the first failure, 400 ms after the second, and
                    // so on.
                    Thread.Sleep(nRetried * 200);
                    continue;
                }

                // We're done because no exception was caught
                break;
            }

            // Return the requested object
            return oReturn;
        }
    }

    /// <summary>
    /// Puts hostFailoverRetryAlgo on a Retry for the lifetime of this object and restores the
    /// previous algorithm on Dispose; with a null Retry both steps do nothing. Wrapping it in a
    /// using block ties the swap to that scope.
    /// </summary>
    class HostFailoverRetry : IDisposable
    {
        Retry mRetryObj;
        IRetryAlgorithm mOriginalRetryAlgo;

        public HostFailoverRetry(Retry retry, HostFailoverRetryAlgo hostFailoverRetryAlgo)
        {
            if (null == retry)
            {
                return;
            }

            mRetryObj = retry;
            mOriginalRetryAlgo = retry.RetryAlgorithm;
            retry.RetryAlgorithm = hostFailoverRetryAlgo;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != mRetryObj)
                {
                    mRetryObj.RetryAlgorithm = mOriginalRetryAlgo;
                }
            }
        }
    }

    // Retry algorithm used for general server calls
    //
    public class GeneralRetryAlgo :
        DataStorageClient.IRetryAlgorithm
    {
        // The number of the additional retry
        private UInt32 m_nRetryCount = 1;   //Retry once by default

        // CTOR
        public GeneralRetryAlgo(UInt32 nRetryCount)
        {
            m_nRetryCount = nRetryCount;
        }

        // Retry method for general server calls
        //
        public virtual object retryMethod(System.MulticastDelegate del, ref object[] argList)
        {
            if (!DataStorageServices.RevitDBService.serverBasedOperationIsAllowed())
            {
                throw new ServerCommandSkippedException();
            }

            object oReturn = null;
            int nRetried = 0;
            Exception savedInnerException = null;

            while (nRetried <= m_nRetryCount)
            {
                try
                {
                    DateTime time = DateTime.Now;
                    DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Calling: {2}", time.ToString("M/d/yyyy HH:mm:ss"), time.Millisecond, del.Method.Name));

                    oReturn = del.DynamicInvoke(argList);

                    DateTime timeAfter = DateTime.Now;
                    DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Returned from: {2}", timeAfter.ToString("M/d/yyyy HH:mm:ss"), timeAfter.Millisecond, del.Method.Name));

                }
                catch (Exception e)
                {
                    // Ensure the service proxy will be reacquired next time should the server crashes
                    ProxyProvider.Instance.ClearProxyCache();

                    // Sorts first-attempt failures. A communication exception is saved for retry.
                    // A ModelMissingFault is retried only if a model GUID can be read from its
                    // message, after that model's cached NodeInfo is dropped. Anything else is
                    // journaled and rethrown.
                    if (nRetried == 0)
                    {
                        if (DataStorageExceptionHandlerUtility.IsServiceCommunicationException(e.InnerException))
                        {
                            savedInnerException = e.InnerException;
                        }
                        else if (e.InnerException is FaultException<ModelMissingFault>)
                        {
                            savedInnerException = e.InnerException;

                            //if it is ModelMissingFault, we must have the valid model identity inside the exception
                            ModelIdentity modelIdentity = null;

                            try
                            {
                                //Message looks likes: Fault has been raised by the server. Detail: Given model (GUID: 052d1bb5-f2ed-4106-a779-c34597093650) does not exist! 
                                char[] splitChars = { '(', ')' };
                                // Splitting on both parentheses with empty entries removed puts
                                // the parenthesised text at index 1 when some text comes before
                                // the opening parenthesis; the part after its last colon, trimmed,
                                // is parsed as the GUID.
                                string[] stringArr = e.InnerException.Message.ToString().Split(splitChars, StringSplitOptions.RemoveEmptyEntries);

                                if (stringArr.Length >= 2)
                                {
                                    //Message looks likes: GUID: 052d1bb5-f2ed-4106-a779-c34597093650
                                    string[] stringArrTemp = stringArr[1].Split(':');

                                    // A malformed GUID throws here and is swallowed, leaving
                                    // modelIdentity null so that the fault is rethrown below.
                                    modelIdentity = new ModelIdentity(new GUIDValue(new System.Guid(stringArrTemp[stringArrTemp.Length - 1].Trim())));
                                }
                            }
                            catch (System.Exception)
                            {
                            }

                            if (modelIdentity != null)
                            {
                                // Makes the next NodeInfoManager.GetNodeInfo for this model miss
                                // the cache and search the nodes again.
                                NodeInfoManager.Instance.DeleteNodeInfo(modelIdentity);
                            }
                            else
                            {
                                DataStorageClientUtils.LogMessage("No need to retry for ModelMissingFault exception as there is not valid ModelIdentity info in the exception:");
                                DataStoragePermissionsClient.outputExceptionMessageToJournal(e.InnerException);

                                throw e.InnerException;
                            }
                        }
                        else
                        {
                            DataStoragePermissionsClient.outputExceptionMessageToJournal(e.InnerException);
                            throw e.InnerException;
                        }
                    }

                    DataStorageClientUtils.LogMessage("Retry Count: " + nRetried.ToString() + " . Caught exception: ");
                    DataStoragePermissionsClient.outputExceptionMessageToJournal(e.InnerException);

                    // A quota-exceeded exception nested inside the inner exception is rethrown
                    // unwrapped and never retried, on any attempt that gets this far.
                    if (e.InnerException != null && e.InnerException.InnerException != null && (e.InnerException.InnerException is System.ServiceModel.QuotaExceededException))
                    {
                        DataStorageClientUtils.LogMessage(e.InnerException.InnerException);
                        throw e.InnerException.InnerException;
                    }

                    if (DataStorageExceptionHandlerUtility.IsLocalToCentralCommunicationException(e.InnerException))
                    {
                        throw e.InnerException;
                    }

                    // Check timeout and retry only if not timeout yet
                    if (++nRetried > m_nRetryCount)
                    {
                        // Let the other algorithm sort it for us
                        throw savedInnerException;
                    }

                    // Same linear backoff as the host-failover algorithm; there is no failover
                    // step here, so exhaustion always throws the saved first-attempt exception.
                    System.Threading.Thread.Sleep(nRetried * 200);
                    continue;
                }

                // We're done because no exception was caught
                break;
            }

            // Return the requested object
            return oReturn;
        }
    }

    /// <summary>
    /// Keeps a patient operation going while calls fail with ModelAccessContentionFault; its first
    /// two constructors carry a CentralLockedCallBackWrapper through to the access service.
    /// </summary>
    class ModelAccessContentionRetryAlgo : PatientOperationRetryAlgo
    {
        public ModelAccessContentionRetryAlgo(ServiceModelSessionToken sessionToken, string accessDesc, CentralLockedCallBackWrapper centralLockedCallBackWrapper)
            : this(sessionToken, accessDesc, (IRetryAlgorithm)null, centralLockedCallBackWrapper)
        {
        }
        public ModelAccessContentionRetryAlgo(ServiceModelSessionToken sessionToken,
                               string accessDesc, IRetryAlgorithm baseRetryAlgo, CentralLockedCallBackWrapper centralLockedCallBackWrapper)
            : base(sessionToken, accessDesc, baseRetryAlgo, centralLockedCallBackWrapper)
        {
        }

        /// <summary>
        /// Wraps another patient algorithm so both conditions apply: the operation continues while
        /// either the inner algorithm or this one wants another attempt.
        /// </summary>
        public ModelAccessContentionRetryAlgo(PatientOperationRetryAlgo innerPatientOperationRetryAlgo)
            : base(innerPatientOperationRetryAlgo)
        {
        }

        protected override bool shouldRetryForException(Exception e)
        {
            if (e is FaultException<ModelAccessContentionFault>)
            {
                return true;
            }

            return base.shouldRetryForException(e);
        }
    }

    /// <summary>
    /// Keeps a patient operation going through model-lock database contention; it never passes a
    /// central-locked callback.
    /// </summary>
    class ModelLockDBContentionRetryAlgo : PatientOperationRetryAlgo
    {
        public ModelLockDBContentionRetryAlgo(ServiceModelSessionToken sessionToken,
                               string accessDesc)
            : this(sessionToken, accessDesc, (IRetryAlgorithm)null)
        {
        }
        public ModelLockDBContentionRetryAlgo(ServiceModelSessionToken sessionToken,
                               string accessDesc, IRetryAlgorithm baseRetryAlgo)
            : base(sessionToken, accessDesc, baseRetryAlgo, null)
        {
        }

        public ModelLockDBContentionRetryAlgo(PatientOperationRetryAlgo innerPatientOperationRetryAlgo)
            : base(innerPatientOperationRetryAlgo)
        {
        }

        /// <summary>
        /// Any exception not classified as lock-DB contention falls through to the base, which
        /// declines it.
        /// </summary>
        protected override bool shouldRetryForException(Exception e)
        {
            if (DataStorageExceptionHandlerUtility.IsModelLockDBContentionException(e))
            {
                return true;
            }

            return base.shouldRetryForException(e);
        }
    }

    /// <summary>
    /// Runs one delegate call as a patient model access. retryMethod stores the delegate and
    /// arguments, then hands this object to PatientModelAccessService as the surrogate. doAccess
    /// either drives a nested inner algorithm or runs a base IRetryAlgorithm, and records the value
    /// or exception that getReturnedValue later returns or rethrows. The base class never asks for
    /// another attempt; subclasses override shouldRetryForException or shouldRetryForReturnedValue
    /// to do so.
    /// </summary>
    abstract class PatientOperationRetryAlgo : DataStorageClient.IRetryAlgorithm, DataStorageServices.IAccessSurrogate
    {
        /// <summary>
        /// Set only by the nesting constructor; when present, doAccess runs the inner algorithm
        /// instead of mBaseRetryAlgo.
        /// </summary>
        DataStorageServices.IAccessSurrogate mInnerAccessSurrogate;
        DataStorageClient.IRetryAlgorithm mBaseRetryAlgo;

        /// <summary>
        /// The call to perform. retryMethod captures it, or an outer algorithm pushes it down,
        /// before doAccess runs.
        /// </summary>
        System.MulticastDelegate mDelegateMethod;
        object[] mArguments;

        /// <summary>
        /// Outcome of the most recent doAccess; exactly one of these is meaningful, depending on
        /// mIsReturned.
        /// </summary>
        object mReturnedValue;
        Exception mLastException;

        /// <summary>
        /// True only when the last doAccess completed without an exception.
        /// </summary>
        bool mIsReturned;
        /// <summary>
        /// Reset by each retryMethod and set by cancel; read only to log a cancel that arrived
        /// after the operation was already done.
        /// </summary>
        bool mIsCancelled;

        CentralLockedCallBackWrapper mCentralLockedCallBackWrapper;

        public PatientOperationRetryAlgo(ServiceModelSessionToken sessionToken,
                                        string accessDescription)
            : this(sessionToken, accessDescription, (IRetryAlgorithm)null, null)
        {
        }

        public PatientOperationRetryAlgo(ServiceModelSessionToken sessionToken,
                                        string accessDescription,
                                        IRetryAlgorithm baseRetryAlgo,
                                        CentralLockedCallBackWrapper centralLockedCallBackWrapper)
        {
            mInnerAccessSurrogate = null;
            mBaseRetryAlgo = baseRetryAlgo;
            SessionToken = sessionToken;
            AccessDescription = accessDescription;

            mCentralLockedCallBackWrapper = centralLockedCallBackWrapper;
        }

        /// <summary>
        /// The nesting constructor copies the inner algorithm's token and description but no
        /// callback or base algorithm, so the inner algorithm makes the real call.
        /// </summary>
        public PatientOperationRetryAlgo(PatientOperationRetryAlgo innerPatientOperationRetryAlgo)
        {
            mInnerAccessSurrogate = innerPatientOperationRetryAlgo;
            mBaseRetryAlgo = null;
            SessionToken = innerPatientOperationRetryAlgo.SessionToken;
            AccessDescription = innerPatientOperationRetryAlgo.AccessDescription;
        }

        /// <summary>
        /// Base rule: no exception earns another attempt, so a plain instance finishes after one
        /// doAccess.
        /// </summary>
        protected virtual bool shouldRetryForException(Exception e)
        {
            return false;
        }

        protected virtual bool shouldRetryForReturnedValue(object oReturn)
        {
            return false;
        }

        #region IAccessSurrogate Members

        public Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken.ServiceModelSessionToken SessionToken
        {
            get;
            set;
        }

        public string AccessDescription
        {
            get;
            set;
        }

        private void setMethodAndArguments(System.MulticastDelegate delMethod, ref object[] argList)
        {
            mDelegateMethod = delMethod;
            mArguments = argList;
        }

        /// <summary>
        /// Rethrows the exception recorded by the last doAccess, so a failure reaches the caller of
        /// retryMethod or the outer algorithm's doAccess.
        /// </summary>
        private object getReturnedValue()
        {
            if (mLastException != null)
            {
                throw mLastException;
            }
            return mReturnedValue;
        }

        // Retry method for patient server calls
        //
        public virtual object retryMethod(System.MulticastDelegate del, ref object[] argList)
        {
            if (!DataStorageServices.RevitDBService.serverBasedOperationIsAllowed())
            {
                throw new ServerCommandSkippedException();
            }

            setMethodAndArguments(del, ref argList);

            ServiceSessionToken sessionToken = SessionToken;
            ModelLocation modelLocation;

            // Without a token, a token with "Unknown" alias and product is built and the model
            // location is left empty, so the access service receives an empty central server and
            // path.
            if (null == sessionToken)
            {
                string machineAlias = "Unknown";
                string revitProductNameAndVersion = "Unknown";
                sessionToken = new ServiceSessionToken(machineAlias, revitProductNameAndVersion, Environment.MachineName, Guid.NewGuid().ToString()); ;

                modelLocation = new Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocation(string.Empty,                                                                                                                  string.Empty,                                                                                                                      Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocationType.FullyQualified);
            }
            else
            {
                // make a local copy for the retry operation
                sessionToken.OperationGUID = System.Guid.NewGuid().ToString();
                modelLocation = SessionToken.ModelLocation;
            }
            DataStorageClientUtils.LogServiceSessionToken("PatientOperationRetryAlgo.retryMethod", sessionToken);
            

            // Cleared before the access so that only cancels from this run are seen afterwards.
            mIsCancelled = false;
            DataStorageServices.PatientModelAccessService.invokePatientModelAccess(this, modelLocation.CentralServer, modelLocation.RelativePath, AccessDescription, mCentralLockedCallBackWrapper);

            if (mIsCancelled && IsDone)
            {
                DataStorageClientUtils.LogMessage("Unexpected situation when canceling patient operation");
            }

            // Returns the outcome of the last doAccess, or rethrows its exception.
            return getReturnedValue();
        }

        /// <summary>
        /// One attempt: clears the previous outcome, then runs the call. A nested algorithm
        /// receives this object's delegate and arguments, runs directly, and its value or exception
        /// is taken over. Otherwise the base algorithm makes the call (GeneralRetryAlgo with one
        /// extra attempt by default), so each patient attempt already includes its own short
        /// retries. Exceptions are stored, not thrown.
        /// </summary>
        public void doAccess()
        {
            mIsReturned = false;
            mReturnedValue = null;
            mLastException = null;

            try
            {
                if (mInnerAccessSurrogate != null)
                {
                    PatientOperationRetryAlgo innerPatientOperationRetryAlgo = (PatientOperationRetryAlgo)mInnerAccessSurrogate;
                    innerPatientOperationRetryAlgo.setMethodAndArguments(mDelegateMethod, ref mArguments);
                    innerPatientOperationRetryAlgo.doAccess();

                    mReturnedValue = innerPatientOperationRetryAlgo.getReturnedValue();
                }
                else
                {
                    IRetryAlgorithm retryAlgo = (mBaseRetryAlgo == null) ? (IRetryAlgorithm)new GeneralRetryAlgo(1) : mBaseRetryAlgo;

                    mReturnedValue = retryAlgo.retryMethod(mDelegateMethod, ref mArguments);
                }

                mIsReturned = true;
            }
            catch (Exception e)
            {
                // Ensure the service proxy will be reacquired next time so that the old service 
                // proxy get released properly
                ProxyProvider.Instance.ClearProxyCache();

                mLastException = e;
                mIsReturned = false;
            }
        }

        /// <summary>
        /// Done when any inner algorithm is done and this one wants nothing more: either the last
        /// attempt threw an exception that shouldRetryForException declines, or it returned a value
        /// that shouldRetryForReturnedValue declines. For example, a ModelLockBusyRetryAlgo whose
        /// last attempt threw a lock-busy exception reports false; after a returned value it
        /// reports true.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return ((mInnerAccessSurrogate == null || mInnerAccessSurrogate.IsDone)
                                && ((!mIsReturned && !shouldRetryForException(mLastException))
                                     || (mIsReturned && !shouldRetryForReturnedValue(mReturnedValue))));
            }
        }

        /// <summary>
        /// Needs a returned value that no level wants retried; an operation that ended on a
        /// declined exception is done but not succeeded.
        /// </summary>
        public bool Succeeded
        {
            get
            {
                return ((mInnerAccessSurrogate == null || mInnerAccessSurrogate.Succeeded)
                                && (mIsReturned && !shouldRetryForReturnedValue(mReturnedValue)));
            }
        }

        /// <summary>
        /// Only records the request; it does not interrupt a call already running.
        /// </summary>
        public void cancel()
        {
            mIsCancelled = true;
        }
        #endregion
    }

    /// <summary>
    /// Installs a patient algorithm on a Retry and restores the previous algorithm on Dispose, in
    /// the same way as HostFailoverRetry.
    /// </summary>
    class PatientOperationRetry : IDisposable
    {
        Retry mRetryObj;
        IRetryAlgorithm mOriginalRetryAlgo;

        public PatientOperationRetry(Retry retry, PatientOperationRetryAlgo patientRetryAlgo)
        {
            if (null == retry)
            {
                return;
            }

            mRetryObj = retry;
            mOriginalRetryAlgo = retry.RetryAlgorithm;
            retry.RetryAlgorithm = patientRetryAlgo;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != mRetryObj)
                {
                    mRetryObj.RetryAlgorithm = mOriginalRetryAlgo;
                }
            }
        }
    }

    /// <summary>
    /// Keeps a patient operation going while IsModelLockBusyException classifies the failure as a
    /// busy model lock; it can wrap another patient algorithm to combine conditions.
    /// </summary>
    class ModelLockBusyRetryAlgo : PatientOperationRetryAlgo
    {
        public ModelLockBusyRetryAlgo(ServiceModelSessionToken sessionToken,
                               string accessDescription)
            : this(sessionToken, accessDescription, (IRetryAlgorithm)null)
        {
        }
        public ModelLockBusyRetryAlgo(ServiceModelSessionToken sessionToken,
                               string accessDescription, IRetryAlgorithm baseRetryAlgo)
            : base(sessionToken, accessDescription, baseRetryAlgo, null)
        {
        }

        public ModelLockBusyRetryAlgo(PatientOperationRetryAlgo innerPatientOperationRetryAlgo)
            : base(innerPatientOperationRetryAlgo)
        {
        }

        protected override bool shouldRetryForException(Exception e)
        {
            if (DataStorageExceptionHandlerUtility.IsModelLockBusyException(e))
            {
                return true;
            }

            return base.shouldRetryForException(e);
        }
    }
}
