namespace KernelOM {
    /// <summary>
    /// Enum describing type of external neighbour member for auto-connection during calculation.
    /// </summary>
    public enum IRJointExtType {
        /// <summary>
        /// Check wtih other beams only
        /// </summary>
        I_EXT_NONE = 0,
        /// <summary>
        /// Check with angle auxiliar for attachment of the secondary element
        /// </summary>
        I_EXT_ANGLE2BEAM = 1,
    }
}
