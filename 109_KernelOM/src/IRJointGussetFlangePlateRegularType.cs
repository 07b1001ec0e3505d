namespace KernelOM {
    /// <summary>
    /// Enum describing type of Regularization of Flange plate.
    /// </summary>
    public enum IRJointGussetFlangePlateRegularType {
        /// <summary>
        /// Regular
        /// </summary>
        I_JGFPRT_REGULAR = 0,
        /// <summary>
        /// Irregular
        /// </summary>
        I_JGFPRT_IRREGULAR = 1,
    }
}
