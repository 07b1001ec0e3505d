/*
 * Exposes a tube joint over COM, extending IRJointConnection with a pair of calls that pass
 * settings between the joint and an RJointConnectionInfo object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("CFA9B377-E63C-43BC-8E07-6EAEA1D35DBF")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRJointTube : IRJointConnection
	{
		/// <summary>
		/// The info reference is marshaled in only, so the call never swaps the caller's reference;
		/// any data moves through the object's own state.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void SetToRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void GetFromRobot([In] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
	}
}
