/*
 * Numbers the equation solvers. The values are not in declaration order, and no member is named 6.
 */
namespace KernelOM
{
    public enum IRobotEquationSolvingMethod
    {
        I_ESM_FRONTAL = 0,
        I_ESM_SKYLINE = 1,
        I_ESM_SPARSE = 4,
        I_ESM_SPARSE_M = 5,
        I_ESM_ITERATIVE = 2,
        I_ESM_AUTO = 3,
        I_ESM_MULTI_THREADED = 7,
    }
}
