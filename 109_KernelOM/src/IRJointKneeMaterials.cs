namespace KernelOM {
    /// <summary>
    /// Enum describing Materails of the Knee joint.
    /// </summary>
    public enum IRJointKneeMaterials {
        /// <summary>
        /// Plate
        /// </summary>
        I_JKM_PLATE = 0,
        /// <summary>
        /// Plate left
        /// </summary>
        I_JKM_PLATE_LEFT = 1,
        /// <summary>
        /// Flange plate upper
        /// </summary>
        I_JKM_FLAN_PLATE_UPPER = 2,
        /// <summary>
        /// Flange plate lower
        /// </summary>
        I_JKM_FLAN_PLATE_LOWER = 3,
        /// <summary>
        /// Web horizontal column stiffener
        /// </summary>
        I_JKM_WEB_COLUMN_STIFF_H_UPPER = 4,
        /// <summary>
        /// Web horizontal column stiffener
        /// </summary>
        I_JKM_WEB_COLUMN_STIFF_H_LOWER = 5,
        /// <summary>
        /// Web vertical beam stiffener upper
        /// </summary>
        I_JKM_WEB_BEAM_STIFF_V_UPPER = 6,
        /// <summary>
        /// Web vertical beam stiffener lower
        /// </summary>
        I_JKM_WEB_BEAM_STIFF_V_LOWER = 7,
        /// <summary>
        /// Tension plate upper
        /// </summary>
        I_JKM_TENSION_PLATE_UPPER = 8,
        /// <summary>
        /// Tension plate lower
        /// </summary>
        I_JKM_TENSION_PLATE_LOWER = 9,
    }
}
