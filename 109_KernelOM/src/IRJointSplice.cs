using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000454 RID: 1108
	[ComImport]
	[Guid("80DCA983-CB6B-4F90-9F9B-A92EE8214E3E")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRJointSplice : IRJointConnection
	{
		// Token: 0x06002585 RID: 9605
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void SetToRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		// Token: 0x06002586 RID: 9606
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void GetFromRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		// Token: 0x17000BD2 RID: 3026
		// (get) Token: 0x06002587 RID: 9607
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(1610809366)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RJointSplicePlate get_Plate([In] IRJointSplicePlateType plateType);

		// Token: 0x17000BD3 RID: 3027
		// (get) Token: 0x06002588 RID: 9608
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(1610809367)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RJointSpliceBolts get_Bolts([In] IRJointSpliceBoltsSetType boltsSetType);
	}
}
