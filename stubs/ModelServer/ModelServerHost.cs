// Part of the replacement for the central-model server: hosts the services with WCF on
// http://<host>:<port>/IModelService and /ILocalService (BasicHttpBinding, the binding the client
// proxies use).
using System;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Settings;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Local;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model;

namespace ModelServer
{
    public class ModelServerHost : IDisposable
    {
        private readonly ServiceHost m_host;

        public ModelServerHost(string root, string host, int port)
        {
            Store = new ModelStore(root);
            Service = new ModelService(Store);
            DataStorageServiceSettings.StoragePath = Store.Root;
            Address = ProxyProvider.NodeAddress(host + ":" + port, false);
            m_host = new ServiceHost(Service, Address);
            m_host.AddServiceEndpoint(typeof(IModelService), ProxyProvider.CreateBinding(false), typeof(IModelService).Name);
            m_host.AddServiceEndpoint(typeof(ILocalService), ProxyProvider.CreateBinding(false), typeof(ILocalService).Name);
            m_host.Open();
        }

        public Uri Address { get; private set; }
        public ModelStore Store { get; private set; }
        public ModelService Service { get; private set; }

        public void Dispose()
        {
            try
            {
                m_host.Close();
            }
            catch (Exception)
            {
                m_host.Abort();
            }
        }
    }
}
