/*
 * Values are not in declaration order. The rib and floor types run 1 to 9, then come 15, 13, 11,
 * 12 and 14, so 10 names no member and I_TOT_CORRUGATED_PLATE is 12.
 */
namespace KernelOM
{
	public enum IRobotThicknessOrthoType
	{
		I_TOT_ONE_SIDED_UNIDIR_RIBS = 1,
		I_TOT_DOUBLE_SIDED_UNIDIR_RIBS,
		I_TOT_ONE_SIDED_BIDIR_RIBS,
		I_TOT_UNIDIR_BOX_FLOOR,
		I_TOT_BIDIR_BOX_FLOOR,
		I_TOT_GRILLAGE,
		I_TOT_SLAB_ON_TRAPEZOID_PLATE,
		I_TOT_USER,
		I_TOT_MATERIAL,
		I_TOT_HOLLOW_CORE_SLAB = 15,
		I_TOT_SLAB_COMPOSED_WITH_TRAPEZOID_PLATE = 13,
		I_TOT_TRAPEZOID_PLATE = 11,
		I_TOT_CORRUGATED_PLATE,
		I_TOT_CONST_THICK_WITH_REDUCED_STIFFNESS = 14
	}
}
