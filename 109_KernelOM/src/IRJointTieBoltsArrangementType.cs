using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000469 RID: 1129
	public enum IRJointTieBoltsArrangementType
	{
		// Token: 0x040005E9 RID: 1513
		I_JTBAT_BOLTS_ARRANGEMENT_STAGGERED,
		// Token: 0x040005EA RID: 1514
		I_JTBAT_BOLTS_ARRANGEMENT_RECTANGULAR,
		// Token: 0x040005EB RID: 1515
		I_JTBAT_BOLTS_ARRANGEMENT_EDGE
	}
}
