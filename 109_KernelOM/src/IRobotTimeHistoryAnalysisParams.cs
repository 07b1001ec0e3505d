/*
 * COM dual interface holding per-case time settings. Set takes a case number, a function name, a
 * coefficient and a shift, and Find takes a case number and returns an int. Get and Delete take an
 * int index, and Get returns the four values through out parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("7B7CBB08-B675-4297-819B-D8D25B919641")]
	public interface IRobotTimeHistoryAnalysisParams
	{
		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Set([In] int _case_num, [In] [MarshalAs(UnmanagedType.BStr)] string _time_fun, [In] double _coeff, [In] double _shift);

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Find([In] int _case_num);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743820)]
		void Delete([In] int _idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743821)]
		void Get([In] int _idx, out int _case_num, [MarshalAs(UnmanagedType.BStr)] out string _time_fun, out double _coeff, out double _shift);
	}
}
