namespace KernelOM {
    /// <summary>
    /// Enum describing Column Base CEB Failure
    /// </summary>
    public enum IRJointColumnBaseCEBFailureType {
        /// <summary>
        /// Tension - Steel failure
        /// </summary>
        I_JCBFT_CEB_TENSION_STEEL_FAILURE = 0,
        /// <summary>
        /// Tension - Pull-out
        /// </summary>
        I_JCBFT_CEB_TENSION_PULL_OUT_FAILURE = 1,
        /// <summary>
        /// Tension - Concrete cone
        /// </summary>
        I_JCBFT_CEB_TENSION_CONCRETE_CONE_FAILURE = 2,
        /// <summary>
        /// Tension - Splitting
        /// </summary>
        I_JCBFT_CEB_TENSION_SPLITTING_FAILURE = 3,
        /// <summary>
        /// Shear - Steel failure
        /// </summary>
        I_JCBFT_CEB_SHEAR_STEEL_FAILURE = 4,
        /// <summary>
        /// Shear - With lever arm
        /// </summary>
        I_JCBFT_CEB_SHEAR_WITH_LEVER_ARM = 5,
        /// <summary>
        /// Shear - Concrete pry out failure
        /// </summary>
        I_JCBFT_CEB_SHEAR_CONCRETE_PRY_OUT_FAILURE = 6,
        /// <summary>
        /// Shear - Concrete edge failure
        /// </summary>
        I_JCBFT_CEB_SHEAR_CONCRETE_EDGE_FAILURE = 7,
    }
}
