/*
 * Requests a publish of a model's latest version. DryRunOnly defaults to false, and the id-based
 * extension overload never sets it.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class PublishModelLatestVersionRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }

        public Guid ModelId { get; set; }

        public bool DryRunOnly { get; set; } = false;
    }
}
