/*
 * Names the two excitation methods, numbered from 1, so 0 names no member.
 */
namespace KernelOM
{
    public enum IRobotFootfallAnalysisExcitationMethod
    {
        // Fields
        I_FAEM_SELF_EXCITATION = 1,
        I_FAEM_FULL_EXCITATION = 2,
    }
}
