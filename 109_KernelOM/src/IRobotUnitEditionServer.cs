/*
 * COM dual interface managing unit entries per IRobotUnitEditionType. New takes a unit string and
 * a coefficient and returns an int, Find takes a name and returns an int, and Count returns an int
 * for a type. Get and Delete take a type with an int index, while Set takes a RobotUnitEditionData
 * object alone, with no type or index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("7B3C66E3-E9C2-4C04-83ED-912166BDCFA0")]
	public interface IRobotUnitEditionServer
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743808)]
		RobotUnitEditionData Get([In] IRobotUnitEditionType _type, [In] int _idx);

		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Set([In] [MarshalAs(UnmanagedType.Interface)] RobotUnitEditionData _data);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Find([In] IRobotUnitEditionType _type, [In] [MarshalAs(UnmanagedType.BStr)] string _name);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		int New([In] IRobotUnitEditionType _type, [In] [MarshalAs(UnmanagedType.BStr)] string _unit, [In] double _coeff);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void Delete([In] IRobotUnitEditionType _type, [In] int _idx);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Count([In] IRobotUnitEditionType _type);
	}
}
