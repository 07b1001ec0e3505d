/*
 * COM dual interface over a list of named point collections. Create and CreateSum return a
 * RobotTimeHistoryPointsCollection, and Store hands a collection to the list under a name and
 * returns an int. Find, GetName, Get and Delete work from names or int indexes, and AddFromFile
 * and SaveToFile pass a path string for the server to read or write.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("C048F192-2DEB-4319-917C-73B7E43BA2DF")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotTimeHistoryFunctionList
	{
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotTimeHistoryPointsCollection Get([In] int _idx);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete([In] int _idx);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotTimeHistoryPointsCollection Create();

		/// <summary>
		/// The name travels as a BSTR and the points as an interface pointer of the same type that
		/// Create and CreateSum return, so their results can be passed straight in.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Store([In] [MarshalAs(UnmanagedType.BStr)] string _function_name, [In] [MarshalAs(UnmanagedType.Interface)] RobotTimeHistoryPointsCollection _points);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		int Find([In] [MarshalAs(UnmanagedType.BStr)] string _function_name);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName([In] int _idx);

		/// <summary>
		/// Takes two int indexes, each paired with a double coefficient, and returns a new
		/// collection object.
		/// </summary>
		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotTimeHistoryPointsCollection CreateSum([In] int _fun1_idx, [In] double _fun1_coeff, [In] int _fun2_idx, [In] double _fun2_coeff);

		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddFromFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);

		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);
	}
}
