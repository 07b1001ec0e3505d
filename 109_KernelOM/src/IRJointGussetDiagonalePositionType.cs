namespace KernelOM {
    /// <summary>
    /// Enum describing position of diagonal element in the Gusset joints.
    /// </summary>
    public enum IRJointGussetDiagonalePositionType {
        /// <summary>
        /// From left to right. Long flange in upper position.
        /// </summary>
        I_JGDPT_LONG_FLANGE = 0,
        /// <summary>
        /// From left to right. Short flange in upper position.
        /// </summary>
        I_JGDPT_SHORT_FLANGE = 1,
        /// <summary>
        /// From left to right. Long flange in lower position.
        /// </summary>
        I_JGDPT_LONG_FLANGE_INV = 2,
        /// <summary>
        /// From left to right. Short flange in lower position.
        /// </summary>
        I_JGDPT_SHORT_FLANGE_INV = 3,
    }
}
