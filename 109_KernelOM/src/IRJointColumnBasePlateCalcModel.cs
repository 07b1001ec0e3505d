namespace KernelOM {
    /// <summary>
    /// Enum describing Column Base Plate model
    /// </summary>
    public enum IRJointColumnBasePlateCalcModel {
        /// <summary>
        /// Plastic
        /// </summary>
        I_JCBPCM_PLASTIC = 0,
        /// <summary>
        /// Elastic
        /// </summary>
        I_JCBPCM_ELASTIC = 1,
    }
}
