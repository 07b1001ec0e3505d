// Stand-in for the maker's REST client library (Autodesk.Http, .Pipeline, .Retry, .CircuitBreaker, .Logging,
// Autodesk.Logging): client options (base address, authorization header), the request/response context, the
// pipeline builder (the message handler requests go through) and the logging handler that hands an event of
// each call to the logger. No retry or circuit breaking is done.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Autodesk.Http
{
    public partial class RestClientOptions
    {
        /// <summary>The service's base address; relative paths of requests are added to it.</summary>
        public Uri BaseAddress { get; set; }
        /// <summary>The Authorization header value sent with each request; none when null.</summary>
        public string Authorization { get; set; }
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);
    }

    public class PipelineOptions { }

    public class RequestContext
    {
        public HttpRequestMessage HttpRequest { get; set; }
    }

    public class ResponseContext
    {
        public HttpResponseMessage HttpResponse { get; set; }
    }

    public interface IRestClientContext
    {
        RequestContext RequestContext { get; }
        ResponseContext ResponseContext { get; }
    }

    public class RestClientContext : IRestClientContext
    {
        public RequestContext RequestContext { get; } = new RequestContext();
        public ResponseContext ResponseContext { get; set; }
    }
}

namespace Autodesk.Http.Pipeline
{
    /// <summary>Builds the handler chain requests go through.</summary>
    public interface IRestClientPipelineBuilder
    {
        HttpMessageHandler Build(RestClientOptions options);
    }
}

namespace Autodesk.Http.Retry
{
    public interface IRetryDetectionStrategy
    {
        bool ShouldRetry(IRestClientContext context, Exception ex, CancellationToken cancellationToken);
    }
}

namespace Autodesk.Http.CircuitBreaker
{
    public class CircuitBreakerConfig { }
}

namespace Autodesk.Logging
{
    /// <summary>Builds the fields logged for one call.</summary>
    public interface IEventBuilder
    {
        Dictionary<string, object> BuildEvent(Autodesk.Http.IRestClientContext clientContext);
        Dictionary<string, object> BuildEvent(Autodesk.Http.IRestClientContext clientContext, long durationInMilliseconds);
    }

    public class DefaultContextBuilder { }
}

namespace Autodesk.Http.Logging
{
    /// <summary>Logs each call at debug level with the fields its event builder gives.</summary>
    public class LoggingHandler : DelegatingHandler
    {
        private readonly ILogger m_logger;
        private readonly Autodesk.Logging.IEventBuilder m_events;

        public LoggingHandler(ILoggerFactory loggerFactory, Autodesk.Logging.DefaultContextBuilder contextBuilder, Autodesk.Logging.IEventBuilder eventBuilder)
        {
            m_logger = loggerFactory.CreateLogger("Autodesk.Http");
            m_events = eventBuilder;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Stopwatch watch = Stopwatch.StartNew();
            HttpResponseMessage response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            RestClientContext context = new RestClientContext { ResponseContext = new ResponseContext { HttpResponse = response } };
            context.RequestContext.HttpRequest = request;
            Dictionary<string, object> fields = m_events.BuildEvent(context, watch.ElapsedMilliseconds);
            m_logger.LogDebug("{Fields}", string.Join(" ", fields));
            return response;
        }
    }
}
