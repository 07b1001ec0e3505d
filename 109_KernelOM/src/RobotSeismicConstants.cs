namespace KernelOM {
    /// <summary>
    ///  It specifies the direction of seismic analysis.
    /// </summary>
    public enum IRobotSeismicAnalysisDirectionType {
        /// <summary>
        ///  Horizontal direction. 
        /// </summary>
        I_SADT_HORIZONTAL = 0,
        /// <summary>
        ///  Vertical direction. 
        /// </summary>
        I_SADT_VERTICAL = 1,
    }
    /// <summary>
    /// Damping choice for the PS 69 code. Values go across the automation interface as plain
    /// integers, so keep them fixed.
    /// </summary>
    public enum IRobotSeismicAnalysis_PS_69_DampingType {
        /// <summary>
        ///  Normal damping.
        /// </summary>
        I_SADT_PS_69_NORMAL = 0,
        /// <summary>
        ///  Average damping.
        /// </summary>
        I_SADT_PS_69_AVERAGE = 1,
        /// <summary>
        ///  Weak damping.
        /// </summary>
        I_SADT_PS_69_WEAK = 2,
    }
    /// <summary>
    /// Soil choice for the PS 69 code, rigid 0 and flexible 1. Values go to the application as
    /// integers.
    /// </summary>
    public enum IRobotSeismicAnalysis_PS_69_SoilType {
        /// <summary>
        ///  Rigid soil.
        /// </summary>
        I_SAST_PS_69_RIGID = 0,
        /// <summary>
        ///  Flexible soil.
        /// </summary>
        I_SAST_PS_69_FLEXIBLE = 1,
    }
    /// <summary>
    ///  This property specifies The Seismic Analysis spectrum type.
    /// </summary>
    public enum IRobotSeismicAnalysisSpectrumType {
        /// <summary>
        ///  Dimensioning spectrum. 
        /// </summary>
        I_SAST_DIMENSIONING = 0,
        /// <summary>
        ///  Elastic spectrum. 
        /// </summary>
        I_SAST_ELASITC = 1,
    }
    /// <summary>
    /// Selects how the residual mode is defined: from the last calculated mode or from a limit
    /// frequency. Numbering starts at 0.
    /// </summary>
    public enum IRobotSeismicResidualModeDefinitionType {
        /// <summary>
        ///  Last calculated mode. 
        /// </summary>
        I_SRMDT_LAST_CALC_MODE = 0,
        /// <summary>
        ///  Limit frequency. 
        /// </summary>
        I_SRMDT_LIMIT_FREQUENCY = 1,
    }
}
