namespace KernelOM {
    /// <summary>
    /// Enum describing Calculate variant of Bolts.
    /// </summary>
    public enum IRJointBoltsCalculateType {
        /// <summary>
        /// CTICM variant
        /// </summary>
        I_JBCT_CTICM = 0,
        /// <summary>
        /// SOCOTEC variant
        /// </summary>
        I_JBCT_SOCOTEC = 1,
    }
}
