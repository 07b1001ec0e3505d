/*
 * COM dual interface on modal damping entries. Get and Delete take an int index, while SetDamping,
 * GetDamping, IsDefined and DeleteMode take a mode number. Get returns a mode and its damping
 * through out parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("C59F5725-732D-4768-B254-D9CE5A58CF51")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotTimeHistoryModalDecompositionParams
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void Get([In] int _idx, out int _mode, out double _damp);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete([In] int _idx);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDamping([In] int _mode, [In] double _damp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		double GetDamping([In] int _mode);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsDefined([In] int _mode);

		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteMode([In] int _mode);
	}
}
