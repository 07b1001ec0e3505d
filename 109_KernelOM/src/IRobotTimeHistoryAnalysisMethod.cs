/*
 * Analysis methods numbered 0 to 4. The member hidden from type library browsers still holds 2, so
 * removing it would shift the later values.
 */
using System.Runtime.InteropServices;

namespace KernelOM
{
	public enum IRobotTimeHistoryAnalysisMethod
	{
		I_THAM_NEWMARK,
		I_THAM_MODAL_DECOMPOSITION,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		I_THAM_PREDICTOR_CORECTOR,
		I_THAM_HHT,
		I_THAM_NEWMARK_ACCELERATION
	}
}
