/*
 * Names the three axes with codes 1 to 3, and uses I_GCA_NONE with 0 for no axis.
 */
namespace KernelOM
{
    public enum IRobotGeoCoordinateAxis
    {
        // Fields
        I_GCA_OX = 1,
        I_GCA_OY = 2,
        I_GCA_OZ = 3,
        I_GCA_NONE = 0,
    }
}
