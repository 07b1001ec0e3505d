/*
 * Selects one published version of one model in a project by its integer version number, with no
 * range check here.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class GetSpecificPublishedModelVersionInfoRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }
        public Guid ModelId { get; set; }
        public int Version { get; set; }
    }
}
