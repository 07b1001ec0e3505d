using Autodesk.Http;
using Autodesk.Http.Pipeline;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// Creates <see cref="IVersioningClient"/> instances (the factory the service registrations resolve).
    /// </summary>
    public interface IVersioningClientFactory
    {
        IVersioningClient CreateBare(RestClientOptions options, IRestClientPipelineBuilder builder);
    }
}
