using Autodesk.Extensions;
using Autodesk.Http;
using Autodesk.Http.DevPortal;
using Autodesk.Http.Fluent;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.Logging;
using System;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// Provides a way for the Versioning consumer to create one or more unique
    /// instances of the <see cref="IVersioningClient"/>. This can be helpful
    /// for consumers with multiple threads.
    /// </summary>
    /// <remarks>
    /// The Versioning client uses the Fluent Rest client internally to make Http
    /// requests and will eventually deserialize the response into custom response classes.
    /// </remarks>
    public class VersioningClientFactory : OAuth2ClientFactoryBase<IVersioningClient>, IVersioningClientFactory
    {
        /// <summary>
        /// Shared by every client this factory creates; each client gets its own REST client from
        /// it.
        /// </summary>
        private readonly IFluentRestClientFactory _fluentRestServiceClientFactory;
        private readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// Constructs an instance given the specified <paramref name="fluentRestServiceClientFactory"/>.
        /// </summary>
        /// <param name="fluentRestServiceClientFactory">The <see cref="IFluentRestClientFactory"/>.</param>
        /// <param name="loggerFactory">The <see cref="ILoggerFactory"/>.</param>
        /// <param name="serviceProvider">The dependency injection container to use when bootstrapping an OAuth2-aware client.</param>
        public VersioningClientFactory(
            IFluentRestClientFactory fluentRestServiceClientFactory,
            ILoggerFactory loggerFactory,
            IServiceProvider serviceProvider) : base(serviceProvider, false)
        {
            // Fails at construction rather than on the first CreateBare call.
            Check.IsNotNull(fluentRestServiceClientFactory, nameof(fluentRestServiceClientFactory));
            Check.IsNotNull(loggerFactory, nameof(loggerFactory));

            _fluentRestServiceClientFactory = fluentRestServiceClientFactory;
            _loggerFactory = loggerFactory;
        }

        /// <inheritdoc/>
        public override IVersioningClient CreateBare(RestClientOptions options, IRestClientPipelineBuilder builder)
        {
            // Each call builds a new REST client from the given pipeline builder and options, so
            // clients don't share a pipeline.
            return new VersioningClient(
                _fluentRestServiceClientFactory.Create(builder, options),
                _loggerFactory.CreateLogger<VersioningClient>());
        }
    }
}
