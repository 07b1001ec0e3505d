// Stand-in for the developer-portal part of the maker's REST client library (Autodesk.Http.DevPortal): the base
// of client factories and the registrations of a client with default options. The stand-in signs nothing:
// a registered client sends the Authorization value of its options as it is; no retry or circuit breaker.
using System;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.DevPortal
{
    public abstract class OAuth2ClientFactoryBase<TClient> where TClient : class
    {
        protected OAuth2ClientFactoryBase(IServiceProvider serviceProvider, bool useOAuth2)
        {
            ServiceProvider = serviceProvider;
        }

        protected IServiceProvider ServiceProvider { get; }

        public abstract TClient CreateBare(RestClientOptions options, IRestClientPipelineBuilder builder);
    }

    public class RetryOptions
    {
        public int Retries { get; set; }
    }

    public class ClientDefaultsOptions
    {
        public string Name { get; set; }
        public RetryOptions Retry { get; set; } = new RetryOptions();
        public RestClientOptions RestClientOptions { get; set; }
        public PipelineOptions OAuth2Options { get; set; }

        public static ClientDefaultsOptions GetDefaultOptions(string name, CircuitBreakerConfig circuitBreaker, bool retry, bool retryAfter) =>
            new ClientDefaultsOptions { Name = name, Retry = new RetryOptions { Retries = retry ? 3 : 0 } };
    }

    public static class DevPortalServiceCollectionExtensions
    {
        private static IServiceCollection Add<TClient, TFactory>(IServiceCollection services, Func<IServiceProvider, ClientDefaultsOptions> options)
            where TClient : class
            where TFactory : class
        {
            return services.AddSingleton<TClient>(sp =>
            {
                ClientDefaultsOptions o = options(sp);
                object factory = sp.GetRequiredService<TFactory>();
                return (TClient)factory.GetType().GetMethod("CreateBare").Invoke(factory, new object[] { o.RestClientOptions, null });
            });
        }

        public static IServiceCollection AddOAuth1ClientWithDefaults<TClient, TFactory>(this IServiceCollection services, Func<IServiceProvider, ClientDefaultsOptions> options)
            where TClient : class where TFactory : class => Add<TClient, TFactory>(services, options);

        public static IServiceCollection AddOAuth2ClientWithDefaults<TClient, TFactory>(this IServiceCollection services, Func<IServiceProvider, ClientDefaultsOptions> options)
            where TClient : class where TFactory : class => Add<TClient, TFactory>(services, options);
    }
}
