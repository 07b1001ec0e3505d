/*
 * Names the three coordinate planes with codes starting at 0.
 */
namespace KernelOM
{
    public enum IRobotGeoPlane
    {
        // Fields
        I_GP_XY = 0,
        I_GP_XZ = 1,
        I_GP_YZ = 2,
    }
}
