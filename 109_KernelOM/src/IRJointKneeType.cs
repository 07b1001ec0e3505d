namespace KernelOM {
    /// <summary>
    /// Enum describing Knee joint type.
    /// </summary>
    public enum IRJointKneeType {
        /// <summary>
        /// Beam to beam
        /// </summary>
        I_JKT_BEAM2BEAM = 0,
        /// <summary>
        /// Beam to column
        /// </summary>
        I_JKT_BEAM2COLUMN = 1,
        /// <summary>
        /// Beam to column continue
        /// </summary>
        I_JKT_BEAM2COLUMN_CONTINUE = 2,
    }
}
