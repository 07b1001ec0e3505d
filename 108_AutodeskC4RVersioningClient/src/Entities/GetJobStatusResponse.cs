/*
 * Carries the publish status that IVersioningClient.GetJobStatus returns for one job.
 */
namespace Autodesk.C4R.Versioning.Client.Entities
{
    public class GetJobStatusResponse
    {
        public ModelVersionPublishStatus Status { get; set; }
    }
}
