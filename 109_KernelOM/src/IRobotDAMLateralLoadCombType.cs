/*
 * Numbers the lateral load combination choices: by load direction, in one direction only, or in
 * two directions independently.
 */
namespace KernelOM
{
    public enum IRobotDAMLateralLoadCombType
    {
        I_DLLCT_LATERAL_LOAD_DIR = 0,
        I_DLLCT_ONE_DIR_ONLY = 1,
        I_DLLCT_TWO_DIR_INDEPENDENTLY = 2,
    }
}
