using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000474 RID: 1140
	public enum IRobotActiveModelType
	{
		// Token: 0x0400061F RID: 1567
		I_AMT_MAIN,
		// Token: 0x04000620 RID: 1568
		I_AMT_DAM
	}
}
