/*
 * Declares site, structure-class and zone enums, each numbered from 0 in declaration order.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_RPS_2000_SiteType
    {
        /// <summary>
        /// S1 is 0, so the digit is one more than the value: S3 converts to 2.
        /// </summary>
        I_SAST_RPS_2000_S1 = 0, // IRobotSeismicAnalysis_RPS_2000_SiteType
        I_SAST_RPS_2000_S2 = 1, // IRobotSeismicAnalysis_RPS_2000_SiteType
        I_SAST_RPS_2000_S3 = 2 // IRobotSeismicAnalysis_RPS_2000_SiteType
    }

    public enum IRobotSeismicAnalysis_RPS_2000_StructureClass
    {
        I_SASC_RPS_2000_I = 0, // IRobotSeismicAnalysis_RPS_2000_StructureClass
        I_SASC_RPS_2000_II = 1 // IRobotSeismicAnalysis_RPS_2000_StructureClass
    }

    public enum IRobotSeismicAnalysis_RPS_2000_ZoneType
    {
        /// <summary>
        /// Zone digits follow the same offset: zone 3 is 2.
        /// </summary>
        I_SAZT_RPS_2000_1 = 0, // IRobotSeismicAnalysis_RPS_2000_ZoneType
        I_SAZT_RPS_2000_2 = 1, // IRobotSeismicAnalysis_RPS_2000_ZoneType
        I_SAZT_RPS_2000_3 = 2 // IRobotSeismicAnalysis_RPS_2000_ZoneType
    }
}
