namespace KernelOM {
    /// <summary>
    /// Enum describing Corners type of Gusset plate.
    /// </summary>
    public enum IRJointGussetCornersType {
        /// <summary>
        /// Acute
        /// </summary>
        I_JGCT_ACUTE = 0,
        /// <summary>
        /// Cut in
        /// </summary>
        I_JGCT_CUT_IN = 1,
        /// <summary>
        /// Cut out
        /// </summary>
        I_JGCT_CUT_OUT = 2,
    }
}
