using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x02000457 RID: 1111
	public enum IRJointSplicePlateJointType
	{
		// Token: 0x040005C5 RID: 1477
		I_JSPJT_PLATE_JOINT_BOLTED,
		// Token: 0x040005C6 RID: 1478
		I_JSPJT_PLATE_JOINT_WELDED
	}
}
