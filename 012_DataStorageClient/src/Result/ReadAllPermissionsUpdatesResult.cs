using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Result
{
    /// <summary>
    /// Result holder for reading permission updates; both properties may be left unset.
    /// </summary>
    public class ReadAllPermissionsUpdatesResult
    {   
        /// <summary>
        /// The Permission Updates.
        /// </summary>
        public PermissionsUpdatesExt PermissionsUpdates { get; set; }

        /// <summary>
        /// For server that is restarted, this indicates the latest transaction ID before this call.
        /// </summary>
        public PermissionsTransactionId LatestTransId { get; set; }
    }
}
