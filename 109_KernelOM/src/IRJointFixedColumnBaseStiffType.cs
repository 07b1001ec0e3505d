namespace KernelOM {
    /// <summary>
    /// Enum describing Stiffener type of the Fixed Column base.
    /// </summary>
    public enum IRJointFixedColumnBaseStiffType {
        /// <summary>
        /// None
        /// </summary>
        I_JFCBST_NONE = 0,
        /// <summary>
        /// Simple
        /// </summary>
        I_JFCBST_SIMPLE = 1,
        /// <summary>
        /// Complex
        /// </summary>
        I_JFCBST_COMPLEX = 2,
        /// <summary>
        /// Trapezoid
        /// </summary>
        I_JFCBST_TRAPEZOID = 3,
    }
}
