/*
 * Numbers the DAM analysis variants: two code procedures at 0 and 1, and user-defined settings at
 * 2.
 */
namespace KernelOM
{
    public enum IRobotDAMAnalysisType
    {
        I_DAT_ANSI_AISC_360_10_LRFD = 0,
        I_DAT_ANSI_AISC_360_10_ASD = 1,
        I_DAT_USER_DEFINED = 2,
    }
}
