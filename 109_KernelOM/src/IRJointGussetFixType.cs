namespace KernelOM {
    /// <summary>
    /// Enum describing Gusset fix type.
    /// </summary>
    public enum IRJointGussetFixType {
        /// <summary>
        /// Bolted
        /// </summary>
        I_JGFT_BOLTED = 0,
        /// <summary>
        /// Welded
        /// </summary>
        I_JGFT_WELDED = 1,
    }
}
