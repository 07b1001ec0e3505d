using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000478 RID: 1144
	public enum IRJointWebFlangeRelativePos
	{
		// Token: 0x0400061A RID: 1562
		I_JWFRP_WEB_LONG,
		// Token: 0x0400061B RID: 1563
		I_JWFRP_WEB_TRAN,
		// Token: 0x0400061C RID: 1564
		I_JWFRP_FLANGE_LONG,
		// Token: 0x0400061D RID: 1565
		I_JWFRP_FLANGE_TRAN,
		// Token: 0x0400061E RID: 1566
		I_JWFRP_OTHER
	}
}
