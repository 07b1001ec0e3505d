namespace KernelOM {
    /// <summary>
    /// Site type for RPA 2003. The values are one lower than the label, so S1 is 0 and S4 is 3.
    /// </summary>
    public enum IRobotSeismicAnalysis_RPA_2003_SiteType {
        /// <summary>
        ///  Site type S1. 
        /// </summary>
        I_SAST_RPA_2003_S1 = 0,
        /// <summary>
        ///  Site type S2. 
        /// </summary>
        I_SAST_RPA_2003_S2 = 1,
        /// <summary>
        ///  Site type S3. 
        /// </summary>
        I_SAST_RPA_2003_S3 = 2,
        /// <summary>
        ///  Site type S4. 
        /// </summary>
        I_SAST_RPA_2003_S4 = 3,
    }
    /// <summary>
    /// Usage category for RPA 2003. 1A is 0 and 1B is 1, so the integer is not the category number.
    /// </summary>
    public enum IRobotSeismicAnalysis_RPA_2003_UsageType {
        /// <summary>
        ///  Category 1A. 
        /// </summary>
        I_SAUT_RPA_2003_1A = 0,
        /// <summary>
        ///  Category 1B. 
        /// </summary>
        I_SAUT_RPA_2003_1B = 1,
        /// <summary>
        ///  Category 2. 
        /// </summary>
        I_SAUT_RPA_2003_2 = 2,
        /// <summary>
        ///  Category 3. 
        /// </summary>
        I_SAUT_RPA_2003_3 = 3,
    }
    /// <summary>
    /// Zone for RPA 2003. IIa and IIb are separate values 1 and 2, which puts III at 3.
    /// </summary>
    public enum IRobotSeismicAnalysis_RPA_2003_ZoneType {
        /// <summary>
        ///  Zone I. 
        /// </summary>
        I_SAZT_RPA_2003_I = 0,
        /// <summary>
        ///  Zone IIa. 
        /// </summary>
        I_SAZT_RPA_2003_IIa = 1,
        /// <summary>
        ///  Zone IIb. 
        /// </summary>
        I_SAZT_RPA_2003_IIb = 2,
        /// <summary>
        ///  Zone III. 
        /// </summary>
        I_SAZT_RPA_2003_III = 3,
    }
}
