/*
 * COM dual interface storing one vector as x, y, z doubles; SetVector writes all three at once and
 * GetVector returns them through out parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("D56A925A-4E57-40F8-BF13-7B143A3E9511")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotThicknessOrthoData
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743843)]
		void SetVector([System.Runtime.InteropServices.In] double _x, [System.Runtime.InteropServices.In] double _y, [System.Runtime.InteropServices.In] double _z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743844)]
		void GetVector(out double _x, out double _y, out double _z);
	}
}
