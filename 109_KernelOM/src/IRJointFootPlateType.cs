namespace KernelOM {
    /// <summary>
    /// Enum describing type of connection of angles to plate.
    /// </summary>
    public enum IRJointFootPlateType {
        /// <summary>
        /// none
        /// </summary>
        I_JFPT_NONE = 0,
        /// <summary>
        /// welded
        /// </summary>
        I_JFPT_WELD = 1,
        /// <summary>
        /// angled
        /// </summary>
        I_JFPT_ANGLE = 2,
    }
}
