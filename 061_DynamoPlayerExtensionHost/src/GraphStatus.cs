namespace DynamoPlayerExtension.Host
{
    /// <summary>
    /// Class to return various statues.
    /// </summary>
    public enum GraphStatus
    {
        Ok,
        Warnings,
        /// <summary>
        /// At least one input still needs a value before the graph can run.
        /// </summary>
        InputsNeeded,
        /// <summary>
        /// The name the hosts use for Ok.
        /// </summary>
        Success = Ok
    }
}
