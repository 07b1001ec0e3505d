namespace KernelOM {
    /// <summary>
    /// Enum describing type of support profile below the Knee joint.
    /// </summary>
    public enum IRJointKneeReinfType {
        /// <summary>
        /// none
        /// </summary>
        I_JKRT_NONE = 0,
        /// <summary>
        /// stiffeners
        /// </summary>
        I_JKRT_STIFF = 1,
        /// <summary>
        /// bracket
        /// </summary>
        I_JKRT_BRACKET = 2,
    }
}
