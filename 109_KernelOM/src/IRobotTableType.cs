/*
 * Table kinds numbered from 1, each member one more than the last, so I_TT_REACTIONS is 11 and
 * I_TT_STOREYS is 30; inserting a member shifts every later value the server receives.
 */
namespace KernelOM
{
	public enum IRobotTableType
	{
		I_TT_NODES = 1,
		I_TT_BARS,
		I_TT_PANELS,
		I_TT_FINITE_ELEMENTS,
		I_TT_SUPPORTS,
		I_TT_PROPERTIES,
		I_TT_MEASURE,
		I_TT_LOADS,
		I_TT_COMBINATIONS,
		I_TT_MASS,
		I_TT_REACTIONS,
		I_TT_NODE_DISPLACEMENTS,
		I_TT_BAR_DEFLECTIONS,
		I_TT_FORCES,
		I_TT_STRESSES,
		I_TT_DYNAMIC,
		I_TT_PSEUDOSTATIC,
		I_TT_BUCKLING,
		I_TT_FE_RESULTS,
		I_TT_REINFORCEMENT,
		I_TT_SUPPORTS_LABEL,
		I_TT_OFFSETS,
		I_TT_STEEL_MEMBERS,
		I_TT_LIARIG_LABEL,
		I_TT_COREWALLS,
		I_TT_INTERACTION_FORCES,
		I_TT_PLASTIC_HISTORY,
		I_TT_GLOBAL_ANALYSIS_BARS,
		I_TT_INFLUENCE_LINE,
		I_TT_STOREYS
	}
}
