/*
 * Asks to restore one model in a project to the version numbered RestoreToVersion; the number is
 * not range-checked here.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Requests
{
    public class RestoreModelVersionRequest : BaseRequest
    {
        public Guid ProjectId { get; set; }

        public Guid ModelId { get; set; }

        public int RestoreToVersion { get; set; }
    }
}
