namespace KernelOM {
    /// <summary>
    /// Enum describing Load Types for BY_CON classes
    /// </summary>
    public enum IRJointLoadType {
        /// <summary>
        /// Robot member force
        /// </summary>
        I_JLT_ROBOT_FORCES = 1,
        /// <summary>
        /// Manual input force
        /// </summary>
        I_JLT_MANUAL_FORCES = 2,
    }
}
