/*
 * Adapts the shared LoggingHandler to this client. It supplies the versioning event builder and a
 * logger factory that returns one given ILogger for every category name.
 */
using Autodesk.Http.Logging;
using Autodesk.Logging;
using Microsoft.Extensions.Logging;

namespace Autodesk.C4R.Versioning.Client.Logging
{
    public class VersioningLoggingHandler : LoggingHandler
    {
        public VersioningLoggingHandler(ILogger logger) : base(new WrappingLoggerFactory(logger), new DefaultContextBuilder(), new VersioningClientEventBuilder())
        { }
    }

    public class WrappingLoggerFactory : ILoggerFactory
    {
        private readonly ILogger _logger;

        public WrappingLoggerFactory(ILogger logger)
        {
            _logger = logger;

        }
        /// <summary>
        /// Providers are ignored because this factory never builds loggers of its own.
        /// </summary>
        public void AddProvider(ILoggerProvider provider)
        {
            // No-op
        }

        /// <summary>
        /// Every category maps to the same logger, so output is not split by category.
        /// </summary>
        public ILogger CreateLogger(string categoryName)
        {
            return _logger;
        }

        /// <summary>
        /// Nothing is released; the wrapped logger stays with whoever passed it in.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
