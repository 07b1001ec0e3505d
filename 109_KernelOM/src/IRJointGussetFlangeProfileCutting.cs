namespace KernelOM {
    /// <summary>
    /// Enum describing Profile cuting type of Gusset flange joint.
    /// </summary>
    public enum IRJointGussetFlangeProfileCutting {
        /// <summary>
        /// Flange continuous
        /// </summary>
        I_JGFPC_CONTINUOUS = 0,
        /// <summary>
        /// Flange cutted off
        /// </summary>
        I_JGFPC_CUTTED = 1,
    }
}
