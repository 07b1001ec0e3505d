using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200047D RID: 1149
	public enum IRJointWeldType
	{
		// Token: 0x04000638 RID: 1592
		I_JWT_FILLET,
		// Token: 0x04000639 RID: 1593
		I_JWT_BUTT
	}
}
