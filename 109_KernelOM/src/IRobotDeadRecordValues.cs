/*
 * Numbers the dead record values. I_DRV_ENTIRE_STRUCTURE is 15, apart from the 0 to 3 run.
 */
namespace KernelOM
{
    public enum IRobotDeadRecordValues
    {
        I_DRV_X = 0,
        I_DRV_Y = 1,
        I_DRV_Z = 2,
        I_DRV_ENTIRE_STRUCTURE = 15,
        I_DRV_COEFF = 3,
    }
}
