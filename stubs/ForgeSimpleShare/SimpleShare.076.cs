// Stands in for the maker's view-sharing cloud client (Autodesk.Forge.SimpleShare.Client): the client
// interface, its registration in a service collection, and the request/response entities part 076 uses.
// The client talks to the sharing service at the address of the setting SIMPLESHARE_URL (an environment
// variable; default http://127.0.0.1:18812, where stubs/SimpleShareService runs), never to the options' cloud
// host: an upload posts the file and answers the share made, a share's link is asked for by the share's id.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Forge.SimpleShare.Client.Entities;
using Autodesk.Http;
using Autodesk.Http.Fluent;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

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

        /// <summary>The share's link; NotFound (no body) for a share the service does not know.</summary>
        public async Task<StringResponse> GetShareUrl(GetShareUrlRequest request)
        {
            using (HttpClient client = NewClient())
            using (HttpResponseMessage response = await client.GetAsync("simpleshare/shares/" + Uri.EscapeDataString(request.designShareId ?? "") + "/url"))
                return new StringResponse { StatusCode = response.StatusCode, Body = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : null };
        }

        /// <summary>The file must exist; it is posted to the service, which answers the share it made.</summary>
        public async Task<JsonResponse<UploadFileToSimpleShareResponse>> UploadFileToSimpleShare(UploadFileToSimpleShareRequest request, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            if (!File.Exists(request.filePath)) throw new FileNotFoundException("The file to share does not exist.", request.filePath);
            using (HttpClient client = NewClient())
            using (var file = new ByteArrayContent(File.ReadAllBytes(request.filePath)))
            using (HttpResponseMessage response = await client.PostAsync("simpleshare/upload?displayName=" + Uri.EscapeDataString(request.displayName ?? "") +
                                                                         "&ossEnv=" + Uri.EscapeDataString(request.ossEnv ?? ""), file, ct))
            {
                var answer = new JsonResponse<UploadFileToSimpleShareResponse> { StatusCode = response.StatusCode };
                if (response.IsSuccessStatusCode)
                    answer.Body = JsonConvert.DeserializeObject<UploadFileToSimpleShareResponse>(await response.Content.ReadAsStringAsync());
                return answer;
            }
        }

        private HttpClient NewClient()
        {
            string url = Environment.GetEnvironmentVariable("SIMPLESHARE_URL") ?? "http://127.0.0.1:18812";
            var client = new HttpClient { BaseAddress = new Uri(url.TrimEnd('/') + "/"), Timeout = m_options.Timeout };
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", m_accessToken() ?? "");
            if (m_options.UserAgent != null) client.DefaultRequestHeaders.UserAgent.ParseAdd(m_options.UserAgent.ToString());
            return client;
        }
    }
}
