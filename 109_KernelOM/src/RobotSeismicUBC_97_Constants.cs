/*
 * Declares soil, source and zone enums, each numbered one by one from 0. The trailing comma after
 * each last member is allowed and adds no member.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_UBC_97_SoilType
    {
        /// <summary>
        /// Soil names Sa to Sf map to 0 to 5.
        /// </summary>
        I_SAST_UBC_97_Sa = 0, // IRobotSeismicAnalysis_UBC_97_SoilType
        I_SAST_UBC_97_Sb = 1, // IRobotSeismicAnalysis_UBC_97_SoilType
        I_SAST_UBC_97_Sc = 2, // IRobotSeismicAnalysis_UBC_97_SoilType
        I_SAST_UBC_97_Sd = 3, // IRobotSeismicAnalysis_UBC_97_SoilType
        I_SAST_UBC_97_Se = 4, // IRobotSeismicAnalysis_UBC_97_SoilType
        I_SAST_UBC_97_Sf = 5, // IRobotSeismicAnalysis_UBC_97_SoilType
    }

    public enum IRobotSeismicAnalysis_UBC_97_SourceType
    {
        I_SAST_UBC_97_A = 0, // IRobotSeismicAnalysis_UBC_97_SourceType
        I_SAST_UBC_97_B = 1, // IRobotSeismicAnalysis_UBC_97_SourceType
        I_SAST_UBC_97_C = 2, // IRobotSeismicAnalysis_UBC_97_SourceType
    }

    public enum IRobotSeismicAnalysis_UBC_97_ZoneType
    {
        I_SAZT_UBC_97_1 = 0, // IRobotSeismicAnalysis_UBC_97_ZoneType
        /// <summary>
        /// Zone digits match the values only from 3 upward. 2A is 1 and 2B is 2, so zone 1 is 0
        /// while (int)I_SAZT_UBC_97_3 is 3.
        /// </summary>
        I_SAZT_UBC_97_2A = 1, // IRobotSeismicAnalysis_UBC_97_ZoneType
        I_SAZT_UBC_97_2B = 2, // IRobotSeismicAnalysis_UBC_97_ZoneType
        I_SAZT_UBC_97_3 = 3, // IRobotSeismicAnalysis_UBC_97_ZoneType
        I_SAZT_UBC_97_4 = 4, // IRobotSeismicAnalysis_UBC_97_ZoneType
    }
}
