/*
 * Declares a COM dual interface whose methods have no managed body and run in the external server.
 * Get returns a table object for an int index, and GetName and SetName read and write a name
 * string for a table index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("79476FBA-192F-40A9-9537-82035F947B7D")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotTableFrame
	{
		/// <summary>
		/// Member order and DispId values must match the server as declared: COM binds early calls
		/// by vtable slot and late calls by dispatch id.
		/// </summary>
		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		RobotTable Get([In] int _idx);

		[DispId(1610743813)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetName([In] int _table_idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void SetName([In] int _table_idx, [In] [MarshalAs(UnmanagedType.BStr)] string _name);
	}
}
