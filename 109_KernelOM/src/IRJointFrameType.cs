namespace KernelOM {
    /// <summary>
    /// Enum describing frame type for the stability.
    /// </summary>
    public enum IRJointFrameType {
        /// <summary>
        /// Braced
        /// </summary>
        I_JFT_BRACED = 0,
        /// <summary>
        /// Sway
        /// </summary>
        I_JFT_SWAY = 1,
    }
}
