/*
 * Names the project whose published models' statuses are requested, alongside the BaseRequest
 * fields.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class GetAllPublishedModelsStatusRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }
    }
}
