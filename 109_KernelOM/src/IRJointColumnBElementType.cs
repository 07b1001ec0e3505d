namespace KernelOM {
    /// <summary>
    /// Enum describing Base Column Element Type.
    /// </summary>
    public enum IRJointColumnBElementType {
        /// <summary>
        /// Base plate
        /// </summary>
        I_JCBET_BASE_PLATE = 0,
        /// <summary>
        /// Foot plate
        /// </summary>
        I_JCBET_FOOT_PLATE = 1,
        /// <summary>
        /// upper plate
        /// </summary>
        I_JCBET_UPPER_PLATE = 2,
    }
}
