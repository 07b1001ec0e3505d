using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200047A RID: 1146
	public enum IRJointTubeType
	{
		// Token: 0x04000625 RID: 1573
		I_JTT_T,
		// Token: 0x04000626 RID: 1574
		I_JTT_Y,
		// Token: 0x04000627 RID: 1575
		I_JTT_X,
		// Token: 0x04000628 RID: 1576
		I_JTT_N,
		// Token: 0x04000629 RID: 1577
		I_JTT_K,
		// Token: 0x0400062A RID: 1578
		I_JTT_KT,
		/// <summary>
		/// The -1 sentinel sits outside the 0-based sequence, so adding members before it never
		/// shifts it.
		/// </summary>
		I_JTT_NONE = -1
	}
}
