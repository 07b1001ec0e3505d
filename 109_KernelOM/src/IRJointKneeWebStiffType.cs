namespace KernelOM {
    /// <summary>
    /// Enum describing web stiffener type.
    /// </summary>
    public enum IRJointKneeWebStiffType {
        /// <summary>
        /// none
        /// </summary>
        I_JKWST_NONE = 0,
        /// <summary>
        /// Plates at joints
        /// </summary>
        I_JKWST_PLATE = 1,
        /// <summary>
        /// Diagonals
        /// </summary>
        I_JKWST_DIAG = 2,
    }
}
