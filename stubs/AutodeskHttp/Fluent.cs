// Stand-in for the maker's fluent REST client (Autodesk.Http.Fluent, .Fluent.Implementation): a request is built
// as method, path fragments, query items, body and headers, then sent with HttpClient to the client's base
// address; the JSON body of the answer is read with Newtonsoft.Json. A failed status throws the marshaller's
// exception when one was given (WithExceptionOnFailure), else the response says so.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Fluent.Implementation;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace Autodesk.Http.Fluent
{
    public class RestResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public bool IsSuccessStatusCode => (int)StatusCode >= 200 && (int)StatusCode <= 299;
        /// <summary>The response's headers (content headers too), by name without regard to case; values joined with ",".</summary>
        public IDictionary<string, string> Headers { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    public class EmptyResponse : RestResponse { }

    public class JsonResponse<T> : RestResponse where T : class
    {
        public T Body { get; set; }
    }

    public interface IExtendableFluentRestClient
    {
        ISelectMethod BuildRequest(string requestName);
    }

    public interface IFluentRestClient : IExtendableFluentRestClient { }

    public interface ISelectMethod
    {
        IBuildQuery GET { get; }
        IBuildQuery PUT { get; }
        IBuildQuery POST { get; }
        IBuildQuery DELETE { get; }
    }

    public interface IBuildQuery
    {
        IBuildQuery AddPathFragment(string fragment);
        IBuildQuery QueryItem(string name, string value);
        IInvoke SendingNoBody { get; }
        IInvoke SendingJsonBody(object body);
    }

    public interface IInvoke
    {
        IInvoke WithHeader(string name, string value);
        IInvoke WithExceptionOnFailure(IExceptionMarshaller marshaller);
        Task<EmptyResponse> SendAsync(CancellationToken ct);
        Task<JsonResponse<T>> GetResponseAsync<T>(CancellationToken ct) where T : class;
    }

    public interface IFluentRestClientFactory
    {
        IFluentRestClient Create(IRestClientPipelineBuilder builder, RestClientOptions options);
    }

    public class FluentRestClientFactory : IFluentRestClientFactory
    {
        public IFluentRestClient Create(IRestClientPipelineBuilder builder, RestClientOptions options)
        {
            if (options?.BaseAddress == null) throw new ArgumentException("The client options need a base address.", nameof(options));
            HttpMessageHandler handler = builder?.Build(options) ?? new HttpClientHandler();
            return new FluentRestClient(new HttpClient(handler) { BaseAddress = options.BaseAddress, Timeout = options.Timeout }, options);
        }
    }

    public static class RestClientServiceCollectionExtensions
    {
        public static IServiceCollection AddRestClient(this IServiceCollection services)
        {
            if (!services.Any(s => s.ServiceType == typeof(IFluentRestClientFactory)))
                services.AddSingleton<IFluentRestClientFactory, FluentRestClientFactory>();
            return services;
        }
    }

    internal class FluentRestClient : IFluentRestClient
    {
        private readonly HttpClient m_http;
        private readonly RestClientOptions m_options;

        internal FluentRestClient(HttpClient http, RestClientOptions options) { m_http = http; m_options = options; }

        public ISelectMethod BuildRequest(string requestName) => new Request(this, requestName);

        private sealed class Request : ISelectMethod, IBuildQuery, IInvoke
        {
            private readonly FluentRestClient m_client;
            private readonly List<string> m_path = new List<string>();
            private readonly List<string> m_query = new List<string>();
            private readonly List<KeyValuePair<string, string>> m_headers = new List<KeyValuePair<string, string>>();
            private HttpMethod m_method;
            private string m_body;
            private IExceptionMarshaller m_marshaller;

            internal Request(FluentRestClient client, string name) { m_client = client; Name = name; }

            internal string Name { get; }

            private IBuildQuery Method(HttpMethod method) { m_method = method; return this; }
            public IBuildQuery GET => Method(HttpMethod.Get);
            public IBuildQuery PUT => Method(HttpMethod.Put);
            public IBuildQuery POST => Method(HttpMethod.Post);
            public IBuildQuery DELETE => Method(HttpMethod.Delete);

            public IBuildQuery AddPathFragment(string fragment) { m_path.Add(Uri.EscapeDataString(fragment)); return this; }
            public IBuildQuery QueryItem(string name, string value) { m_query.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value ?? "")); return this; }
            public IInvoke SendingNoBody => this;
            public IInvoke SendingJsonBody(object body) { m_body = body as string ?? JsonConvert.SerializeObject(body); return this; }

            public IInvoke WithHeader(string name, string value)
            {
                if (value != null) m_headers.Add(new KeyValuePair<string, string>(name, value));
                return this;
            }

            public IInvoke WithExceptionOnFailure(IExceptionMarshaller marshaller) { m_marshaller = marshaller; return this; }

            private async Task<HttpResponseMessage> Send(CancellationToken ct)
            {
                string relative = string.Join("/", m_path) + (m_query.Count > 0 ? "?" + string.Join("&", m_query) : "");
                HttpRequestMessage request = new HttpRequestMessage(m_method ?? HttpMethod.Get, relative);
                if (m_body != null) request.Content = new StringContent(m_body, Encoding.UTF8, "application/json");
                if (m_client.m_options.Authorization != null) request.Headers.TryAddWithoutValidation("Authorization", m_client.m_options.Authorization);
                foreach (KeyValuePair<string, string> h in m_headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                HttpResponseMessage response = await m_client.m_http.SendAsync(request, ct).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode && m_marshaller != null)
                    throw await m_marshaller.GetException(response).ConfigureAwait(false);
                return response;
            }

            private static void Fill(RestResponse target, HttpResponseMessage response)
            {
                target.StatusCode = response.StatusCode;
                foreach (var h in response.Headers.Concat(response.Content?.Headers ?? Enumerable.Empty<KeyValuePair<string, IEnumerable<string>>>()))
                    target.Headers[h.Key] = string.Join(",", h.Value);
            }

            public async Task<EmptyResponse> SendAsync(CancellationToken ct)
            {
                using (HttpResponseMessage response = await Send(ct).ConfigureAwait(false))
                {
                    EmptyResponse result = new EmptyResponse();
                    Fill(result, response);
                    return result;
                }
            }

            public async Task<JsonResponse<T>> GetResponseAsync<T>(CancellationToken ct) where T : class
            {
                using (HttpResponseMessage response = await Send(ct).ConfigureAwait(false))
                {
                    JsonResponse<T> result = new JsonResponse<T>();
                    Fill(result, response);
                    string text = response.Content == null ? "" : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(text)) result.Body = JsonConvert.DeserializeObject<T>(text);
                    return result;
                }
            }
        }
    }
}

namespace Autodesk.Http.Fluent.Implementation
{
    public class FluentRestException : Exception
    {
        public FluentRestException(HttpResponseMessage response)
            : base($"The request failed: {(int)response.StatusCode} {response.ReasonPhrase}")
        {
            StatusCode = response.StatusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }

    /// <summary>Makes the exception a failed response is thrown as.</summary>
    public interface IExceptionMarshaller
    {
        Task<FluentRestException> GetException(HttpResponseMessage http);
    }
}
