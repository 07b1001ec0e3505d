/*
 * Enumerates the stiffener layouts of a pinned column base, valued 0 through 8 in declaration
 * order.
 */
using System.Runtime.CompilerServices;

namespace KernelOM
{
	public enum IRJointPinnedColumnBaseStiffType
	{
		I_JPCBST_LRDIAG,
		I_JPCBST_LDIAG,
		I_JPCBST_RDIAG,
		I_JPCBST_LRI,
		I_JPCBST_LI,
		I_JPCBST_RI,
		/// <summary>
		/// Valued 6, so a zero default is I_JPCBST_LRDIAG, not this.
		/// </summary>
		I_JPCBST_NONE,
		I_JPCBST_SIMPLE,
		I_JPCBST_TRAPEZOID
	}
}
