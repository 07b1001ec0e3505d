// Stand-in for the cloud platform SDK's client layer (Autodesk.Forge.Client): the configuration that
// carries the access token and base path, the response wrapper, and the failure of a call.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Autodesk.Forge.Model;

namespace Autodesk.Forge.Client
{
    public class Configuration
    {
        public string BasePath { get; set; }
        public string AccessToken { get; set; }
    }

    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
        }

        public int StatusCode { get; }
        public IDictionary<string, string> Headers { get; }
        public T Data { get; }
    }

    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message) { ErrorCode = errorCode; }
        public int ErrorCode { get; }
    }

    /// <summary>The clients' common part: a GET of a path under the base path, the JSON answer as a dynamic response.</summary>
    public abstract class ApiClientBase
    {
        protected ApiClientBase(string basePath)
        {
            Configuration = new Configuration { BasePath = basePath };
        }

        public Configuration Configuration { get; set; }

        protected async Task<ApiResponse<dynamic>> GetJsonAsync(string path)
        {
            using (HttpClient client = new HttpClient())
            {
                string basePath = Configuration.BasePath ?? "";
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, basePath.TrimEnd('/') + "/" + path))
                {
                    if (!string.IsNullOrEmpty(Configuration.AccessToken))
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Configuration.AccessToken);
                    using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                    {
                        string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        int status = (int)response.StatusCode;
                        // This stub puts the error body only into the exception message; the SDK's
                        // ApiException also exposes it separately as ErrorContent.
                        if (status >= 400)
                            throw new ApiException(status, "Error calling " + path + ": " + body);
                        Dictionary<string, string> headers = new Dictionary<string, string>();
                        foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
                            headers[h.Key] = string.Join(",", h.Value);
                        return new ApiResponse<dynamic>(status, headers, new DynamicJsonResponse(body));
                    }
                }
            }
        }
    }
}
