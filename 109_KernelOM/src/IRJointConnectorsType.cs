namespace KernelOM {
    /// <summary>
    /// Enum describing type of connectors of joint.
    /// </summary>
    public enum IRJointConnectorsType {
        /// <summary>
        /// Bolted connection
        /// </summary>
        I_JCT_BOLTS = 0,
        /// <summary>
        /// Welded connection
        /// </summary>
        I_JCT_WELDS = 1,
    }
}
