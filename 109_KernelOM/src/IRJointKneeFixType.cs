namespace KernelOM {
    /// <summary>
    /// Enum describing fix type of Knee joint.
    /// </summary>
    public enum IRJointKneeFixType {
        /// <summary>
        /// Welded
        /// </summary>
        I_JKFT_WELDED = 0,
        /// <summary>
        /// Bolted
        /// </summary>
        I_JKFT_BOLTED = 1,
    }
}
