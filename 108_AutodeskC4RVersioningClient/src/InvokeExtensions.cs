using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Fluent;
using Autodesk.Http.Fluent.Implementation;
using Autodesk.C4R.Versioning.Client.Logging;
using Autodesk.C4R.Versioning.Client.Requests;
using Microsoft.Extensions.Logging;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// This class holds the extension methods of fluent library IInvoke.
    /// </summary>
    internal static class InvokeExtensions
    {
        /// <summary>
        /// Add the default headers required by the Versioning Service API.
        /// </summary>
        /// <param name="invoke">The fluent object</param>
        /// <param name="baseRequest">The base request</param>
        /// <param name="versionKey">The version key</param>
        /// <param name="logger">The logger to use</param>
        /// <param name="requestLogId">The logId for the request</param>
        /// <param name="logMessageTemplate">The message template to use</param>
        /// <param name="logArgs">The arguments used by the log message template</param>
        public static IInvoke VersioningClientDefaults(this IInvoke invoke, BaseRequest baseRequest, double versionKey, ILogger logger, LogId requestLogId, string logMessageTemplate, params object[] logArgs)
        {
            // The message is logged before any header is added, so it is emitted even when
            // building or sending the request fails later.
            logger.LogDebug(requestLogId, logMessageTemplate, logArgs);

            var invoker = invoke;

            // With no base request, none of the id or impersonation headers are sent.
            if (baseRequest != null)
            {
                invoker = invoker.WithHeader(Constants.RequestIdHeader, baseRequest.RequestId)
                                 .WithHeader(Constants.XAdsRequestId, baseRequest.RequestId)
                                 .WithHeader(Constants.XAdsCorrelationId, baseRequest.RequestId)
                                 .WithHeader(Constants.XAdsContextUser, baseRequest.ImpersonatedUserId)
                                 .WithHeader(Constants.ImpersonatedClientIdHeader, baseRequest.ImpersonatedClientId);
            }


            // A key of zero or below sends no version header and a plain user agent. Any positive
            // key is appended to the user agent: 2.0 gives x-ads-version "2" and user agent
            // "Autodesk.C4R.Versioning.Client2". Invariant culture keeps the decimal separator the
            // same whatever the machine locale is.
            if (versionKey > 0)
            {
                invoker = invoker.WithHeader(Constants.XAdsVersionKey, versionKey.ToString(CultureInfo.InvariantCulture));
                invoker = invoker.WithHeader(Constants.UserAgent, $"Autodesk.C4R.Versioning.Client{versionKey.ToString(CultureInfo.InvariantCulture)}");
            }
            else
            {
                invoker = invoker.WithHeader(Constants.UserAgent, "Autodesk.C4R.Versioning.Client");
            }

            // Failed responses are raised as exceptions through the marshaller instead of being
            // returned to the caller.
            return invoker.WithExceptionOnFailure(new VersioningExceptionMarshaller());
        }

        /// <summary>
        /// This returns the awaitable without awaiting it. ConfigureAwait(false) keeps the
        /// continuation off the caller's synchronization context.
        /// </summary>
        public static ConfiguredTaskAwaitable<EmptyResponse> GetVersioningClientResponse(this IInvoke invoke, BaseRequest request, double versionKey, CancellationToken ct, ILogger logger, LogId requestLogId, string logMessageTemplate, params object[] logArgs)
        {
            return VersioningClientDefaults(invoke, request, versionKey, logger, requestLogId, logMessageTemplate, logArgs).SendAsync(ct)
                             .ConfigureAwait(false);
        }

        public static ConfiguredTaskAwaitable<JsonResponse<T>> GetVersioningClientResponse<T>(this IInvoke invoke, BaseRequest request, double versionKey, CancellationToken ct, ILogger logger, LogId requestLogId, string logMessageTemplate, params object[] logArgs) where T : class
        {
            return VersioningClientDefaults(invoke, request, versionKey, logger, requestLogId, logMessageTemplate, logArgs).GetResponseAsync<T>(ct)
                             .ConfigureAwait(false);
        }

        /// <summary>
        /// Conditionally add a header. Header will not be added if conditional parameter is false.
        /// </summary>
        public static IInvoke MaybeWithHeader(this IInvoke invoke, bool condition, string header, string value)
        {
            // When the condition is false the invoke chain is returned unchanged and no header is
            // sent.
            if (!condition) return invoke;
            return invoke.WithHeader(header, value);
        }
    }
}
