/*
 * Lists cable assembling parameter kinds, numbered from 1, so no member equals 0.
 */
using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000480 RID: 1152
	public enum IRobotBarCableAssemblingParamType
	{
		I_BCAPT_STRESSES_SIGMA = 1,
		I_BCAPT_FORCE_FO,
		I_BCAPT_LENGTH_L,
		I_BCAPT_ELONGATION_DL_RELATIVE,
		I_BCAPT_ELONGATION_DL
	}
}
