#pragma warning disable CS1591

using System.Runtime.InteropServices;

namespace Robin
{
	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("D3AADCC6-909A-4552-99F1-14EB819D2F2F")]
	public partial interface IGeoResultCombinationCases:System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM id for the new-enum member. The server hands back an
		/// IEnumVARIANT, which EnumeratorToEnumVariantMarshaler wraps as an IEnumerator so foreach
		/// can walk the combination cases. The new modifier hides IEnumerable.GetEnumerator, so
		/// this declaration, with its slot and marshaler, is the one that gets bound.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-4)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Pairs a case number with a factor and returns the new entry as an interface pointer that
		/// the runtime wraps for managed use. Both arguments are In, so they only travel to the
		/// server, and the Int32 and Double pass unchanged. Nothing on the managed side checks the
		/// number or the factor. A failing HRESULT from the server becomes a managed exception
		/// instead of a return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		Robin.GeoResultCombinationCase Add([System.Runtime.InteropServices.In]System.Int32 CaseNumber, [System.Runtime.InteropServices.In]System.Double Factor);
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("0BF9F7CF-4E3F-4FE7-B40E-D231F90B1BA8")]
	public partial interface IGeoResultLoadCases:System.Collections.IEnumerable
	{
		/// <summary>
		/// Same enumeration hookup as the combination-case collection: DispId -4 plus the
		/// enum-variant marshaler lets foreach walk the load cases.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-4)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Returns void, so the only sign of failure is an exception, which the runtime raises when
		/// the server returns a failing HRESULT. The case number is In-only, and this interface
		/// does not check it against existing cases.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
		void ApplySelfWeightToCase([System.Runtime.InteropServices.In]System.Int32 CaseNumber);

		/// <summary>
		/// Takes an insert position, a nature value and a name, and returns the inserted load case
		/// as an interface pointer. The name is converted to a BSTR for the call. The valid range
		/// of idx is set by the COM server; the managed side passes any Int32 through unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		Robin.GeoResultLoadCase InsertSelfWeightCase([System.Runtime.InteropServices.In]System.Int32 idx, [System.Runtime.InteropServices.In]Robin.IGeoLoadNature Nature, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]System.String Name);
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("AE498B6F-CBF3-4302-86AE-FD834D2ECA01")]
	public partial interface IGeoResultLoadCombinations:System.Collections.IEnumerable
	{
		/// <summary>
		/// Enumeration hookup for load combinations, built the same way as the other collections
		/// here. Keep the -4 DispId and the marshaler string exactly as written, or foreach over a
		/// combination collection stops binding.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-4)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Creates a combination from a state value and a BSTR name and returns it as an interface
		/// pointer. The argument order is part of the binding: swapping the parameters would send
		/// the wrong values to the server.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		Robin.GeoResultLoadCombination Add([System.Runtime.InteropServices.In]Robin.IGeoCombinationStateType state, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]System.String Name);
	}

	/// <summary>
	/// Crosses the COM boundary as a plain Int32, so each explicit value must equal the number the
	/// server expects. Renumbering a member silently changes which diagram is requested. NONE is 0,
	/// which is also what default(IGeoResultsDiagType) and an unassigned field of this type hold.
	/// </summary>
	public enum IGeoResultsDiagType:System.Int32
	{
		IGR_RESULT_DIAG_NONE = 0,
		IGR_RESULT_DIAG_MX = 1,
		IGR_RESULT_DIAG_MY = 2,
		IGR_RESULT_DIAG_MZ = 3,
		IGR_RESULT_DIAG_FX = 4,
		IGR_RESULT_DIAG_FY = 5,
		/// <summary>
		/// The highest defined value is 6. A cast such as (IGeoResultsDiagType)7 still compiles and
		/// runs, giving a value that matches no member, so code that switches on this enum needs a
		/// default branch.
		/// </summary>
		IGR_RESULT_DIAG_FZ = 6
	}

	/// <summary>
	/// Also marshaled as a raw Int32, with values 0 through 9. NONE at 0 doubles as the default
	/// value of any uninitialized variable of this type.
	/// </summary>
	public enum IGeoResultsMapType:System.Int32
	{
		IGR_RESULT_MAP_NONE = 0,
		IGR_RESULT_MAP_MXX = 1,
		IGR_RESULT_MAP_MYY = 2,
		IGR_RESULT_MAP_MXY = 3,
		IGR_RESULT_MAP_NXX = 4,
		IGR_RESULT_MAP_NYY = 5,
		IGR_RESULT_MAP_NXY = 6,
		IGR_RESULT_MAP_UX = 7,
		IGR_RESULT_MAP_UY = 8,
		/// <summary>
		/// The last defined value is 9. Adding a member means picking the number the COM side uses,
		/// not just the next integer.
		/// </summary>
		IGR_RESULT_MAP_UZ = 9
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("4F2A0536-9BF3-44DB-B7FC-22A16A3CE679")]
	public partial interface IGeoRoom:Robin.IGeoObject
	{
		/// <summary>
		/// Room interface; it extends IGeoObject, so a room reference can be used wherever
		/// IGeoObject is expected in managed code. Section is a read-write BSTR property at DispId
		/// 1. The getter and setter share that id, and IDispatch tells them apart by the
		/// property-get or property-put flag.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.String Section
		{
			// The marshaler turns the returned BSTR into a managed string and frees the COM string
			// afterwards.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			// In-only: the managed string goes to the server as a BSTR, and nothing flows back
			// through this parameter.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Read-write BSTR at DispId 2, marshaled the same way as Section.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		System.String Material
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Get-only, so managed code cannot change the room's object type through this interface.
		/// The value comes back as an IGeoObjectType from the server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		Robin.IGeoObjectType Type
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
			get;
		}

		/// <summary>
		/// Stored as Int16, so only -32768 to 32767 fit. A larger int has to be cast first, and in
		/// an unchecked context (short)40000 becomes -25536, which the server then receives as the
		/// storey.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		System.Int16 Storey
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)][param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Get-only double supplied by the COM object. With no setter, the value cannot be assigned
		/// from managed code.
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		System.Double Volume
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
			get;
		}

		/// <summary>
		/// Get-only double at DispId 6; like Volume, it is read from the server on every access
		/// rather than held by the wrapper.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		System.Double Formwork
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
			get;
		}

		/// <summary>
		/// Get-only double at DispId 7, read separately from AreaWithoutOpenings.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		System.Double Area
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
			get;
		}

		/// <summary>
		/// A bool in a COM interop signature marshals by default as VARIANT_BOOL, where true is -1
		/// and false is 0. The runtime converts between that and a managed bool in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		System.Boolean IsCarrying
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)][param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Read-write BSTR at DispId 9. It is distinct from GlobalId, and the two are set
		/// independently.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		System.String Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Read-only and separate from Area at DispId 7. The interface does not relate the two
		/// values, so one cannot be derived from the other here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		System.Double AreaWithoutOpenings
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)]
			get;
		}

		/// <summary>
		/// Read-write BSTR at DispId 11. Nothing on the managed side enforces a format or
		/// uniqueness when it is set.
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		System.String GlobalId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Get-only Int32, so managed code can read this number but never assign it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(12)]
		System.Int32 UniqueNumber
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)]
			get;
		}

		/// <summary>
		/// Read-write Int32 at DispId 13, passed by value with no conversion.
		/// </summary>
		[System.Runtime.InteropServices.DispId(13)]
		System.Int32 RevitId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)][param: System.Runtime.InteropServices.In]
			set;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("DFA4F17C-AB6C-4659-9429-AF55C2C5C3C7")]
	public partial interface IGeoRooms:System.Collections.IEnumerable
	{
		/// <summary>
		/// Lets foreach walk the rooms through the COM enumerator, using the same -4 DispId and
		/// marshaler as the result collections.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-4)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 marks the default member, so late-bound callers can index the collection
		/// without naming a property. The result is an interface pointer wrapped as IGeoRoom. The
		/// starting index and the out-of-range behavior are decided by the server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0)]
		Robin.IGeoRoom this[[System.Runtime.InteropServices.In]System.Int32 Index]
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Count and the indexer are separate calls to the COM object. A loop that reads Count once
		/// and then indexes relies on the collection not changing between those calls.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.Int32 Count
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
			get;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("C98BB949-C193-455A-97BB-AAD9D77D34FA")]
	public partial interface IGeoSection
	{
		/// <summary>
		/// IGeoSection does not derive from the shape interfaces below. Reaching IGeoSectionR or
		/// another one takes a cast, which the runtime carries out as QueryInterface and which
		/// throws InvalidCastException if the object lacks that interface. Name is a read-write
		/// BSTR at DispId 1.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.String Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Get-only IGeoSectionType at DispId 2. Use it to decide which shape interface to cast to
		/// before attempting the cast.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		Robin.IGeoSectionType Type
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
			get;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("26786972-D728-4E42-8554-B66A066B9294")]
	public partial interface IGeoSectionC
	{
		/// <summary>
		/// The single member of IGeoSectionC: a read-write double at DispId 1, passed by value with
		/// no range check on the managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.Double D
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In]
			set;
		}
	}

	/// <summary>
	/// Unlike the result enums, this one starts at 1 and has no zero member.
	/// default(IGeoSectionHoleType) is 0, which matches no name, so a field of this type that is
	/// never assigned holds an undefined hole type.
	/// </summary>
	public enum IGeoSectionHoleType:System.Int32
	{
		IGH_HOLE_TYPE_DEFAULT = 1,
		IGH_HOLE_TYPE_WINDOW = 2,
		IGH_HOLE_TYPE_DOOR = 3
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("DF1F2DCD-285E-4D6D-BB44-DEA7B6F2A760")]
	public partial interface IGeoSectionPolyHole
	{
		/// <summary>
		/// Read-write hole type at DispId 1, marshaled as an Int32. Assigning an unset variable
		/// sends 0, which is not one of the declared members.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		Robin.IGeoSectionHoleType HoleType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In]
			set;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("764A4D90-096D-414C-9254-0A3C88F590B8")]
	public partial interface IGeoSectionProfile
	{
		/// <summary>
		/// Get-only interface pointer. A different contour cannot be assigned here, but the
		/// returned object's own members can still be called.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		Robin.IGeoComplexContour Profile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Read-write BSTR at DispId 2, alongside the get-only Profile at DispId 1.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		System.String BaseName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("CAC0A73F-CEB7-4C52-94C1-7313105AF559")]
	public partial interface IGeoSectionR
	{
		/// <summary>
		/// IGeoSectionR has two read-write doubles, B at DispId 1 and H at DispId 2. Their
		/// declaration order also fixes their vtable slots, so the two must not be swapped.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.Double B
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(2)]
		System.Double H
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][param: System.Runtime.InteropServices.In]
			set;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("6E74F783-3FC6-45D6-8F9E-8D31BA65BCDE")]
	public partial interface IGeoSectionRFoot
	{
		/// <summary>
		/// IGeoSectionRFoot declares eight read-write doubles with DispIds 1 through 8 in
		/// declaration order. Inserting a member anywhere shifts every later vtable slot and breaks
		/// early-bound calls.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.Double A
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(2)]
		System.Double B
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(3)]
		System.Double H
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(4)]
		System.Double EX
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(5)]
		System.Double EY
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)][param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// A2, B2 and H2 take DispIds 6 to 8 and are separate properties from A, B and H at 1 to 3.
		/// Setting one does not write its counterpart from the managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		System.Double A2
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(7)]
		System.Double B2
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(8)]
		System.Double H2
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)][param: System.Runtime.InteropServices.In]
			set;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("8B7F1167-8712-4B47-BD11-61AB8859B4CA")]
	public partial interface IGeoSectionRHole
	{
		/// <summary>
		/// IGeoSectionRHole: L and H are read-write doubles at DispIds 1 and 2.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.Double L
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(2)]
		System.Double H
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// HoleType is at DispId 3 here but at DispId 1 on IGeoSectionPolyHole. Late-bound code
		/// must look the id up per interface and not reuse one number for both.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		Robin.IGeoSectionHoleType HoleType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)][param: System.Runtime.InteropServices.In]
			set;
		}
	}

	[System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("2C6AE162-9295-4B47-B6DD-DCF61210E2CF")]
	public partial interface IGeoSectionStairs
	{
		/// <summary>
		/// IGeoSectionStairs pairs each of RiserHeight, TreadLength and StepCount (DispIds 1–3)
		/// with an IsAuto flag (DispIds 4–6). The interface does not tie a flag to its value, so
		/// any coupling between them lives in the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		System.Double RiserHeight
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(2)]
		System.Double TreadLength
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Int32 step count. Negative or zero values pass through unchanged, since the managed side
		/// has no check.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		System.Int32 StepCount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)][param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// VARIANT_BOOL flag at DispId 4. It has its own accessor pair, separate from the
		/// RiserHeight value it is named after.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		System.Boolean IsAutoRiserHeight
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(5)]
		System.Boolean IsAutoTreadLength
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)][param: System.Runtime.InteropServices.In]
			set;
		}

		[System.Runtime.InteropServices.DispId(6)]
		System.Boolean IsAutoStepCount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)][param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Read-write double at DispId 7, the last slot in this interface. Any new member has to go
		/// after it to keep the existing slots in place.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		System.Double Thickness
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)][param: System.Runtime.InteropServices.In]
			set;
		}
	}
}
#pragma warning restore CS1591
