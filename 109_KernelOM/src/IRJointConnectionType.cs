namespace KernelOM {
    /// <summary>
    /// Enum describing Joint Types for BY_CON classes
    /// </summary>
    public enum IRJointConnectionType {
        /// <summary>
        /// Beam-Column Base with knee element and fixed to column joint
        /// </summary>
        I_JCT_KNEE_BOLTED = 0,
        /// <summary>
        /// Beam-Column Base with knee element and fixed to column welded
        /// </summary>
        I_JCT_KNEE_WELDED = 1,
        /// <summary>
        /// Beam-Beam bolted or welded joint with angles
        /// </summary>
        I_JCT_ANGLE = 2,
        /// <summary>
        /// Beam-Beam or Beam-Column pined joint with angles
        /// </summary>
        I_JCT_TRNS = 3,
        /// <summary>
        /// Beam-Column pinned joint to column with web plates
        /// </summary>
        I_JCT_COL_PINNED = 5,
        /// <summary>
        /// Beam-Column fixed joint to column with web plates
        /// </summary>
        I_JCT_COL_FIXED = 6,
        /// <summary>
        /// Beam-Column fixed joint to column flange with seats
        /// </summary>
        I_JCT_COL_CONCR = 7,
        /// <summary>
        /// Beam-Beam joint with web tubes
        /// </summary>
        I_JCT_TUBE = 8,
        /// <summary>
        /// Unknown or wrong joint type
        /// </summary>
        I_JCT_UNKNOWN = -1,
        /// <summary>
        /// Pad-Foundation simple joint
        /// </summary>
        I_JCT_GUSSET_SIMPLE = 9,
        /// <summary>
        /// Chord-diagonale simple joint
        /// </summary>
        I_JCT_GUSSET_CROSS = 10,
        /// <summary>
        /// Chord-diagonale joint with flange
        /// </summary>
        I_JCT_GUSSET_FLANGE = 11,
        /// <summary>
        /// Beam-Beam joint wih splices
        /// </summary>
        I_JCT_BEAM_GIRDER = 12,
        /// <summary>
        /// Beam-Column joint
        /// </summary>
        I_JCT_BEAM_COLUMN = 13,
        /// <summary>
        /// Beam-Beam joint wih splices only
        /// </summary>
        I_JCT_SPLICE = 14,
        /// <summary>
        /// Beam-Beam joint wih ties
        /// </summary>
        I_JCT_TIE = 15,
    }
}
