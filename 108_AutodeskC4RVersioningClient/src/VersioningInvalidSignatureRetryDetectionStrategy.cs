/*
 * Decides whether a call is retried: only a 401 Unauthorized response qualifies, whatever the
 * exception or cancellation token.
 */
using System;
using System.Net;
using Autodesk.Http;
using Autodesk.Http.Retry;

namespace Autodesk.C4R.Versioning.Client
{
    public class VersioningInvalidSignatureRetryDetectionStrategy : IRetryDetectionStrategy
    {
        public bool ShouldRetry(IRestClientContext context, Exception ex, System.Threading.CancellationToken cancellationToken)
        {
            // A null HttpResponse makes the comparison false, so failures without a response are
            // not retried; ResponseContext itself must be non-null.
            return context.ResponseContext.HttpResponse?.StatusCode == HttpStatusCode.Unauthorized;
        }
    }
}
