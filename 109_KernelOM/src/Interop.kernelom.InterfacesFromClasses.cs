/*
 * Declares managed interfaces for a set of COM classes, one interface per class, each a list of
 * method signatures with no bodies and no shared state. Every member carries a DispId, and most
 * also carry MethodImpl InternalCall, so the work of each call happens outside managed code.
 * Strings cross as BSTRs and object references as interface or IDispatch pointers. A few values
 * cross as VARIANTs held in object, or as SAFEARRAYs turned into managed arrays. Results come back
 * as return values, out parameters or returned objects. Nothing here checks arguments or enforces
 * a call order, so ranges, index bases and sequencing are decided by the implementing component.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Interfaces missing from these sources, each declared from the members that its class
	// implements: the same names, signatures, DispIds and order. Their interface IDs are not in
	// these sources, so they are not ComImport.

	// Declared from the members that RBestCalcParamsDataClass implements.
	public interface IRBestCalcParamsData
	{
		/// <summary>
		/// Each typed getter returns an int and hands the value back through an out parameter, so
		/// the caller need not set _value before the call. The param_id chooses the entry, and
		/// which ids are accepted is up to the component. DispIds in this interface run in steps of
		/// one in declaration order, from 0x60020000 for GetDouble to 0x6002000C for IsValidString.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020000)]
		int GetDouble([In] int param_id, out double _value);

		/// <summary>
		/// The int result is the only outcome this call reports, because nothing comes back through
		/// its arguments. C# will not accept an int as a condition, so callers compare the result
		/// to a value explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020001)]
		int SetDouble([In] int param_id, [In] double _value);

		/// <summary>
		/// Same shape as GetDouble, but the out value is a 32-bit C# int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020002)]
		int GetInteger([In] int param_id, out int _value);

		/// <summary>
		/// Integer counterpart of SetDouble. [In] on a value parameter only restates the default
		/// direction, so the value goes one way and only the int result returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020003)]
		int SetInteger([In] int param_id, [In] int _value);

		/// <summary>
		/// The component's BSTR is turned into a managed string by the interop marshaler, so the
		/// caller only ever handles the managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020004)]
		int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

		/// <summary>
		/// The managed string is marshaled to a BSTR for the call, and a null reference crosses as
		/// a null BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020005)]
		int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);

		/// <summary>
		/// Takes no id, unlike ClearInteger, ClearDouble and ClearString, which each name a single
		/// param_id within one value type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020006)]
		void Clear();

		/// <summary>
		/// The per-type clears are ordered Integer, Double, String, which differs from the getter
		/// and setter order of Double, Integer, String. Their DispIds, 0x60020007 to 0x60020009,
		/// follow declaration order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020007)]
		void ClearInteger([In] int param_id);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020008)]
		void ClearDouble([In] int param_id);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020009)]
		void ClearString([In] int param_id);

		/// <summary>
		/// Checks a candidate value that the caller passes in, not a stored one, and answers
		/// through the int result. C# code must compare that int itself, since it cannot serve as a
		/// condition.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6002000A)]
		int IsValidDouble([In] int param_id, [In] double _value);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6002000B)]
		int IsValidInteger([In] int param_id, [In] int _value);

		/// <summary>
		/// String form of the validity check; the candidate text goes across as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6002000C)]
		int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
	}

	// Declared from the members that RBestCalcParamsDataListClass implements.
	public interface IRBestCalcParamsDataList
	{
		/// <summary>
		/// DispIds in this interface start at 0x60020003 and run to 0x60020006 in declaration
		/// order. Get returns the object as an interface pointer, which the marshaler wraps in a
		/// managed RBestCalcParamsData reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020003)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RBestCalcParamsData Get([In, MarshalAs(UnmanagedType.BStr)] string lab_name);

		/// <summary>
		/// The entry is named by lab_name, the same BSTR form that Get and Store take, and the int
		/// result is the only outcome reported.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020004)]
		int Delete([In, MarshalAs(UnmanagedType.BStr)] string lab_name);

		/// <summary>
		/// Takes the name together with an RBestCalcParamsData object passed as an interface
		/// pointer. Get and Create both return this same type, so an object from either one fits
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020005)]
		int Store([In, MarshalAs(UnmanagedType.BStr)] string lab_name, [In, MarshalAs(UnmanagedType.Interface)] RBestCalcParamsData _params);

		/// <summary>
		/// Takes no name. Within this interface, Store is the only member that pairs a lab_name
		/// with a params object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60020006)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RBestCalcParamsData Create();
	}

	// Declared from the members that RConcrCodeReportClass implements.
	public interface IRConcrCodeReport
	{
		/// <summary>
		/// DispIds here are not in declaration order: AddError is 0x60020002, while AddMessage and
		/// AddWarning, declared after it, are 0x60020000 and 0x60020001. Late-bound IDispatch
		/// callers reach a member by its DispId, so these values, not the order of the
		/// declarations, decide which method such a call reaches.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
		void AddError([In, MarshalAs(UnmanagedType.BStr)] string _text);

		/// <summary>
		/// Each of the three methods takes one BSTR and returns nothing, so no result tells the
		/// caller whether the text was recorded.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
		void AddMessage([In, MarshalAs(UnmanagedType.BStr)] string _message);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
		void AddWarning([In, MarshalAs(UnmanagedType.BStr)] string _warning);
	}

	// Declared from the members that RConcrColumnLoadsClass implements.
	public interface IRConcrColumnLoads : IEnumerable
	{
		/// <summary>
		/// Add takes no arguments and returns an RConcrColumnLoad marshaled as an interface
		/// pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RConcrColumnLoad Add();

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM that COM automation uses for a collection's
		/// enumerator. The custom marshaler converts the component's IEnumVARIANT into a managed
		/// IEnumerator, which is what lets foreach run over the collection. The new modifier hides
		/// IEnumerable.GetEnumerator, so this marshaled signature is the one callers of the
		/// interface see. The marshaler is named by an assembly-qualified string, so that assembly
		/// must load at run time or the call fails.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Empties the collection in one call; this interface declares no remove for a single item.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
		void RemoveAll();
	}

	// Declared from the members that RConcrSlabRequiredReinfEngineClass implements.
	public interface IRConcrSlabRequiredReinfEngine
	{
		/// <summary>
		/// Calculate and GetCalculatedPanels share no arguments, so any link between a calculation
		/// and the selection returned later lives in the component's state, not in these
		/// signatures.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
		bool Calculate();

		/// <summary>
		/// Returns the panels as a RobotSelection interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotSelection GetCalculatedPanels();
	}

	// Declared from the members that RConcr_ACI318_ReinforceDataClass implements.
	public interface IRConcr_ACI318_ReinforceData
	{
		/// <summary>
		/// Returns the direction kind as the result and the three components through out doubles.
		/// SetMainDirection takes the same four values in the order kind, x, y, z, so values read
		/// here can be passed straight back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// The bar-dimension members use DispIds in the 0x6003xxxx range, while the direction pair
		/// uses 0x6002000f and 0x60020010. Within the bar range each setter sits one below its
		/// getter, for example SetBarDim at 0x60030013 and GetBarDim at 0x60030014.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
		IRConcr_ACI318_BarDim GetBarDim([In] IRConcrReinforceBarType _type);

		/// <summary>
		/// Metric counterpart of GetBarDim, keyed by the same bar-type argument and returning
		/// IRConcr_ACI318_MetricBarDim.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
		IRConcr_ACI318_MetricBarDim GetMetricBarDim([In] IRConcrReinforceBarType _bar_type);

		/// <summary>
		/// Takes the kind first and then x, y and z. All three components are doubles, so the
		/// compiler cannot catch them being passed in the wrong order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);

		/// <summary>
		/// _val is an IRConcr_ACI318_BarDim, the type GetBarDim returns for the same bar type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
		void SetBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_BarDim _val);

		/// <summary>
		/// Pairs with GetMetricBarDim at the next DispId, 0x60030016.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
		void SetMetricBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_MetricBarDim _val);
	}

	// Declared from the members that RConcr_BAEL_ReinforceDataClass implements.
	public interface IRConcr_BAEL_ReinforceData
	{
		/// <summary>
		/// The same two members, at the same DispIds 0x6002000f and 0x60020010, as the direction
		/// pair of IRConcr_ACI318_ReinforceData. BS8110, EC2, IS2000, PN84, PN99 and SNIP below
		/// repeat them exactly. These are separate interfaces with no shared base, so an edit to
		/// one declaration is not carried to the others.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Setter at the id one above its getter, the same layout as in every code-specific
		/// reinforcement interface here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	// Declared from the members that RConcr_BS8110_ReinforceDataClass implements.
	public interface IRConcr_BS8110_ReinforceData
	{
		/// <summary>
		/// Identical pair to the BAEL interface, with the same signatures and DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes kind, x, y, z, matching the out values of GetMainDirection above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	// Declared from the members that RConcr_EC2_ReinforceDataClass implements.
	public interface IRConcr_EC2_ReinforceData
	{
		/// <summary>
		/// Identical pair to the BAEL interface, with the same signatures and DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes kind, x, y, z, matching the out values of GetMainDirection above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	// Declared from the members that RConcr_IS2000_ReinforceDataClass implements.
	public interface IRConcr_IS2000_ReinforceData
	{
		/// <summary>
		/// Identical pair to the BAEL interface, with the same signatures and DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes kind, x, y, z, matching the out values of GetMainDirection above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	// Declared from the members that RConcr_PN84_ReinforceDataClass implements.
	public interface IRConcr_PN84_ReinforceData
	{
		/// <summary>
		/// Identical pair to the BAEL interface, with the same signatures and DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes kind, x, y, z, matching the out values of GetMainDirection above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	// Declared from the members that RConcr_PN99_ReinforceDataClass implements.
	public interface IRConcr_PN99_ReinforceData
	{
		/// <summary>
		/// Identical pair to the BAEL interface, with the same signatures and DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes kind, x, y, z, matching the out values of GetMainDirection above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	// Declared from the members that RConcr_SNIP_ReinforceDataClass implements.
	public interface IRConcr_SNIP_ReinforceData
	{
		/// <summary>
		/// Identical pair to the BAEL interface, with the same signatures and DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes kind, x, y, z, matching the out values of GetMainDirection above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	// Declared from the members that RDimAdjoinAutomatClass implements.
	public interface IRDimAdjoinAutomat
	{
		/// <summary>
		/// GetTree_A and GetTree_B take the same BranchNo int and return the same RDimAdjoinBranch
		/// type, at DispIds 0x6002000e and 0x6002000f.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RDimAdjoinBranch GetTree_A([In] int BranchNo);

		/// <summary>
		/// The attributes are written in a different order than on GetTree_A. Attribute order has
		/// no effect in C#.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
		RDimAdjoinBranch GetTree_B([In] int BranchNo);

		/// <summary>
		/// Sits at 0x60020000. It takes a buckling data type and a member number and returns
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
		void Select([In] IRDimMembDefBucklingDataType Type, [In] int membNo);
	}

	// Declared from the members that RDimAdjoinParamsClass implements.
	public interface IRDimAdjoinParams
	{
		/// <summary>
		/// DispIds in this interface skip values and do not follow declaration order; for example
		/// Edit is 0x6002001e and the next member is 0x60020016. In every getter and setter pair
		/// the getter is one below its setter, for example GetLength 0x60020006 and SetLength
		/// 0x60020007.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001e)]
		void Edit([In, MarshalAs(UnmanagedType.IDispatch)] object @in);

		/// <summary>
		/// Returns both values through out parameters: ret, a double, and isRel, an int.
		/// SetAdjoinMembEqMInertiaCoord takes the same pair as inputs, so values read here can be
		/// written back unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)]
		void GetAdjoinMembEqMInertiaCoord(out double ret, out int isRel);

		/// <summary>
		/// Per-member getters take an IRDimAdjoinMembNo to choose the member and return the value
		/// directly rather than through an out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
		double GetLength([In] IRDimAdjoinMembNo no);

		/// <summary>
		/// Reads the moment of inertia for the chosen member. SetMomentOfInertia sits at the next
		/// DispId, 0x60020005.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
		double GetMomentOfInertia([In] IRDimAdjoinMembNo no);

		/// <summary>
		/// Main-member counterpart of GetAdjoinMembEqMInertiaCoord, with the same ret and isRel
		/// outputs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
		void GetMainMembEqMInertiaCoord(out double ret, out int isRel);

		/// <summary>
		/// Returns an int user number for the chosen member. SetMemberUserNo takes that number back
		/// as usr_no.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
		int GetMemberUserNo([In] IRDimAdjoinMembNo no);

		/// <summary>
		/// Returns an IRDimAdjoinMembPos, the type SetMemberPosition takes as pos.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
		IRDimAdjoinMembPos GetMemberPosition([In] IRDimAdjoinMembNo no);

		/// <summary>
		/// Returns an IRDimAdjoinMembSuppCond, the type SetMemberSuppCond takes as suppcond.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
		IRDimAdjoinMembSuppCond GetMemberSuppCond([In] IRDimAdjoinMembNo no);

		/// <summary>
		/// Takes the member choice first and the user number second.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
		void SetMemberUserNo([In] IRDimAdjoinMembNo no, [In] int usr_no);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
		void SetMomLenByMembList([In] IRDimAdjoinMembNo no, [In, MarshalAs(UnmanagedType.Interface)] RDimStream @in);

		/// <summary>
		/// Takes the value and the int isRel flag as inputs, in the same order
		/// GetAdjoinMembEqMInertiaCoord returns them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020017)]
		void SetAdjoinMembEqMInertiaCoord([In] double val, [In] int isRel);

		/// <summary>
		/// Takes the member choice and a double. The DispId is one above GetLength's.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
		void SetLength([In] IRDimAdjoinMembNo no, [In] double val);

		/// <summary>
		/// Takes the member choice and a double. The DispId is one above GetMomentOfInertia's.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
		void SetMomentOfInertia([In] IRDimAdjoinMembNo no, [In] double val);

		/// <summary>
		/// Main-member counterpart of SetAdjoinMembEqMInertiaCoord, at 0x60020011.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020011)]
		void SetMainMembEqMInertiaCoord([In] double val, [In] int isRel);

		/// <summary>
		/// Position is an IRDimAdjoinMembPos, the type its getter returns for the same member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
		void SetMemberPosition([In] IRDimAdjoinMembNo no, [In] IRDimAdjoinMembPos pos);

		/// <summary>
		/// The support condition is an IRDimAdjoinMembSuppCond, the type its getter returns for the
		/// same member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
		void SetMemberSuppCond([In] IRDimAdjoinMembNo no, [In] IRDimAdjoinMembSuppCond suppcond);
	}

	// Declared from the members that RDimMembersClass implements.
	public interface IRDimMembers
	{
		/// <summary>
		/// DispIds here are written in decimal: 1610743809 is 0x60020001, and the six members run
		/// in declaration order up to 1610743814, which is 0x60020006.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		int GetUserNo([In()] int index);

		/// <summary>
		/// Get takes a no while GetUserNo takes an index. Both are ints, so the compiler cannot
		/// catch one being passed where the other is meant.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743810)]
		RDimMember Get([In()] int no);

		/// <summary>
		/// Takes an RDimMember as an interface pointer. Get and New return this same type, so an
		/// object from either one fits here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void Save([In()][MarshalAs(UnmanagedType.Interface)] RDimMember val);

		/// <summary>
		/// Takes two numbers, like_no and then new_no, both ints. Swapped arguments still compile,
		/// so callers must keep the declared order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743812)]
		RDimMember New([In()] int like_no, [In()] int new_no);

		/// <summary>
		/// Takes a number, not an index, and reports only through the int result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		int Delete([In()] int no);

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void Generate([In()][MarshalAs(UnmanagedType.IDispatch)] object @in);
	}

	// Declared from the members that RDimProfDefClass implements.
	public interface IRDimProfDef
	{
		/// <summary>
		/// DispIds start at 1610743813, which is 0x60020005, and rise by one in declaration order
		/// to GetCmpndType at 1610743821, which is 0x6002000D.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		void Clear();

		/// <summary>
		/// Each value is addressed by two keys, the item and the value type. ReadValue takes the
		/// same pair and returns the double.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void WriteValue([In()] IRDimProfDefItemType item, [In()] IRDimProfDefValType _type, [In()] double val);

		/// <summary>
		/// Returns the double directly rather than through an out parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743815)]
		double ReadValue([In()] IRDimProfDefItemType item, [In()] IRDimProfDefValType _type);

		/// <summary>
		/// The Name, Base and Type setters each pair with a getter at the next DispId, and all are
		/// keyed by the item. The name and base strings cross as BSTRs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743816)]
		void SetCmpndName([In()] IRDimProfDefItemType item, [In()][MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// Returns the name as a BSTR, which the marshaler turns into a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1610743817)]
		string GetCmpndName([In()] IRDimProfDefItemType item);

		/// <summary>
		/// Takes a BSTR Base for the item, with GetCmpndBase at the next id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743818)]
		void SetCmpndBase([In()] IRDimProfDefItemType item, [In()][MarshalAs(UnmanagedType.BStr)] string Base);

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1610743819)]
		string GetCmpndBase([In()] IRDimProfDefItemType item);

		/// <summary>
		/// Takes an IRDimProfDefType, the type GetCmpndType returns for the same item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743820)]
		void SetCmpndType([In()] IRDimProfDefItemType item, [In()] IRDimProfDefType Type);

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743821)]
		IRDimProfDefType GetCmpndType([In()] IRDimProfDefItemType item);
	}

	// Declared from the members that RDimSimEffDefClass implements.
	public interface IRDimSimEffDef
	{
		/// <summary>
		/// DispIds run from 1610743808, which is 0x60020000, to 1610743816, which is 0x60020008, in
		/// declaration order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		void Clear();

		/// <summary>
		/// Takes six doubles in the order N, QY, QZ, MX, MY, MZ. Because all six are doubles, a
		/// reordered argument list still compiles.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void WriteForces([In()] double N, [In()] double QY, [In()] double QZ, [In()] double MX, [In()] double MY, [In()] double MZ);

		/// <summary>
		/// Returns the six values through out parameters in the same order WriteForces takes them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void ReadForces(out double N, out double QY, out double QZ, out double MX, out double MY, out double MZ);

		/// <summary>
		/// Keyed by the direction type, with three values M1, M2 and M12. ReadValuesSet1 returns
		/// them in that order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void WriteValuesSet1([In()] IRDimEffDefDirType _type, [In()] double M1, [In()] double M2, [In()] double M12);

		/// <summary>
		/// Out counterpart of WriteValuesSet1 for the same direction type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void ReadValuesSet1([In()] IRDimEffDefDirType _type, out double M1, out double M2, out double M12);

		/// <summary>
		/// Five values per direction, in the order MP_MAX, MN_MAX, M_MID, M_1P4L, M_3P4L.
		/// ReadValuesSet2 mirrors this order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		void WriteValuesSet2([In()] IRDimEffDefDirType _type, [In()] double MP_MAX, [In()] double MN_MAX, [In()] double M_MID, [In()] double M_1P4L, [In()] double M_3P4L);

		/// <summary>
		/// Returns the five values through out parameters in the same order WriteValuesSet2 takes
		/// them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void ReadValuesSet2([In()] IRDimEffDefDirType _type, out double MP_MAX, out double MN_MAX, out double M_MID, out double M_1P4L, out double M_3P4L);

		/// <summary>
		/// Addressed by both a direction type and an extra-value type, with the value last.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743815)]
		void WriteExtraValue([In()] IRDimEffDefDirType _dirType, [In()] IRDimEffDefExtValType _valType, [In()] double val);

		/// <summary>
		/// Returns the value through out ret rather than as the return value, unlike ReadValue in
		/// IRDimProfDef.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743816)]
		void ReadExtraValue([In()] IRDimEffDefDirType _dirType, [In()] IRDimEffDefExtValType _valType, out double ret);
	}

	// Declared from the members that RDimStreamClass implements.
	public interface IRDimStream
	{
		/// <summary>
		/// DispIds run from 1610743808 to 1610743816 in declaration order, the same range as
		/// IRDimSimEffDef. DispIds are scoped to each interface, so the overlap does not clash.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		void Clear();

		/// <summary>
		/// Size and SeekSet take an IRDimStreamType, while the Write and Read methods take no such
		/// argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		int Size([In()] IRDimStreamType _type);

		/// <summary>
		/// Takes the stream type and an int position. The accepted range is decided by the
		/// component.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void SeekSet([In()] IRDimStreamType _type, [In()] int pos);

		/// <summary>
		/// Long here is a 32-bit C# int, the size of a COM long.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void WriteLong([In()] int val);

		/// <summary>
		/// Takes no argument and returns a 32-bit int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		int ReadLong();

		/// <summary>
		/// Writes one double; ReadDouble is declared next at the following id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		void WriteDouble([In()] double val);

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		double ReadDouble();

		/// <summary>
		/// The managed string is marshaled to a BSTR for the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743815)]
		void WriteText([In()][MarshalAs(UnmanagedType.BStr)] string val);

		/// <summary>
		/// Returns a BSTR, which the marshaler turns into a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1610743816)]
		string ReadText();
	}

	// Declared from the members that RDimUnitsClass implements.
	public interface IRDimUnits
	{
		/// <summary>
		/// DispIds here are small plain numbers rather than the 0x6002xxxx form used elsewhere. The
		/// flag is an int named AreRobotUnits rather than a bool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Refresh([In()] int AreRobotUnits);

		/// <summary>
		/// Returns a double for the given unit type. ReadUserName and Format take the same unit
		/// type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(3)]
		double ReadToUserCoef([In()] IRDimUnitType Type);

		/// <summary>
		/// Returns the name for the unit type as a BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(4)]
		string ReadUserName([In()] IRDimUnitType Type);

		/// <summary>
		/// Takes the unit type and a value and returns text as a BSTR, which the marshaler turns
		/// into a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(5)]
		string Format([In()] IRDimUnitType Type, [In()] double val);
	}

	// Declared from the members that RJointBeamColumnClass implements.
	public interface IRJointBeamColumn
	{
		/// <summary>
		/// SetToRobot and GetFromRobot have the same signature: each takes an RJointConnectionInfo
		/// interface pointer and returns void.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void SetToRobot([In()][MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

		/// <summary>
		/// Has no return value or out parameter, so the passed-in info object is the only thing in
		/// the signature that could carry data back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void GetFromRobot([In()][MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
	}

	// Declared from the members that RobotBarDeflectionServerClass implements.
	public interface IRobotBarDeflectionServer
	{
		/// <summary>
		/// Each query takes bar number, case number and then position. DispIds run from 0x60020000
		/// to 0x60020007 in declaration order.
		/// </summary>
		[DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData Value([In] int bar_num, [In] int case_num, [In] double pos);

		/// <summary>
		/// Drops the position and keeps bar and case.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020001)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData MaxValue([In] int bar_num, [In] int case_num);

		/// <summary>
		/// Inserts a mode number between case_num and pos.
		/// </summary>
		[DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData DynValue([In] int bar_num, [In] int case_num, [In] int mode_num, [In] double pos);

		/// <summary>
		/// Unlike DynValue, the combination type comes after pos, not before it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020003)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData DynCombValue([In] int bar_num, [In] int case_num, [In] double pos, [In] IRobotModeCombinationType cmb);

		/// <summary>
		/// Bar, case and mode, with no position.
		/// </summary>
		[DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData DynMaxValue([In] int bar_num, [In] int case_num, [In] int mode_num);

		/// <summary>
		/// Bar, case and combination type, with no position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020005)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData DynCombMaxValue([In] int bar_num, [In] int case_num, [In] IRobotModeCombinationType cmb);

		/// <summary>
		/// Adds a case_cmpnt int between case_num and pos. It has no default here, unlike
		/// _case_cmpnt = 1 on the displacement server's Value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020006)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData ValueEx([In] int bar_num, [In] int case_num, [In] int case_cmpnt, [In] double pos);

		/// <summary>
		/// Bar, case and case_cmpnt, with no position.
		/// </summary>
		[DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotBarDeflectionData MaxValueEx([In] int bar_num, [In] int case_num, [In] int case_cmpnt);
	}

	// Declared from the members that RobotBarDisplacementServerClass implements.
	public interface IRobotBarDisplacementServer
	{
		/// <summary>
		/// The argument order differs from the deflection and force servers: here _pos comes before
		/// _case_num. _case_cmpnt defaults to 1, so a three-argument call passes 1. The return type
		/// is the interface IRobotDisplacementData.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IRobotDisplacementData Value([System.Runtime.InteropServices.InAttribute()] int _bar_num, [System.Runtime.InteropServices.InAttribute()] double _pos, [System.Runtime.InteropServices.InAttribute()] int _case_num, [System.Runtime.InteropServices.InAttribute()] int _case_cmpnt = 1);

		/// <summary>
		/// Position, then case, then mode number as the last argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IRobotDisplacementData DynValue([System.Runtime.InteropServices.InAttribute()] int _bar_num, [System.Runtime.InteropServices.InAttribute()] double _pos, [System.Runtime.InteropServices.InAttribute()] int _case_num, [System.Runtime.InteropServices.InAttribute()] int _mode);

		/// <summary>
		/// Takes the combination as the last argument, using the IRobotModeCombinationType that the
		/// deflection and force servers also use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IRobotDisplacementData DynCombValue([System.Runtime.InteropServices.InAttribute()] int _bar_num, [System.Runtime.InteropServices.InAttribute()] double _pos, [System.Runtime.InteropServices.InAttribute()] int _case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType _mode_cmb);
	}

	// Declared from the members that RobotBarElasticGroundDataClass implements.
	public interface IRobotBarElasticGroundData
	{
		/// <summary>
		/// Both members are keyed by IRobotUpliftDirection. GetOneDir returns the IRobotUpliftSense
		/// that SetOneDir takes as _uplift_type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
		void SetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotUpliftDirection _uplift_dir, [System.Runtime.InteropServices.InAttribute()] IRobotUpliftSense _uplift_type);

		/// <summary>
		/// Returns the sense for the given direction directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
		IRobotUpliftSense GetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotUpliftDirection _uplift_dir);
	}

	// Declared from the members that RobotBarElementDataClass implements.
	public interface IRobotBarElementData
	{
		/// <summary>
		/// Returns an int directly and the start coordinates through three out doubles. GetEndNode
		/// has the same shape at the next DispId.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
		int GetStartNode(out double _x, out double _y, out double _z);

		/// <summary>
		/// Same outputs as GetStartNode, for the other end.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
		int GetEndNode(out double _x, out double _y, out double _z);
	}

	// Declared from the members that RobotBarElementDataSetClass implements.
	public interface IRobotBarElementDataSet
	{
		/// <summary>
		/// GetElem and GetElemForBar return an int and take a RobotBarElementData argument named
		/// _ret_data. Besides that int, this object is the only thing in either signature through
		/// which data could come back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
		int GetElem([System.Runtime.InteropServices.InAttribute()] int _elem_idx, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotBarElementData _ret_data);

		/// <summary>
		/// Takes a bar index and returns a bar number, both ints. GetElemCountForBar and
		/// GetElemForBar also take the index, not the number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
		int GetBarNumber([System.Runtime.InteropServices.InAttribute()] int _bar_idx);

		/// <summary>
		/// Takes the bar index and returns an int count.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
		int GetElemCountForBar([System.Runtime.InteropServices.InAttribute()] int _bar_idx);

		/// <summary>
		/// Bar index first, element index second. Both are ints, so swapped arguments compile.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
		int GetElemForBar([System.Runtime.InteropServices.InAttribute()] int _bar_idx, [System.Runtime.InteropServices.InAttribute()] int _elem_idx, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotBarElementData _ret_data);
	}

	// Declared from the members that RobotBarEndClass implements.
	public interface IRobotBarEnd
	{
		/// <summary>
		/// SetLabel takes a label type and a BSTR name, and the other label members are keyed by
		/// the same type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
		void SetLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);

		/// <summary>
		/// Returns an int, not a bool, so C# callers compare it explicitly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
		int HasLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);

		/// <summary>
		/// Returns an IRobotLabel, while GetLabelName returns only the name string for the same
		/// label type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IRobotLabel GetLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);

		/// <summary>
		/// Takes only the label type, with no name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
		void RemoveLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);

		/// <summary>
		/// Returns the name as a BSTR, which the marshaler turns into a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLabelName([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);

		/// <summary>
		/// Takes no label type and returns IRobotCollection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IRobotCollection GetLabels();

		/// <summary>
		/// Takes no arguments and returns a RobotBarEndOffsetData interface pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarEndOffsetData GetOffsetValue();
	}

	// Declared from the members that RobotBarEndBracketDataClass implements.
	public interface IRobotBarEndBracketData
	{
		/// <summary>
		/// Relative is an int, the same type IsValueRelative returns for the same parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
		void SetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarEndBracketDataValue _param, [System.Runtime.InteropServices.InAttribute()] double _value, [System.Runtime.InteropServices.InAttribute()] int Relative);

		/// <summary>
		/// Returns only the double. The relative flag is read separately through IsValueRelative.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
		double GetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarEndBracketDataValue _param);

		/// <summary>
		/// Returns an int for the given parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
		int IsValueRelative([System.Runtime.InteropServices.InAttribute()] IRobotBarEndBracketDataValue _param);
	}

	// Declared from the members that RobotBarForceServerClass implements.
	public interface IRobotBarForceServer
	{
		/// <summary>
		/// Eight queries at 0x60020000 to 0x60020007. Each plain form takes Point as a double
		/// position, and each ByNPoints form replaces it with two ints, no_points then Point, so
		/// the same parameter name is a double in some methods and an int in others.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData Value([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] double Point);

		/// <summary>
		/// Here Point is an int. Passing a double position would need an explicit cast, so the
		/// compiler flags that mix-up.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData ValueByNPoints([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int Point);

		/// <summary>
		/// Inserts case_cmpnt between case_num and Point, with no default.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData ValueEx([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt, [System.Runtime.InteropServices.InAttribute()] double Point);

		/// <summary>
		/// Both an int case_cmpnt and the two int point arguments, giving five ints in a row that
		/// the compiler cannot tell apart.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData ValueByNPointsEx([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int Point);

		/// <summary>
		/// _mode goes between case_num and the double position.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData DynValue([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int _mode, [System.Runtime.InteropServices.InAttribute()] double _point);

		/// <summary>
		/// Mode, point count and point index, all ints, follow bar and case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData DynValueByNPoints([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int _mode, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int _point);

		/// <summary>
		/// The combination type comes before the point here, while in the deflection server's
		/// DynCombValue it comes after pos.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData DynCombValue([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb, [System.Runtime.InteropServices.InAttribute()] double _point);

		/// <summary>
		/// Combination type, then no_points, then _point.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarForceData DynCombValueByNPoints([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int _point);
	}

	// Declared from the members that RobotBarGeoImperfectionsDataClass implements.
	public interface IRobotBarGeoImperfectionsData
	{
		/// <summary>
		/// The defaults make SetAutomatic(axis) the same call as SetAutomatic(axis, true, 1D).
		/// Every member in this interface is keyed by the axis.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
		void SetAutomatic([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis, [System.Runtime.InteropServices.InAttribute()] bool _automatic = true, [System.Runtime.InteropServices.InAttribute()] double _coeff = 1D);

		/// <summary>
		/// Returns a bool for the axis.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
		bool IsAutomatic([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);

		/// <summary>
		/// Returns a double for the axis. SetAutomatic is the member here that takes a _coeff
		/// double.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
		double GetBucklingCoeff([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);

		/// <summary>
		/// Takes a double per axis. GetUser at the next id returns a double for the same axis.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
		void SetUser([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis, [System.Runtime.InteropServices.InAttribute()] double _val);

		/// <summary>
		/// Returns the double directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
		double GetUser([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);

		/// <summary>
		/// _minus defaults to true, so SetMinus(axis) passes true and false must be written out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
		void SetMinus([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis, [System.Runtime.InteropServices.InAttribute()] bool _minus = true);

		/// <summary>
		/// Returns a bool for the axis.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
		bool IsMinus([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);
	}

	// Declared from the members that RobotBarResultServerClass implements.
	public interface IRobotBarResultServer
	{
		/// <summary>
		/// The only member declared, at DispId 0x60020005. It returns RobotBarDeflectionData, the
		/// type the deflection server's queries return, for a bar number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotBarDeflectionData GeoImperfections([System.Runtime.InteropServices.InAttribute()] int _bar);
	}

	// Declared from the members that RobotBarSectionComplexDataClass implements.
	public interface IRobotBarSectionComplexData
	{
		/// <summary>
		/// Maps an int index to a component shape. Get, Set and GetValue take that shape rather
		/// than the index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
		IRobotBarSectionComponentShape GetShape([System.Runtime.InteropServices.InAttribute()] int _idx);

		/// <summary>
		/// Returns a bool and hands back both names through out BSTRs, database name first and
		/// section name second.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
		bool Get([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionComponentShape _shape, [System.Runtime.InteropServices.OutAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string _database_name, [System.Runtime.InteropServices.OutAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string _section_name);

		/// <summary>
		/// Takes the same two strings in the same order that Get returns them, and reports with a
		/// bool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
		bool Set([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionComponentShape _shape, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _database_name, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _section_name);

		/// <summary>
		/// Keyed by the shape and a value id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
		double GetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionComponentShape _shape, [System.Runtime.InteropServices.InAttribute()] IRobotBarSectionDataValue _val_id);
	}

	// Declared from the members that RobotBarSectionConcreteDataClass implements.
	public interface IRobotBarSectionConcreteData
	{
		/// <summary>
		/// Takes the parameter id and a double. GetValue is at the next id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
		void SetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionConcreteDataValue _param, [System.Runtime.InteropServices.InAttribute()] double _val);

		/// <summary>
		/// Returns the double for the parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
		double GetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionConcreteDataValue _param);

		/// <summary>
		/// Takes only _h2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
		void SetTapered([System.Runtime.InteropServices.InAttribute()] double _h2);

		/// <summary>
		/// Returns a bool together with _h2 through an out parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
		bool GetTapered(out double _h2);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
		void CalcGeometry();

		/// <summary>
		/// The _set flag comes first, then three coefficients for Ix, Iy and Iz.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x60020009)]
		void SetReduction([System.Runtime.InteropServices.InAttribute()] bool _set, [System.Runtime.InteropServices.InAttribute()] double _Ix_cf, [System.Runtime.InteropServices.InAttribute()] double _Iy_cf, [System.Runtime.InteropServices.InAttribute()] double _Iz_cf);

		/// <summary>
		/// Returns the flag as its bool result and the three coefficients as out values, in the
		/// same order SetReduction takes them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(0x6002000A)]
		bool GetReduction(out double _Ix_cf, out double _Iy_cf, out double _Iz_cf);
	}

	// Declared from the members that RobotCalculationResumeClass implements.
	public interface IRobotCalculationResume
	{
		/// <summary>
		/// DispIds are 0x60120003 and 0x60120004, with DispId written before MethodImpl here;
		/// attribute order has no effect. Both members take a load case int and return a double.
		/// </summary>
		[DispId(0x60120003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetEnergyPrecision([In] int _load_case);

		/// <summary>
		/// Same int argument as GetEnergyPrecision.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120004)]
		double GetEnergy([In] int _load_case);
	}

	// Declared from the members that RobotCaseCollectionClass implements.
	public interface IRobotCaseCollection
	{
		/// <summary>
		/// DispId 2. The result is marshaled as IDispatch into object, so callers cast it to the
		/// type they expect, and a wrong cast fails at run time.
		/// </summary>
		[DispId(0x00000002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Get([In] int idx);
	}

	// Declared from the members that RobotCaseCombinationClass implements.
	public interface IRobotCaseCombination
	{
		/// <summary>
		/// The params go both ways as IDispatch objects. IRobotSimpleCase declares the same pair at
		/// 1610809350 and 1610809351.
		/// </summary>
		[DispId(0x6013000A)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetAnalysisParams();

		/// <summary>
		/// Reports with a bool. The argument is typed object, so the compiler does not check what
		/// is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6013000B)]
		bool SetAnalysisParams([In, MarshalAs(UnmanagedType.IDispatch)] object _params);

		/// <summary>
		/// Takes an int _rgl_action. The same signature appears on IRobotMobileCase and
		/// IRobotSimpleCase at other DispIds.
		/// </summary>
		[DispId(0x6013000F)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetNatureExt([In] int _rgl_action);
	}

	// Declared from the members that RobotCaseFactorMngrClass implements.
	public interface IRobotCaseFactorMngr
	{
		/// <summary>
		/// New takes a case number and a factor, while Get and Delete take an index. All are ints,
		/// so the compiler will not catch one passed for another.
		/// </summary>
		[DispId(0x60120001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int New([In] int case_number, [In] double _factor);

		/// <summary>
		/// Returns a RobotCaseFactor interface pointer for the index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x60120002)]
		RobotCaseFactor Get([In] int index);

		/// <summary>
		/// Takes the index and returns nothing.
		/// </summary>
		[DispId(0x60120003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete([In] int index);
	}

	// Declared from the members that RobotCaseServerClass implements.
	public interface IRobotCaseServer
	{
		/// <summary>
		/// DispIds start at 0x60120000. CreateSimple and CreateCombination both start with a number
		/// and a BSTR name. CreateCombination inserts the combination type before the nature and
		/// analysis type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x60120000)]
		RobotSimpleCase CreateSimple([In] int num, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] IRobotCaseNature Nature, [In] IRobotCaseAnalizeType analize);

		/// <summary>
		/// Takes five arguments: number, name, combination type, nature and analysis type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120001)]
		RobotCaseCombination CreateCombination([In] int num, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] IRobotCombinationType ctype, [In] IRobotCaseNature Nature, [In] IRobotCaseAnalizeType analize);

		/// <summary>
		/// Returns an int for a case number. C# callers compare it explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120002)]
		int Exist([In] int case_num);

		/// <summary>
		/// Returns the IRobotCase interface rather than a class type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120003)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotCase Get([In] int num);

		/// <summary>
		/// Takes a RobotSelection of cases, the same argument DeleteMany takes.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x60120004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		RobotCaseCollection GetMany([In, MarshalAs(UnmanagedType.Interface)] RobotSelection case_sel);

		/// <summary>
		/// Takes no arguments and returns a RobotCaseCollection.
		/// </summary>
		[DispId(0x60120005)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		RobotCaseCollection GetAll();

		/// <summary>
		/// Takes a single case number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120006)]
		void Delete([In] int num);

		/// <summary>
		/// Takes a RobotSelection, like GetMany.
		/// </summary>
		[DispId(0x60120007)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteMany([In, MarshalAs(UnmanagedType.Interface)] RobotSelection case_sel);

		/// <summary>
		/// Takes a unique id and returns an int. GetUniqueId takes a case number and returns an int
		/// unique id.
		/// </summary>
		[DispId(0x60120009)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int FindWithId([In] int unique_id);

		/// <summary>
		/// Takes number, name and nature but, unlike CreateSimple, no analysis type.
		/// </summary>
		[DispId(0x6012000D)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotMobileCase CreateMobile([In] int _number, [In, MarshalAs(UnmanagedType.BStr)] string _name, [In] IRobotCaseNature _nature);

		/// <summary>
		/// Returns a bool, while Exist returns an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120010)]
		bool IsAuxiliary([In] int _case_num);

		/// <summary>
		/// Takes the case number and a bool.
		/// </summary>
		[DispId(0x60120011)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetAuxiliary([In] int _case_num, [In] bool _is_aux);

		/// <summary>
		/// Takes a case number and returns an int.
		/// </summary>
		[DispId(0x60120012)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetUniqueId([In] int _case_num);

		/// <summary>
		/// Returns a VARIANT as object, so the caller has to inspect or cast the result.
		/// _case_cmpnt defaults to 1, so a two-argument call passes 1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(0x60120013)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetRelatedValue([In] IRobotCaseRelatedValueType _val_type, [In] int _case, [In] int _case_cmpnt = 1);

		/// <summary>
		/// Returns an int count for a case.
		/// </summary>
		[DispId(0x60120014)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetCmpntCount([In] int _case);

		/// <summary>
		/// Neither this method nor EndMultiOperation takes an argument, so nothing in the
		/// signatures links an EndMultiOperation call to a BeginMultiOperation call.
		/// </summary>
		[DispId(0x60120016)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BeginMultiOperation();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120017)]
		void EndMultiOperation();
	}

	// Declared from the members that RobotCmdListClass implements.
	public interface IRobotCmdList
	{
		/// <summary>
		/// Takes an int id and a BSTR name and returns an int. Get takes an int idx.
		/// </summary>
		[DispId(0x60120001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int New([In] int cmd_id, [In, MarshalAs(UnmanagedType.BStr)] string cmd_name);

		/// <summary>
		/// Returns a RobotCmdInfo interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x60120002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		RobotCmdInfo Get([In] int idx);
	}

	// Declared from the members that RobotCodeCmbActionServerClass implements.
	public interface IRobotCodeCmbActionServer
	{
		/// <summary>
		/// Coefficients are addressed by an int idx and a coefficient type. New returns an int, and
		/// every other member takes an int idx.
		/// </summary>
		[DispId(0x60120001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetCoeff([In] int idx, [In] IRobotCodeCmbActionCoeffType coeff_type, [In] double coeff_val);

		/// <summary>
		/// Returns the double for the index and coefficient type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120002)]
		double GetCoeff([In] int idx, [In] IRobotCodeCmbActionCoeffType coeff_type);

		/// <summary>
		/// Takes a nature and a BSTR name and returns an int.
		/// </summary>
		[DispId(0x60120003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int New([In] IRobotCaseNature case_nature, [In, MarshalAs(UnmanagedType.BStr)] string _name);

		/// <summary>
		/// Takes the int idx and returns nothing.
		/// </summary>
		[DispId(0x60120004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] int idx);

		/// <summary>
		/// Returns the nature directly for the index.
		/// </summary>
		[DispId(0x60120005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IRobotCaseNature GetNature([In] int idx);

		/// <summary>
		/// Takes the index and the new nature.
		/// </summary>
		[DispId(0x60120006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetNature([In] int idx, [In] IRobotCaseNature case_nat);

		/// <summary>
		/// Returns the name as a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0x60120007)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetName([In] int idx);

		/// <summary>
		/// Takes the index and a BSTR name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120008)]
		void SetName([In] int idx, [In, MarshalAs(UnmanagedType.BStr)] string _name);
	}

	// Declared from the members that RobotCodeCmbCombsClass implements.
	public interface IRobotCodeCmbCombs
	{
		/// <summary>
		/// The four coefficients are shorts, 16 bits wide, so each must lie in -32768 to 32767, and
		/// int values need an explicit cast such as (short)1.
		/// </summary>
		[DispId(0x60120001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int New([In] IRobotLimitState lim_state, [In] IRobotCodeCmbCombType cmb_type, [In, MarshalAs(UnmanagedType.BStr)] string _name, [In] short dead_coeff, [In] short live_coeff, [In] short acc_coeff, [In] short seis_coeff);

		/// <summary>
		/// All outputs are out parameters in the same order as New's inputs, with the name third as
		/// a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120002)]
		void Get([In] int idx, [Out] out IRobotLimitState limit_state, [Out] out IRobotCodeCmbCombType cmb_type, [MarshalAs(UnmanagedType.BStr)] out string _name, [Out] out short dead_coef, [Out] out short live_coef, [Out] out short acc_coef, [Out] out short seis_coef);

		/// <summary>
		/// Takes the index followed by the same values, in the same order, that Get returns.
		/// </summary>
		[DispId(0x60120003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Set([In] int idx, [In] IRobotLimitState limit_state, [In] IRobotCodeCmbCombType cmb_type, [In, MarshalAs(UnmanagedType.BStr)] string _name, [In] short dead_coef, [In] short live_coef, [In] short acc_coef, [In] short seis_coef);

		/// <summary>
		/// Takes the int idx and returns nothing.
		/// </summary>
		[DispId(0x60120004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] int idx);
	}

	// Declared from the members that RobotCodeCmbComponentClass implements.
	public interface IRobotCodeCmbComponent
	{
		/// <summary>
		/// Returns a RobotCodeCmbFactor interface pointer for the index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120001)]
		RobotCodeCmbFactor Get([In] int idx);
	}

	// Declared from the members that RobotCodeCmbComponentMngrClass implements.
	public interface IRobotCodeCmbComponentMngr
	{
		/// <summary>
		/// Returns a RobotCodeCmbComponent for cmb_idx.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120001)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotCodeCmbComponent Get([In] int cmb_idx);
	}

	// Declared from the members that RobotCodeCmbGenerationParamsClass implements.
	public interface IRobotCodeCmbGenerationParams
	{
		/// <summary>
		/// Three Select and Is pairs, each setter taking a bool _select and each query returning a
		/// bool. They sit at DispIds 0x60120012/0x60120013, 0x60120014/0x60120015 and
		/// 0x60120018/0x60120019.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120012)]
		void SelectDecidingValue([In] IRobotCodeCmbDecidingValueType dvalue, [In] bool _select);

		/// <summary>
		/// Returns a bool for the deciding value.
		/// </summary>
		[DispId(0x60120013)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsDecidingValueSelected([In] IRobotCodeCmbDecidingValueType dvalue);

		/// <summary>
		/// Takes an int index and a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120014)]
		void SelectCombination([In] int cmb_idx, [In] bool _select);

		/// <summary>
		/// Returns a bool for the index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120015)]
		bool IsCombinationSelected([In] int cmd_idx);

		/// <summary>
		/// Takes a combination type and a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120018)]
		void SelectCombinationType([In] IRobotCombinationType _cmb_type, [In] bool _select);

		/// <summary>
		/// Returns a bool for the combination type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120019)]
		bool IsCombinationTypeSelected([In] IRobotCombinationType _cmb_type);
	}

	// Declared from the members that RobotCodeCmbGroupClass implements.
	public interface IRobotCodeCmbGroup
	{
		/// <summary>
		/// Adds one case by number and reports with a bool.
		/// </summary>
		[DispId(0x60120004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Add([In] int case_num);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispId(0x60120005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddAll();

		/// <summary>
		/// Returns a bool and takes no arguments.
		/// </summary>
		[DispId(0x60120006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsFull();
	}

	// Declared from the members that RobotCodeCmbGroupRelationClass implements.
	public interface IRobotCodeCmbGroupRelation
	{
		/// <summary>
		/// Rows are addressed by row_idx and groups within a row by grp_idx. SetGroup and AddGroup
		/// also take a group number, so SetGroup has three int arguments with different meanings
		/// side by side.
		/// </summary>
		[DispId(0x60120002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetGroupCount([In] int row_idx);

		/// <summary>
		/// Row index, then group index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120003)]
		int GetGroup([In] int row_idx, [In] int grp_idx);

		/// <summary>
		/// Row index, group index, then group number, all ints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120004)]
		void SetGroup([In] int row_idx, [In] int grp_idx, [In] int grp_number);

		/// <summary>
		/// Row index, then group number.
		/// </summary>
		[DispId(0x60120005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddGroup([In] int row_idx, [In] int grp_number);

		/// <summary>
		/// Each row is set with one IRobotCodeCmbOperator. GetOperator returns it for the same row.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120006)]
		void SetOperator([In] int row_idx, [In] IRobotCodeCmbOperator oper_id);

		/// <summary>
		/// Returns the operator directly for the row.
		/// </summary>
		[DispId(0x60120007)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IRobotCodeCmbOperator GetOperator([In] int row_idx);

		/// <summary>
		/// Takes the operator and returns an int.
		/// </summary>
		[DispId(0x60120008)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int NewRow([In] IRobotCodeCmbOperator oper_id);

		/// <summary>
		/// Takes the row index and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120009)]
		void RemoveRow([In] int row_idx);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6012000a)]
		void Clear();
	}

	// Declared from the members that RobotCodeCmbGroupRelationServerClass implements.
	public interface IRobotCodeCmbGroupRelationServer
	{
		/// <summary>
		/// Get is keyed by a nature, while Set takes only the relation object and no nature
		/// argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120000)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotCodeCmbGroupRelation Get([In] IRobotCaseNature rel_nature);

		/// <summary>
		/// Takes a RobotCodeCmbGroupRelation interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60120001)]
		void Set([In, MarshalAs(UnmanagedType.Interface)] RobotCodeCmbGroupRelation rel_def);
	}

	// Declared from the members that RobotCodeCmbGroupServerClass implements.
	public interface IRobotCodeCmbGroupServer
	{
		/// <summary>
		/// DispIds are written three in decimal and one in hex, but they run consecutively:
		/// 1610743808 to 1610743810 are 0x60020000 to 0x60020002, and GetCount follows at
		/// 0x60020003. case_list is a BSTR, and the result is an int.
		/// </summary>
		[DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int New([In] IRobotCaseNature grp_nature, [In] IRobotCodeCmbOperator oper, [MarshalAs(UnmanagedType.BStr), In] string case_list);

		/// <summary>
		/// Keyed by nature and group number.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotCodeCmbGroup Get([In] IRobotCaseNature grp_nature, [In] int grp_number);

		/// <summary>
		/// Takes a case number and returns an int.
		/// </summary>
		[DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int FindByCase([In] int case_num);

		/// <summary>
		/// Returns an int count for a nature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020003)]
		int GetCount([In] IRobotCaseNature grp_nature);
	}

	// Declared from the members that RobotCodeCombinationClass implements.
	public interface IRobotCodeCombination
	{
		/// <summary>
		/// 1610809349 is 0x60030005. The method takes a flag and returns an int.
		/// </summary>
		[DispId(1610809349), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int FindByFlag([In] IRobotCodeCmbFlag cmb_flag);
	}

	// Declared from the members that RobotCodeCombinationEngineClass implements.
	public interface IRobotCodeCombinationEngine
	{
		/// <summary>
		/// 1610743809 is 0x60020001. The method takes no arguments and returns nothing.
		/// </summary>
		[DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Generate();
	}

	// Declared from the members that RobotCodeRegistrarClass implements.
	public interface IRobotCodeRegistrar
	{
		/// <summary>
		/// Register's 1610743818 is 0x6002000A and Unregister's 0x6002000b is 1610743819, so the
		/// pair sits at consecutive ids despite the mixed notation.
		/// </summary>
		[DispId(1610743818), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Register();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002000b)]
		void Unregister();
	}

	// Declared from the members that RobotFRFResultServerClass implements.
	public interface IRobotFRFResultServer
	{
		/// <summary>
		/// Takes node, case and step ints and returns a RobotFRFResults interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotFRFResults Value([In] int _node, [In] int _case, [In] int _step);
	}

	// Declared from the members that RobotFeExtremeParamsClass implements.
	public interface IRobotFeExtremeParams
	{
		/// <summary>
		/// SetDirX takes a definition type and three doubles. GetDirX returns the type and hands
		/// back the three values through out parameters, so its results can be passed straight into
		/// SetDirX. The same pair sits at the same ids on IRobotFeResultParams and at
		/// 1610743843/1610743844 on IRobotUniversalResultAccess.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743826)]
		void SetDirX([In] IRobotObjLocalXDirDefinitionType _def_type, [In] double _x, [In] double _y, [In] double _z);

		/// <summary>
		/// Returns the definition type directly and the x, y, z components through out parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743827)]
		IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743828)]
		void Reset();
	}

	// Declared from the members that RobotFeExtremeValueClass implements.
	public interface IRobotFeExtremeValue
	{
		/// <summary>
		/// The only member, at DispId 1610743821, with the same shape as GetDirX on
		/// IRobotFeExtremeParams.
		/// </summary>
		[DispId(1610743821), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);
	}

	// Declared from the members that RobotFeMultiExtremeValueClass implements.
	public interface IRobotFeMultiExtremeValue
	{
		/// <summary>
		/// There are two ways to reach a RobotFeExtremeValue: by result type here, or by int index
		/// through Get.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743809)]
		RobotFeExtremeValue GetByResType([In] IRobotFeResultType _result_type);

		/// <summary>
		/// Takes an int _idx.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743810)]
		RobotFeExtremeValue Get([In] int _idx);
	}

	// Declared from the members that RobotFeMultiResultTypeClass implements.
	public interface IRobotFeMultiResultType
	{
		/// <summary>
		/// Add and Remove take a result type and return nothing.
		/// </summary>
		[DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Add([In] IRobotFeResultType _result_type);

		/// <summary>
		/// Takes the same result type that Add takes.
		/// </summary>
		[DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Remove([In] IRobotFeResultType _result_type);

		/// <summary>
		/// Maps an int index back to a result type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743811)]
		IRobotFeResultType Get([In] int _idx);
	}

	// Declared from the members that RobotFeResultParamsClass implements.
	public interface IRobotFeResultParams
	{
		/// <summary>
		/// The same signatures and DispIds as the SetDirX and GetDirX pair on
		/// IRobotFeExtremeParams.
		/// </summary>
		[DispId(1610743826), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetDirX([In] IRobotObjLocalXDirDefinitionType _def_type, [In] double _x, [In] double _y, [In] double _z);

		/// <summary>
		/// Returns the type directly and the x, y, z components through out parameters.
		/// </summary>
		[DispId(1610743827), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);
	}

	// Declared from the members that RobotFeResultServerClass implements.
	public interface IRobotFeResultServer
	{
		/// <summary>
		/// Detailed, Principal and Complex share one input, a RobotFeResultParams, and differ only
		/// in the result type they return. MinValue, MaxValue and their Multi forms take a
		/// RobotFeExtremeParams instead.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotFeResultDetailed Detailed([In, MarshalAs(UnmanagedType.Interface)] RobotFeResultParams _param);

		/// <summary>
		/// Same argument as Detailed; returns RobotFeResultPrincipal.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotFeResultPrincipal Principal([In, MarshalAs(UnmanagedType.Interface)] RobotFeResultParams _param);

		/// <summary>
		/// Same argument as Detailed; returns RobotFeResultComplex.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotFeResultComplex Complex([In, MarshalAs(UnmanagedType.Interface)] RobotFeResultParams _param);

		/// <summary>
		/// _node is optional through Optional and DefaultParameterValue(0), which C# treats like =
		/// 0, so Reinforcement(n) passes 0 for _node.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743811)]
		RobotFeResultReinforcement Reinforcement([In] int _elem_or_panel, [In, Optional, DefaultParameterValue(0)] int _node);

		/// <summary>
		/// Takes panel, cut position and case.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743812)]
		RobotFeResultReduced Reduced([In] int _panel, [In] IRobotFeResultReducedCutPosition _cut, [In] int _case);

		/// <summary>
		/// Takes a RobotFeExtremeParams and returns one RobotFeExtremeValue.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743814), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotFeExtremeValue MinValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params);

		/// <summary>
		/// Same argument and result type as MinValue.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743815)]
		RobotFeExtremeValue MaxValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params);

		/// <summary>
		/// The second argument lists the result types wanted. The returned RobotFeMultiExtremeValue
		/// can be read by result type or by index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743816), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotFeMultiExtremeValue MultiMinValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params, [In, MarshalAs(UnmanagedType.Interface)] RobotFeMultiResultType _result_ids);

		/// <summary>
		/// Same two arguments and result type as MultiMinValue.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743817)]
		RobotFeMultiExtremeValue MultiMaxValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params, [In, MarshalAs(UnmanagedType.Interface)] RobotFeMultiResultType _result_ids);

		/// <summary>
		/// Adds _part_idx after _panel, and an optional _case_cmpnt that defaults to 1 through
		/// DefaultParameterValue.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743818)]
		RobotFeResultReduced ReducedEx([In] int _panel, [In] int _part_idx, [In] IRobotFeResultReducedCutPosition _cut_pos, [In] int _case, [In, Optional, DefaultParameterValue(1)] int _case_cmpnt);
	}

	// Declared from the members that RobotLoadRecordClass implements.
	public interface IRobotLoadRecord2
	{
		/// <summary>
		/// Values are addressed by a short val_id, 16 bits wide, so int ids need a cast. GetValue
		/// and SetValue sit at 1610743814 and 1610743815, which are 0x60020006 and 0x60020007. The
		/// geo-limit pair uses 1610809345 and 1610809346, which are 0x60030001 and 0x60030002.
		/// </summary>
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		double GetValue([In] short val_id);

		/// <summary>
		/// Takes the short id and a double.
		/// </summary>
		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetValue([In] short val_id, [In] double val);

		/// <summary>
		/// Takes a RobotGeoLayer and reports with a bool.
		/// </summary>
		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool SetGeoLimits([In][MarshalAs(UnmanagedType.Interface)] RobotGeoLayer layer_def);

		/// <summary>
		/// Returns a RobotGeoLayer, the type SetGeoLimits takes.
		/// </summary>
		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoLayer GetGeoLimits();
	}

	// Declared from the members that RobotMobileCaseClass implements.
	public interface IRobotMobileCase
	{
		/// <summary>
		/// Takes a mobile-case flag and returns an int.
		/// </summary>
		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int FindByFlag([In] IRobotMobileCaseFlag _mc_flag);

		/// <summary>
		/// Returns the RobotMobileCaseRoute that SetRoute takes.
		/// </summary>
		[DispId(1610809354)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		RobotMobileCaseRoute GetRoute();

		/// <summary>
		/// Takes a RobotMobileCaseRoute interface pointer.
		/// </summary>
		[DispId(1610809355)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetRoute([In][MarshalAs(UnmanagedType.Interface)] RobotMobileCaseRoute _route);

		/// <summary>
		/// Same int _rgl_action signature as on the case combination and simple case interfaces.
		/// </summary>
		[DispId(1610809359)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetNatureExt([In] int _rgl_action);
	}

	// Declared from the members that RobotMobileCaseComponentMngrClass implements.
	public interface IRobotMobileCaseComponentMngr
	{
		/// <summary>
		/// Takes an int component index and returns a RobotMobileCaseComponent.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotMobileCaseComponent Get([In] int _cmpnt_idx);
	}

	// Declared from the members that RobotMobileCaseRouteClass implements.
	public interface IRobotMobileCaseRoute
	{
		/// <summary>
		/// GetFactors and SetFactors are keyed by an int segment.
		/// </summary>
		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotMobileCaseSegmentFactors GetFactors([In] int segment);

		/// <summary>
		/// Takes the segment and a RobotMobileCaseSegmentFactors object.
		/// </summary>
		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetFactors([In] int segment, [In][MarshalAs(UnmanagedType.Interface)] RobotMobileCaseSegmentFactors _factors);
	}

	// Declared from the members that RobotModalAnalysisBaseClass implements.
	public interface IRobotModalAnalysisBase
	{
		/// <summary>
		/// Unlike most interfaces here, these members carry only a DispId and no MethodImpl
		/// attribute. Add takes a BSTR node list and three bool flags and returns an int.
		/// </summary>
		[DispId(1610743808)]
		int Add([In][MarshalAs(UnmanagedType.BStr)] string _nodes, [In] bool _ux, [In] bool _uy, [In] bool _uz);

		/// <summary>
		/// Takes an index and reports with a bool.
		/// </summary>
		[DispId(1610743809)]
		bool Delete([In] int _idx);

		/// <summary>
		/// Hands the flags back as out int, not bool, so values given to Add as bools come back as
		/// ints that cannot be used directly as conditions in C#.
		/// </summary>
		[DispId(1610743810)]
		void Get([In] int _idx, [MarshalAs(UnmanagedType.BStr)] out string _nodes, out int _ux, out int _uy, out int _uz);

		/// <summary>
		/// Count is a method here, so C# callers write Count() with parentheses.
		/// </summary>
		[DispId(1610743811)]
		int Count();
	}

	// Declared from the members that RobotModalAnalysisLimitsClass implements.
	public interface IRobotModalAnalysisLimits
	{
		/// <summary>
		/// Takes a limit type and a double.
		/// </summary>
		[DispId(1610743811)]
		void DefineLimits([In] IRobotModalAnalysisLimitType _limit_type, [In] double _value);
	}

	// Declared from the members that RobotModalAnalysisShiftsClass implements.
	public interface IRobotModalAnalysisShifts
	{
		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispId(1610743810)]
		void SetDefault();
	}

	// Declared from the members that RobotModalWithStaticForcesAnalysisParamsClass implements.
	public interface IRobotModalWithStaticForcesAnalysisParams
	{
		/// <summary>
		/// Returns a RobotNonlinearAnalysisParams, the type SetStaticStateParams takes.
		/// </summary>
		[DispId(1610809346)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotNonlinearAnalysisParams GetStaticStateParams();

		/// <summary>
		/// Takes a RobotNonlinearAnalysisParams interface pointer.
		/// </summary>
		[DispId(1610809347)]
		void SetStaticStateParams([In][MarshalAs(UnmanagedType.Interface)] RobotNonlinearAnalysisParams _params);

		/// <summary>
		/// Takes a static case number and reports with a bool.
		/// </summary>
		[DispId(1610809348)]
		bool CreateFromStatic([In] int _static_case_num);
	}

	// Declared from the members that RobotMultiSelectionClass implements.
	public interface IRobotMultiSelection
	{
		/// <summary>
		/// Keyed by IRobotObjectType. Exist returns an int, while Get returns a RobotSelection for
		/// the same type.
		/// </summary>
		[DispId(1610743808)]
		int Exist([In] IRobotObjectType obj_type);

		/// <summary>
		/// Takes the object type and a RobotSelection.
		/// </summary>
		[DispId(1610743809)]
		void Set([In] IRobotObjectType obj_type, [In][MarshalAs(UnmanagedType.Interface)] RobotSelection sel);

		/// <summary>
		/// Returns the RobotSelection for the object type.
		/// </summary>
		[DispId(1610743810)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotSelection Get([In] IRobotObjectType obj_type);
	}

	// Declared from the members that RobotNamesArrayClass implements.
	public interface IRobotNamesArray
	{
		/// <summary>
		/// Takes an int Count. Get and Set address entries by int idx.
		/// </summary>
		[DispId(1610743809)]
		void SetSize([In] int Count);

		/// <summary>
		/// Returns the entry as a BSTR.
		/// </summary>
		[DispId(1610743810)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Get([In] int idx);

		/// <summary>
		/// Takes the index and a BSTR.
		/// </summary>
		[DispId(1610743811)]
		void Set([In] int idx, [In][MarshalAs(UnmanagedType.BStr)] string text);

		/// <summary>
		/// Takes the text and a start index and returns an int. _start_idx has no default here,
		/// unlike the node servers' FindLabel, where it defaults to 1.
		/// </summary>
		[DispId(1610743812)]
		int Find([In][MarshalAs(UnmanagedType.BStr)] string _to_find, [In] int _start_idx);
	}

	// Declared from the members that RobotNodeClass implements.
	public interface IRobotNode
	{
		/// <summary>
		/// These label members match IRobotBarEnd's in signature but sit at other DispIds, from
		/// 1610743809 here, and in a different order: RemoveLabel comes before GetLabelName and
		/// GetLabel.
		/// </summary>
		[DispId(1610743809)]
		void SetLabel([In] IRobotLabelType lab_type, [In][MarshalAs(UnmanagedType.BStr)] string lab_name);

		/// <summary>
		/// Returns an int, so C# callers compare it explicitly.
		/// </summary>
		[DispId(1610743810)]
		int HasLabel([In] IRobotLabelType lab_type);

		[DispId(1610743811)]
		void RemoveLabel([In] IRobotLabelType lab_type);

		/// <summary>
		/// Returns the name as a BSTR.
		/// </summary>
		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLabelName([In] IRobotLabelType lab_type);

		[DispId(1610743813)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotLabel GetLabel([In] IRobotLabelType lab_type);

		/// <summary>
		/// Takes no label type and returns IRobotCollection.
		/// </summary>
		[DispId(1610743814)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotCollection GetLabels();

		/// <summary>
		/// The emitter members sit at 1610809352 to 1610809354, which are 0x60030008 to 0x6003000A.
		/// </summary>
		[DispId(1610809352)]
		void SetEmitter([In][MarshalAs(UnmanagedType.Interface)] RobotEmitter emit);

		/// <summary>
		/// Returns the RobotEmitter that SetEmitter takes.
		/// </summary>
		[DispId(1610809353)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotEmitter GetEmitter();

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispId(1610809354)]
		void RemoveEmitter();

		/// <summary>
		/// Takes no node number, unlike IRobotNodeServer.GetCalcSupport, which takes one.
		/// </summary>
		[DispId(1610809359)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotNodeSupportData GetCalcSupport();
	}

	// Declared from the members that RobotNodeBucklingServerClass implements.
	public interface IRobotNodeBucklingServer
	{
		/// <summary>
		/// Takes node, case and mode numbers, all ints.
		/// </summary>
		[DispId(1610743808)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotDisplacementData EigenVector([In] int node_num, [In] int case_num, [In] int mode_num);

		/// <summary>
		/// Same first two arguments as EigenVector, with a combination type in place of the mode
		/// number. The case parameter is named _case here and case_num there.
		/// </summary>
		[DispId(1610743809)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotDisplacementData EigenVectorCmb([In] int node_num, [In] int _case, [In] IRobotModeCombinationType mode_cmb);
	}

	// Declared from the members that RobotNodeCompatibilityServerClass implements.
	public interface IRobotNodeCompatibilityServer
	{
		/// <summary>
		/// _start_def_idx defaults to 1, as it does on Find and FindLabel. FindCompatible takes no
		/// start index.
		/// </summary>
		[DispId(1610743809)]
		int FindMain([In] int _main_node, [In] int _start_def_idx = 1);

		/// <summary>
		/// Takes a node, a BSTR bar list and a BSTR label name, and reports with a bool.
		/// </summary>
		[DispId(1610743810)]
		bool Set([In] int _node, [In][MarshalAs(UnmanagedType.BStr)] string _bar_list, [In][MarshalAs(UnmanagedType.BStr)] string _label_name);

		/// <summary>
		/// Get, Remove and GetLabel are keyed by a definition index, not a node number.
		/// </summary>
		[DispId(1610743811)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotNodeCompatibilityDef Get([In] int _def_idx);

		/// <summary>
		/// Takes the definition index and returns nothing.
		/// </summary>
		[DispId(1610743812)]
		void Remove([In] int _def_idx);

		/// <summary>
		/// Returns an IRobotLabel for the definition index.
		/// </summary>
		[DispId(1610743813)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotLabel GetLabel([In] int _def_idx);

		/// <summary>
		/// Takes a node number and returns an int.
		/// </summary>
		[DispId(1610743814)]
		int FindCompatible([In] int _compatible_node);

		/// <summary>
		/// Node first, then the start index with default 1.
		/// </summary>
		[DispId(1610743815)]
		int Find([In] int _node, [In] int _start_def_idx = 1);

		/// <summary>
		/// Takes the label name as a BSTR, plus a start index with default 1.
		/// </summary>
		[DispId(1610743816)]
		int FindLabel([In][MarshalAs(UnmanagedType.BStr)] string _label_name, [In] int _start_def_idx = 1);
	}

	// Declared from the members that RobotNodeDisplacementServerClass implements.
	public interface IRobotNodeDisplacementServer
	{
		/// <summary>
		/// Takes node and case ints and returns the interface IRobotDisplacementData.
		/// </summary>
		[DispId(1610743808)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotDisplacementData Value([In] int node_num, [In] int case_num);

		/// <summary>
		/// _case_cmpnt defaults to 1, so ValueEx(n, c) passes 1.
		/// </summary>
		[DispId(1610743809)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotDisplacementData ValueEx([In] int node_num, [In] int _case, [In] int case_cmpnt = 1);

		/// <summary>
		/// Node, case, then mode.
		/// </summary>
		[DispId(1610743810)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotDisplacementData DynValue([In] int node_num, [In] int case_num, [In] int _mode);

		/// <summary>
		/// Node, case, then combination type.
		/// </summary>
		[DispId(1610743811)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotDisplacementData DynCombValue([In] int node_num, [In] int case_num, [In] IRobotModeCombinationType mode_cmb);
	}

	// Declared from the members that RobotNodeRigidLinkServerClass implements.
	public interface IRobotNodeRigidLinkServer
	{
		/// <summary>
		/// Same shape as the compatibility server's Set: one int and two BSTRs, with the second
		/// BSTR being the label name.
		/// </summary>
		[DispId(1610743809)]
		bool Set([In] int _master, [In][MarshalAs(UnmanagedType.BStr)] string _slaves, [In][MarshalAs(UnmanagedType.BStr)] string _label_name);

		/// <summary>
		/// Removes by node number, while Remove takes a definition index.
		/// </summary>
		[DispId(1610743810)]
		void RemoveSlave([In] int _slave);

		/// <summary>
		/// Takes a node number and returns an int.
		/// </summary>
		[DispId(1610743811)]
		int FindMaster([In] int _master);

		/// <summary>
		/// Returns a RobotNodeRigidLinkDef for the definition index.
		/// </summary>
		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotNodeRigidLinkDef Get([In] int _def_idx);

		/// <summary>
		/// Takes the definition index.
		/// </summary>
		[DispId(1610743813)]
		void Remove([In] int _def_idx);

		/// <summary>
		/// Returns an IRobotLabel for the definition index.
		/// </summary>
		[DispId(1610743814)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotLabel GetLabel([In] int _def_idx);

		/// <summary>
		/// Takes a node number, with no start index.
		/// </summary>
		[DispId(1610743815)]
		int FindSlave([In] int _slave_node);

		/// <summary>
		/// Takes a node number, with no start index.
		/// </summary>
		[DispId(1610743816)]
		int Find([In] int _node_num);

		/// <summary>
		/// Only FindLabel on this interface takes a start index, which defaults to 1.
		/// </summary>
		[DispId(1610743817)]
		int FindLabel([In][MarshalAs(UnmanagedType.BStr)] string _label_name, [In] int _start_def_idx = 1);
	}

	// Declared from the members that RobotNodeServerClass implements.
	public interface IRobotNodeServer
	{
		/// <summary>
		/// Attributes here use fully qualified names, with the same effect as the short forms used
		/// elsewhere. Exist returns an int, so C# callers compare it explicitly.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743808)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int Exist([System.Runtime.InteropServices.InAttribute()] int obj_num);

		/// <summary>
		/// Returns the general IRobotDataObject interface, so callers cast it to the node type they
		/// need.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743809)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotDataObject Get([System.Runtime.InteropServices.InAttribute()] int obj_num);

		/// <summary>
		/// Takes a RobotSelection and returns IRobotCollection.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743810)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotCollection GetMany([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel);

		/// <summary>
		/// Takes no arguments and returns IRobotCollection.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotCollection GetAll();

		/// <summary>
		/// Takes a single node number.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743812)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Delete([System.Runtime.InteropServices.InAttribute()] int obj_num);

		/// <summary>
		/// Takes a RobotSelection.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743813)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DeleteMany([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel);

		/// <summary>
		/// Applies to a selection, taking the label type and a BSTR name.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743814)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetLabel([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel, [System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);

		/// <summary>
		/// Takes the selection and label type, with no name.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743815)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveLabel([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel, [System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);

		/// <summary>
		/// DispIds from here on are in the 1610809344 range, which is 0x60030000. Create takes a
		/// number and three coordinates and returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610809344)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Create([System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);

		/// <summary>
		/// Takes a unique id and returns an int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610809346)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FindWithId([System.Runtime.InteropServices.InAttribute()] int unique_id);

		/// <summary>
		/// Takes a node selection and a RobotEmitter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610809347)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetEmitter([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection node_sel, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotEmitter emit);

		/// <summary>
		/// Takes only the node selection.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610809348)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveEmitter([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection node_sel);

		/// <summary>
		/// Returns a bool, while Exist returns an int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610809351)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool IsCalc([System.Runtime.InteropServices.InAttribute()] int _node_num);

		/// <summary>
		/// Takes no arguments and returns IRobotCollection.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610809352)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotCollection GetUserNodes();

		/// <summary>
		/// Takes no arguments and returns IRobotCollection.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610809353)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotCollection GetCalcNodes();

		/// <summary>
		/// Takes the node selection as BSTR text, not as a RobotSelection as GetMany and DeleteMany
		/// do.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610809355)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotNumbersArray GetConnectedBars([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _node_sel);

		/// <summary>
		/// Takes a node number and returns a bool.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610809356)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool HasCalcSupport([System.Runtime.InteropServices.InAttribute()] int _node_number);

		/// <summary>
		/// Takes a node number and returns a RobotNodeSupportData.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610809357)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		RobotNodeSupportData GetCalcSupport([System.Runtime.InteropServices.InAttribute()] int _node_number);

		/// <summary>
		/// Takes a node number and returns an int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610809358)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int GetUniqueId([System.Runtime.InteropServices.InAttribute()] int _node_num);
	}

	// Declared from the members that RobotNodeSupportDataClass implements.
	public interface IRobotNodeSupportData
	{
		[System.Runtime.InteropServices.DispIdAttribute(1610743856)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int IsFixed([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction);

		/// <summary>
		/// Takes the direction and an int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743857)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetFixed([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction, [System.Runtime.InteropServices.InAttribute()] int @fixed);

		/// <summary>
		/// Returns the fixing type for the direction.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743858)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotNodeSupportOneDirectionFixingType GetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction);

		/// <summary>
		/// Takes the direction and a fixing type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743859)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction, [System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportOneDirectionFixingType how_blocked);

		/// <summary>
		/// Takes an advanced support type and two doubles, _b then _h.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743860)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetAdvanced([System.Runtime.InteropServices.InAttribute()] IRobotAdvancedSupportType _type, [System.Runtime.InteropServices.InAttribute()] double _b, [System.Runtime.InteropServices.InAttribute()] double _h);

		/// <summary>
		/// Returns the type directly and _b and _h through out parameters, in the same order
		/// SetAdvanced takes them.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743861)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotAdvancedSupportType GetAdvanced([System.Runtime.InteropServices.OutAttribute()] out double _b, [System.Runtime.InteropServices.OutAttribute()] out double _h);
	}

	// Declared from the members that RobotNonlinearAnalysisParamsClass implements.
	public interface IRobotNonlinearAnalysisParams
	{
		/// <summary>
		/// Both members take no arguments and return nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743844)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetSettingsFromPreferences();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743845)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SaveSettingsInPreferences();
	}

	// Declared from the members that RobotNonlinearHingeDataClass implements.
	public interface IRobotNonlinearHingeData
	{
		/// <summary>
		/// Keyed by a hinge component type, and returns a bool.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743810)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool IsActive([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt);

		/// <summary>
		/// The model is named by a BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetModel([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _model);

		/// <summary>
		/// Returns the model name for the component as a BSTR.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743812)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		string GetModel([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt);

		/// <summary>
		/// Takes only the component type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743813)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Remove([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt);
	}

	// Declared from the members that RobotNonlinearHingeModelClass implements.
	public interface IRobotNonlinearHingeModel
	{
		/// <summary>
		/// Points and axis params are both keyed by a semi-axis type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743825)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		RobotNonlinearHingeModelPoints GetPoints([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis);

		/// <summary>
		/// Takes the axis and a RobotNonlinearHingeModelPoints.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743826)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetPoints([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotNonlinearHingeModelPoints _points);

		/// <summary>
		/// Returns a RobotNonlinearHingeModelAxisParams for the axis.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743827)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		RobotNonlinearHingeModelAxisParams GetAxisParams([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis);

		/// <summary>
		/// Takes the axis and a RobotNonlinearHingeModelAxisParams.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743828)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetAxisParams([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotNonlinearHingeModelAxisParams _params);
	}

	// Declared from the members that RobotNonlinearHingeModelPointsClass implements.
	public interface IRobotNonlinearHingeModelPoints
	{
		/// <summary>
		/// Get and Set address points by int index, as RobotGeoPoint2D objects.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743809)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		RobotGeoPoint2D Get([System.Runtime.InteropServices.InAttribute()] int _idx);

		/// <summary>
		/// Takes the index and a RobotGeoPoint2D.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743810)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Set([System.Runtime.InteropServices.InAttribute()] int _idx, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint2D _point);
	}

	// Declared from the members that RobotNonlinearHingeModelServerClass implements.
	public interface IRobotNonlinearHingeModelServer
	{
		/// <summary>
		/// Create takes a name, Find maps a name to an int, and Get and Delete take an int _idx.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743809)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		RobotNonlinearHingeModel Get([System.Runtime.InteropServices.InAttribute()] int _idx);

		/// <summary>
		/// Takes a BSTR name and returns a RobotNonlinearHingeModel.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743810)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		RobotNonlinearHingeModel Create([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name);

		/// <summary>
		/// Takes a BSTR name and returns an int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int Find([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name);

		/// <summary>
		/// Takes the int index.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743812)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Delete([System.Runtime.InteropServices.InAttribute()] int _idx);
	}

	// Declared from the members that RobotNonlinearHingeServerClass implements.
	public interface IRobotNonlinearHingeServer
	{
		/// <summary>
		/// _bar_number defaults to 0 and so comes last in Count, Get and Remove, while Set takes it
		/// first. Both orders use ints, so the compiler cannot catch them being confused.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743808)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int Count([System.Runtime.InteropServices.InAttribute()] int _bar_number = 0);

		/// <summary>
		/// Hinge index first, then bar number with default 0.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743809)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		RobotNonlinearHingeDef Get([System.Runtime.InteropServices.InAttribute()] int _hinge_idx, [System.Runtime.InteropServices.InAttribute()] int _bar_number = 0);

		/// <summary>
		/// Takes a label, a double offset and a bool _relative, and returns an int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743810)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int Set([System.Runtime.InteropServices.InAttribute()] int _bar_number, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _label, [System.Runtime.InteropServices.InAttribute()] double _offset, [System.Runtime.InteropServices.InAttribute()] bool _relative);

		/// <summary>
		/// Hinge index first, then bar number with default 0.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Remove([System.Runtime.InteropServices.InAttribute()] int _hinge_idx, [System.Runtime.InteropServices.InAttribute()] int _bar_number = 0);
	}

	// Declared from the members that RobotNonlinearLinkClass implements.
	public interface IRobotNonlinearLink
	{
		/// <summary>
		/// I_NLSAT_ANY is the default semi-axis for all four members, so a call that omits
		/// _axis_type uses it. Because it serves as a parameter default,
		/// IRobotNonlinearLinkSemiAxisType is an enum.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743812)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotNonlinearLinkParams GetParams([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);

		/// <summary>
		/// The params come first and the optional axis last.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743813)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetParams([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IRobotNonlinearLinkParams _params, [System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);

		/// <summary>
		/// The curve type comes first and the optional axis last.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743815)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetCurveType([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkCurveType _curve_type, [System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);

		/// <summary>
		/// The axis is the only argument and is optional.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743816)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		IRobotNonlinearLinkCurveType GetCurveType([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);
	}

	// Declared from the members that RobotNonlinearLinkMngrClass implements.
	public interface IRobotNonlinearLinkMngr
	{
		/// <summary>
		/// Keyed by IRobotDegreeOfFreedom, with the model named by a BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743808)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Set([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _model_name);

		/// <summary>
		/// Returns the model name for the direction.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.InteropServices.DispIdAttribute(1610743809)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		string Get([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction);

		/// <summary>
		/// Returns a bool for the direction.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743810)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool IsDefined([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction);

		/// <summary>
		/// Takes only the direction.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Delete([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction);
	}

	// Declared from the members that RobotSelectionClass implements.
	public interface IRobotSelection
	{
		/// <summary>
		/// FromText, AddText, ExcludeText and AndText all take selection text as a BSTR. ToText
		/// returns it as a BSTR.
		/// </summary>
		[DispIdAttribute(1610743809)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void FromText([MarshalAs(UnmanagedType.BStr), In()] string sel_text);

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispIdAttribute(1610743810)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string ToText();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispIdAttribute(1610743811)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Clear();

		/// <summary>
		/// Add, Exclude and And each combine with another RobotSelection. The One forms take a
		/// single object number, and the Text forms take a BSTR.
		/// </summary>
		[DispIdAttribute(1610743812)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Add([In(), MarshalAs(UnmanagedType.Interface)] RobotSelection sel);

		/// <summary>
		/// Takes another RobotSelection.
		/// </summary>
		[DispIdAttribute(1610743813)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Exclude([In(), MarshalAs(UnmanagedType.Interface)] RobotSelection sel);

		/// <summary>
		/// Takes another RobotSelection.
		/// </summary>
		[DispIdAttribute(1610743814)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void And([In(), MarshalAs(UnmanagedType.Interface)] RobotSelection sel);

		/// <summary>
		/// Takes a single object number.
		/// </summary>
		[DispIdAttribute(1610743816)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void AddOne([In()] int _obj_num);

		/// <summary>
		/// Takes a single object number.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ExcludeOne([In()] int _obj_num);

		/// <summary>
		/// Returns a bool for one object number.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool Contains([In()] int _obj_num);

		/// <summary>
		/// Takes an index and returns an int.
		/// </summary>
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int Get([In()] int _idx);

		/// <summary>
		/// Text counterpart of Add.
		/// </summary>
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void AddText([MarshalAs(UnmanagedType.BStr), In()] string _sel_text);

		/// <summary>
		/// Text counterpart of Exclude.
		/// </summary>
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ExcludeText([MarshalAs(UnmanagedType.BStr), In()] string _sel_text);

		/// <summary>
		/// Text counterpart of And.
		/// </summary>
		[DispIdAttribute(1610743822)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void AndText([MarshalAs(UnmanagedType.BStr), In()] string _sel_text);
	}

	// Declared from the members that RobotSelectionFactoryClass implements.
	public interface IRobotSelectionFactory
	{
		/// <summary>
		/// Create, Get and CreateFull share one signature apart from the parameter name, so the
		/// method name alone decides which call runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743808)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotSelection Create([System.Runtime.InteropServices.In] IRobotObjectType object_type);

		/// <summary>
		/// Takes no arguments and returns a RobotMultiSelection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743809)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotMultiSelection CreateMulti();

		/// <summary>
		/// Takes an object type and returns a RobotSelection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743810)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotSelection Get([System.Runtime.InteropServices.In] IRobotObjectType obj_type);

		/// <summary>
		/// Takes an object type and returns a RobotSelection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743811)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotSelection CreateFull([System.Runtime.InteropServices.In] IRobotObjectType obj_type);

		/// <summary>
		/// Takes a predefined-selection value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743812)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotSelection CreatePredefined([System.Runtime.InteropServices.In] IRobotPredefinedSelection predefined_sel);

		/// <summary>
		/// Takes an object type, a label type and a BSTR label name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743813)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotSelection CreateByLabel([System.Runtime.InteropServices.In] IRobotObjectType _obj_type, [System.Runtime.InteropServices.In] IRobotLabelType _label_type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _label_name);

		/// <summary>
		/// Takes the storey as a BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743814)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotSelection CreateByStorey([System.Runtime.InteropServices.In] IRobotObjectType _obj_type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _storey);

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743815)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotObjEdgeSelection CreateEdgeSelection();
	}

	// Declared from the members that RobotSimpleCaseClass implements.
	public interface IRobotSimpleCase
	{
		/// <summary>
		/// Returns an IDispatch object, so callers cast it to the params type they expect.
		/// 1610809350 is 0x60030006.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610809350)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object GetAnalysisParams();

		/// <summary>
		/// Takes an IDispatch object and reports with a bool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610809351)]
		bool SetAnalysisParams([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object _params);

		/// <summary>
		/// Returns a BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610809352)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetSeismicCode();

		/// <summary>
		/// Same int signature as SetNatureExt on the case combination and mobile case interfaces,
		/// at 1610809356.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610809356)]
		void SetNatureExt([System.Runtime.InteropServices.In] int _rgl_action);
	}

	// Declared from the members that RobotSnowWindEngineClass implements.
	public interface IRobotSnowWindEngine
	{
		/// <summary>
		/// Takes no arguments and returns a RobotNumbersCollection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743810)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotNumbersCollection Generate();

		/// <summary>
		/// Takes a RobotSWStruct3DGenParams and returns a RobotSWStruct3D, the type Generate3D
		/// takes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743811)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotSWStruct3D GenerateStruct3D([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSWStruct3DGenParams _gen_params);

		/// <summary>
		/// Returns a RobotNumbersCollection, the same type Generate returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743812)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotNumbersCollection Generate3D([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSWStruct3D _struct_3d);

		/// <summary>
		/// Takes no arguments and returns an int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743813)]
		int ShowParamsDlg();
	}

	// Declared from the members that RobotSolidPropertiesDataClass implements.
	public interface IRobotSolidPropertiesData
	{
		/// <summary>
		/// Takes a material name as a BSTR and reports with a bool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743820)]
		bool LoadFromDBase([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _material_name);
	}

	// Declared from the members that RobotSpectralAnalysisPointsCollectionClass implements.
	public interface IRobotSpectralAnalysisPointsCollection
	{
		/// <summary>
		/// Points are pairs of doubles. Add appends without an index, while Set, Get and Remove
		/// address a point by int _pos.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743809)]
		void Add([System.Runtime.InteropServices.In] double _x, [System.Runtime.InteropServices.In] double _y);

		/// <summary>
		/// Takes the position and both coordinates.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743810)]
		void Set([System.Runtime.InteropServices.In] int _pos, [System.Runtime.InteropServices.In] double _x, [System.Runtime.InteropServices.In] double _y);

		/// <summary>
		/// Hands both coordinates back through out parameters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743811)]
		void Get([System.Runtime.InteropServices.In] int _pos, out double _x, out double _y);

		/// <summary>
		/// Takes the position.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743812)]
		void Remove([System.Runtime.InteropServices.In] int _pos);

		/// <summary>
		/// Takes a file path as a BSTR and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743813)]
		void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);

		/// <summary>
		/// Takes a file path as a BSTR and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743814)]
		void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743815)]
		void Clear();
	}

	// Declared from the members that RobotSpectralAnalysisSpectrumClass implements.
	public interface IRobotSpectralAnalysisSpectrum
	{
		/// <summary>
		/// Takes only a path, while LoadFromFile here also takes a spectrum name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743822)]
		void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);

		/// <summary>
		/// Takes a path and a spectrum name, both BSTRs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743823)]
		void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _spectrum_name);

		/// <summary>
		/// Takes two spectra and a damping double.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743824)]
		void Average([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSpectralAnalysisSpectrum _spectrum_1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSpectralAnalysisSpectrum _spectrum_2, [System.Runtime.InteropServices.In] double _damping);

		/// <summary>
		/// Takes the points collection, a time range from _t_min to _t_max, a point count and a
		/// damping value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743825)]
		void AddFromTimeHistory([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSpectralAnalysisPointsCollection _time_history, [System.Runtime.InteropServices.In] double _t_min, [System.Runtime.InteropServices.In] double _t_max, [System.Runtime.InteropServices.In] int _points_count, [System.Runtime.InteropServices.In] double _damping);
	}

	// Declared from the members that RobotSpectralCoefficientsClass implements.
	public interface IRobotSpectralCoefficients
	{
		/// <summary>
		/// Takes case then mode and returns a double.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743808)]
		double SpectrCoef([System.Runtime.InteropServices.In] int case_num, [System.Runtime.InteropServices.In] int mode_num);

		/// <summary>
		/// Takes case then mode and returns IRobotDisplacementData.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743809)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IRobotDisplacementData PartCoef([System.Runtime.InteropServices.In] int case_num, [System.Runtime.InteropServices.In] int mode_num);

		/// <summary>
		/// Same arguments and result type as PartCoef.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743810)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IRobotDisplacementData ModeCoef([System.Runtime.InteropServices.In] int case_num, [System.Runtime.InteropServices.In] int mode_num);
	}

	// Declared from the members that RobotStoreyClass implements.
	public interface IRobotStorey
	{
		/// <summary>
		/// _affect_geometry defaults to true through DefaultParameterValue, so SetTopLevel(x)
		/// passes true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743822)]
		void SetTopLevel([System.Runtime.InteropServices.In] double _top_level, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool _affect_geometry);

		/// <summary>
		/// Same default of true for _affect_geometry.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743823)]
		void SetHeight([System.Runtime.InteropServices.In] double _height, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool _affect_geometry);
	}

	// Declared from the members that RobotStoreyResultServerClass implements.
	public interface IRobotStoreyResultServer
	{
		/// <summary>
		/// Takes storey then case, both ints.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743808)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotStoreyValues Values([System.Runtime.InteropServices.In] int _storey, [System.Runtime.InteropServices.In] int _case);

		/// <summary>
		/// Takes storey then case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743809)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotStoreyDisplacements Displacements([System.Runtime.InteropServices.In] int _storey, [System.Runtime.InteropServices.In] int _case);

		/// <summary>
		/// Takes storey then case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743810)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RobotStoreyReducedForces ReducedForces([System.Runtime.InteropServices.In] int _storey, [System.Runtime.InteropServices.In] int _case);
	}

	// Declared from the members that RobotStoreySelectionClass implements.
	public interface IRobotStoreySelection
	{
		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743808)]
		void Clear();

		/// <summary>
		/// The storey crosses as a VARIANT, from UnmanagedType.Struct on an object, so any value
		/// COM can wrap in a VARIANT compiles here. Which kinds are accepted is decided by the
		/// component.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743809)]
		void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _storey);

		/// <summary>
		/// Takes the same VARIANT form as Add.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743810)]
		void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _storey);

		/// <summary>
		/// Returns a one-dimensional SAFEARRAY of VT_I4, marshaled into a managed int[].
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743811)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_I4)]
		int[] GetNumbers();

		/// <summary>
		/// Returns a SAFEARRAY of VT_BSTR, marshaled into a managed string[].
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743812)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_BSTR)]
		string[] GetNames();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1610743813)]
		void AddAll();
	}

	// Declared from the members that RobotUniversalResultAccessClass implements.
	public interface IRobotUniversalResultAccess
	{
		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743842)]
		void Reset();

		/// <summary>
		/// Sits at 1610743843, with GetDirX at 1610743844. This is the same pair as on
		/// IRobotFeExtremeParams, but at other ids.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743843)]
		void SetDirX([In] IRobotObjLocalXDirDefinitionType _def_type, [In] double _x, [In] double _y, [In] double _z);

		/// <summary>
		/// Returns the type directly and the x, y, z components through out parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743844)]
		IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);

		/// <summary>
		/// Hands back three doubles through out parameters and has no return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743848)]
		void ResultValue3D(out double _val1, out double _val2, out double _val3);
	}

	// Declared from the members that RobotValuesArrayClass implements.
	public interface IRobotValuesArray
	{
		/// <summary>
		/// Takes an int Count. Set and Get address doubles by int idx.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void SetSize([In] int Count);

		/// <summary>
		/// Takes the index and a double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void Set([In] int idx, [In] double val);

		/// <summary>
		/// Returns the double at the index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		double Get([In] int idx);
	}

	// Declared from the members that RobotVariableMngrClass implements.
	public interface IRobotVariableMngr
	{
		/// <summary>
		/// Named variables go by BSTR name: Exist returns an int, GetValue returns the value as a
		/// string, and SetValue takes one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		int Exist([In][MarshalAs(UnmanagedType.BStr)] string var_name);

		/// <summary>
		/// Returns the value as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetValue([In][MarshalAs(UnmanagedType.BStr)] string var_name);

		/// <summary>
		/// Takes the name and the value, both as BSTRs, and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void SetValue([In][MarshalAs(UnmanagedType.BStr)] string var_name, [In][MarshalAs(UnmanagedType.BStr)] string var_value);

		/// <summary>
		/// Takes the name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void Delete([In][MarshalAs(UnmanagedType.BStr)] string var_name);

		/// <summary>
		/// Predefined variables are keyed by IRobotVariablePredefinedId rather than by name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPredefinedValue([In] IRobotVariablePredefinedId var_id);

		/// <summary>
		/// Returns an int, while SetValue returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		int SetPredefinedValue([In] IRobotVariablePredefinedId var_id, [In][MarshalAs(UnmanagedType.BStr)] string var_value);

		/// <summary>
		/// Takes an IRobotVariableMngrExtension interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		void AddExtension([In][MarshalAs(UnmanagedType.Interface)] IRobotVariableMngrExtension _ext_obj);

		/// <summary>
		/// Takes the same interface type that AddExtension takes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743815)]
		void RemoveExtension([In][MarshalAs(UnmanagedType.Interface)] IRobotVariableMngrExtension _ext_obj);
	}

	// Declared from the members that RobotVehicleLoadMngrClass implements.
	public interface IRobotVehicleLoadMngr
	{
		/// <summary>
		/// Get and Delete take an int _idx, and New takes no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotVehicleLoad Get([In] int _idx);

		/// <summary>
		/// Takes the index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void Delete([In] int _idx);

		/// <summary>
		/// Returns a RobotVehicleLoad, the type Get returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotVehicleLoad New();
	}

	// Declared from the members that RobotViewClass implements.
	public interface IRobotView2
	{
		/// <summary>
		/// The view interfaces share one member set. Redraw through Rotate sit at 1610743817 to
		/// 1610743844, which are 0x60020009 to 0x60020024, the hex ids the influence-lines and
		/// panel-cuts interfaces use for the same members. These interfaces have no common base, so
		/// each must be edited on its own.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Redraw([In()] int force_init_zoom);

		/// <summary>
		/// Hands back width and height in millimetres through out doubles. SetSize takes them in
		/// the same order.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetSize(out double width_in_mm, out double height_in_mm);

		/// <summary>
		/// Width first, then height.
		/// </summary>
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetSize([In()] double width_in_mm, [In()] double height_in_mm);

		/// <summary>
		/// Hands back four doubles in the order left, top, right, bottom.
		/// </summary>
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetZoom(out double left, out double top, out double right, out double bottom);

		/// <summary>
		/// Takes the four doubles in the same order GetZoom returns them.
		/// </summary>
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetZoom([In()] double left, [In()] double top, [In()] double right, [In()] double bottom);

		/// <summary>
		/// TypeLibFunc FHidden marks the member as hidden in the type information, so object
		/// browsers do not list it, though it can still be called.
		/// </summary>
		[DispIdAttribute(1610743832)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		IRobotViewVisibilityStatusValue GetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id);

		/// <summary>
		/// Also hidden through FHidden. It takes a status id and a value.
		/// </summary>
		[DispIdAttribute(1610743833)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		void SetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id, [In()] IRobotViewVisibilityStatusValue status_value);

		/// <summary>
		/// Takes an int scale id and returns a double.
		/// </summary>
		[DispIdAttribute(1610743834)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double GetScale([In()] int scale_id);

		/// <summary>
		/// Takes the int scale id and a double.
		/// </summary>
		[DispIdAttribute(1610743835)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetScale([In()] int scale_id, [In()] double val);

		/// <summary>
		/// Returns an int, so C# callers compare it explicitly.
		/// </summary>
		[DispIdAttribute(1610743836)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int IsLocal();

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispIdAttribute(1610743837)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetGlobal();

		/// <summary>
		/// Takes three RobotGeoPoint3D objects and returns an int.
		/// </summary>
		[DispIdAttribute(1610743838)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int SetLocal([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p3);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743839)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetRotationPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743840)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetRotationPoint([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D rot_point);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743841)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetWorkPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743842)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetWorkPoint([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D Point);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispIdAttribute(1610743843)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void CopyToClipboard();

		/// <summary>
		/// Takes an axis and a double angle.
		/// </summary>
		[DispIdAttribute(1610743844)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Rotate([In()] IRobotGeoCoordinateAxis axis, [In()] double _angle);
	}

	// Declared from the members that RobotViewBarMapsClass implements.
	public interface IRobotViewBarMaps
	{
		/// <summary>
		/// Repeats IRobotView2's members at the same DispIds and adds MakeScreenCapture at
		/// 1610874880, which is 0x60040000.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Redraw([In()] int force_init_zoom);

		/// <summary>
		/// Same width and height outputs as on IRobotView2.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetSize(out double width_in_mm, out double height_in_mm);

		/// <summary>
		/// Width first, then height.
		/// </summary>
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetSize([In()] double width_in_mm, [In()] double height_in_mm);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetZoom(out double left, out double top, out double right, out double bottom);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetZoom([In()] double left, [In()] double top, [In()] double right, [In()] double bottom);

		/// <summary>
		/// Hidden through FHidden, as on IRobotView2.
		/// </summary>
		[DispIdAttribute(1610743832)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		IRobotViewVisibilityStatusValue GetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id);

		/// <summary>
		/// Hidden through FHidden.
		/// </summary>
		[DispIdAttribute(1610743833)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		void SetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id, [In()] IRobotViewVisibilityStatusValue status_value);

		/// <summary>
		/// Takes an int scale id.
		/// </summary>
		[DispIdAttribute(1610743834)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double GetScale([In()] int scale_id);

		/// <summary>
		/// Takes the scale id and a double.
		/// </summary>
		[DispIdAttribute(1610743835)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetScale([In()] int scale_id, [In()] double val);

		/// <summary>
		/// Returns an int.
		/// </summary>
		[DispIdAttribute(1610743836)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int IsLocal();

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispIdAttribute(1610743837)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetGlobal();

		/// <summary>
		/// Takes three points and returns an int.
		/// </summary>
		[DispIdAttribute(1610743838)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int SetLocal([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p3);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743839)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetRotationPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743840)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetRotationPoint([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D rot_point);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743841)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetWorkPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743842)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetWorkPoint([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D Point);

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispIdAttribute(1610743843)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void CopyToClipboard();

		/// <summary>
		/// Takes an axis and an angle.
		/// </summary>
		[DispIdAttribute(1610743844)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Rotate([In()] IRobotGeoCoordinateAxis axis, [In()] double _angle);

		/// <summary>
		/// Takes a RobotViewScreenCaptureParams interface pointer and returns nothing.
		/// </summary>
		[DispIdAttribute(1610874880)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void MakeScreenCapture([MarshalAs(UnmanagedType.Interface)][In()] RobotViewScreenCaptureParams _sc_params);
	}

	// Declared from the members that RobotViewDetailedAnalysisClass implements.
	public interface IRobotViewDetailedAnalysis
	{
		/// <summary>
		/// The shared view members again at the same ids. Here MakeScreenCapture sits at
		/// 1610809350, which is 0x60030006, not at the bar-maps id.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Redraw([In()] int force_init_zoom);

		/// <summary>
		/// Width then height, in millimetres.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetSize(out double width_in_mm, out double height_in_mm);

		/// <summary>
		/// Width then height.
		/// </summary>
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetSize([In()] double width_in_mm, [In()] double height_in_mm);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetZoom(out double left, out double top, out double right, out double bottom);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetZoom([In()] double left, [In()] double top, [In()] double right, [In()] double bottom);

		/// <summary>
		/// Hidden through FHidden.
		/// </summary>
		[DispIdAttribute(1610743832)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		IRobotViewVisibilityStatusValue GetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id);

		/// <summary>
		/// Hidden through FHidden.
		/// </summary>
		[DispIdAttribute(1610743833)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		void SetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id, [In()] IRobotViewVisibilityStatusValue status_value);

		/// <summary>
		/// Takes an int scale id.
		/// </summary>
		[DispIdAttribute(1610743834)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double GetScale([In()] int scale_id);

		/// <summary>
		/// Takes the scale id and a double.
		/// </summary>
		[DispIdAttribute(1610743835)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetScale([In()] int scale_id, [In()] double val);

		/// <summary>
		/// Returns an int.
		/// </summary>
		[DispIdAttribute(1610743836)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int IsLocal();

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispIdAttribute(1610743837)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetGlobal();

		/// <summary>
		/// Takes three points and returns an int.
		/// </summary>
		[DispIdAttribute(1610743838)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int SetLocal([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D _p3);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743839)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetRotationPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743840)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetRotationPoint([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D rot_point);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743841)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetWorkPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispIdAttribute(1610743842)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetWorkPoint([MarshalAs(UnmanagedType.Interface)][In()] RobotGeoPoint3D Point);

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispIdAttribute(1610743843)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void CopyToClipboard();

		/// <summary>
		/// Takes an axis and an angle.
		/// </summary>
		[DispIdAttribute(1610743844)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Rotate([In()] IRobotGeoCoordinateAxis axis, [In()] double _angle);

		/// <summary>
		/// Takes a RobotViewScreenCaptureParams.
		/// </summary>
		[DispIdAttribute(1610809350)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void MakeScreenCapture([MarshalAs(UnmanagedType.Interface)][In()] RobotViewScreenCaptureParams _sc_params);
	}

	// Declared from the members that RobotViewDetailedAnalysisParamsClass implements.
	public interface IRobotViewDetailedAnalysisParams
	{
		/// <summary>
		/// Each result type is switched with a bool and given an int colour.
		/// </summary>
		[DispIdAttribute(1610743816)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Set([In()] IRobotViewDetailedAnalysisResultType res_type, [In()] bool on_off);

		/// <summary>
		/// Returns a bool for the result type.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool IsOn([In()] IRobotViewDetailedAnalysisResultType res_type);

		/// <summary>
		/// Takes the result type and an int colour.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetColor([In()] IRobotViewDetailedAnalysisResultType res_type, [In()] int _color);

		/// <summary>
		/// Returns the int colour.
		/// </summary>
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int GetColor([In()] IRobotViewDetailedAnalysisResultType res_type);
	}

	// Declared from the members that RobotViewDiagramParamsClass implements.
	public interface IRobotViewDiagramParams
	{
		/// <summary>
		/// Same on/off and colour members as the detailed-analysis params, plus a scale per result
		/// type, at ids 1610743816 to 1610743821.
		/// </summary>
		[DispIdAttribute(1610743816)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Set([In()] IRobotViewDiagramResultType res_type, [In()] bool on_off);

		/// <summary>
		/// Returns a bool for the result type.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool IsOn([In()] IRobotViewDiagramResultType res_type);

		/// <summary>
		/// Takes a double named scale_for_1_cm.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetScale([In()] IRobotViewDiagramResultType res_type, [In()] double scale_for_1_cm);

		/// <summary>
		/// Returns the double scale for the result type.
		/// </summary>
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double GetScale([In()] IRobotViewDiagramResultType res_type);

		/// <summary>
		/// Takes an int colour.
		/// </summary>
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetColor([In()] IRobotViewDiagramResultType res_type, [In()] int _color);

		/// <summary>
		/// Returns the int colour.
		/// </summary>
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int GetColor([In()] IRobotViewDiagramResultType res_type);
	}

	// Declared from the members that RobotViewInfluenceLinesClass implements.
	public interface IRobotViewInfluenceLines
	{
		/// <summary>
		/// Hex ids here equal the decimal ids of IRobotView2 for the same members: 0x60020009 is
		/// 1610743817. MakeScreenCapture is 0x60040001, one above the bar-maps and panel-cuts id of
		/// 0x60040000.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
		void Redraw([In] int force_init_zoom);

		/// <summary>
		/// Width then height, in millimetres.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
		void GetSize(out double width_in_mm, out double height_in_mm);

		/// <summary>
		/// Width then height.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
		void SetSize([In] double width_in_mm, [In] double height_in_mm);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
		void GetZoom(out double left, out double top, out double right, out double bottom);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
		void SetZoom([In] double left, [In] double top, [In] double right, [In] double bottom);

		/// <summary>
		/// Hidden through FHidden; 0x60020018 is 1610743832.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020018), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		IRobotViewVisibilityStatusValue GetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id);

		/// <summary>
		/// Hidden through FHidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020019), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id, [In] IRobotViewVisibilityStatusValue status_value);

		/// <summary>
		/// Takes an int scale id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001a)]
		double GetScale([In] int scale_id);

		/// <summary>
		/// Takes the scale id and a double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)]
		void SetScale([In] int scale_id, [In] double val);

		/// <summary>
		/// Returns an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001c)]
		int IsLocal();

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001d)]
		void SetGlobal();

		/// <summary>
		/// Takes three points and returns an int.
		/// </summary>
		[DispId(0x6002001e), MethodImpl(MethodImplOptions.InternalCall)]
		int SetLocal([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D _p3);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispId(0x6002001f), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetRotationPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispId(0x60020020), MethodImpl(MethodImplOptions.InternalCall)]
		void SetRotationPoint([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D rot_point);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispId(0x60020021), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetWorkPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[DispId(0x60020022), MethodImpl(MethodImplOptions.InternalCall)]
		void SetWorkPoint([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D Point);

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispId(0x60020023), MethodImpl(MethodImplOptions.InternalCall)]
		void CopyToClipboard();

		/// <summary>
		/// 0x60020024 is 1610743844, the Rotate id on IRobotView2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020024)]
		void Rotate([In] IRobotGeoCoordinateAxis axis, [In] double _angle);

		/// <summary>
		/// Takes a RobotViewScreenCaptureParams.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)]
		void MakeScreenCapture([MarshalAs(UnmanagedType.Interface), In] RobotViewScreenCaptureParams _sc_params);
	}

	// Declared from the members that RobotViewInfluenceLinesParamsClass implements.
	public interface IRobotViewInfluenceLinesParams
	{
		/// <summary>
		/// Has only Set and IsOn, with no colour or scale members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
		void Set([In] IRobotViewInfluenceLinesResultType _type, [In] bool _val);

		/// <summary>
		/// Returns a bool for the result type.
		/// </summary>
		[DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
		bool IsOn([In] IRobotViewInfluenceLinesResultType _type);
	}

	// Declared from the members that RobotViewMngrClass implements.
	public interface IRobotViewMngr
	{
		/// <summary>
		/// CreateTable sits at DispId 1, and the other members use 0x60020001 onward. It takes a
		/// table type and a data type.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotTable CreateTable([In] IRobotTableType tt, [In] IRobotTableDataType tdt);

		/// <summary>
		/// Returns the IRobotView interface, while GetView returns the RobotView type by index.
		/// </summary>
		[DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotView CreateView([In] IRobotViewType vt);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)]
		void Refresh();

		/// <summary>
		/// Takes no arguments and returns a RobotRtfView.
		/// </summary>
		[DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotRtfView CreateRtfView();

		/// <summary>
		/// Returns an IDispatch object, so callers cast the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateFromSc([In, MarshalAs(UnmanagedType.BStr)] string sc_name);

		/// <summary>
		/// Takes an int view index.
		/// </summary>
		[DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotView GetView([In] int _view_idx);

		/// <summary>
		/// Takes an int table index.
		/// </summary>
		[DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotTableFrame GetTable([In] int _table_idx);

		/// <summary>
		/// _parent_wnd defaults to 0 and _modal to true, so a call with only the id passes 0 and
		/// true. The window handle crosses as an int, and the result is a VARIANT held in object.
		/// </summary>
		[DispId(0x6002000f), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ShowDialog([In] IRobotDialogId _dlg_id, [In, Optional, DefaultParameterValue(0)] int _parent_wnd, [In, Optional, DefaultParameterValue(true)] bool _modal);
	}

	// Declared from the members that RobotViewPanelCutsClass implements.
	public interface IRobotViewPanelCuts
	{
		/// <summary>
		/// The shared view members once more, at the hex ids also used by IRobotViewInfluenceLines.
		/// MakeScreenCapture sits at 0x60040000, the same id as on the bar-maps interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
		void Redraw([In] int force_init_zoom);

		/// <summary>
		/// Width then height, in millimetres.
		/// </summary>
		[DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
		void GetSize(out double width_in_mm, out double height_in_mm);

		/// <summary>
		/// Width then height.
		/// </summary>
		[DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
		void SetSize([In] double width_in_mm, [In] double height_in_mm);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
		void GetZoom(out double left, out double top, out double right, out double bottom);

		/// <summary>
		/// Left, top, right, bottom.
		/// </summary>
		[DispId(0x6002000d), MethodImpl(MethodImplOptions.InternalCall)]
		void SetZoom([In] double left, [In] double top, [In] double right, [In] double bottom);

		/// <summary>
		/// Hidden through FHidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020018), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		IRobotViewVisibilityStatusValue GetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id);

		/// <summary>
		/// Hidden through FHidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x60020019)]
		void SetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id, [In] IRobotViewVisibilityStatusValue status_value);

		/// <summary>
		/// Takes an int scale id.
		/// </summary>
		[DispId(0x6002001a), MethodImpl(MethodImplOptions.InternalCall)]
		double GetScale([In] int scale_id);

		/// <summary>
		/// Takes the scale id and a double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)]
		void SetScale([In] int scale_id, [In] double val);

		/// <summary>
		/// Returns an int.
		/// </summary>
		[DispId(0x6002001c), MethodImpl(MethodImplOptions.InternalCall)]
		int IsLocal();

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DispId(0x6002001d), MethodImpl(MethodImplOptions.InternalCall)]
		void SetGlobal();

		/// <summary>
		/// Takes three points and returns an int.
		/// </summary>
		[DispId(0x6002001e), MethodImpl(MethodImplOptions.InternalCall)]
		int SetLocal([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _p1, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _p2, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _p3);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[DispId(0x6002001f), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetRotationPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020020)]
		void SetRotationPoint([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D rot_point);

		/// <summary>
		/// Returns a RobotGeoPoint3D.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020021)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotGeoPoint3D GetWorkPoint();

		/// <summary>
		/// Takes a RobotGeoPoint3D.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)]
		void SetWorkPoint([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D Point);

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020023)]
		void CopyToClipboard();

		/// <summary>
		/// Takes an axis and an angle.
		/// </summary>
		[DispId(0x60020024), MethodImpl(MethodImplOptions.InternalCall)]
		void Rotate([In] IRobotGeoCoordinateAxis axis, [In] double _angle);

		/// <summary>
		/// Takes a RobotViewScreenCaptureParams.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)]
		void MakeScreenCapture([MarshalAs(UnmanagedType.Interface), In] RobotViewScreenCaptureParams _sc_params);
	}

	// Declared from the members that RobotWindLoadsSimulationEngineClass implements.
	public interface IRobotWindLoadsSimulationEngine
	{
		/// <summary>
		/// The only member, at 0x60020000. It takes no arguments and returns a bool, unlike
		/// IRobotSnowWindEngine.Generate, which returns a RobotNumbersCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
		bool Generate();
	}
}
