/*
 * Asks the local service on one node whether it is running, through a fast ILocalService proxy
 * from the shared ProxyProvider; DataStorageLocalClient wraps this call with retries and exception
 * handling.
 */
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    /// <summary>
    /// Has methods that invoke wcf web service calls.
    /// </summary>
    public static class DataStorageLocalClientImplementation
    {
        #region Public functions

        public static bool IsServiceAlive(string targetNode)
        {
            bool bIsAlive = false;
            // Unlike the model-service helpers, this call does not check
            // ServerInfo.SecureCommunication, and any exception from it reaches the caller.
            IClientProxy<ILocalService> instance = ProxyProvider.Instance.GetFastProxy<ILocalService>(targetNode);
            ILocalService proxy = instance.Proxy;
            bIsAlive = proxy.IsServiceAlive();

            return bIsAlive;
        }

        #endregion Public functions
    }
}
