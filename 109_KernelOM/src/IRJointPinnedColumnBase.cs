using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x0200045A RID: 1114
	[ComImport]
	[Guid("E2B30940-3B5B-417B-93FA-188C2D97EDBA")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRJointPinnedColumnBase : IRJointConnection
	{
		// Token: 0x06002595 RID: 9621
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void SetToRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		// Token: 0x06002596 RID: 9622
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void GetFromRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		// Token: 0x06002598 RID: 9624
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809365)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMaterialName([In] IRJointColumnBElementType Type);

		// Token: 0x06002599 RID: 9625
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809366)]
		void SetMaterialName([In] IRJointColumnBElementType Type, [In] [MarshalAs(UnmanagedType.BStr)] string input);

		// Token: 0x0600259A RID: 9626
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809376)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotNamesArray BoltsDimensionNamesVector([In] int from_anchors_base);

		// Token: 0x0600259B RID: 9627
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809377)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotNamesArray BoltsClassVector([In] int from_anchors_base);

		// Token: 0x0600259C RID: 9628
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809378)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotValuesArray BoltsDimensionsVector([In] int from_anchors_base);

		// Token: 0x0600259D RID: 9629
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809379)]
		void TurnedOnVerificationCEBFailure([In] IRJointColumnBaseCEBFailureType Type, [In] bool input);

		// Token: 0x0600259E RID: 9630
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809380)]
		bool IsTurnedOnVerificationCEBFailure([In] IRJointColumnBaseCEBFailureType Type);
	}
}
