namespace KernelOM {
    /// <summary>
    /// Enum describing Global analysis type of calculation.
    /// </summary>
    public enum IRJointGlobalAnalysisType {
        /// <summary>
        /// Elastic
        /// </summary>
        I_JGAT_ELASTIC = 0,
        /// <summary>
        /// Elastic-plastic
        /// </summary>
        I_JGAT_ELASTIC_PLASTIC = 1,
        /// <summary>
        /// Rigid-plastic
        /// </summary>
        I_JGAT_RIGID_PLASTIC = 2,
    }
}
