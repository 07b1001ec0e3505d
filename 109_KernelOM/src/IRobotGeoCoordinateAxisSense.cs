/*
 * Gives each axis direction a sign. The plus values equal the axis codes 1 to 3, and each minus
 * value is the negative of its plus counterpart.
 */
namespace KernelOM
{
    public enum IRobotGeoCoordinateAxisSense
    {
        // Fields
        I_GCAS_OX_PLUS = 1,
        I_GCAS_OY_PLUS = 2,
        I_GCAS_OZ_PLUS = 3,
        I_GCAS_OX_MINUS = -1,
        I_GCAS_OY_MINUS = -2,
        I_GCAS_OZ_MINUS = -3,
    }
}
