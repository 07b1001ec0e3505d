/*
 * Names the two excitation force options, numbered from 1, so 0 names no member.
 */
namespace KernelOM
{
    public enum IRobotFootfallAnalysisExcitationForces
    {
        // Fields
        I_FAEF_CONCRETE_CENTRE = 1,
        I_FAEF_SCI_P354 = 2,
    }
}
