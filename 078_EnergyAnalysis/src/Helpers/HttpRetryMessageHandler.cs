/*
 * Wraps each outgoing HTTP request in a Polly retry policy that InsightClient's HttpClient is
 * built on. Connection errors, Polly timeout rejections and 5xx responses each trigger a logged
 * retry.
 */
namespace EnergyAnalysis.Helpers
{
    using Polly;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public class HttpRetryMessageHandler : DelegatingHandler
    {
        private LogCommentToJournal _log;

        public HttpRetryMessageHandler(LogCommentToJournal log, HttpClientHandler handler) : base(handler)
        {
            _log = log;
        }

        protected override Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
            => Policy.Handle<HttpRequestException>()
                .Or<Polly.Timeout.TimeoutRejectedException>()
                .OrResult<HttpResponseMessage>(r =>  (int)r.StatusCode >= 500 && (int)r.StatusCode <= 599)
                .WaitAndRetryAsync(3,
                    retryAttempt => System.TimeSpan.FromSeconds(System.Math.Pow(3, retryAttempt)),
                    (result, timeSpan, retryCount, context) =>
                    {
                        // Result is null when an exception caused the retry, so the message text
                        // falls back from the exception to the reason phrase and the request falls
                        // back to the original one.
                        _log.LogException($"Request failed with {result.Result?.StatusCode}." +
                            $" Exception Message: {result.Exception?.Message ?? result.Result?.ReasonPhrase}." +
                            $" Waiting {timeSpan} before next retry. Retry attempt {retryCount}" +
                            $", Request Header: {result.Result?.RequestMessage ?? request}");
                    })
                .ExecuteAsync(() => base.SendAsync(request, cancellationToken));
    }
}
