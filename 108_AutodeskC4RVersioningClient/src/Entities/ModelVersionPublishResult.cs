/*
 * Describes one publish of a model version: who authored it and who requested it, when it was
 * requested and completed, its status, its URN and its job id.
 */
using System;

namespace Autodesk.C4R.Versioning.Client.Entities
{
    public class ModelVersionPublishResult
    {
        public Guid ModelGuid { get; set; }

        public int Version { get; set; }

        public string Author { get; set; }

        public string Requester { get; set; }

        public DateTime RequestedAt { get; set; }

        /// <summary>
        /// Nullable, so a result can be returned with no completion time.
        /// </summary>
        public DateTime? CompletedAt { get; set; }

        public ModelVersionPublishStatus Status { get; set; }

        public string URN { get; set; }

        public string JobId { get; set; }
    }
}
