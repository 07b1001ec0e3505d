/*
 * COM dual interface keyed by IRobotUnitType. Count takes a type, and GetName takes a type with an
 * int index. Get and Set move one RobotUnitData object per type, and GetCoeff returns one double
 * per type. GetCoeff2 takes a type with an int index, and Refresh takes no arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("72511532-C498-4A1E-8B84-0C40829909EE")]
	public interface IRobotUnitMngr
	{
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Count([In] IRobotUnitType _type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void Set([In] IRobotUnitType _type, [In] [MarshalAs(UnmanagedType.Interface)] RobotUnitData _data);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotUnitData Get([In] IRobotUnitType _type);

		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetName([In] IRobotUnitType _type, [In] int _idx);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetCoeff([In] IRobotUnitType _type);

		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Refresh();

		/// <summary>
		/// Its DispId jumps from 1610743814 to 1610743817, so the id must be kept exactly as
		/// written rather than worked out from the member's position.
		/// </summary>
		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetCoeff2([In] IRobotUnitType _unit_type, [In] int _unit_idx);
	}
}
