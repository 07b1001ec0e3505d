namespace KernelOM {
    /// <summary>
    /// Enum describing element type connection
    /// </summary>
    public enum IRJointElementType {
        /// <summary>
        /// Element fixed to right column angles in web element
        /// </summary>
        I_JET_R_ANGLES_WEB = 0,
        /// <summary>
        /// Element fixed to right column angles in flange element
        /// </summary>
        I_JET_R_ANGLES_FLANGE = 1,
        /// <summary>
        /// Element fixed to right column short stiffeners element
        /// </summary>
        I_JET_R_STIFF_SHORT = 2,
        /// <summary>
        /// Element fixed to right column long stiffeners element
        /// </summary>
        I_JET_R_STIFF_LONG = 3,
        /// <summary>
        /// Element fixed to right column seats element
        /// </summary>
        I_JET_R_SEATS = 4,
        /// <summary>
        /// Element fixed to right column seats with angles element
        /// </summary>
        I_JET_R_SEATS_ANGLES = 5,
        /// <summary>
        /// Element fixed to right column plates element
        /// </summary>
        I_JET_R_PLATES = 6,
        /// <summary>
        /// Element fixed from left to left column angles in web element and from right to right column angles in web element
        /// </summary>
        I_JET_L_ANGLES_R_ANGLES_WEB = 7,
        /// <summary>
        /// Element fixed from left to left column short stiffeners element and from right to right column short stiffeners element
        /// </summary>
        I_JET_L_STIFF_SHORT_R_STIFF_SHORT = 8,
        /// <summary>
        /// Element fixed from left to left column short stiffeners element and from right to right column long stiffeners element
        /// </summary>
        I_JET_L_STIFF_SHORT_R_STIFF_LONG = 9,
        /// <summary>
        /// Element fixed from left to left column long stiffeners element and from right to right column short stiffeners element
        /// </summary>
        I_JET_L_STIFF_LONG_R_STIFF_SHORT = 10,
        /// <summary>
        /// Element fixed from left to left column long stiffeners element and from right to right column long stiffeners element
        /// </summary>
        I_JET_L_STIFF_LONG_R_STIFF_LONG = 11,
        /// <summary>
        /// Element fixed from left to left column seats element and from right to right column seats element
        /// </summary>
        I_JET_L_SEATS_R_SEATS = 12,
        /// <summary>
        /// Element fixed from left to left column seats element and from right to right column seats with angles element
        /// </summary>
        I_JET_L_SEATS_R_SEATS_ANGLES = 13,
        /// <summary>
        /// Element fixed from left to left column seats with angles element and from right to right column seats element
        /// </summary>
        I_JET_L_SEATS_ANGLES_R_SEATS = 14,
        /// <summary>
        /// Element fixed from left to left column seats with angles element and from right to right column seats with angles element
        /// </summary>
        I_JET_L_SEATS_ANGLES_R_SEATS_ANGLES = 15,
        /// <summary>
        /// Element fixed to right column web plates element
        /// </summary>
        I_JET_R_PLATES_WEB = 16,
        /// <summary>
        /// Element fixed to right column seats with plates element
        /// </summary>
        I_JET_R_SEATS_PLATES = 17,
        /// <summary>
        /// Element fixed from left column plates element and from right to right column web plates element
        /// </summary>
        I_JET_L_PLATES_R_PLATES_WEB = 18,
        /// <summary>
        /// Element fixed from left to left column seats with plates element and from right to right column seats with plates element
        /// </summary>
        I_JET_L_SEATS_PLATES_R_SEATS_PLATES = 19,
        /// <summary>
        /// Element fixed from left to left column seats with plates element and from right to right column seats element
        /// </summary>
        I_JET_L_SEATS_PLATES_R_SEATS = 20,
        /// <summary>
        /// Element fixed from left to left column seats element and from right to right column seats with plates element
        /// </summary>
        I_JET_L_SEATS_R_SEATS_PLATES = 21,
    }
}
