using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000483 RID: 1155
	[ComImport]
	[Guid("92D68696-0DC2-49D7-B447-4EE24EE34AC6")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotBarBucklingServer
	{
		// Token: 0x06002625 RID: 9765
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		double CriticalCoef([In] int case_num, [In] int mode_num);

		// Token: 0x06002626 RID: 9766
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarBucklingData EigenValue([In] int bar_num, [In] int case_num, [In] int mode_num);
	}
}
