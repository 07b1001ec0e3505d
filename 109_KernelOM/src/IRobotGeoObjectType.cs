/*
 * Names geometry object kinds with codes that are not consecutive: 0, 1, 2, 4, 7 and 100.
 */
namespace KernelOM
{
    public enum IRobotGeoObjectType
    {
        // Fields
        I_GOT_NONE = 0,
        I_GOT_POLYLINE = 1,
        I_GOT_CONTOUR = 2,
        I_GOT_ARC = 4,
        I_GOT_CIRCLE = 7,
        I_GOT_INTERSECTION = 100,
    }
}
