/*
 * Retries a delegate the way GeneralRetryAlgo does. When retries on a service communication
 * exception run out, it switches ServerInfo.ConnectionState to Failover and starts a new round of
 * retries before giving up.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
   public class HostFailoverRetryAlgo : IRetryAlgorithm
   {
      /// <summary>
      /// Leaves the retry count at its default of 1.
      /// </summary>
      public HostFailoverRetryAlgo(ModelIdentity modeIdentity)
      {
         m_modelIdentity = modeIdentity;
      }
      
      public HostFailoverRetryAlgo(ModelIdentity modeIdentity, uint nRetryCount)
      {
         m_modelIdentity = modeIdentity;
         m_nRetryCount = nRetryCount;
      }

      /// <summary>
      /// Exceptions arrive wrapped by DynamicInvoke, so every check reads InnerException; the first
      /// call's communication exception is kept for the final throw.
      /// </summary>
      public virtual object retryMethod(MulticastDelegate del, ref object[] argList)
      {
         object retObj = null;

         int nCurrentRetryCount = 0;
         Exception exceptionToReport = null;
         do
         {
            try
            {
               var currentDateTime = DateTime.Now;
               DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Calling: {2}", currentDateTime.ToString("M/d/yyyy HH:mm:ss"), currentDateTime.Millisecond, del.Method.ToString()));

               retObj = del.DynamicInvoke(argList);

               var returnedDateTime = DateTime.Now;
               DataStorageClientUtils.LogMessage(string.Format("Time: {0}:{1:d3} Returned from: {2}", returnedDateTime.ToString("M/d/yyyy HH:mm:ss"), returnedDateTime.Millisecond, del.Method.ToString()));
               break;
            }
            catch (Exception e)
            {
               if (0 == nCurrentRetryCount)
               {
                  if (DataStorageExceptionHandlerUtility.IsServiceCommunicationException(e.InnerException))
                  {
                     exceptionToReport = e.InnerException;
                  }
                  else
                  {
                     throw e.InnerException;
                  }
               }
               DataStorageClientUtils.LogMessage("Retry Count: " + nCurrentRetryCount + " . Caught exception: ");
               DataStorageDataClient.outputExceptionMessageToLogFile(e.InnerException);

               if (e.InnerException is CommunicationObjectAbortedException || DataStorageExceptionHandlerUtility.IsLocalToCentralCommunicationException(e.InnerException))
               { 
                  // Revit has crashed, no retry. 
                  // Local to Central communication problem, so no retry
                  throw e.InnerException;
               }
               // Once retries run out, a communication failure triggers a failover, unless the
               // state is already Failover. Resetting the count to 0 re-runs the first-failure
               // check, so after failover a non-communication exception is rethrown and a
               // communication one replaces the stored exception. With a count of 1: two calls,
               // failover, two more calls, then the stored exception is thrown.
               if (++nCurrentRetryCount > m_nRetryCount)
               {
                  if (DataStorageExceptionHandlerUtility.IsServiceCommunicationException(e.InnerException)
                     && !(DataStorageExceptionHandlerUtility.IsLocalToCentralCommunicationException(e.InnerException))
                     && ServerInfo.ConnectionState != ServerInfo.ConnectionStateEnum.Failover)
                  {
                     ServerInfo.ConnectionState = ServerInfo.ConnectionStateEnum.Failover;
                     nCurrentRetryCount = 0;
                     continue;
                  }
                  else
                  {
                     // throw default exception - host unreachable
                     throw exceptionToReport;
                  }
               }
            }
         } while (true);

         return retObj;
      }

      ModelIdentity m_modelIdentity;
      uint m_nRetryCount = 1;

   }
}
