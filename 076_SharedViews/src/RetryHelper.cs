/*
 * Runs an async function with three arguments and retries it after failures, doubling the wait
 * before each new attempt.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SharedViews
{
    internal class RetryHelper
    {
        /// <summary>
        /// With the default retryCount of 2 there are up to three attempts, with waits of 2 s and
        /// then 4 s; the third failure is rethrown.
        /// </summary>
        public static async Task<T> Retry<T1, T2, T3, T>(Func<T1, T2, T3, Task<T>> taskFunc, T1 arg1, T2 arg2, T3 arg3, int retryCount = 2)
        {
            var interval = 2;
            while (true)
            {
                try
                {
                    var result = await taskFunc(arg1, arg2, arg3);
                    return result;
                }
                catch (AggregateException e)
                {
                    // Only the first inner exception of an AggregateException is examined and
                    // rethrown.
                    HandleException(e.InnerException, ref retryCount, ref interval);
                    continue;
                }
                catch (Exception e)
                {
                    HandleException(e, ref retryCount, ref interval);
                    continue;
                }
            }
        }

        private static void HandleException(Exception ex, ref int retryCount, ref int interval)
        {
            // Cancellation is checked first and rethrown at once without using up a retry.
            if (ex is TaskCanceledException || ex is OperationCanceledException || retryCount-- <= 0)
            {
                throw ex;
            }
            Thread.Sleep(TimeSpan.FromSeconds(interval));
            interval *= 2;
            Utility.LogJournal("Retry...");
        }
    }
}
