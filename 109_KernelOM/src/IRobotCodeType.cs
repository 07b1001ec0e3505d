/*
 * Gives each kind of design code a fixed integer for use across COM. Because every value is
 * explicit, listing I_CT_CODE_COMBINATIONS = 9 before 6 to 8 changes none of them.
 */
namespace KernelOM
{
    public enum IRobotCodeType
    {
        I_CT_STEEL_STRUCTURES = 0,
        I_CT_STEEL_CONNECTIONS = 1,
        I_CT_TIMBER_STRUCTURES = 2,
        I_CT_RC_REAL_REINF = 3,
        I_CT_RC_THEORETICAL_REINF = 4,
        I_CT_FOUNDATIONS_DESIGN = 5,
        I_CT_CODE_COMBINATIONS = 9,
        I_CT_SNOW_WIND_LOADS = 6,
        I_CT_SEISMIC_LOADS = 7,
        I_CT_MOVING_LOADS = 8,
    }
}
