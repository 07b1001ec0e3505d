/*
 * Holds the header names, pipeline policy names and version number shared by the Versioning
 * client. InvokeExtensions and VersioningClient read the header names and the publish version
 * whenever they build a request. The policy names are built by interpolating ServiceName when the
 * class is first initialised.
 */
namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// This class contains the constants used throughout the project.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Sent with BaseRequest.RequestId. XAdsRequestId and XAdsCorrelationId get the same value,
        /// so each request carries that id three times.
        /// </summary>
        public static readonly string RequestIdHeader = "x-request-id";

        /// <summary>
        /// Carries BaseRequest.ImpersonatedClientId, while the impersonated user id goes in
        /// XAdsContextUser.
        /// </summary>
        public static readonly string ImpersonatedClientIdHeader = "x-client-id";

        public static readonly string UserAgent = "User-Agent";

        public static readonly string ServiceName = "Versioning";

        /// <summary>
        /// Evaluates to "DefaultVersioningRetryHeader". Changing ServiceName renames every policy
        /// name built from it.
        /// </summary>
        public static readonly string RetryHeaderName = $"Default{ServiceName}RetryHeader";

        public static readonly string RetryLinkName = $"Default{ServiceName}Retry";

        /// <summary>
        /// Has the same value as RetryLinkName, "DefaultVersioningRetry".
        /// </summary>
        public static readonly string RetryHttpName = RetryLinkName;

        public static readonly string CircuitBreakerName = $"Default{ServiceName}CircuitBreaker";

        public static readonly string RetryAfterCircuitBreakerName = $"Default{ServiceName}RetryAfterCircuitBreaker";

        public static readonly string RetrySecretSwapName = $"{ServiceName}RetrySecretSwap";

        public static readonly string RetrySecretSwapLinkName = $"{ServiceName}RetryDefaultSecretSwap";

        public static readonly string XAdsAcmNamespace = "x-ads-acm-namespace";

        public static readonly string XAdsAcmRelatedSubjects = "x-ads-acm-relatedsubjects";

        public static readonly string XAdsConsumerSource = "x-ads-consumer-src";

        /// <summary>
        /// The call id header
        /// </summary>
        public static readonly string XAdsContextCall = "x-ads-ctx-call";

        /// <summary>
        /// The consumer id header
        /// </summary>
        public static readonly string XAdsContextIdentity = "x-ads-ctx-identity";

        /// <summary>
        /// The job id header
        /// </summary>
        public static readonly string XAdsContextJob = "x-ads-ctx-job";

        /// <summary>
        /// The session id header
        /// </summary>
        public static readonly string XAdsContextSession = "x-ads-ctx-session";

        /// <summary>
        /// The tenant id header
        /// </summary>
        public static readonly string XAdsContextTenant = "x-ads-ctx-tenant";

        /// <summary>
        /// The user id header
        /// </summary>
        public static readonly string XAdsContextUser = "x-ads-ctx-user";

        public static readonly string XAdsCorrelationId = "x-ads-correlation-id";

        public static readonly string XAdsRequestId = "x-ads-request-id";

        public static readonly string XAdsVersionKey = "x-ads-version";

        /// <summary>
        /// Added with the value "true", and only when a publish request has DryRunOnly set.
        /// </summary>
        public static readonly string XAdsDryRun = "x-ads-dry-run";

        /// <summary>
        /// Passed as the version key by the publish, status and job calls. It is formatted with the
        /// invariant culture, so 2.0 becomes "2" in x-ads-version and the User-Agent becomes
        /// Autodesk.C4R.Versioning.Client2.
        /// </summary>
        public static readonly double VersionAsyncPublish = 2.0;
    }
}
