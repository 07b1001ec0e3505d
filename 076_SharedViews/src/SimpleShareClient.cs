/*
 * Calls the Forge SimpleShare service synchronously, either to fetch a share URL for a view or to
 * upload a file. Each call builds a fresh client through a dependency-injection container, pointed
 * at the staging or production API host and carrying the current OAuth2 token. Both public methods
 * block the calling thread on Result until the service answers, with no client timeout.
 */
using Autodesk.Forge.SimpleShare.Client;
using Autodesk.Forge.SimpleShare.Client.Entities;
using Autodesk.Http;
using Autodesk.Http.Fluent;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;

namespace SharedViews
{
    public class SimpleShareClient
    {
        private const string ProductionHostUrl = "developer.api.autodesk.com";
        private const string StagingHostUrl = "developer-stg.api.autodesk.com";
        private const string Staging = "staging";
        private const string Production = "production";
        private const string Https = "https";
        private const string Revit = "Revit";

        public StringResponse SyncGetTinyUrl(string viewId)
        {
            var simpleShareClient = GetSimpleShareClient();
            var req = new GetShareUrlRequest() { designShareId = viewId };
            // Blocks until the request finishes; a faulted task surfaces here as an
            // AggregateException.
            var rsp = simpleShareClient.GetShareUrl(req).Result;
            return rsp;
        }

        public JsonResponse<UploadFileToSimpleShareResponse> SyncUpload(string filePath, string displayName, System.Threading.CancellationTokenSource cts)
        {
            var simpleShareClient = GetSimpleShareClient();
            var req = new UploadFileToSimpleShareRequest()
            {
                displayName = displayName,
                filePath = filePath,
                ossEnv = AdWebServicesBase.GetInstance().IsUsingStagingServer() ? Staging : Production,
            };

            // Cancelling cts aborts the upload. cts must not be null, since its Token is read
            // here.
            var result = simpleShareClient.UploadFileToSimpleShare(req, cts.Token).Result;
            return result;
        }

        private void initializeRestClientOptions(ref RestClientOptions rst)
        {
            // Replaces whatever instance was passed in, so the caller's variable ends up holding
            // these options.
            rst = new RestClientOptions
            {
                Host = new UriFragment { Scheme = Https, Host = AdWebServicesBase.GetInstance().IsUsingStagingServer() ? StagingHostUrl : ProductionHostUrl },
                UserAgent = new UserAgentInfo { App = Revit, Version = ProductionHelper.VersionNumber, },
                Timeout = Timeout.InfiniteTimeSpan
            };
        }

        private IForgeSimpleShareClient GetSimpleShareClient()
        {
            var options = new RestClientOptions();
            initializeRestClientOptions(ref options);

            var serviceCollection = new ServiceCollection();

            // The token is read once here, and the factory returns this same string for every
            // request the client sends.
            var oAuth2Token = Utility.getAdSSOOAuth2AccessToken();
            serviceCollection.AddForgeSimpleShare(options, () => oAuth2Token);
            var serviceProvider = serviceCollection.BuildServiceProvider();

            return serviceProvider.GetRequiredService<IForgeSimpleShareClient>();
        }
    }
}
