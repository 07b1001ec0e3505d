namespace KernelOM {
    /// <summary>
    /// Enum describing diagonal stiffener type.
    /// </summary>
    public enum IRJointKneeDiagonalStiffType {
        /// <summary>
        /// Left
        /// </summary>
        I_JKDST_LEFT = 0,
        /// <summary>
        /// Right
        /// </summary>
        I_JKDST_RIGHT = 1,
        /// <summary>
        /// Double
        /// </summary>
        I_JKDST_DOUBLE = 2,
    }
}
