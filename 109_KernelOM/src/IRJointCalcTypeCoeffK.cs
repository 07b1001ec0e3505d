namespace KernelOM {
    /// <summary>
    /// Enum describing Calculation type of Coefficient K.
    /// </summary>
    public enum IRJointCalcTypeCoeffK {
        /// <summary>
        /// K till 1.5
        /// </summary>
        I_JCT_COEFF_K_1_5 = 0,
        /// <summary>
        /// Automotic
        /// </summary>
        I_JCT_COEFF_K_AUTOMATIC = 1,
        /// <summary>
        /// Manual
        /// </summary>
        I_JCT_COEFF_K_MANUAL = 2,
    }
}
