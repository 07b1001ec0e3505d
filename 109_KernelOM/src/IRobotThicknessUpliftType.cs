/*
 * Uplift options numbered 0 to 2: none, minus, plus.
 */
namespace KernelOM
{
	public enum IRobotThicknessUpliftType
	{
		I_TUT_NONE,
		I_TUT_MINUS,
		I_TUT_PLUS
	}
}
