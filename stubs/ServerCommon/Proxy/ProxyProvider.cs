// Stand-in for the central-model server's client proxy factory (ProxyProvider, IClientProxy): WCF
// channels to a node's services over BasicHttpBinding at http://<node>/<contract name>. A node is the
// host name the caller gives, with or without ":port"; without one the port is the setting
// ModelServerPort (appSettings), else 8808.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Exceptions;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy
{
    public interface IClientProxy<T> : IDisposable
    {
        T Proxy { get; }
    }

    public class ProxyProvider
    {
        public const int DefaultPort = 8808;

        private static readonly ProxyProvider s_instance = new ProxyProvider();
        private readonly Dictionary<string, object> m_factories = new Dictionary<string, object>();

        public static ProxyProvider Instance
        {
            get { return s_instance; }
        }

        /// <summary>The binding that the clients and the replacement server share.</summary>
        public static Binding CreateBinding(bool secured)
        {
            BasicHttpBinding binding = new BasicHttpBinding(secured ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.SendTimeout = TimeSpan.FromMinutes(5);
            binding.ReceiveTimeout = TimeSpan.FromMinutes(5);
            return binding;
        }

        /// <summary>"host" or "host:port" (IPv6 in brackets) as http://host:port/.</summary>
        public static Uri NodeAddress(string node, bool secured)
        {
            if (string.IsNullOrWhiteSpace(node))
                throw new ProxyGenerationException("No server node given.");
            string host = node.Trim();
            if (host.Contains(":") && !host.StartsWith("[") && host.IndexOf(':') != host.LastIndexOf(':'))
                host = "[" + host + "]";
            bool hasPort = host.StartsWith("[") ? host.Contains("]:") : host.Contains(":");
            if (!hasPort)
                host = host + ":" + ConfiguredPort();
            Uri uri;
            if (!Uri.TryCreate((secured ? "https://" : "http://") + host + "/", UriKind.Absolute, out uri))
                throw new ProxyGenerationException("Malformed server node: " + node);
            return uri;
        }

        private static int ConfiguredPort()
        {
            int port;
            string setting = ConfigurationManager.AppSettings["ModelServerPort"];
            return int.TryParse(setting, out port) ? port : DefaultPort;
        }

        private IClientProxy<T> Create<T>(string node, bool secured)
        {
            Uri address = new Uri(NodeAddress(node, secured), typeof(T).Name);
            ChannelFactory<T> factory;
            lock (m_factories)
            {
                object cached;
                string key = typeof(T).FullName + "|" + address;
                if (m_factories.TryGetValue(key, out cached))
                {
                    factory = (ChannelFactory<T>)cached;
                }
                else
                {
                    factory = new ChannelFactory<T>(CreateBinding(secured), new EndpointAddress(address));
                    m_factories[key] = factory;
                }
            }
            return new ClientProxy<T>(factory.CreateChannel());
        }

        /// <summary>Forgets the channel factories, so the next proxies start afresh.</summary>
        public void ClearProxyCache()
        {
            lock (m_factories)
                m_factories.Clear();
        }

        // useCache false: a proxy of its own (every proxy here is a channel of its own).
        public IClientProxy<T> GetBufferedProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, false); }
        public IClientProxy<T> GetSecuredBufferedProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, true); }
        public IClientProxy<T> GetStreamedProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, false); }
        public IClientProxy<T> GetSecuredStreamedProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, true); }
        public IClientProxy<T> GetLongRunningBufferedProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, false); }
        public IClientProxy<T> GetSecuredLongRunningBufferedProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, true); }
        public IClientProxy<T> GetFastProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, false); }
        public IClientProxy<T> GetSecuredFastProxy<T>(string targetNode, bool useCache) { return Create<T>(targetNode, true); }
        public IClientProxy<T> GetRoutedProxy<TVia, T>(string viaNode, string targetNode, bool useCache) { return Create<T>(viaNode, false); }
        public IClientProxy<T> GetSecuredRoutedProxy<TVia, T>(string viaNode, string targetNode, bool useCache) { return Create<T>(viaNode, true); }

        public IClientProxy<T> GetBufferedProxy<T>(string targetNode) { return Create<T>(targetNode, false); }
        public IClientProxy<T> GetSecuredBufferedProxy<T>(string targetNode) { return Create<T>(targetNode, true); }
        public IClientProxy<T> GetStreamedProxy<T>(string targetNode) { return Create<T>(targetNode, false); }
        public IClientProxy<T> GetSecuredStreamedProxy<T>(string targetNode) { return Create<T>(targetNode, true); }
        public IClientProxy<T> GetFastProxy<T>(string targetNode) { return Create<T>(targetNode, false); }

        /// <summary>
        /// A call routed through a relay node: the stand-in has no relay, so the channel goes to the
        /// relay node's own copy of the target service.
        /// </summary>
        public IClientProxy<T> GetRoutedProxy<TVia, T>(string viaNode, string targetNode) { return Create<T>(viaNode, false); }
        public IClientProxy<T> GetSecuredRoutedProxy<TVia, T>(string viaNode, string targetNode) { return Create<T>(viaNode, true); }

        private class ClientProxy<T> : IClientProxy<T>
        {
            public ClientProxy(T proxy)
            {
                Proxy = proxy;
            }

            public T Proxy { get; private set; }

            public void Dispose()
            {
                ICommunicationObject channel = Proxy as ICommunicationObject;
                if (channel == null)
                    return;
                try
                {
                    if (channel.State == CommunicationState.Faulted)
                        channel.Abort();
                    else
                        channel.Close();
                }
                catch (Exception)
                {
                    channel.Abort();
                }
            }
        }
    }
}
