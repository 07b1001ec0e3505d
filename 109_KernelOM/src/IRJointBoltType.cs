namespace KernelOM {
    /// <summary>
    /// Enum describing Type of bolt.
    /// </summary>
    public enum IRJointBoltType {
        /// <summary>
        /// Normal
        /// </summary>
        I_JBT_NORMAL = 0,
        /// <summary>
        /// High tension
        /// </summary>
        I_JBT_HIGH_TENSION = 1,
    }
}
