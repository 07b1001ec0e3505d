/*
 * Thermal record positions 0, 2, 3, 5, 6 and 8; no member is named 1, 4 or 7.
 */
namespace KernelOM
{
	public enum IRobotThermalRecordValues
	{
		I_TRV_T_1 = 0,
		I_TRV_GRADIENT_1 = 2,
		I_TRV_T_2 = 3,
		I_TRV_GRADIENT_2 = 5,
		I_TRV_T_3 = 6,
		I_TRV_GRADIENT_3 = 8
	}
}
