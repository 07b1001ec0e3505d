using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000481 RID: 1153
	public enum IRobotBarDeadRecordValues
	{
		// Token: 0x04000646 RID: 1606
		I_BDRV_X,
		// Token: 0x04000647 RID: 1607
		I_BDRV_Y,
		// Token: 0x04000648 RID: 1608
		I_BDRV_Z,
		// Token: 0x04000649 RID: 1609
		I_BDRV_ENTIRE_STRUCTURE = 15
	}
}
