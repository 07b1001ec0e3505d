namespace KernelOM {
    /// <summary>
    /// Enum describing Calculational Model Type for the Column Base.
    /// </summary>
    public enum IRJointColumnBaseCalcModelType {
        /// <summary>
        /// Elastic
        /// </summary>
        I_JCBCMT_ELASTIC_MODEL = 0,
        /// <summary>
        /// Plastic
        /// </summary>
        I_JCBCMT_PLASTIC_MODEL = 1,
    }
}
