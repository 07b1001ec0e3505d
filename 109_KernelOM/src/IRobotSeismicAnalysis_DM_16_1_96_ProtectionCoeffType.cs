/*
 * Declares a three-member int-backed enum whose members take 0, 1 and 2 in declaration order, so
 * the digits in the names are not the values.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_DM_16_1_96_ProtectionCoeffType
    {
        I_SAPCT_DM_16_1_96_1 = 0, // IRobotSeismicAnalysis_DM_16_1_96_ProtectionCoeffType
        I_SAPCT_DM_16_1_96_12 = 1, // IRobotSeismicAnalysis_DM_16_1_96_ProtectionCoeffType
        I_SAPCT_DM_16_1_96_14 = 2 // IRobotSeismicAnalysis_DM_16_1_96_ProtectionCoeffType
    }
}
