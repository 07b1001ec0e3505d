using System;

namespace Autodesk.C4R.Versioning.Client.Entities
{
    /// <summary>
    /// Not referenced by the client interface.
    /// </summary>
    public class ModelVersionPublishResult_Deprecated // This class is deprecated as it is replaced by ModelVersionPublishResult based on new service spec.
    {
        public Guid ModelGuid { get; set; }

        public int Version { get; set; }

        public string Publisher { get; set; }

        public DateTime Time { get; set; }
    }
}
