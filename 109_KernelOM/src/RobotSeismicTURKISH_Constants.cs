/*
 * Declares a soil enum and a zone enum of four members each, numbered 0 to 3.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_TURKISH_23098_SoilType
    {
        /// <summary>
        /// Z1 is 0 and Z4 is 3, one less than the digit in each name.
        /// </summary>
        I_SAST_TURKISH_23098_Z1 = 0, // IRobotSeismicAnalysis_TURKISH_23098_SoilType
        I_SAST_TURKISH_23098_Z2 = 1, // IRobotSeismicAnalysis_TURKISH_23098_SoilType
        I_SAST_TURKISH_23098_Z3 = 2, // IRobotSeismicAnalysis_TURKISH_23098_SoilType
        I_SAST_TURKISH_23098_Z4 = 3 // IRobotSeismicAnalysis_TURKISH_23098_SoilType
    }

    public enum IRobotSeismicAnalysis_TURKISH_23098_ZoneType
    {
        /// <summary>
        /// Zone digits have the same offset: zone 4 converts to 3.
        /// </summary>
        I_SAZT_TURKISH_23098_1 = 0, // IRobotSeismicAnalysis_TURKISH_23098_ZoneType
        I_SAZT_TURKISH_23098_2 = 1, // IRobotSeismicAnalysis_TURKISH_23098_ZoneType
        I_SAZT_TURKISH_23098_3 = 2, // IRobotSeismicAnalysis_TURKISH_23098_ZoneType
        I_SAZT_TURKISH_23098_4 = 3 // IRobotSeismicAnalysis_TURKISH_23098_ZoneType
    }
}
