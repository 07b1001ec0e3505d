using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200047C RID: 1148
	public enum IRJointWedgeType
	{
		// Token: 0x04000632 RID: 1586
		I_JWT_NONE,
		// Token: 0x04000633 RID: 1587
		I_JWT_I,
		// Token: 0x04000634 RID: 1588
		I_JWT_L,
		// Token: 0x04000635 RID: 1589
		I_JWT_T,
		// Token: 0x04000636 RID: 1590
		I_JWT_X
	}
}
