/*
 * Publishes a model's latest version through a versioning client chosen by region, and returns the
 * publish result as JSON text with the date wrappers stripped by Utility.convertJSON. The two
 * wrapper methods fix the publish kind and delegate to publishModelLatestVersion. That method
 * sends one publish request; if the reply is not already a success, it polls the job status by job
 * ID until success or until the poll budget runs out. getModelVersionPublishInfo reads the info
 * for one published version and serializes it the same way.
 */
using Autodesk.C4R.Versioning.Client;
using Autodesk.C4R.Versioning.Client.Entities;
using Autodesk.C4R.Versioning.Client.Requests;
using Autodesk.Http.Fluent;
using ModelBrowserDB;
using RSCloudClient.ModelPermission;
using System;
using System.Threading.Tasks;

namespace ModelBrowserDB.C4R
{
    /// <summary>
    /// A collection of utility methods for interfacing with C4R <see cref="T:Autodesk.C4R.Versioning.Client.IVersioningClient"/>
    /// </summary>
    public class VersioningServiceClient
    {
        /// <summary>
        /// Both wrappers pass their result through unchanged, so callers get the same JSON string,
        /// null or exception as publishModelLatestVersion.
        /// </summary>
        public async Task<string> publishModelLatestVersionWithoutLinks(string region, Guid projectId, Guid modelId)
        {
            var result = await publishModelLatestVersion(region, projectId, modelId, PublishType.WithoutLinks);
            return result;
        }
        public async Task<string> publishModelLatestVersionWithLinks(string region, Guid projectId, Guid modelId)
        {
            var result = await publishModelLatestVersion(region, projectId, modelId, PublishType.WithLinks);
            return result;
        }

        /// <summary>
        /// Any publishType other than WithoutLinks, including the default, takes the with-links
        /// branch.
        /// </summary>
        public async Task<string> publishModelLatestVersion(string region, Guid projectId, Guid modelId, PublishType publishType = PublishType.WithLinks)
        {
            IVersioningClient versioningClient = VersioningClientProvider.Instance.GetClient(region);

            // The request ID is kept so the success check can log it as the correlation ID when
            // the request fails.
            string requestId;
            Task<JsonResponse<ModelVersionPublishResult>> task;
            if (publishType == PublishType.WithoutLinks)
            {
                var publishRequest = new PublishModelLatestVersionWithoutLinksRequest
                {
                    RequestId = Guid.NewGuid().ToString(),
                    ProjectId = projectId,
                    ModelId = modelId,
                    DryRunOnly = false
                };
                task = versioningClient.PublishModelLatestVersionWithoutLinks(publishRequest);
                requestId = publishRequest.RequestId;
            }
            else 
            {
                var publishRequest = new PublishModelLatestVersionRequest
                {
                    RequestId = Guid.NewGuid().ToString(),
                    ProjectId = projectId,
                    ModelId = modelId,
                    DryRunOnly = false
                };
                task = versioningClient.PublishModelLatestVersion(publishRequest);
                requestId = publishRequest.RequestId;
            }

            JsonResponse<ModelVersionPublishResult> publishResponse = await task.ConfigureAwait(false);

            // A cancelled task, a faulted task or a non-success HTTP status is written to the
            // journal, and then turned into an exception.
            if (!Utility.CheckFluentRequestSuccess(
                    "VersioningServiceClient.publishModelLatestVersion",
                    string.Format("publish model '{0}' in project '{1}' to latest version", modelId, projectId), requestId, task))
            {
                throw new Exception("Failed to publish model latest version.");
            }

            // A Success status in the first reply means no job has to be polled, so that body is
            // serialized at once.
            if (publishResponse.Body.Status == ModelVersionPublishStatus.Success)
            {
                var result = Utility.convertJSON(typeof(ModelVersionPublishResult), task.Result.Body);
                return result;
            }
            else
            {
                var jobId = publishResponse.Body.JobId;
                Guid jobGuid;
                // A job ID that does not parse as a GUID cannot be polled, so the method returns
                // null instead of throwing.
                if (!Guid.TryParse(jobId, out jobGuid))
                {
                    return null;
                }
                int? pollingFrequencySec = null;
                // The server may suggest the poll interval in this header. A missing header, or a
                // value that Convert.ToInt32 rejects (for example "abc"), leaves the value null so
                // the default applies.
                if (publishResponse.Headers.TryGetValue("x-ads-publishing-poll-frequency", out var pollingFrequency)) {
                    try {
                        pollingFrequencySec = Convert.ToInt32(pollingFrequency);
                    } catch {
                    }
                }
                if (!pollingFrequencySec.HasValue) {
                    //45 seconds by default
                    pollingFrequencySec = 45;
                }
                int? maxPollCount = null;
                if (publishResponse.Headers.TryGetValue("x-ads-publishing-max-poll-count", out var maxPollCountStr)) {
                    try
                    {
                        maxPollCount = Convert.ToInt32(maxPollCountStr);
                    }
                    catch {
                    }
                }
                if (!maxPollCount.HasValue) {
                    //15 polls by default
                    maxPollCount = 15;
                }

                GetJobStatusResponse jobStatus = null;
                // Each pass waits before it polls. With the defaults, a job that never succeeds is
                // polled 15 times over at least 15 × 45 = 675 seconds before the method gives up.
                // A max poll count of zero or less skips the loop entirely.
                for (int pollCount = 0; pollCount < maxPollCount; pollCount++)
                {
                    await Task.Delay(TimeSpan.FromSeconds((double)pollingFrequencySec));
                    var pollRequest = new GetJobStatusRequest
                    {
                        RequestId = Guid.NewGuid().ToString(),
                        ProjectId = projectId,
                        ModelId = modelId,
                        JobId = jobGuid
                    };

                    var pollTask = versioningClient.GetJobStatus(pollRequest);

                    var pollResult = await pollTask.ConfigureAwait(false);

                    if (!Utility.CheckFluentRequestSuccess(
                            "VersioningServiceClient.publishModelLatestVersion-poll",
                            string.Format("publish model polling '{0}' in project '{1}' to latest version", modelId, projectId), pollRequest.RequestId, pollTask))
                    {
                        throw new Exception("Failed to publish model latest version.");
                    }

                    jobStatus = pollResult.Body;
                    if (jobStatus.Status == ModelVersionPublishStatus.Success)
                    {
                        break;
                    }
                }

                // jobStatus stays null only when the loop never ran. A job that is still not
                // successful after the last poll also throws.
                if (jobStatus == null || jobStatus.Status != ModelVersionPublishStatus.Success)
                {
                    throw new Exception("Failed to publish model latest version.");
                }

                //update response with success info after polling
                var resultBody = publishResponse.Body;
                // The returned JSON is the original publish body with its status set to Success,
                // not the body of the job status reply.
                resultBody.Status = ModelVersionPublishStatus.Success;
                return Utility.convertJSON(typeof(ModelVersionPublishResult), resultBody);
            }
        }

        /// <summary>
        /// The version, -1 by default, is sent to the service unchanged.
        /// </summary>
        public async Task<string> getModelVersionPublishInfo(string region, Guid projectId, Guid modelId, int version = -1)
        {
            IVersioningClient versioningClient = VersioningClientProvider.Instance.GetClient(region);
            
            var publishRequest = new GetSpecificPublishedModelVersionInfoRequest 
            {
                RequestId = Guid.NewGuid().ToString(),
                ProjectId = projectId,
                ModelId = modelId,
                Version = version
            };
            var task = versioningClient.GetSpecificPublishedModelVersionInfo(publishRequest);

            await task.ConfigureAwait(false);

            if (task.IsFaulted)
            {
                throw new Exception("Failed to get model version publish info.");
            }

            // The body is serialized with the same ModelVersionPublishResult contract that the
            // publish methods use.
            var result = Utility.convertJSON(typeof(ModelVersionPublishResult), task.Result.Body);
            return result;
        }
    }
}
