using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200046A RID: 1130
	public enum IRJointTieBoltsConnectionCategory
	{
		// Token: 0x040005ED RID: 1517
		I_JTBCC_BOLTS_CONNECTION_CATEGORY_D,
		// Token: 0x040005EE RID: 1518
		I_JTBCC_BOLTS_CONNECTION_CATEGORY_E,
		// Token: 0x040005EF RID: 1519
		I_JTBCC_BOLTS_CONNECTION_CATEGORY_F
	}
}
