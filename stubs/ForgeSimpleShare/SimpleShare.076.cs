// Stands in for the maker's view-sharing cloud client (Autodesk.Forge.SimpleShare.Client): the client
// interface, its registration in a service collection, and the request/response entities part 076 uses.
// The sharing service is not reachable here (no network but loopback): an upload is answered
// 503 Service Unavailable, and a share link is never found.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Forge.SimpleShare.Client.Entities;
using Autodesk.Http;
using Autodesk.Http.Fluent;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Forge.SimpleShare.Client.Entities
{
    public class GetShareUrlRequest
    {
        public string designShareId { get; set; }
    }

    public class UploadFileToSimpleShareRequest
    {
        public string displayName { get; set; }
        public string filePath { get; set; }
        public string ossEnv { get; set; }
    }

    public class ShareItem
    {
        public string ViewerId { get; set; }
    }

    public class UploadFileToSimpleShareResponse
    {
        public ShareItem shareItem { get; set; }
        public string viewerUrl { get; set; }
    }
}

namespace Autodesk.Forge.SimpleShare.Client
{
    public interface IForgeSimpleShareClient
    {
        Task<StringResponse> GetShareUrl(GetShareUrlRequest request);
        Task<JsonResponse<UploadFileToSimpleShareResponse>> UploadFileToSimpleShare(UploadFileToSimpleShareRequest request, CancellationToken ct);
    }

    public static class ServiceCollectionExtensions
    {
        /// <summary>Registers the sharing client with its options and the access token source.</summary>
        public static IServiceCollection AddForgeSimpleShare(this IServiceCollection services, RestClientOptions options, Func<string> accessToken)
        {
            return services.AddSingleton<IForgeSimpleShareClient>(_ => new ForgeSimpleShareClient(options, accessToken));
        }
    }

    internal class ForgeSimpleShareClient : IForgeSimpleShareClient
    {
        private readonly RestClientOptions m_options;
        private readonly Func<string> m_accessToken;

        public ForgeSimpleShareClient(RestClientOptions options, Func<string> accessToken)
        {
            m_options = options;
            m_accessToken = accessToken;
        }

        public Task<StringResponse> GetShareUrl(GetShareUrlRequest request)
        {
            return Task.FromResult(new StringResponse { StatusCode = HttpStatusCode.NotFound });
        }

        /// <summary>The file must exist; the service is not reachable here, so the answer is 503.</summary>
        public Task<JsonResponse<UploadFileToSimpleShareResponse>> UploadFileToSimpleShare(UploadFileToSimpleShareRequest request, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            if (!File.Exists(request.filePath)) throw new FileNotFoundException("The file to share does not exist.", request.filePath);
            return Task.FromResult(new JsonResponse<UploadFileToSimpleShareResponse> { StatusCode = HttpStatusCode.ServiceUnavailable });
        }
    }
}
