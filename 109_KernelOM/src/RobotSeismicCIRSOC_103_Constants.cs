/*
 * Declares three CIRSOC_103 enums and one results-panel direction enum, each numbered from 0 in
 * declaration order.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_CIRSOC_103_SoilType
    {
        I_SAST_CIRSOC_103_I = 0, // IRobotSeismicAnalysis_CIRSOC_103_SoilType
        I_SAST_CIRSOC_103_II = 1, // IRobotSeismicAnalysis_CIRSOC_103_SoilType
        I_SAST_CIRSOC_103_III = 2 // IRobotSeismicAnalysis_CIRSOC_103_SoilType
    }

    public enum IRobotSeismicAnalysis_CIRSOC_103_StructureType
    {
        I_SAST_CIRSOC_103_A0 = 0, // IRobotSeismicAnalysis_CIRSOC_103_StructureType
        I_SAST_CIRSOC_103_A = 1, // IRobotSeismicAnalysis_CIRSOC_103_StructureType
        I_SAST_CIRSOC_103_B = 2 // IRobotSeismicAnalysis_CIRSOC_103_StructureType
    }

    public enum IRobotSeismicAnalysis_CIRSOC_103_ZoneType
    {
        /// <summary>
        /// Here the digit in each name equals its value, 0 through 4. The Roman-numeral soil names
        /// differ: I_SAST_CIRSOC_103_I is 0.
        /// </summary>
        I_SAZT_CIRSOC_103_0 = 0, // IRobotSeismicAnalysis_CIRSOC_103_ZoneType
        I_SAZT_CIRSOC_103_1 = 1, // IRobotSeismicAnalysis_CIRSOC_103_ZoneType
        I_SAZT_CIRSOC_103_2 = 2, // IRobotSeismicAnalysis_CIRSOC_103_ZoneType
        I_SAZT_CIRSOC_103_3 = 3, // IRobotSeismicAnalysis_CIRSOC_103_ZoneType
        I_SAZT_CIRSOC_103_4 = 4 // IRobotSeismicAnalysis_CIRSOC_103_ZoneType
    }

    public enum IRobotSeismicResultsPanelDirection
    {
        /// <summary>
        /// AUTOMATIC is 0, so a default-initialised direction is automatic. X, Y and Z follow as 1,
        /// 2 and 3.
        /// </summary>
        I_SRPD_AUTOMATIC = 0, // IRobotSeismicResultsPanelDirection
        I_SRPD_DIR_X = 1, // IRobotSeismicResultsPanelDirection
        I_SRPD_DIR_Y = 2, // IRobotSeismicResultsPanelDirection
        I_SRPD_DIR_Z = 3 // IRobotSeismicResultsPanelDirection
    }
}
