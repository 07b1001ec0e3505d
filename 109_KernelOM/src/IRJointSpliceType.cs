using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200045B RID: 1115
	public enum IRJointSpliceType
	{
		// Token: 0x040005D6 RID: 1494
		I_JST_SPLICE_B2B,
		// Token: 0x040005D7 RID: 1495
		I_JST_SPLICE_C2C
	}
}
