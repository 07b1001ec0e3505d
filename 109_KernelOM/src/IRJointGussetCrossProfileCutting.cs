namespace KernelOM {
    /// <summary>
    /// Enum describing Profile cuting type of Gusset cross joint.
    /// </summary>
    public enum IRJointGussetCrossProfileCutting {
        /// <summary>
        /// Diagonals continue (Left-Upper, Right-Lower)
        /// </summary>
        I_JGCPC_CONTINUE_LEFTUPPER_RIGHTLOWER = 0,
        /// <summary>
        /// Diagonals coninue (Left-Lowe, Right-Upper)
        /// </summary>
        I_JGCPC_CONTINUE_LEFTLOWER_RIGHTUPPER = 1,
        /// <summary>
        /// All Cutted
        /// </summary>
        I_JGCPC_ALL_CUTTED = 2,
    }
}
