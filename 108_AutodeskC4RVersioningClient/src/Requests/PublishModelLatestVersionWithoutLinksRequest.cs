/*
 * A publish request whose PublishType is fixed to WithoutLinks by a get-only property, so callers
 * cannot change it. DryRunOnly defaults to false.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class PublishModelLatestVersionWithoutLinksRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }

        public Guid ModelId { get; set; }

        public PublishType PublishType => PublishType.WithoutLinks;

        public bool DryRunOnly { get; set; } = false;
    }
}
