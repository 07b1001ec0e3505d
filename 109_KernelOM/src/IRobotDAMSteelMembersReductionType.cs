/*
 * Numbers the reduction choices for steel members: the 0.8 factor alone (0), with tau b (1), or
 * with NL increase (2).
 */
namespace KernelOM
{
    public enum IRobotDAMSteelMembersReductionType
    {
        I_DSMRT_FACTOR_0_8 = 0,
        I_DSMRT_FACTOR_0_8_AND_TAU_B = 1,
        I_DSMRT_FACTOR_0_8_AND_NL_INCREASE = 2,
    }
}
