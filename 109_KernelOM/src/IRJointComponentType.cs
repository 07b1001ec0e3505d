namespace KernelOM {
    /// <summary>
    /// Enum describing type of connection component
    /// </summary>
    public enum IRJointComponentType {
        /// <summary>
        /// Main beam element
        /// </summary>
        I_JCMT_BEAM_MAIN = 0,
        /// <summary>
        /// Angle beam element
        /// </summary>
        I_JCMT_BEAM_ANGLES = 1,
        /// <summary>
        /// Seats beam element
        /// </summary>
        I_JCMT_BEAM_SEATS = 2,
        /// <summary>
        /// Knee element
        /// </summary>
        I_JCMT_KNEE = 3,
        /// <summary>
        /// Flanges tube element
        /// </summary>
        I_JCMT_TUBE_FLANGE = 4,
        /// <summary>
        /// Diagonals tube element
        /// </summary>
        I_JCMT_TUBE_DIAGONALS = 5,
        /// <summary>
        /// Gusset element
        /// </summary>
        I_JCMT_GUSSET = 6,
        /// <summary>
        /// Column element
        /// </summary>
        I_JCMT_COLUMN_C = 7,
        /// <summary>
        /// Base of column element
        /// </summary>
        I_JCMT_COLUMN_B_MAIN = 8,
        /// <summary>
        /// Base of wedge element
        /// </summary>
        I_JCMT_COLUMN_B_WEDGE = 9,
        /// <summary>
        /// Base of angle element
        /// </summary>
        I_JCMT_COLUMN_B_ANGLE = 10,
        /// <summary>
        /// T seat major element
        /// </summary>
        I_JCMT_BEAM_SEATS_T = 11,
        /// <summary>
        /// Splice element
        /// </summary>
        I_JCMT_SPLICE = 12,
        /// <summary>
        /// Tie element
        /// </summary>
        I_JCMT_TIE = 13,
    }
}
