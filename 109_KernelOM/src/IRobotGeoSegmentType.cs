/*
 * Names segment kinds, with 0 for none, then line and arc.
 */
namespace KernelOM
{
    public enum IRobotGeoSegmentType
    {
        // Fields
        I_GST_NONE = 0,
        I_GST_LINE = 1,
        I_GST_ARC = 2,
    }
}
