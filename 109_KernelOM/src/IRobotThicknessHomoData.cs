/*
 * COM dual interface holding three points as x, y, z triples plus a reduction setting. Each SetPn
 * has a matching GetPn that returns the three coordinates through out parameters, and SetReduction
 * pairs with GetReduction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("0F062CCC-333E-49BE-8FCE-49CE50149EFC")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotThicknessHomoData
	{
		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetP1([In] double _x, [In] double _y, [In] double _z);

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetP1(out double _x, out double _y, out double _z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743820)]
		void SetP2([In] double _x, [In] double _y, [In] double _z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743821)]
		void GetP2(out double _x, out double _y, out double _z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743822)]
		void SetP3([In] double _x, [In] double _y, [In] double _z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743823)]
		void GetP3(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes the switch and the coefficient together; GetReduction gives the switch back as its
		/// return value and the coefficient through its out parameter.
		/// </summary>
		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetReduction([In] bool _set, [In] double _Ig_cf);

		/// <summary>
		/// The bool return crosses COM as a VARIANT_BOOL by default, so callers read it as an
		/// ordinary bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743825)]
		bool GetReduction(out double _Ig_cf);
	}
}
