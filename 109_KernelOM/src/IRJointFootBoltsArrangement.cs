namespace KernelOM {
    /// <summary>
    /// Enum describing Bolts arrangement of the Foot plate.
    /// </summary>
    public enum IRJointFootBoltsArrangement {
        /// <summary>
        /// 2 Bolts Vertical
        /// </summary>
        I_JFBA_2VERT = 0,
        /// <summary>
        /// 2 Bolts Horizontal
        /// </summary>
        I_JFBA_2HOR = 1,
        /// <summary>
        /// 4 Bolts Combined
        /// </summary>
        I_JFBA_4COMB = 2,
    }
}
