/*
 * Asks for one model's version history in a project. Criteria gives the sort order and paging, and
 * the extension overload passes it through unchanged, null included.
 */
using System;
using Autodesk.C4R.Versioning.Client.Entities;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class GetModelVersionsRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }

        public Guid ModelId { get; set; }

        public ModelHistoryQueryCriteria Criteria { get; set; }
    }
}
