/*
 * Calls the Versioning Service REST API for model history, restore, publish, publish status and
 * publish job status. Each method checks its request and builds a path under projects/{ProjectId}
 * on the injected fluent client, with the request named after the method's LogId. It then hands
 * the request to InvokeExtensions.GetVersioningClientResponse, which logs at debug level, adds the
 * request id and impersonation headers, sets x-ads-version and User-Agent from the version key,
 * attaches VersioningExceptionMarshaller and sends. History and restore pass version key 0 and so
 * send no x-ads-version header. All the other calls pass Constants.VersionAsyncPublish.
 */
using Autodesk.C4R.Versioning.Client.Entities;
using Autodesk.C4R.Versioning.Client.Logging;
using Autodesk.C4R.Versioning.Client.Requests;
using Autodesk.Extensions;
using Autodesk.Http.Fluent;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.C4R.Versioning.Client
{
    /// <summary>
    /// This class provides an interface to use the Versioning Service API.
    /// </summary>
    public class VersioningClient : IVersioningClient
    {
        /// <summary>
        /// Set once in the constructor and shared by all calls. Every request starts from it
        /// through FluentExtensions.BuildRequest, which names the request after a LogId.
        /// </summary>
        private readonly IFluentRestClient _client;

        /// <summary>
        /// Passed into each call so the debug message is written with that call's LogId before the
        /// request is sent.
        /// </summary>
        private readonly ILogger<VersioningClient> _logger;

        /// <summary>
        /// Constructor for VersioningClient.
        /// </summary>
        /// <param name="client">The client to make the requests</param>
        /// <param name="logger">The generics logger object</param>
        public VersioningClient(IFluentRestClient client, ILogger<VersioningClient> logger)
        {
            // Both dependencies are checked here, at construction, rather than on the first
            // request.
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(logger, nameof(logger));

            _client = client;
            _logger = logger;
        }

        /// <summary>
        /// Gets the version history of a model
        /// </summary>
        /// <param name="request">
        ///  Get Versions request, with ProjectId, ModelId, queryCriteria - Order, Offset and Limit.
        /// </param>
        public async Task<JsonResponse<ModelHistoryQueryResult>> GetModelVersions(GetModelVersionsRequest request, CancellationToken ct)
        {
            // The request is also passed on as the BaseRequest that supplies the request id and
            // impersonation headers.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));
            Check.IsNotNull(request.ModelId, nameof(request.ModelId));
            // Criteria is required because orderBy is always sent, and Offset and Limit are read
            // from it.
            Check.IsNotNull(request.Criteria, nameof(request.Criteria));

            // The same id names the request through BuildRequest and tags its debug log entry.
            var logId = LogId.GetModelVersions;

            // Builds GET projects/{ProjectId}/models/{ModelId}/history?orderBy={Order}, with Order
            // written out by its ToString.
            IBuildQuery query = _client.BuildRequest(logId)
                                             .GET
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment(request.ModelId.ToString())
                                             .AddPathFragment("history")
                                             .QueryItem("orderBy", request.Criteria.Order.ToString());

            // A value of -1 leaves that query item out. For Offset 0 and Limit 20 the query ends
            // with orderBy=...&offset=0&limit=20. When both are -1, only orderBy is sent.
            if (request.Criteria.Offset != -1)
            {
                query = query.QueryItem("offset", request.Criteria.Offset.ToString());
            }

            if (request.Criteria.Limit != -1)
            {
                query = query.QueryItem("limit", request.Criteria.Limit.ToString());
            }

            // Version key 0 adds no x-ads-version header and sets User-Agent to
            // Autodesk.C4R.Versioning.Client with no number. SendingNoBody gives a GET with no
            // content.
            var invoker = InvokeExtensions.GetVersioningClientResponse<ModelHistoryQueryResult>(query.SendingNoBody,
                                             request, 0, ct, _logger, logId, "Get model versions for model {ModelGuid} of project {ProjectGuid}", request.ModelId, request.ProjectId);
            // The awaitable was built with ConfigureAwait(false), so the rest of the method does
            // not resume on the caller's synchronization context.
            return await invoker;
        }

        /// <summary>
        /// Restores a previous model version of a model.
        /// </summary>
        /// <param name="request">
        /// The restore request containing ProjectId, ModelId and Version number
        /// </param>
        public async Task<EmptyResponse> RestoreModelVersion(RestoreModelVersionRequest request, CancellationToken ct)
        {
            // RestoreToVersion is not checked, and its value goes into the path as it stands.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));
            Check.IsNotNull(request.ModelId, nameof(request.ModelId));

            // The log message takes the model, the project and the target version, in that order.
            var logId = LogId.RestoreModelVersion;
            // Sends DELETE
            // projects/{ProjectId}/models/{ModelId}/versions/{RestoreToVersion}-latest with no
            // body. For RestoreToVersion 3 the last segment is "3-latest", because the "-latest"
            // literal is simply appended. Version key 0 means no x-ads-version header.
            return await InvokeExtensions.GetVersioningClientResponse(_client.BuildRequest(logId)
                                             .DELETE
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment(request.ModelId.ToString())
                                             .AddPathFragment("versions")
                                             .AddPathFragment($"{request.RestoreToVersion}{"-latest"}")
                                             .SendingNoBody,
                                             request, 0, ct, _logger, logId, "Restore model {ModelGuid} of project {ProjectGuid} to version {ModelVersion}", request.ModelId, request.ProjectId, request.RestoreToVersion);
        }

        /// <summary>
        /// Publishes the latest version of model.
        /// </summary>
        /// <param name="request">
        /// Publish request containing ProjectId and ModelID
        /// </param>
        public async Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersion(PublishModelLatestVersionRequest request, CancellationToken ct)
        {
            // ProjectId and ModelId become path segments through ToString. DryRunOnly only decides
            // whether the dry-run header is added.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));
            Check.IsNotNull(request.ModelId, nameof(request.ModelId));

            var logId = LogId.PublishModelLatestVersion;

            // Sends PUT projects/{ProjectId}/models/{ModelId}/versions/latest/public with an empty
            // JSON body. The dry-run header is added before the defaults. Version key 2.0 then
            // adds x-ads-version 2 and User-Agent Autodesk.C4R.Versioning.Client2.
            var invoker = InvokeExtensions.GetVersioningClientResponse<ModelVersionPublishResult>(_client.BuildRequest(logId)
                                             .PUT
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment(request.ModelId.ToString())
                                             .AddPathFragment("versions")
                                             .AddPathFragment("latest")
                                             .AddPathFragment("public")
                                             .SendingJsonBody(String.Empty)
                                             .MaybeWithHeader(request.DryRunOnly, Constants.XAdsDryRun, "true"),
                                             request, Constants.VersionAsyncPublish, ct, _logger, logId, "Publish latest version of model {ModelGuid} of project {ProjectGuid}", request.ModelId, request.ProjectId);
            return await invoker;
        }

        /// <summary>
        /// Publish the latest version of the model without publishing file references and thumbnails.
        /// </summary>
        /// <param name="request">
        /// PublishModelLatestVersionWithoutLinksRequest containing ProjectId, ModelId, PublishType and the dry run flag
        /// </param>
        public async Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersionWithoutLinks(PublishModelLatestVersionWithoutLinksRequest request, CancellationToken ct)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));
            Check.IsNotNull(request.ModelId, nameof(request.ModelId));
            // PublishType goes into the path through ToString, so its text decides the segment
            // between latest and public.
            Check.IsNotNull(request.PublishType, nameof(request.PublishType));

            // This log id names both the request and its debug entry.
            var logId = LogId.PublishModelLatestVersionWithoutLinks;

            // Matches PublishModelLatestVersion except for the extra segment, giving PUT
            // .../versions/latest/{PublishType}/public. Body, dry-run header and version key are
            // handled the same way.
            var invoker = InvokeExtensions.GetVersioningClientResponse<ModelVersionPublishResult>(_client.BuildRequest(logId)
                                             .PUT
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment(request.ModelId.ToString())
                                             .AddPathFragment("versions")
                                             .AddPathFragment("latest")
                                             .AddPathFragment(request.PublishType.ToString())
                                             .AddPathFragment("public")
                                             .SendingJsonBody(String.Empty)
                                             .MaybeWithHeader(request.DryRunOnly, Constants.XAdsDryRun, "true"),
                                             request, Constants.VersionAsyncPublish, ct, _logger, logId, "Publish latest version {PublishType} of model {ModelGuid} of project {ProjectGuid}", request.PublishType, request.ModelId, request.ProjectId);
            return await invoker;
        }

        /// <summary>
        /// Publish the latest version of the model without publishing file references and thumbnails and with specified publish type.
        /// </summary>
        /// <param name="request">
        /// PublishModelLatestVersionWithSpecifiedPublishTypeRequest containing ProjectId, ModelId, PublishType and the dry run flag
        /// </param>
        public async Task<JsonResponse<ModelVersionPublishResult>> PublishModelLatestVersionWithSpecifiedPublishType(PublishModelLatestVersionWithSpecifiedPublishTypeRequest request, CancellationToken ct)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));
            Check.IsNotNull(request.ModelId, nameof(request.ModelId));
            Check.IsNotNull(request.PublishType, nameof(request.PublishType));

            // Uses the WithoutLinks log id, so this call's request name and log entries carry the
            // same id as PublishModelLatestVersionWithoutLinks.
            var logId = LogId.PublishModelLatestVersionWithoutLinks;

            // The request built here matches PublishModelLatestVersionWithoutLinks segment for
            // segment, including the empty JSON body, the optional dry-run header and version key
            // 2.0.
            var invoker = InvokeExtensions.GetVersioningClientResponse<ModelVersionPublishResult>(_client.BuildRequest(logId)
                                             .PUT
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment(request.ModelId.ToString())
                                             .AddPathFragment("versions")
                                             .AddPathFragment("latest")
                                             .AddPathFragment(request.PublishType.ToString())
                                             .AddPathFragment("public")
                                             .SendingJsonBody(String.Empty)
                                             .MaybeWithHeader(request.DryRunOnly, Constants.XAdsDryRun, "true"),
                                             request, Constants.VersionAsyncPublish, ct, _logger, logId, "Publish latest version {PublishType} of model {ModelGuid} of project {ProjectGuid}", request.PublishType, request.ModelId, request.ProjectId);
            return await invoker;
        }

        /// <summary>
        /// Gets the Published status of all the models of a project.
        /// </summary>
        /// <param name="request">
        /// GetAllPublishedModelsStatusRequest containing ProjectId.
        /// </param>
        public async Task<JsonResponse<IDictionary<Guid, ModelVersionPublishResult>>> GetAllPublishedModelsStatus(GetAllPublishedModelsStatusRequest request, CancellationToken ct)
        {
            // Only ProjectId is needed because the path covers every model of the project.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));

            var logId = LogId.GetAllPublishedModelsStatus;
            // Sends GET projects/{ProjectId}/models/all/public with version key 2.0. The JSON
            // response is read as a dictionary from Guid to ModelVersionPublishResult.
            return await InvokeExtensions.GetVersioningClientResponse<IDictionary<Guid, ModelVersionPublishResult>>(_client.BuildRequest(logId)
                                             .GET
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment("all")
                                             .AddPathFragment("public")
                                             .SendingNoBody,
                                             request, Constants.VersionAsyncPublish, ct, _logger, logId, "Get the published status for all models of project {ProjectGuid}", request.ProjectId);
        }

        /// <summary>
        /// Gets the published status for a specific version.
        /// </summary>
        /// <param name="request">
        /// GetSpecificPublishedModelVersionInfoRequest containing ProjectId, ModelId and Version.
        /// </param>
        public async Task<JsonResponse<ModelVersionPublishResult>> GetSpecificPublishedModelVersionInfo(GetSpecificPublishedModelVersionInfoRequest request, CancellationToken ct)
        {
            // Version is not checked and is written into the path as its ToString text.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));
            Check.IsNotNull(request.ModelId, nameof(request.ModelId));

            var logId = LogId.GetSpecificPublishedModelVersionInfo;
            // Sends GET projects/{ProjectId}/models/{ModelId}/versions/{Version}/public. It uses
            // version key 2.0 like the publish calls, so it carries x-ads-version 2.
            return await InvokeExtensions.GetVersioningClientResponse<ModelVersionPublishResult>(_client.BuildRequest(logId)
                                             .GET
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment(request.ModelId.ToString())
                                             .AddPathFragment("versions")
                                             .AddPathFragment(request.Version.ToString())
                                             .AddPathFragment("public")
                                             .SendingNoBody,
                                             request, Constants.VersionAsyncPublish, ct, _logger, logId, "Get the published status for version {ModelVersion} of model {ModelGuid} of project {ProjectGuid}", request.Version, request.ModelId, request.ProjectId);
        }

        /// <summary>
        /// Gets the job status for a specific job.
        /// </summary>
        /// <param name="request">
        /// GetJobStatusRequest containing ProjectId, ModelId, JobId.
        /// </param>
        public async Task<JsonResponse<GetJobStatusResponse>> GetJobStatus(GetJobStatusRequest request, CancellationToken ct)
        {
            // JobId is not checked and is used only as the last path segment.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ProjectId, nameof(request.ProjectId));
            Check.IsNotNull(request.ModelId, nameof(request.ModelId));

            // The log message takes the job, the model and the project, in that order.
            var logId = LogId.GetJobStatus;
            // Sends GET projects/{ProjectId}/models/{ModelId}/publish/jobs/{JobId}. Here the
            // publish segment sits directly under the model, not under versions as in the publish
            // calls.
            return await InvokeExtensions.GetVersioningClientResponse<GetJobStatusResponse>(_client.BuildRequest(logId)
                                             .GET
                                             .AddPathFragment("projects")
                                             .AddPathFragment(request.ProjectId.ToString())
                                             .AddPathFragment("models")
                                             .AddPathFragment(request.ModelId.ToString())
                                             .AddPathFragment("publish")
                                             .AddPathFragment("jobs")
                                             .AddPathFragment(request.JobId.ToString())
                                             .SendingNoBody,
                                             request, Constants.VersionAsyncPublish, ct, _logger, logId, "Get the job status for job {JobId} of model {ModelGuid} of project {ProjectGuid}", request.JobId, request.ModelId, request.ProjectId);
        }
    }
}
