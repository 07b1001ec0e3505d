using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient
{
    /// <summary>
    /// Keeps track, for each model, of the accelerator host node that serves it.
    /// </summary>
    public interface INodeInfoManager
    {
        /// Query NodeInfo table 
        NodeInfo GetNodeInfo(ModelIdentity modelIdentity, string possibleHostNode, bool bRefresh);

        /// Add NodeInfo record indicating a new node 
        void AddNodeInfo(ModelIdentity modelIdentity, string hostNode);

        /// Delete NodeInfo record (correct signal to remove a node designation)
        void DeleteNodeInfo(ModelIdentity modelIdentity);

        /// current accelerator that user select
        void UpdateCurrentAccelerator(string currentAccelerator);
    }
}
