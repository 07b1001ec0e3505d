using Autodesk.Http;
using Autodesk.Http.CircuitBreaker;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// Contains options used when building the client pipeline.
    /// </summary>
    public class VersioningOptions
    {
        /// <summary>
        /// Gets or sets the REST client options.
        /// </summary>
        public RestClientOptions RestClientOptions { get; set; }

        /// <summary>
        /// Gets or sets the options used when configuring OAuth2.
        /// </summary>
        public PipelineOptions OAuth2Options { get; set; }

        /// <summary>
        /// Gets or sets the options used when configuring the circuit breaker.
        /// </summary>
        public CircuitBreakerConfig CircuitBreaker { get; set; }

        /// <summary>
        /// Gets or sets whether or not to support the "WaitAndRetry-After" policy.
        /// </summary>
        public bool RetryAfter { get; set; } = true;

        /// <summary>
        /// Gets or sets the numbers of retries to perform.
        /// </summary>
        public int Retries { get; set; } = 3;
    }
}
