namespace DataStorageClient
{
    /// <summary>
    /// If in a failover mode, we store a enum value for UI to display the current connection state.
    /// This is meaningful text that we display to the user, indicating a failover state or a failback state.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// None is the default value of the enum and means the client is not in a failover state.
        /// </summary>
        None,
        Failover,
        Failback
    }
}
