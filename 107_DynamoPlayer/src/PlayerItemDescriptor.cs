/*
 * Data carried for one player request. PlayerServer.SchedulePlayerItem fills a
 * PlayerItemDescriptor from an incoming JSON message and sets Status to the WaitFor state for its
 * action. A host then moves the item through the matching active state. PlayerItemExecutionResult
 * groups the string fields that make up a result, and each one corresponds to a key in
 * PlayerItemKeys.
 */
namespace DynamoPlayer
{
    public class PlayerItemExecutionResult
    {
        public string Result { get; set; }
        public string ResultDetails { get; set; }
        public string BackgroundGeometry { get; set; }
        public string BackgroundImage { get; set; }
        public string ResultGraph { get; set; }
    }
    public class PlayerItemDescriptor
    {        

        /// <summary>
        /// ForceReopen defaults to true, so a request reopens its graph unless it sends forcereopen
        /// set to false. The other flags default to false.
        /// </summary>
        public PlayerItemDescriptor()
        {
            Status = ProcessingStatus.None;
            IgnoreInputs = false;
            ForceReopen = true;
            IncludeGraphInResult = false;
            GetBackgroundPreview = false;
            DbModeOnly = false; 
        }

        public string Id { get; set; }
        public string Path { get; set; }
        public string FileContents { get; set; }
        public string ProcessingResult { get; set; }
        public ProcessingStatus Status { get; set; }
        public string NodeToExecuteId { get; set; }
        public string NodeDetails { get; set; }
        public string DependencyPath { get; set; }
        public bool IgnoreInputs { get; set; }
        public bool ForceReopen { get; set; }
        public bool IncludeGraphInResult { get; set; }
        public bool GetBackgroundPreview { get; set; }
        public bool DbModeOnly { get; set; }
        /// <summary>
        /// The main names count up from None = 0 to CheckingTrustedPath = 15. The aliases reuse
        /// those values. ShutdownModel follows LoadPathIsTrustedCompleted (15), so it takes 16 and
        /// Waiting takes 17, both distinct from every earlier state.
        /// </summary>
        public enum ProcessingStatus 
        {
            None,
            WaitForRun,
            Running,
            BlockedByTrust,
            WaitForEdit,
            Editing,
            WaitForNodesInfo,
            NodesInfoRetrieving,
            WaitForNodeExecution,
            NodeExecuting,
            WaitForClean,
            Cleaning,
            WaitForAddingTrustedPath,
            AddingTrustedPath,
            WaitForCheckingTrustedPath,
            CheckingTrustedPath,
            // names the hosts use for the same states: each Load value is its WaitFor value, each
            // Completed value the matching active one
            Load = WaitForRun,
            LoadComputeSuccess = Running,
            ErrorTrusted = BlockedByTrust,
            LoadEdit = WaitForEdit,
            LoadEditCompleted = Editing,
            LoadComputeNodeInfo = WaitForNodesInfo,
            LoadComputeNodeInfoCompleted = NodesInfoRetrieving,
            LoadExecuteNode = WaitForNodeExecution,
            LoadExecuteNodeCompleted = NodeExecuting,
            LoadClean = WaitForClean,
            LoadCleanCompleted = Cleaning,
            LoadAddTrustedPath = WaitForAddingTrustedPath,
            LoadAddTrustedPathCompleted = AddingTrustedPath,
            LoadIsTrusted = WaitForCheckingTrustedPath,
            LoadPathIsTrustedCompleted = CheckingTrustedPath,
            ShutdownModel,
            Waiting,
        }

    }
}
