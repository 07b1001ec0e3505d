using System;
using Autodesk.RevitServer.Enterprise.Common.ClientHost;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Exceptions;
using Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    /// <summary>
    /// DataStorageClient class for accessing the RS model data functionalities
    /// </summary>
    public static class DataStorageLocalClient
    {
        /// <summary>
        /// The Static Data Member retryObj is used for retrying the communication with the Revit Service in case of communication failures.
        /// </summary>
        static Retry m_retryObj;

        /// <summary>
        /// Created lazily on first use with a GeneralRetryAlgo given 1; the check and create are
        /// not synchronized across threads.
        /// </summary>
        static Retry Retry
        {
            get
            {
                if (m_retryObj == null)
                {
                    m_retryObj = new Retry(new GeneralRetryAlgo((uint)1));
                }
                return m_retryObj;
            }
            set { m_retryObj = value; }
        }

        /// <summary>
        /// Handles the exception from BeginFailover.
        /// </summary>
        static private void handleException(Exception e)
        {
            // Rethrown with throw e, which resets the stack trace to this method.
            if (e is ServerCommandSkippedException)
            {
                throw e;
            }

            // A communication failure throws from inside the call; otherwise
            // HandleServiceDataException always throws, so this method never returns normally.
            if (!DataStorageExceptionHandlerUtility.HandleServiceCommunicationException(e))
            {
                DataStorageExceptionHandlerUtility.HandleServiceDataException(e);
            }
        }

        /// <summary>
        /// Checks if the local service is running or not.
        /// </summary>
        /// <param name="targetNode">The target host node for Communication</param>
        /// <returns>true if the service is running, false otherwise</returns>
        static public bool IsServiceAlive(string targetNode)
        {
            bool bIsAlive = false;
            try
            {
                Retry.delBoolSi<string> isServiceAliveFunc = new Retry.delBoolSi<string>(DataStorageLocalClientImplementation.IsServiceAlive);
                // Timeouts and unreachable endpoints after retrying are treated as not alive and
                // return false; any other failure is converted to a client exception and thrown.
                bIsAlive = Retry.RetBoolOneParamI<string>(isServiceAliveFunc, targetNode);
            }
            catch (System.TimeoutException)
            {
                //The local service is not responding.
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                //unable to connect to the service
            }
            catch (Exception e)
            {
                handleException(e);
            }

            return bIsAlive;
        }
    }
}
