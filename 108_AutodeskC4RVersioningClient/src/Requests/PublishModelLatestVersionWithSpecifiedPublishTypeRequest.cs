/*
 * Carries a caller-chosen PublishType. Left unset, it is WithLinks, the enum's zero value.
 * DryRunOnly defaults to false.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class PublishModelLatestVersionWithSpecifiedPublishTypeRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }

        public Guid ModelId { get; set; }

        public PublishType PublishType { get; set; }

        public bool DryRunOnly { get; set; } = false;
    }
}
