namespace KernelOM {
    /// <summary>
    /// Enum describing Web Calculation types for Column member.
    /// </summary>
    public enum IRJointColumnWebCalculateType {
        /// <summary>
        /// CTICM
        /// </summary>
        I_JCWCT_CTICM = 0,
        /// <summary>
        /// CM66
        /// </summary>
        I_JCWCT_CM66 = 1,
    }
}
