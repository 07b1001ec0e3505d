/*
 * COM dual interface reporting quantities per thickness entry. GetName takes an int index, while
 * the unit weight, weight, volume and area getters take an object marshaled as a VARIANT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("93400C57-7893-4510-A6AE-797503BD5300")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotThicknessQuantitySurvey
	{
		[DispId(1610743809)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetName([In] int _idx);

		/// <summary>
		/// UnmanagedType.Struct on an object parameter sends it as a VARIANT, so a boxed 3 goes as
		/// VT_I4 and a string goes as VT_BSTR.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetUnitWeight([In] [MarshalAs(UnmanagedType.Struct)] object _idx_or_name);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetWeight([In] [MarshalAs(UnmanagedType.Struct)] object _idx_or_name);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		double GetVolume([In] [MarshalAs(UnmanagedType.Struct)] object _idx_or_name);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetArea([In] [MarshalAs(UnmanagedType.Struct)] object _idx_or_name);
	}
}
