/*
 * Defines the operations of the versioning service client. Each takes a request object derived
 * from BaseRequest, which carries request and impersonation ids, plus a cancellation token. Each
 * returns a JsonResponse around the deserialized body, except RestoreModelVersion, which returns
 * an EmptyResponse. VersioningClientExtensions adds overloads over this interface that pass a
 * default token or build the request from plain ids.
 */
using Autodesk.C4R.Versioning.Client.Entities;
using Autodesk.C4R.Versioning.Client.Requests;
using Autodesk.Http.Fluent;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.C4R.Versioning.Client
{
    public interface IVersioningClient
    {
        /// <summary>
        /// The only input besides the BaseRequest fields is a project id, and the answer maps Guids
        /// to publish results.
        /// </summary>
        Task<JsonResponse<IDictionary<Guid, ModelVersionPublishResult>>> GetAllPublishedModelsStatus(
            GetAllPublishedModelsStatusRequest request,
            CancellationToken ct);

        Task<JsonResponse<ModelHistoryQueryResult>> GetModelVersions(
            GetModelVersionsRequest request,
            CancellationToken ct);

        Task<JsonResponse<ModelVersionPublishResult>> GetSpecificPublishedModelVersionInfo(
            GetSpecificPublishedModelVersionInfoRequest request,
            CancellationToken ct);

        Task<JsonResponse<GetJobStatusResponse>> GetJobStatus(
            GetJobStatusRequest request,
            CancellationToken ct);

        /// <summary>
        /// The three publish operations share ModelVersionPublishResult as their answer and differ
        /// only in their request type.
        /// </summary>
        Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersion(
            PublishModelLatestVersionRequest request,
            CancellationToken ct);

        Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersionWithoutLinks(
            PublishModelLatestVersionWithoutLinksRequest request,
            CancellationToken ct);

        Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersionWithSpecifiedPublishType(
            PublishModelLatestVersionWithSpecifiedPublishTypeRequest request,
            CancellationToken ct);

        /// <summary>
        /// No body is deserialized, so callers can inspect only the response itself.
        /// </summary>
        Task<EmptyResponse> RestoreModelVersion(
            RestoreModelVersionRequest request,
            CancellationToken ct);
    }
}
