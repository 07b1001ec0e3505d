using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000455 RID: 1109
	public enum IRJointSpliceBoltsConnectionCategory
	{
		// Token: 0x040005BA RID: 1466
		I_JSBCC_BOLTS_CONNECTION_CATEGORY_A,
		// Token: 0x040005BB RID: 1467
		I_JSBCC_BOLTS_CONNECTION_CATEGORY_B,
		// Token: 0x040005BC RID: 1468
		I_JSBCC_BOLTS_CONNECTION_CATEGORY_C
	}
}
