/*
 * Numbers the modification kinds; NONE is 0x11 (17), so 0 names no member.
 */
namespace KernelOM
{
    public enum IRobotObjModificationType
    {
        I_OMT_NONE = 0x11,
        I_OMT_EXTRUSION = 7,
        I_OMT_LATHE = 8,
        I_OMT_PYRAMID = 9
    }
}
