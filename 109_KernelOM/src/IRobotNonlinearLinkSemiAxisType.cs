/*
 * Names three semi-axis choices numbered 1 to 3, so 0 matches no member.
 */
namespace KernelOM
{
    public enum IRobotNonlinearLinkSemiAxisType
    {
        I_NLSAT_POSITIVE = 1,
        I_NLSAT_NEGATIVE = 2,
        I_NLSAT_ANY = 3
    }
}
