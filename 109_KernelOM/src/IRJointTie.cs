using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000468 RID: 1128
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("6E442768-7245-4B26-AF49-9ED0808E4032")]
	public interface IRJointTie : IRJointConnection
	{
		// Token: 0x060025DE RID: 9694
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void SetToRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		// Token: 0x060025DF RID: 9695
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void GetFromRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
	}
}
