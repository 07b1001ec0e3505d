/*
 * Runs a delegate through DynamicInvoke, logging the call and return times. When the call fails
 * with a service communication exception, it retries at once, up to the configured retry count.
 */
using System;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
   public class GeneralRetryAlgo : IRetryAlgorithm
   {
      public GeneralRetryAlgo(uint nRetryCount)
      {
         m_nRetryCount = nRetryCount;
      }
      /// <summary>
      /// DynamicInvoke wraps the target's exception, so every check reads InnerException. A
      /// non-communication exception on the first call is rethrown at once, and so is a
      /// local-to-central one on any call. Otherwise the first communication exception is kept and
      /// thrown once retries exceed the count, so a count of 1 allows at most two runs with no
      /// delay between them. DynamicInvoke writes ref and out results back into argList.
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
               if ((nCurrentRetryCount == 0))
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
               if ((DataStorageExceptionHandlerUtility.IsLocalToCentralCommunicationException(e.InnerException)))
               {
                  throw e.InnerException;
               }
               if (++nCurrentRetryCount > m_nRetryCount)
               {
                  // throw default exception - host unreachable
                  throw exceptionToReport;
               }
            }
         } while (true);

         return retObj;
      }
      uint m_nRetryCount = 1;

   }


}
