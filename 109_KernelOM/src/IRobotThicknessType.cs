/*
 * Two thickness kinds: homogeneous is 0 and orthotropic is 1. The I_TT_ prefix also appears in
 * IRobotTableType, but members are scoped to their own enum.
 */
namespace KernelOM
{
	public enum IRobotThicknessType
	{
		I_TT_HOMOGENEOUS,
		I_TT_ORTHOTROPIC
	}
}
