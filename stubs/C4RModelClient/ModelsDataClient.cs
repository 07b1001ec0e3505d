// Stand-in for the maker's cloud models data client (Autodesk.C4R.Model.Client: IModelsDataClient,
// DataContracts.GetModelRequest/GetModelResponse) and the response base of its HTTP layer
// (Autodesk.Bcg.Net.Http.RestServiceResponse). GetModelAsync asks GET projects/{project}/models/{model} of the
// client's base address with a new correlation id (header x-ads-correlation-id) and reads the model's JSON
// ({"lastTimeModified": ..., "lastUserEdited": ...}); a failed status is returned, not thrown.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net.Http;
using Autodesk.C4R.Model.Client.DataContracts;
using Newtonsoft.Json;

namespace Autodesk.Bcg.Net.Http
{
    public class RequestMetadata
    {
        public string CorrelationId { get; set; }
    }

    public class RestServiceRequest
    {
        public RequestMetadata Metadata { get; set; }
    }

    public class RestServiceResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public bool IsSuccessStatusCode => (int)StatusCode >= 200 && (int)StatusCode <= 299;
        public RestServiceRequest Request { get; set; }
    }
}

namespace Autodesk.C4R.Model.Client.DataContracts
{
    public class GetModelRequest
    {
        public Guid ProjectId { get; set; }
        public Guid ModelId { get; set; }
    }

    public class ModelInfo
    {
        [JsonProperty("lastTimeModified")]
        public DateTime LastTimeModified { get; set; }

        [JsonProperty("lastUserEdited")]
        public string LastUserEdited { get; set; }
    }

    public class GetModelResponse : RestServiceResponse
    {
        public ModelInfo Model { get; set; }
    }
}

namespace Autodesk.C4R.Model.Client
{
    public interface IModelsDataClient
    {
        Task<GetModelResponse> GetModelAsync(GetModelRequest request);
    }

    public class ModelsDataClient : IModelsDataClient
    {
        private readonly HttpClient m_http;

        public ModelsDataClient(Uri baseAddress)
        {
            m_http = new HttpClient { BaseAddress = baseAddress };
        }

        public async Task<GetModelResponse> GetModelAsync(GetModelRequest request)
        {
            string correlationId = Guid.NewGuid().ToString();
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, $"projects/{request.ProjectId}/models/{request.ModelId}");
            message.Headers.TryAddWithoutValidation("x-ads-correlation-id", correlationId);
            using (HttpResponseMessage response = await m_http.SendAsync(message).ConfigureAwait(false))
            {
                GetModelResponse result = new GetModelResponse
                {
                    StatusCode = response.StatusCode,
                    Request = new RestServiceRequest { Metadata = new RequestMetadata { CorrelationId = correlationId } },
                };
                if (response.IsSuccessStatusCode)
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Dates are read as the service writes them; a time without a zone keeps kind Unspecified.
                    result.Model = JsonConvert.DeserializeObject<ModelInfo>(text, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind });
                }
                return result;
            }
        }
    }
}
