/*
 * Declares two int-backed enums, each numbered one by one from 0 in declaration order.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_P_100_92_ImportanceClassType
    {
        I_SAICT_100_92_I = 0,        // IRobotSeismicAnalysis_P_100_92_ImportanceClassType
        I_SAICT_100_92_II = 1,        // IRobotSeismicAnalysis_P_100_92_ImportanceClassType
        I_SAICT_100_92_III = 2,        // IRobotSeismicAnalysis_P_100_92_ImportanceClassType
        I_SAICT_100_92_IV = 3        // IRobotSeismicAnalysis_P_100_92_ImportanceClassType
    }

    public enum IRobotSeismicAnalysis_P_100_92_ZoneType
    {
        /// <summary>
        /// Zone letters A to F map to 0 to 5. For example,
        /// (IRobotSeismicAnalysis_P_100_92_ZoneType)4 is I_SAZT_P_100_92_E.
        /// </summary>
        I_SAZT_P_100_92_A = 0,        // IRobotSeismicAnalysis_P_100_92_ZoneType
        I_SAZT_P_100_92_B = 1,        // IRobotSeismicAnalysis_P_100_92_ZoneType
        I_SAZT_P_100_92_C = 2,        // IRobotSeismicAnalysis_P_100_92_ZoneType
        I_SAZT_P_100_92_D = 3,        // IRobotSeismicAnalysis_P_100_92_ZoneType
        I_SAZT_P_100_92_E = 4,        // IRobotSeismicAnalysis_P_100_92_ZoneType
        I_SAZT_P_100_92_F = 5         // IRobotSeismicAnalysis_P_100_92_ZoneType
    }
}
