/*
 * Declares three int-backed enums, each numbered from 0 in declaration order. A default(T) value
 * or an unset field of any of them therefore reads as its first member: S0, A or IA.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_AFPS_90_SiteType
    {
        I_SAST_AFPS_90_S0 = 0, // IRobotSeismicAnalysis_AFPS_90_SiteType
        I_SAST_AFPS_90_S1 = 1, // IRobotSeismicAnalysis_AFPS_90_SiteType
        I_SAST_AFPS_90_S2 = 2, // IRobotSeismicAnalysis_AFPS_90_SiteType
        I_SAST_AFPS_90_S3 = 3 // IRobotSeismicAnalysis_AFPS_90_SiteType
    }

    public enum IRobotSeismicAnalysis_AFPS_90_StructureType
    {
        I_SAST_AFPS_90_A = 0, // IRobotSeismicAnalysis_AFPS_90_StructureType
        I_SAST_AFPS_90_B = 1, // IRobotSeismicAnalysis_AFPS_90_StructureType
        I_SAST_AFPS_90_C = 2 // IRobotSeismicAnalysis_AFPS_90_StructureType
    }

    public enum IRobotSeismicAnalysis_AFPS_90_ZoneType
    {
        /// <summary>
        /// Zone names use Roman numerals, but the values run from 0 to 3 by position. For example,
        /// I_SAZT_AFPS_90_II converts to 2.
        /// </summary>
        I_SAZT_AFPS_90_IA = 0, // IRobotSeismicAnalysis_AFPS_90_ZoneType
        I_SAZT_AFPS_90_IB = 1, // IRobotSeismicAnalysis_AFPS_90_ZoneType
        I_SAZT_AFPS_90_II = 2, // IRobotSeismicAnalysis_AFPS_90_ZoneType
        I_SAZT_AFPS_90_III = 3 // IRobotSeismicAnalysis_AFPS_90_ZoneType
    }
}
