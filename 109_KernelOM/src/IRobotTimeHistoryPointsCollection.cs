/*
 * COM dual interface on a list of x, y pairs. Add takes a pair, Find takes an x and returns an
 * int, Get and Delete take an int index, and Clear takes no arguments. LoadFromFile and SaveToFile
 * pass a path string to the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("3C14E85B-3278-414F-BEDD-F3941F209522")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotTimeHistoryPointsCollection
	{
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In] double _x, [In] double _y);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Find([In] double _x);

		/// <summary>
		/// Both coordinates come back through out parameters, in the same x-then-y order that Add
		/// takes them.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Get([In] int _idx, out double _x, out double _y);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete([In] int _idx);

		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);
	}
}
