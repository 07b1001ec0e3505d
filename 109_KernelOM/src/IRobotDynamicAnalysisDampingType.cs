/*
 * Numbers the damping types. Each value is explicit, so listing I_DADT_MODAL = 2 after 3 has no
 * effect.
 */
namespace KernelOM
{
    public enum IRobotDynamicAnalysisDampingType
    {
        I_DADT_NONE = 0,
        I_DADT_CONSTANT = 1,
        I_DADT_VARIABLE = 3,
        I_DADT_MODAL = 2,
    }
}
