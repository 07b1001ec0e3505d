// Stands in for the cloud platform SDK's client namespace (Autodesk.Forge.Client): the client
// configuration, the answer of a call and its error. A call is an HTTP GET of base path + path, made
// only when the base path is a loopback address.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Forge.Model;

namespace Autodesk.Forge.Client
{
    public class Configuration
    {
        public string AccessToken { get; set; }

        public string BasePath { get; set; }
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
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }

    public abstract class ApiClientBase
    {
        protected ApiClientBase(string basePath)
        {
            Configuration = new Configuration { BasePath = basePath };
        }

        public Configuration Configuration { get; set; }

        protected async Task<ApiResponse<dynamic>> GetAsync(string path)
        {
            if (!Uri.TryCreate((Configuration.BasePath ?? "").TrimEnd('/') + path, UriKind.Absolute, out Uri uri) || !uri.IsLoopback)
            {
                throw new ApiException(0, "The cloud service is not reachable from here: " + Configuration.BasePath);
            }
            using (var client = new HttpClient())
            {
                if (!string.IsNullOrEmpty(Configuration.AccessToken))
                {
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Configuration.AccessToken);
                }
                using (HttpResponseMessage response = await client.GetAsync(uri).ConfigureAwait(false))
                {
                    string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new ApiException((int)response.StatusCode, "Error calling " + path + ": " + body);
                    }
                    return new ApiResponse<dynamic>((int)response.StatusCode, new Dictionary<string, string>(), new DynamicJsonResponse(body));
                }
            }
        }
    }
}
