/*
 * Orthotropic direction choices 0 to 4: the three axes, a given vector, or automatic.
 */
namespace KernelOM
{
	public enum IRobotThicknessOrthoDirType
	{
		I_TODT_DIR_X,
		I_TODT_DIR_Y,
		I_TODT_DIR_Z,
		I_TODT_VECTOR,
		I_TODT_AUTOMATIC
	}
}
