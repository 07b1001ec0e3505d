namespace KernelOM {
    /// <summary>
    /// Enum describing Portion Shear Through Threaded Area.
    /// </summary>
    public enum IRJointBoltShearPortion {
        /// <summary>
        /// Threaded
        /// </summary>
        I_JBSP_THREADED = 0,
        /// <summary>
        /// Unthreaded
        /// </summary>
        I_JBSP_UNTHREADED = 1,
    }
}
