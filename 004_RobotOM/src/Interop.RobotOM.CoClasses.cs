/*
 * Declares managed wrappers that let .NET code create and call native objects from the RobotOM COM
 * type library. Each class is marked ComImport and has only extern members with no bodies. The
 * runtime routes every call through the COM interfaces the class lists, using the Guid as the
 * class identifier and the DispId values for late-bound dispatch. Strings cross the boundary as
 * BSTRs, out parameters are filled by the native side, and returned interfaces come back as
 * runtime-callable wrappers. No fields are declared, so state lives in the native objects.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace RobotOM
{
	
	
	/// <summary>
	/// A creatable parameter bag that stores values under integer param_id keys, in separate
	/// double, int and string slots. Each slot has its own get, set, clear and validity-check call.
	/// The same member list and DispIds recur in the three RBest classes below. Because
	/// ClassInterfaceType.None is set, no class interface is generated, and members are reached
	/// through IRBestForceData or RBestForceData.
	/// </summary>
	[Guid("7B7EAC77-B395-11D3-9978-0080C86BE4DF")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RBestForceDataClass : IRBestForceData, RBestForceData
	{
		
		/// <summary>
		/// The value comes back through the out parameter, and the int result is produced by the
		/// native object. This code does not interpret that int, so callers decide how to treat it.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetDouble([In] int param_id, out double _value);
		
		/// <summary>
		/// The double is passed by value, and the int result comes straight from the native side
		/// without any managed check.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetDouble([In] int param_id, [In] double _value);
		
		/// <summary>
		/// Integer counterpart of GetDouble, with the same pattern of an int result plus an out
		/// value.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetInteger([In] int param_id, out int _value);
		
		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetInteger([In] int param_id, [In] int _value);
		
		/// <summary>
		/// The native side returns a BSTR, which the marshaler converts into a managed string and
		/// then frees.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
		
		/// <summary>
		/// The managed string is converted to a BSTR for the duration of the call.
		/// </summary>
		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
		
		/// <summary>
		/// Takes no key, unlike the typed Clear calls below. Because it returns void, a failing
		/// HRESULT surfaces as a COMException rather than as a return value.
		/// </summary>
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void Clear();
		
		/// <summary>
		/// Each typed Clear call takes a single param_id and reports nothing back, so failure is
		/// visible only as an exception.
		/// </summary>
		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearInteger([In] int param_id);
		
		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearDouble([In] int param_id);
		
		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearString([In] int param_id);
		
		/// <summary>
		/// The candidate value is passed in with its key. The int verdict is produced natively and
		/// is not examined in managed code.
		/// </summary>
		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidDouble([In] int param_id, [In] double _value);
		
		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidInteger([In] int param_id, [In] int _value);
		
		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}
	
	/// <summary>
	/// Has the same member list, DispIds and marshaling as RBestForceDataClass, but its own class
	/// Guid, so it is created as a distinct native object.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("7B7EAC75-B395-11D3-9978-0080C86BE4DF")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RBestMemberDataClass : IRBestMemberData, RBestMemberData
	{
		
		/// <summary>
		/// The DispIds match RBestForceDataClass one for one, so late-bound calls by DispId reach
		/// the member with the same name.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetDouble([In] int param_id, out double _value);
		
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetDouble([In] int param_id, [In] double _value);
		
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetInteger([In] int param_id, out int _value);
		
		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetInteger([In] int param_id, [In] int _value);
		
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
		
		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
		
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void Clear();
		
		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearInteger([In] int param_id);
		
		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearDouble([In] int param_id);
		
		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearString([In] int param_id);
		
		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidDouble([In] int param_id, [In] double _value);
		
		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidInteger([In] int param_id, [In] int _value);
		
		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}
	
	/// <summary>
	/// Third class with the same parameter-bag shape, reached through IRBestParamSet or
	/// RBestParamSet.
	/// </summary>
	[Guid("7B7EAC71-B395-11D3-9978-0080C86BE4DF")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RBestParamSetClass : IRBestParamSet, RBestParamSet
	{
		
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetDouble([In] int param_id, out double _value);
		
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetDouble([In] int param_id, [In] double _value);
		
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetInteger([In] int param_id, out int _value);
		
		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetInteger([In] int param_id, [In] int _value);
		
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
		
		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
		
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void Clear();
		
		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearInteger([In] int param_id);
		
		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearDouble([In] int param_id);
		
		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearString([In] int param_id);
		
		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidDouble([In] int param_id, [In] double _value);
		
		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidInteger([In] int param_id, [In] int _value);
		
		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}
	
	/// <summary>
	/// Fourth parameter-bag class. Some members here list their attributes in a different order,
	/// which has no effect because attribute order carries no meaning.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("7B7EAC76-B395-11D3-9978-0080C86BE4DF")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RBestResultsClass : IRBestResults, RBestResults
	{
		
		/// <summary>
		/// Same out-parameter and int-result pattern as GetDouble in the other three bags.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(1610743808)]
		
		public virtual extern int GetDouble([In] int param_id, out double _value);
		
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetDouble([In] int param_id, [In] double _value);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610743810)]
		public virtual extern int GetInteger([In] int param_id, out int _value);
		
		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetInteger([In] int param_id, [In] int _value);
		
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
		
		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
		
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void Clear();
		
		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearInteger([In] int param_id);
		
		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearDouble([In] int param_id);
		
		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void ClearString([In] int param_id);
		
		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidDouble([In] int param_id, [In] double _value);
		
		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidInteger([In] int param_id, [In] int _value);
		
		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}
	
	/// <summary>
	/// Unlike the four RBest classes, this class carries no TypeLibType FCanCreate flag. It accepts
	/// text at three severities through separate calls.
	/// </summary>
	[Guid("9793C0D8-9947-4F8D-A67C-4C355E5FADC5")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RConcrCodeReportClass : IRConcrCodeReport, RConcrCodeReport
	{
		
		/// <summary>
		/// Each of the three calls passes one BSTR and returns nothing, so managed code gets no
		/// confirmation of what was recorded.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void AddMessage([In] [MarshalAs(UnmanagedType.BStr)] string _message);
		
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void AddWarning([In] [MarshalAs(UnmanagedType.BStr)] string _warning);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610743810)]
		public virtual extern void AddError([In] [MarshalAs(UnmanagedType.BStr)] string _text);
	}
	
	/// <summary>
	/// Implementing IEnumerable lets foreach walk the native collection through the GetEnumerator
	/// member below.
	/// </summary>
	[Guid("A5DEC2F1-07B1-4E5F-8A0E-C94411FB5735")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RConcrColumnLoadsClass : IRConcrColumnLoads, RConcrColumnLoads, IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM identifier for a new enumerator. The custom marshaler
		/// wraps the native IEnumVARIANT as a managed IEnumerator, so each item arrives as an
		/// object that needs a cast.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		
		
		public virtual extern IEnumerator GetEnumerator();
		
		/// <summary>
		/// Takes no arguments and returns the new element as an interface pointer wrapped for
		/// managed use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743811)]
		public virtual extern RConcrColumnLoad Add();
		
		/// <summary>
		/// Empties the collection in one call, with no arguments and no result.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void RemoveAll();
	}
	
	/// <summary>
	/// Pairs a Calculate call with a query that returns a RobotSelection of members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E094338F-1815-434E-BD68-BD31F6BAC20A")]
	[ComImport]
	public class RConcrMemberRequiredReinfEngineClass : IRConcrMemberRequiredReinfEngine, RConcrMemberRequiredReinfEngine
	{
		/// <summary>
		/// By default the bool return crosses COM as a VARIANT_BOOL and is converted to a managed
		/// bool.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern bool Calculate();
		
		/// <summary>
		/// The result is marshaled as a COM interface and wrapped as RobotSelection.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		
		public virtual extern RobotSelection GetCalculatedMembers();
	}
	
	/// <summary>
	/// Declares the main-direction get/set pair. The Main, ACI318, BAEL and BS8110 data classes
	/// below declare the same pair with the same DispIds.
	/// </summary>
	[Guid("BF48F2C3-5180-11D4-B83E-0050DA76755E")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RConcrReinforceDataClass : IRConcrReinforceData2, RConcrReinforceData
	{
		
		/// <summary>
		/// One call yields both parts of the direction: the direction kind is the return value, and
		/// the three components arrive through out parameters.
		/// </summary>
		[DispId(1610743823)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
		
		/// <summary>
		/// Mirror of GetMainDirection, taking the direction kind and the x, y and z components in a
		/// single call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610743824)]
		public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}
	
	/// <summary>
	/// Declares the same two direction members with the same DispIds as RConcrReinforceDataClass,
	/// under a different class Guid.
	/// </summary>
	[Guid("42391DAC-578C-4DF8-9FA5-3161F5CF9979")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RConcrReinforceDataMainClass : IRConcrReinforceDataMain, RConcrReinforceDataMain
	{
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610743823)]
		public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
		
		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}
	
	/// <summary>
	/// ComSourceInterfaces names the event interface behind the three extern events below. Its
	/// string uses null characters as the separator and terminator, as that attribute requires.
	/// </summary>
	[Guid("9F76F36A-B15D-4645-B01C-E946288CBEE3")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[ComSourceInterfaces("RobotOM._IRConcrSlabRequiredReinfEngineEvents\0\0")]
	public class RConcrSlabRequiredReinfEngineClass : IRConcrSlabRequiredReinfEngine, RConcrSlabRequiredReinfEngine, _IRConcrSlabRequiredReinfEngineEvents_Event
	{
		
		/// <summary>
		/// Same Calculate shape as the member engine, returning a bool converted from the native
		/// result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610743809)]
		public virtual extern bool Calculate();
		
		/// <summary>
		/// Returns panels as a RobotSelection, parallel to GetCalculatedMembers on the member
		/// engine.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		
		public virtual extern RobotSelection GetCalculatedPanels();
		/// <summary>
		/// Subscribing with += or -= goes through the COM event plumbing for the named source
		/// interface, not through a managed delegate field.
		/// </summary>
		public virtual extern event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler CalcNotify;
		public virtual extern event _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler ProgressNotify;
		/// <summary>
		/// CalcNotifyEx has its own delegate type, separate from CalcNotify, so a handler written
		/// for one cannot be attached to the other.
		/// </summary>
		public virtual extern event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler CalcNotifyEx;
	}
	
	/// <summary>
	/// Adds bar-dimension access on top of the direction pair. Bar sizes are keyed by
	/// IRConcrReinforceBarType and come in two separate enum types.
	/// </summary>
	[Guid("D99C34E9-2A85-4D2A-9D7C-15C95B791875")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RConcr_ACI318_ReinforceDataClass : IRConcr_ACI318_ReinforceData, RConcr_ACI318_ReinforceData
	{
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610743823)]
		public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
		
		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
		
		/// <summary>
		/// Sets the dimension for one bar type. The metric setter below takes a different enum type
		/// for the same kind of key.
		/// </summary>
		[DispId(1610809363)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void SetBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_BarDim _val);
		
		/// <summary>
		/// Reads back the IRConcr_ACI318_BarDim value stored for the given bar type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610809364)]
		public virtual extern IRConcr_ACI318_BarDim GetBarDim([In] IRConcrReinforceBarType _type);
		
		/// <summary>
		/// Metric counterpart of SetBarDim, taking IRConcr_ACI318_MetricBarDim instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		[DispId(1610809365)]
		public virtual extern void SetMetricBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_MetricBarDim _val);
		
		/// <summary>
		/// The parameter is named _bar_type rather than _type, which matters only to callers who
		/// pass it by name.
		/// </summary>
		[DispId(1610809366)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern IRConcr_ACI318_MetricBarDim GetMetricBarDim([In] IRConcrReinforceBarType _bar_type);
	}
	
	/// <summary>
	/// Declares only the direction pair, with the same DispIds as the other reinforcement data
	/// classes.
	/// </summary>
	[Guid("086753D3-54C6-11D4-B842-0050DA76755E")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RConcr_BAEL_ReinforceDataClass : IRConcr_BAEL_ReinforceData, RConcr_BAEL_ReinforceData
	{
		
		[DispId(1610743823)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
		
		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("80FF7AB8-CAD6-4285-9732-438BD629190D")]
	[ComImport]
	public class RConcr_BS8110_ReinforceDataClass : IRConcr_BS8110_ReinforceData, RConcr_BS8110_ReinforceData
	{
		
		/// <summary>
		/// Same direction getter and DispId as in the other reinforcement data classes, under this
		/// class's own Guid.
		/// </summary>
		[DispId(1610743823)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
		
		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		
		public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}
}
