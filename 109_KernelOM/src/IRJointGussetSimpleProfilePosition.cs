namespace KernelOM {
    /// <summary>
    /// Enum describing profile position in the Gusset simple joint.
    /// </summary>
    public enum IRJointGussetSimpleProfilePosition {
        /// <summary>
        /// Vertical
        /// </summary>
        I_JGSPP_VERTICAL = 0,
        /// <summary>
        /// Diagonal
        /// </summary>
        I_JGSPP_DIAGONAL = 1,
    }
}
