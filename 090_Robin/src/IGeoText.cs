/*
 * Describes a text object of the model as a COM-imported interface derived from IGeoObject. It has
 * read-write naming, section, material, storey, flag and identifier properties, plus read-only
 * measured quantities, and every access is forwarded to the native server.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	/// <summary>
	/// The runtime maps members onto vtable slots in declaration order, so reordering or inserting
	/// members would make calls land on the wrong server method.
	/// </summary>
	[Guid("CEDACF4C-95D5-4D3F-A185-A8A6913540C2")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface IGeoText : IGeoObject
	{
		[DispId(1)]
		string Section
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(2)]
		string Material
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		/// <summary>
		/// The getter has no setter, so the object's type can be read here but never changed.
		/// </summary>
		[DispId(3)]
		IGeoObjectType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// The storey is a 16-bit short, so only values from -32768 to 32767 can be set or read.
		/// </summary>
		[DispId(4)]
		short Storey
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[param: In]
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Volume, Formwork, Area and AreaWithoutOpenings are getters only, and their values are
		/// always supplied by the server.
		/// </summary>
		[DispId(5)]
		double Volume
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}

		[DispId(6)]
		double Formwork
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

		[DispId(7)]
		double Area
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(8)]
		bool IsCarrying
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			set;
		}

		/// <summary>
		/// Name and the other string properties cross the boundary as BSTRs in both directions.
		/// </summary>
		[DispId(9)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(9)]
			get;
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(10)]
		double AreaWithoutOpenings
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(11)]
		string GlobalId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(11)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// UniqueNumber is read-only, while RevitId, the other int identifier, can also be set.
		/// </summary>
		[DispId(12)]
		int UniqueNumber
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(13)]
		int RevitId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
