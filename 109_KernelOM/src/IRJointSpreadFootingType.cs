using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200045F RID: 1119
	public enum IRJointSpreadFootingType
	{
		// Token: 0x040005E5 RID: 1509
		I_JSFT_RECT_CROSS_SECT = 1,
		// Token: 0x040005E6 RID: 1510
		I_JSFT_ABRUPT_CHANGES_HEIGHT,
		// Token: 0x040005E7 RID: 1511
		I_JSFT_TAPERED
	}
}
