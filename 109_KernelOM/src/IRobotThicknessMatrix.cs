/*
 * COM dual interface that reads and writes single doubles keyed by an IRobotThicknessMatrixValue
 * member, so each matrix entry is addressed by an enum value rather than by row and column.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("110882F5-12D8-476F-9FA6-2EA6AD2AA849")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotThicknessMatrix
	{
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetValue([System.Runtime.InteropServices.In] IRobotThicknessMatrixValue val_id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void SetValue([System.Runtime.InteropServices.In] IRobotThicknessMatrixValue val_id, [System.Runtime.InteropServices.In] double val);
	}
}
