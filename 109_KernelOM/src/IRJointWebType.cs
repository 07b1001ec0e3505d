using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000479 RID: 1145
	public enum IRJointWebType
	{
		// Token: 0x04000622 RID: 1570
		I_JWT_SINGLE,
		// Token: 0x04000623 RID: 1571
		I_JWT_DOUBLE
	}
}
