/*
 * Homogeneous thickness kinds numbered 0 to 2 in declaration order: constant, variable along a
 * line, variable on a plane.
 */
namespace KernelOM
{
	public enum IRobotThicknessHomoType
	{
		I_THT_CONSTANT,
		I_THT_VARIABLE_ALONG_LINE,
		I_THT_VARIABLE_ON_PLANE
	}
}
