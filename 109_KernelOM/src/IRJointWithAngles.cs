using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000473 RID: 1139
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("83879D23-DCA0-48FE-9324-C4245FB76BF8")]
	public interface IRJointWithAngles : IRJointConnection
	{
		// Token: 0x0600260C RID: 9740
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void SetToRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		// Token: 0x0600260D RID: 9741
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void GetFromRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
	}
}
