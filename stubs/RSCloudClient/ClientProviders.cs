// Stand-in for the host's cloud client providers (RSCloudClient.ModelData.ModelsClientProvider,
// RSCloudClient.ModelPermission.VersioningClientProvider): one client per region, made on first use. Every
// region's services are at the address of the setting COLLABORATION_CLOUD_URL (an environment variable),
// by default http://127.0.0.1:18811/. The versioning client is part 108's VersioningClient over the REST client
// stand-in; its requests carry no sign-in.
using System;
using System.Collections.Concurrent;
using Autodesk.C4R.Model.Client;
using Autodesk.C4R.Versioning.Client;
using Autodesk.Http;
using Autodesk.Http.Fluent;
using Microsoft.Extensions.Logging.Abstractions;

namespace RSCloudClient
{
    internal static class CloudAddress
    {
        internal static Uri Base
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("COLLABORATION_CLOUD_URL") ?? "http://127.0.0.1:18811/";
                return new Uri(url.EndsWith("/") ? url : url + "/");
            }
        }
    }
}

namespace RSCloudClient.ModelData
{
    public class ModelsClientProvider
    {
        private readonly ConcurrentDictionary<string, IModelsDataClient> m_clients = new ConcurrentDictionary<string, IModelsDataClient>();

        public static ModelsClientProvider Instance { get; } = new ModelsClientProvider();

        public IModelsDataClient GetClient(string region) =>
            m_clients.GetOrAdd(region ?? "", r => new ModelsDataClient(CloudAddress.Base));
    }
}

namespace RSCloudClient.ModelPermission
{
    public class VersioningClientProvider
    {
        private readonly ConcurrentDictionary<string, IVersioningClient> m_clients = new ConcurrentDictionary<string, IVersioningClient>();

        public static VersioningClientProvider Instance { get; } = new VersioningClientProvider();

        public IVersioningClient GetClient(string region) =>
            m_clients.GetOrAdd(region ?? "", r => new VersioningClient(
                new FluentRestClientFactory().Create(null, new RestClientOptions { BaseAddress = CloudAddress.Base }),
                NullLogger<VersioningClient>.Instance));
    }
}
