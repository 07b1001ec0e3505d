using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200047B RID: 1147
	public enum IRJointTubeProfileType
	{
		// Token: 0x0400062B RID: 1579
		I_JTPT_RECT,
		// Token: 0x0400062C RID: 1580
		I_JTPT_TUBE,
		// Token: 0x0400062D RID: 1581
		I_JTPT_RECT_RECT,
		// Token: 0x0400062E RID: 1582
		I_JTPT_RECT_TUBE,
		// Token: 0x0400062F RID: 1583
		I_JTPT_TUBE_TUBE,
		// Token: 0x04000630 RID: 1584
		I_JTPT_UNKNOWN = -1
	}
}
