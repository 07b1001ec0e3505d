/*
 * Numbers combination types. The three FHidden members reuse 0 to 2, so I_CBT_EFF equals
 * I_CBT_ULS, and ToString may return either name for that value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    public enum IRobotCombinationType
    {
        [TypeLibVar(TypeLibVarFlags.FHidden)] I_CBT_EFF = 0,
        [TypeLibVar(TypeLibVarFlags.FHidden)] I_CBT_DEP = 1,
        [TypeLibVar(TypeLibVarFlags.FHidden)] I_CBT_ACC = 2,
        I_CBT_SPC = 3,
        I_CBT_ULS = 0,
        I_CBT_SLS = 1,
        I_CBT_ALS = 2,
        I_CBT_SLS_EC_FRE = 4,
        I_CBT_SLS_EC_QPR = 5,
        I_CBT_SLS_EC_RAR = 6,
    }
}
