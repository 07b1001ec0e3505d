/*
 * Declares the dispatch interfaces for parameter-set objects, a concrete code report, a
 * column-load collection, member and slab reinforcement engines and reinforcement data for several
 * design codes, and wires up the slab engine's events. Methods carry DispIds, and those numbers,
 * not member order, bind each call. Handlers added through
 * _IRConcrSlabRequiredReinfEngineEvents_Event go to
 * _IRConcrSlabRequiredReinfEngineEvents_EventProvider. On the first add it finds the engine's
 * connection point, then it advises one _IRConcrSlabRequiredReinfEngineEvents_SinkHelper per
 * handler and keeps each cookie. Removing the last handler, finalizing or disposing the provider
 * unadvises sinks and releases the connection point.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RobotOM
{
	// Declared from the members RBestForceDataClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRBestForceData
	{
		/// <summary>
		/// Reads the double held under param_id into _value and also returns an int. DispIds in
		/// this interface rise by one per member, so 1610743808 to 1610743820 cover its thirteen
		/// methods.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetDouble([In] int param_id, out double _value);

		/// <summary>
		/// Writes _value under param_id. Each of the three value types has its own Get, Set, Clear
		/// and IsValid member, all keyed by an int id.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetDouble([In] int param_id, [In] double _value);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetInteger([In] int param_id, out int _value);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetInteger([In] int param_id, [In] int _value);

		/// <summary>
		/// Strings cross as BSTRs; for this out parameter the marshaler builds the managed string
		/// from the BSTR the object hands back.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);

		/// <summary>
		/// Clear takes no id, unlike ClearInteger, ClearDouble and ClearString, which each take the
		/// param_id to act on.
		/// </summary>
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearInteger([In] int param_id);

		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearDouble([In] int param_id);

		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearString([In] int param_id);

		/// <summary>
		/// The three IsValid members take a candidate value with its id and return their answer as
		/// an int, not a bool.
		/// </summary>
		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidDouble([In] int param_id, [In] double _value);

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidInteger([In] int param_id, [In] int _value);

		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}

	/// <summary>
	/// Adds no members, so a reference of this coclass-named type exposes exactly the thirteen
	/// IRBestForceData methods.
	/// </summary>
	public interface RBestForceData : IRBestForceData
	{
	}

	// Declared from the members RBestMemberDataClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRBestMemberData
	{
		/// <summary>
		/// Same thirteen members, signatures and DispIds as IRBestForceData, but a separate type,
		/// so code written against one does not accept the other.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetDouble([In] int param_id, out double _value);

		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetDouble([In] int param_id, [In] double _value);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetInteger([In] int param_id, out int _value);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetInteger([In] int param_id, [In] int _value);

		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);

		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearInteger([In] int param_id);

		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearDouble([In] int param_id);

		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearString([In] int param_id);

		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidDouble([In] int param_id, [In] double _value);

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidInteger([In] int param_id, [In] int _value);

		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}

	/// <summary>
	/// Coclass-named alias of IRBestMemberData with nothing added.
	/// </summary>
	public interface RBestMemberData : IRBestMemberData
	{
	}

	// Declared from the members RBestParamSetClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRBestParamSet
	{
		/// <summary>
		/// Third copy of the same thirteen-member layout and DispId run, declared as its own type.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetDouble([In] int param_id, out double _value);

		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetDouble([In] int param_id, [In] double _value);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetInteger([In] int param_id, out int _value);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetInteger([In] int param_id, [In] int _value);

		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);

		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearInteger([In] int param_id);

		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearDouble([In] int param_id);

		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearString([In] int param_id);

		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidDouble([In] int param_id, [In] double _value);

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidInteger([In] int param_id, [In] int _value);

		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}

	/// <summary>
	/// Coclass-named alias of IRBestParamSet with nothing added.
	/// </summary>
	public interface RBestParamSet : IRBestParamSet
	{
	}

	// Declared from the members RBestResultsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRBestResults
	{
		/// <summary>
		/// Same layout again. The attribute order differs on some members, which has no effect
		/// because attributes are unordered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		int GetDouble([In] int param_id, out double _value);

		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetDouble([In] int param_id, [In] double _value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		int GetInteger([In] int param_id, out int _value);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetInteger([In] int param_id, [In] int _value);

		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SetString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);

		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearInteger([In] int param_id);

		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearDouble([In] int param_id);

		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearString([In] int param_id);

		[DispId(1610743818)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidDouble([In] int param_id, [In] double _value);

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidInteger([In] int param_id, [In] int _value);

		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsValidString([In] int param_id, [In] [MarshalAs(UnmanagedType.BStr)] string _value);
	}

	/// <summary>
	/// Coclass-named alias of IRBestResults with nothing added.
	/// </summary>
	public interface RBestResults : IRBestResults
	{
	}

	// Declared from the members RConcrCodeReportClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcrCodeReport
	{
		/// <summary>
		/// Three text channels, each taking one BSTR, bound by DispIds 1610743808 to 1610743810.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddMessage([In] [MarshalAs(UnmanagedType.BStr)] string _message);

		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddWarning([In] [MarshalAs(UnmanagedType.BStr)] string _warning);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void AddError([In] [MarshalAs(UnmanagedType.BStr)] string _text);
	}

	/// <summary>
	/// Coclass-named alias of IRConcrCodeReport with nothing added.
	/// </summary>
	public interface RConcrCodeReport : IRConcrCodeReport
	{
	}

	// Declared from the members RConcrColumnLoadsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcrColumnLoads : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard enumerator id. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator, so foreach over
		/// this interface goes through this member.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Creates an entry and hands it back as an interface pointer typed RConcrColumnLoad, which
		/// declares no members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743811)]
		RConcrColumnLoad Add();

		/// <summary>
		/// Sits at DispId 1610743812, directly after Add.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAll();
	}

	public interface RConcrColumnLoads : IRConcrColumnLoads
	{
	}

	// Declared from the members RConcrMemberRequiredReinfEngineClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcrMemberRequiredReinfEngine
	{
		/// <summary>
		/// Runs the calculation and reports through a bool.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Calculate();

		/// <summary>
		/// Returns a RobotSelection; its Count and Get(idx) yield the member numbers one at a time.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotSelection GetCalculatedMembers();
	}

	public interface RConcrMemberRequiredReinfEngine : IRConcrMemberRequiredReinfEngine
	{
	}

	// Declared from the members RConcrReinforceDataClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcrReinforceData2
	{
		/// <summary>
		/// Returns the direction mode, one of IRConcrReinforceDirection such as I_CRD_ALONG_X or
		/// I_CRD_POLAR_POINT, and passes the three coordinates back through the out parameters in
		/// the same call.
		/// </summary>
		[DispId(1610743823)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		/// <summary>
		/// Counterpart of GetMainDirection: the mode and three coordinates go in together, at the
		/// next DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743824)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	/// <summary>
	/// Derives from IRConcrReinforceData2, so it carries only the two direction members.
	/// </summary>
	public interface RConcrReinforceData : IRConcrReinforceData2
	{
	}

	// Declared from the members RConcrReinforceDataMainClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcrReinforceDataMain
	{
		/// <summary>
		/// Same two direction members at the same DispIds 1610743823 and 1610743824 as
		/// IRConcrReinforceData2, declared as a separate type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743823)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	/// <summary>
	/// Coclass-named alias of IRConcrReinforceDataMain with nothing added.
	/// </summary>
	public interface RConcrReinforceDataMain : IRConcrReinforceDataMain
	{
	}

	// Declared from the members RConcrSlabRequiredReinfEngineClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcrSlabRequiredReinfEngine
	{
		/// <summary>
		/// Same Calculate shape and DispId as the member engine.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		bool Calculate();

		/// <summary>
		/// Returns the panels as a RobotSelection, read through its Count and Get(idx).
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotSelection GetCalculatedPanels();

		/// <summary>
		/// The three events are declared here and again on
		/// _IRConcrSlabRequiredReinfEngineEvents_Event, with the same delegate types.
		/// </summary>
		event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler CalcNotify;

		event _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler ProgressNotify;

		event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler CalcNotifyEx;
	}

	/// <summary>
	/// Joins the engine members with the event interface, whose ComEventInterface attribute sends
	/// handler additions and removals to the provider below.
	/// </summary>
	public interface RConcrSlabRequiredReinfEngine : IRConcrSlabRequiredReinfEngine, _IRConcrSlabRequiredReinfEngineEvents_Event
	{
	}

	// Declared from the members RConcr_ACI318_ReinforceDataClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcr_ACI318_ReinforceData
	{
		/// <summary>
		/// The two direction members come first, at the shared DispIds. The bar members below use a
		/// separate run starting at 1610809363.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743823)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);

		/// <summary>
		/// Sets the bar size for one of the four layers of IRConcrReinforceBarType, for example
		/// I_RBT_D1_TOP.
		/// </summary>
		[DispId(1610809363)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_BarDim _val);

		/// <summary>
		/// Reads the bar size for one layer; its DispId directly follows SetBarDim's.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809364)]
		IRConcr_ACI318_BarDim GetBarDim([In] IRConcrReinforceBarType _type);

		/// <summary>
		/// Metric counterpart for the same four layers, taking IRConcr_ACI318_MetricBarDim instead
		/// of IRConcr_ACI318_BarDim.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809365)]
		void SetMetricBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_MetricBarDim _val);

		[DispId(1610809366)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IRConcr_ACI318_MetricBarDim GetMetricBarDim([In] IRConcrReinforceBarType _bar_type);
	}

	public interface RConcr_ACI318_ReinforceData : IRConcr_ACI318_ReinforceData
	{
	}

	// Declared from the members RConcr_BAEL_ReinforceDataClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcr_BAEL_ReinforceData
	{
		/// <summary>
		/// Only the two direction members, at the same DispIds as the other reinforcement data
		/// interfaces.
		/// </summary>
		[DispId(1610743823)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	public interface RConcr_BAEL_ReinforceData : IRConcr_BAEL_ReinforceData
	{
	}

	// Declared from the members RConcr_BS8110_ReinforceDataClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRConcr_BS8110_ReinforceData
	{
		/// <summary>
		/// The same two direction members once more, as a separate type.
		/// </summary>
		[DispId(1610743823)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);

		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
	}

	public interface RConcr_BS8110_ReinforceData : IRConcr_BS8110_ReinforceData
	{
	}

	/// <summary>
	/// ComEventInterface names the source interface and the provider type. The runtime's COM event
	/// support therefore builds an _IRConcrSlabRequiredReinfEngineEvents_EventProvider over the
	/// object and forwards each add and remove to it. ComVisible(false) keeps this interface off
	/// the COM side.
	/// </summary>
	[ComEventInterface(typeof(_IRConcrSlabRequiredReinfEngineEvents), typeof(_IRConcrSlabRequiredReinfEngineEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRConcrSlabRequiredReinfEngineEvents_Event
	{
		/// <summary>
		/// Each event uses the delegate of the same name declared beside the source interface.
		/// </summary>
		event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler CalcNotify;
		event _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler ProgressNotify;
		event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler CalcNotifyEx;
	}

	/// <summary>
	/// One instance serves one added handler, and the provider sets exactly one of the three
	/// delegates. The connection point can call any of the three methods on every advised sink, so
	/// each method checks its delegate for null. ClassInterface None exposes the sink to COM only
	/// through the source interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRConcrSlabRequiredReinfEngineEvents_SinkHelper : _IRConcrSlabRequiredReinfEngineEvents
	{
		/// <summary>
		/// Holds the cookie that Advise returned; Unadvise needs it to detach this sink.
		/// </summary>
		public int m_dwCookie;
		public _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler m_CalcNotifyDelegate;
		public _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler m_ProgressNotifyDelegate;
		public _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler m_CalcNotifyExDelegate;

		/// <summary>
		/// Forwards only when this sink was made for CalcNotify. Abort and Cookie pass by ref, so
		/// the handler's writes reach the event source.
		/// </summary>
		public void CalcNotify(string Description, int Percentage, ref bool Abort, ref int Cookie)
		{
			if (m_CalcNotifyDelegate != null)
			{
				m_CalcNotifyDelegate(Description, Percentage, ref Abort, ref Cookie);
			}
		}

		/// <summary>
		/// weAborted is passed by ref as well, so a ProgressNotify handler can write back to the
		/// source.
		/// </summary>
		public void ProgressNotify(string ProgressTitle, int Stage, int Percentage, int OperationIndex, ref int weAborted)
		{
			if (m_ProgressNotifyDelegate != null)
			{
				m_ProgressNotifyDelegate(ProgressTitle, Stage, Percentage, OperationIndex, ref weAborted);
			}
		}

		/// <summary>
		/// Of the nine arguments, Abort and Pause are the two the handler can write back.
		/// </summary>
		public void CalcNotifyEx(int Type, string Filename, string Description, string Identifier, int Percentage, int Cookie, string ClassName, ref bool Abort, ref int Pause)
		{
			if (m_CalcNotifyExDelegate != null)
			{
				m_CalcNotifyExDelegate(Type, Filename, Description, Identifier, Percentage, Cookie, ClassName, ref Abort, ref Pause);
			}
		}

		/// <summary>
		/// Only code in this assembly creates sinks. The fields start empty, and the provider sets
		/// the cookie and one delegate after Advise.
		/// </summary>
		internal _IRConcrSlabRequiredReinfEngineEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_CalcNotifyDelegate = null;
			m_ProgressNotifyDelegate = null;
			m_CalcNotifyExDelegate = null;
		}
	}

	/// <summary>
	/// Add, remove and the finalizer all lock on this instance, so the sink list and the connection
	/// point always change together.
	/// </summary>
	internal sealed class _IRConcrSlabRequiredReinfEngineEvents_EventProvider : _IRConcrSlabRequiredReinfEngineEvents_Event, System.IDisposable
	{
		/// <summary>
		/// A short weak reference, so the provider does not keep the COM object alive; Init reads
		/// its Target each time it connects.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Holds one sink per added handler, in order of addition. It is null before the first add
		/// and again after the last removal.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not connected; every add checks it and calls Init first.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the container's connection point for the source interface's GUID and starts an
		/// empty sink list. If the container has been collected, Target is null and the call
		/// throws, so that add ends with nothing advised and its finally releases the lock.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid eventsGuid = typeof(_IRConcrSlabRequiredReinfEngineEvents).GUID;
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler CalcNotify
		{
			// The sink is advised before its delegate is set, so an event that arrives in between
			// finds a null delegate and is dropped. If Advise throws, the sink never joins the
			// list.
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = new _IRConcrSlabRequiredReinfEngineEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_CalcNotifyDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			// Removes only the first sink whose CalcNotify delegate equals value, so a handler
			// added twice must be removed twice. A value that was never added, or a list that was
			// never created, changes nothing.
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_CalcNotifyDelegate != null && sinkHelper.m_CalcNotifyDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count was taken before RemoveAt. For example, with one
								// CalcNotify and one ProgressNotify sink, removing the first sees
								// count 2 and keeps the connection; removing the second sees count
								// 1, releases it and clears both fields, so the next add calls
								// Init again.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same add and remove scheme as CalcNotify, but the handler is stored in
		/// m_ProgressNotifyDelegate, and removal matches only that field, leaving sinks of other
		/// events untouched.
		/// </summary>
		public event _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler ProgressNotify
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = new _IRConcrSlabRequiredReinfEngineEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ProgressNotifyDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ProgressNotifyDelegate != null && sinkHelper.m_ProgressNotifyDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same scheme again, with the handler stored in, and removal matched against,
		/// m_CalcNotifyExDelegate.
		/// </summary>
		public event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler CalcNotifyEx
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = new _IRConcrSlabRequiredReinfEngineEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_CalcNotifyExDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_CalcNotifyExDelegate != null && sinkHelper.m_CalcNotifyExDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Stores only the weak reference; nothing connects until the first add. The cast throws
		/// InvalidCastException if the object is not an IConnectionPointContainer.
		/// </summary>
		public _IRConcrSlabRequiredReinfEngineEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
		}

		/// <summary>
		/// Unadvises every remaining sink by its cookie, then releases the connection point. Any
		/// exception is swallowed, so cleanup failures never escape the finalizer.
		/// </summary>
		~_IRConcrSlabRequiredReinfEngineEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					// A non-null m_ConnectionPoint implies a non-null list, because Init sets both
					// and the last removal clears both.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Runs the finalizer's cleanup on demand, then stops the garbage collector from running it
		/// a second time.
		/// </summary>
		public void Dispose()
		{
			// Invoking object.Finalize through reflection dispatches virtually, so this class's
			// finalizer body is what runs.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface RConcrColumnLoad
	{
	}
}
