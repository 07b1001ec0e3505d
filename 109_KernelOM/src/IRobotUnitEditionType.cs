/*
 * Unit kinds numbered 0 to 2, passed as the _type argument of IRobotUnitEditionServer methods:
 * length, force, mass.
 */
namespace KernelOM
{
	public enum IRobotUnitEditionType
	{
		I_UMT_LENGTH,
		I_UMT_FORCE,
		I_UMT_MASS
	}
}
