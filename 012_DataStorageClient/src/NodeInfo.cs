/*
 * Holds a model's host node alongside the accelerator node; both can be changed after
 * construction.
 */
namespace DataStorageClient
{
    public class NodeInfo
    {
        public string AcceleratorNode { get; set; }
        public string HostNode { get; set; }

        public NodeInfo(string acceleratorNode, string hostNode)
        {
            AcceleratorNode = acceleratorNode;
            HostNode = hostNode;
        }
    }
}
