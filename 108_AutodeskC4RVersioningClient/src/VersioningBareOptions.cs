using Autodesk.Http;
using Autodesk.Http.Pipeline;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// Options used to build a bare <see cref="IVersioningClient"/>.
    /// </summary>
    public class VersioningBareOptions
    {
        /// <summary>
        /// This is required. Resolving the client from AddVersioningCustomBuilt throws when it is
        /// null.
        /// </summary>
        public RestClientOptions RestClientOptions { get; set; }

        /// <summary>
        /// This is handed to the factory's CreateBare as given and may be null.
        /// </summary>
        public IRestClientPipelineBuilder Builder { get; set; }
    }
}
