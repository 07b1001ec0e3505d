using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.C4R.Versioning.Client.Entities;
using Autodesk.C4R.Versioning.Client.Requests;
using Autodesk.Http.Fluent;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// Offers two kinds of shortcut over IVersioningClient. One kind takes a ready request object
    /// and calls the interface with a default cancellation token, returning the full JsonResponse.
    /// The other builds the request from plain ids, awaits the call with ConfigureAwait(false) and
    /// returns only the response Body, so status and headers are not visible to the caller. The
    /// id-based overloads never set BaseRequest fields such as RequestId or the impersonation ids.
    /// RestoreModelVersion returns its task directly, because an EmptyResponse has no body to
    /// unwrap.
    /// </summary>
    public static class VersioningClientExtensions
    {
        public static Task<JsonResponse<IDictionary<Guid, ModelVersionPublishResult>>> GetAllPublishedModelsStatus(
            this IVersioningClient client, GetAllPublishedModelsStatusRequest request)
        {
            // default here is CancellationToken.None, so calls made through these request-object
            // overloads cannot be cancelled.
            return client.GetAllPublishedModelsStatus(request, default);
        }
        
        /// <summary>
        /// criteria is not defaulted; a null goes into the request as it is.
        /// </summary>
        public async static Task<ModelHistoryQueryResult> GetModelVersionsAsync(
            this IVersioningClient client, Guid projectId, Guid modelId, ModelHistoryQueryCriteria criteria, CancellationToken ct = default)
        {
            var request = new GetModelVersionsRequest()
            {
                ProjectId = projectId,
                ModelId = modelId,
                Criteria = criteria,
            };

            // ConfigureAwait(false) resumes without the captured synchronization context, so a
            // caller blocking on this task from a UI or request context does not deadlock.
            var response = await client.GetModelVersions(request, ct).ConfigureAwait(false);
            // response is dereferenced without a check, so the interface call must return a
            // non-null response.
            return response.Body;
        }
        
        public static Task<JsonResponse<ModelHistoryQueryResult>> GetModelVersions(
            this IVersioningClient client, GetModelVersionsRequest request)
        {
            return client.GetModelVersions(request, default);
        }

        public static Task<JsonResponse<ModelVersionPublishResult>> GetSpecificPublishedModelVersionInfo(
            this IVersioningClient client, GetSpecificPublishedModelVersionInfoRequest request)
        {
            return client.GetSpecificPublishedModelVersionInfo(request, default);
        }

        public static Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersion(
            this IVersioningClient client, PublishModelLatestVersionRequest request)
        {
            return client.PublishModelLatestVersion(request, default);
        }

        public static Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersionWithoutLinks(
            this IVersioningClient client, PublishModelLatestVersionWithoutLinksRequest request)
        {
            return client.PublishModelLatestVersionWithoutLinks(request, default);
        }

        public static Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersionWithSpecifiedPublishType(
            this IVersioningClient client, PublishModelLatestVersionWithSpecifiedPublishTypeRequest request)
        {
            return client.PublishModelLatestVersionWithSpecifiedPublishType(request, default);
        }

        public static Task<EmptyResponse> RestoreModelVersion(
            this IVersioningClient client, RestoreModelVersionRequest request)
        {
            return client.RestoreModelVersion(request, default);
        }

        /// <summary>
        /// DryRunOnly is left at its default of false.
        /// </summary>
        public async static Task<ModelVersionPublishResult> PublishModelLatestVersion(this IVersioningClient client, Guid projectId, Guid modelId, CancellationToken ct = default)
        {
            var request = new PublishModelLatestVersionRequest()
            {
                ProjectId = projectId,
                ModelId = modelId
            };

            var response = await client.PublishModelLatestVersion(request, ct).ConfigureAwait(false);
            return response.Body;
        }

        /// <summary>
        /// Builds a WithoutLinks request from the ids and returns only the deserialized publish
        /// result.
        /// </summary>
        public async static Task<ModelVersionPublishResult> PublishModelLatestVersionWithoutLinks(this IVersioningClient client, Guid projectId, Guid modelId, PublishType publishType, CancellationToken ct = default)
        {
            var request = new PublishModelLatestVersionWithoutLinksRequest()
            {
                ProjectId = projectId,
                ModelId = modelId
            };

            var response = await client.PublishModelLatestVersionWithoutLinks(request, ct).ConfigureAwait(false);
            return response.Body;
        }

        /// <summary>
        /// publishType is copied into the request, so WithLinks or WithoutLinks reaches the client
        /// exactly as chosen.
        /// </summary>
        public async static Task<ModelVersionPublishResult> PublishModelLatestVersionWithSpecifiedPublishType(this IVersioningClient client, Guid projectId, Guid modelId, PublishType publishType, CancellationToken ct = default)
        {
            var request = new PublishModelLatestVersionWithSpecifiedPublishTypeRequest()
            {
                ProjectId = projectId,
                ModelId = modelId,
                PublishType = publishType,
            };

            var response = await client.PublishModelLatestVersionWithSpecifiedPublishType(request, ct).ConfigureAwait(false);
            return response.Body;
        }

        /// <summary>
        /// Not async: the interface task is returned as is. An exception thrown synchronously by
        /// the client therefore surfaces at this call rather than when the task is awaited.
        /// </summary>
        public static Task<EmptyResponse> RestoreModelVersion(this IVersioningClient client, Guid projectId, Guid modelId, int restoreToVer, CancellationToken ct = default)
        {
            var request = new RestoreModelVersionRequest()
            {
                ProjectId = projectId,
                ModelId = modelId,
                RestoreToVersion = restoreToVer,
            };

            return client.RestoreModelVersion(request, ct);
        }

        /// <summary>
        /// Only ProjectId is set; the returned dictionary is the deserialized body as received.
        /// </summary>
        public async static Task<IDictionary<Guid, ModelVersionPublishResult>> GetAllPublishedModelsStatus(this IVersioningClient client, Guid projectId, CancellationToken ct = default)
        {
            var request = new GetAllPublishedModelsStatusRequest()
            {
                ProjectId = projectId,
            };

            var response = await client.GetAllPublishedModelsStatus(request, ct).ConfigureAwait(false);

            return response.Body;
        }

        /// <summary>
        /// version is copied unchecked, so zero or negative numbers reach the client.
        /// </summary>
        public async static Task<ModelVersionPublishResult> GetSpecificPublishedModelVersionInfo(this IVersioningClient client, Guid projectId, Guid modelId, int version, CancellationToken ct = default)
        {
            var request = new GetSpecificPublishedModelVersionInfoRequest()
            {
                ProjectId = projectId,
                ModelId = modelId,
                Version = version
            };

            var response = await client.GetSpecificPublishedModelVersionInfo(request, ct).ConfigureAwait(false);

            return response.Body;
        }

        /// <summary>
        /// Job status is offered only in the request-object form, which returns the full
        /// JsonResponse.
        /// </summary>
        public static Task<JsonResponse<GetJobStatusResponse>> GetJobStatus(this IVersioningClient client, GetJobStatusRequest request)
        {
            return client.GetJobStatus(request, default);
        }
    }
}
