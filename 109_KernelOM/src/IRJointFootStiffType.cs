namespace KernelOM {
    /// <summary>
    /// Enum describing Stiffener Type of the Foot plate.
    /// </summary>
    public enum IRJointFootStiffType {
        /// <summary>
        /// 1
        /// </summary>
        I_JFST_1 = 1,
        /// <summary>
        /// 2
        /// </summary>
        I_JFST_2 = 2,
        /// <summary>
        /// 3
        /// </summary>
        I_JFST_3 = 3,
        /// <summary>
        /// 4
        /// </summary>
        I_JFST_4 = 4,
        /// <summary>
        /// 5
        /// </summary>
        I_JFST_5 = 5,
        /// <summary>
        /// 6
        /// </summary>
        I_JFST_6 = 6,
        /// <summary>
        /// 7
        /// </summary>
        I_JFST_7 = 7,
        /// <summary>
        /// 8
        /// </summary>
        I_JFST_8 = 8,
    }
}
