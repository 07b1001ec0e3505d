namespace KernelOM {
    /// <summary>
    /// Enum describing Joint Connection definition type.
    /// </summary>
    public enum IRJointConnectionDefType {
        /// <summary>
        /// In structure
        /// </summary>
        I_JCDT_IN_STRUCTURE = 0,
        /// <summary>
        /// Standalone
        /// </summary>
        I_JCDT_STANDALONE = 1,
    }
}
