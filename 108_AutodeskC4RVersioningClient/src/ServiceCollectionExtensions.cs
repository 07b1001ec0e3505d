using Autodesk.Extensions;
using Autodesk.Http.DevPortal;
using Autodesk.Http.Fluent;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// This class contains methods allowing to register <see cref="IVersioningClient"/> instances to be injected in your
    /// .NET Core application via <c>Microsoft.Extensions.DependencyInjection</c>.
    /// </summary>
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adds the Versioning SDK services
        /// </summary>
        /// <param name="services">The service collection</param>
        public static IServiceCollection AddVersioning(this IServiceCollection services)
        {
            // This registers the rest client and the factory that every other registration method
            // here relies on.
            Check.IsNotNull(services, nameof(services));

            services.AddRestClient();
            // TryAdd keeps any factory that is already registered, so repeated calls or an earlier
            // custom factory are left in place.
            services.TryAddSingleton<IVersioningClientFactory, VersioningClientFactory>();

            return services;
        }

        /// <summary>
        /// Adds a bare Versioning SDK client to the services
        /// </summary>
        /// <param name="services">The service collection</param>
        public static IServiceCollection AddVersioningCustomBuilt(this IServiceCollection services)
        {
            // Options are read when the client is first resolved, not at registration. Each call
            // adds another singleton registration, and the last one wins when a single client is
            // resolved.
            services
                .AddVersioning()
                .AddSingleton<IVersioningClient>((sp) =>
                {
                    var options = sp.GetRequiredService<IOptions<VersioningBareOptions>>().Value;
                    // Only RestClientOptions is required. Builder is passed to CreateBare without
                    // a check.
                    Check.IsNotNull(options.RestClientOptions, nameof(options.RestClientOptions));
                    return
                        sp.GetRequiredService<IVersioningClientFactory>()
                              .CreateBare(options.RestClientOptions, options.Builder);
                });
            return services;
        }

        /// <summary>
        /// Adds a <see cref="IVersioningClient"/> to the services using OAuth1 authentication
        /// </summary>
        /// <param name="services">The service collection</param>
        public static IServiceCollection AddVersioningDefault(this IServiceCollection services)
        {
            services
                .AddVersioning()
                .AddOAuth1ClientWithDefaults<IVersioningClient, IVersioningClientFactory>(sp =>
                {
                    // Authorization is required for this registration. OAuth2Options is not read
                    // here.
                    var options = sp.GetRequiredService<IOptions<VersioningOptions>>().Value;
                    Check.IsNotNull(options.RestClientOptions, nameof(options.RestClientOptions));
                    Check.IsNotNull(options.RestClientOptions.Authorization, nameof(options.RestClientOptions.Authorization));

                    // When Retries is zero or below, retry is requested as off and the default
                    // retry count is left alone. A positive Retries replaces the default count.
                    var defaultOptions = ClientDefaultsOptions.GetDefaultOptions("IVersioningClient", options.CircuitBreaker, options.Retries > 0, options.RetryAfter);
                    if (options.Retries > 0) defaultOptions.Retry.Retries = options.Retries;

                    defaultOptions.RestClientOptions = options.RestClientOptions;
                    return defaultOptions;
                });
            return services;
        }

        /// <summary>
        /// Adds a <see cref="IVersioningClient"/> to the services using additional options for OAuth2 authentication
        /// </summary>
        /// <param name="services">The service collection</param>
        public static IServiceCollection AddOAuth2Versioning(this IServiceCollection services)
        {
            services
                .AddVersioning()
                .AddOAuth2ClientWithDefaults<IVersioningClient, IVersioningClientFactory>(sp =>
                {
                    var options = sp.GetRequiredService<IOptions<VersioningOptions>>().Value;
                    // OAuth2 registration needs OAuth2Options in addition to what the OAuth1
                    // registration checks.
                    Check.IsNotNull(options.OAuth2Options, nameof(options.OAuth2Options));
                    Check.IsNotNull(options.RestClientOptions, nameof(options.RestClientOptions));
                    Check.IsNotNull(options.RestClientOptions.Authorization, nameof(options.RestClientOptions.Authorization));

                    // This follows the same retry rule as AddVersioningDefault: a positive Retries
                    // both enables retry and sets its count.
                    var defaultOptions = ClientDefaultsOptions.GetDefaultOptions("IVersioningClient", options.CircuitBreaker, options.Retries > 0, options.RetryAfter);
                    if (options.Retries > 0) defaultOptions.Retry.Retries = options.Retries;

                    defaultOptions.OAuth2Options = options.OAuth2Options;
                    defaultOptions.RestClientOptions = options.RestClientOptions;
                    return defaultOptions;
                });
            return services;
        }
    }
}
