/*
 * Numbers the six degrees of freedom: translations at 0 to 2, then rotations at 3 to 5.
 */
namespace KernelOM
{
    public enum IRobotDegreeOfFreedom
    {
        I_DOF_UX = 0,
        I_DOF_UY = 1,
        I_DOF_UZ = 2,
        I_DOF_RX = 3,
        I_DOF_RY = 4,
        I_DOF_RZ = 5,
    }
}
