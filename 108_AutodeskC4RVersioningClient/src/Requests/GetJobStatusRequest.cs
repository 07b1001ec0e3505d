/*
 * Identifies one publish job by its project, model and job id for GetJobStatus; BaseRequest adds
 * request and impersonation ids.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class GetJobStatusRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }
        public Guid ModelId { get; set; }
        public Guid JobId { get; set; }
    }
}
