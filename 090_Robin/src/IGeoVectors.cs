/*
 * Exposes a server-side collection of IGeoVector objects that supports foreach, indexing, counting
 * and adding vectors by coordinates.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	[Guid("817BE6E9-5BFC-40B4-9346-4BB1D4C90FAD")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface IGeoVectors : IEnumerable
	{
		/// <summary>
		/// Follows the same new-enum pattern as the other collections: DispId -4 together with a
		/// marshaler that adapts the server's enumerator to IEnumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(0)]
		IGeoVector this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// Adds a vector built from three coordinates. The int it returns comes from the server and
		/// is not interpreted here.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Add([In] double X, [In] double Y, [In] double Z);
	}
}
