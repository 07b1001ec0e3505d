/*
 * Lets managed code create and drive COM objects for beams, continuous footings, their geometry
 * and span-number lists, by declaring interfaces, creatable classes, enumerations and event
 * delegates. Creating one of the ComImport classes asks COM for the object by its Guid. Each
 * extern member call is then routed to the server through a vtable slot or the declared DispId, so
 * these numbers, and the member order of dual interfaces, must match the server. Adding a handler
 * to a class event subscribes to the named dispatch interface, and the server's calls on it raise
 * the matching parameterless delegate.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace bbm
{
	/// <summary>
	/// Outgoing interface the beam object calls back on. Being IDispatch-only, calls arrive by
	/// DispId through Invoke, so the numbers 1 to 4, not the declaration order, select the handler.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("2DC33D8F-6BC8-4345-B19B-E5305EDC4723")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IRCBeamEvents
	{
		[DispId(1)]
		void GeometryModified();
		[DispId(2)]
		void LoadsModified();
		[DispId(3)]
		void ReinforcementModified();
		[DispId(4)]
		void ResultsModified();
	}

	/// <summary>
	/// Dual interface: callers may bind through its vtable, whose slots follow the declaration
	/// order here, or by DispId, so changing either the order or the numbers breaks binding to the
	/// server.
	/// </summary>
	[Guid("FEF7B074-A338-45A8-8DA6-7BC8EA1DF363")]
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRCBeamSpanNumbers : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard new-enumerator id. The custom marshaler turns the returned
		/// IEnumVARIANT into an IEnumerator, and new hides IEnumerable.GetEnumerator so foreach
		/// goes through this COM member.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// The value travels as a 16-bit short, so numbers outside -32768 to 32767 do not fit the
		/// parameter.
		/// </summary>
		[DispId(2)]
		void Add([In] short newVal);

		[DispId(3)]
		void RemoveAll();
	}

	/// <summary>
	/// The first member is set to 1 and the next takes the following integer, so CONCRETE is 1 and
	/// MASONRY is 2; a default-initialized variable holds 0, which matches no member.
	/// </summary>
	public enum IRCBeamSupportMaterialType
	{
		I_RC_BEAM_SUPP_CONCRETE = 1,
		I_RC_BEAM_SUPP_MASONRY
	}

	/// <summary>
	/// PINNED is 1, FIXED 2 and SWAY 3 by implicit increment; inserting a member between them would
	/// shift every value after it.
	/// </summary>
	public enum IRCBeamSupportType
	{
		I_RC_BEAM_SUPP_PINNED = 1,
		I_RC_BEAM_SUPP_FIXED,
		I_RC_BEAM_SUPP_SWAY
	}

	/// <summary>
	/// Same four DispIds as the beam events interface but a different Guid, so the footing's
	/// connection point is found by this Guid, not the beam's.
	/// </summary>
	[ComImport, Guid("A3ADABBE-7894-4276-96B4-96F7A909FCD1"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IRCContinuousFootingEvents
	{
		[DispId(1)]
		void GeometryModified();
		[DispId(2)]
		void LoadsModified();
		[DispId(3)]
		void ReinforcementModified();
		[DispId(4)]
		void ResultsModified();
	}

	/// <summary>
	/// Same-named members carry different DispIds than on the beam (ImportFromStructure is 12 here
	/// but 13 on the beam, Activate 18 here but 23), so ids cannot be copied between the two.
	/// </summary>
	[Guid("FAB85E56-505B-43FB-A22C-AE1A6A2F04CE")]
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRCContinuousFooting
	{
		/// <summary>
		/// FHidden only hides the member in type-library browsers; it stays callable by vtable and
		/// by DispId 1, with the file name marshaled as a BSTR.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1)]
		void RunCalculations([In] int nMode, [In, MarshalAs(UnmanagedType.BStr)] string strOutputFile, [In] bool bMakeNote);

		[DispId(3)]
		void ImportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		[DispId(4)]
		void ExportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		[DispId(12)]
		void ImportFromStructure();

		[DispId(17)]
		void Save();

		[DispId(18)]
		void Activate();

		[DispId(20)]
		int Verify([In] bool showErrors);

		[DispId(21)]
		bool Calculate([In] bool createReinforcement);

		[DispId(23)]
		bool CreateCalculationNoteRtf([In, MarshalAs(UnmanagedType.BStr)] string _fileName);
	}

	[Guid("9AD42150-7003-4890-A814-7BECCFE467D3")]
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRCContinuousFootingGeometry
	{
		[DispId(9)]
		void UpdateInternalGeometryData();
	}

	/// <summary>
	/// Values run 1 to 10 in declaration order, L being 1, B 4 and RR 10; adding members only at
	/// the end keeps existing values stable.
	/// </summary>
	public enum IRCContinuousFootingSectionDim
	{
		I_RC_CFOOT_L = 1,
		I_RC_CFOOT_H1,
		I_RC_CFOOT_H2,
		I_RC_CFOOT_B,
		I_RC_CFOOT_EL1,
		I_RC_CFOOT_ER1,
		I_RC_CFOOT_PL,
		I_RC_CFOOT_RL,
		I_RC_CFOOT_PR,
		I_RC_CFOOT_RR
	}

	public enum IRCContinuousFootingSectionType
	{
		/// <summary>
		/// NP is 1, LP 2, RP 3 and BP 4; the trailing comma after BP is legal and adds no member.
		/// </summary>
		I_RC_CFOOT_NP = 1,
		I_RC_CFOOT_LP,
		I_RC_CFOOT_RP,
		I_RC_CFOOT_BP,
	}

	public enum IRCContinuousFootingSupportMaterialType
	{
		I_RC_CF_SUPP_CONCRETE = 1,
		I_RC_CF_SUPP_MASONRY
	}

	/// <summary>
	/// new RCBeamClass() makes the runtime create the COM object with this Guid as its class id.
	/// ClassInterface None exposes only the listed interfaces, and ComSourceInterfaces names the
	/// event interface in a list ended by a double null.
	/// </summary>
	[Guid("CEE36F92-885D-11D2-AF83-0080C86BDF8D")]
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("bbm._IRCBeamEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
	public class RCBeamClass : IRCBeam, RCBeam, _IRCBeamEvents_Event
	{
		/// <summary>
		/// InternalCall externs have no managed body; the runtime forwards each call to the COM
		/// object, so every member must keep the DispId of the interface member it implements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1)]
		public virtual extern void RunCalculations([In] int nMode, [In, MarshalAs(UnmanagedType.BStr)] string strOutputFile, [In] bool bMakeNote);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void ImportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void ExportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void ImportFromStructure();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void Save();

		/// <summary>
		/// SpecialName marks this as the getter of a property indexed by a short number; the result
		/// arrives as a COM interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RCBeamPointLoad get_PointLoad([In] short nNo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RCBeamLinearLoad get_LinearLoad([In] short nNo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern int Verify([In] bool showErrors);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern bool Calculate([In] bool createReinforcement);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern bool GenerateSpliceBars();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern int VerifySpan([In] bool showErrors, [In] short nSpanNo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern bool CreateFromBars([In, MarshalAs(UnmanagedType.BStr)] string selText);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern bool CreateCalculationNoteRtf([In, MarshalAs(UnmanagedType.BStr)] string _fileName);

		/// <summary>
		/// These events have no managed storage: adding a handler connects to the object's
		/// connection point for _IRCBeamEvents, and each server call to DispId 1 to 4 there invokes
		/// the matching delegate.
		/// </summary>
		public virtual extern event _IRCBeamEvents_GeometryModifiedEventHandler GeometryModified;
		public virtual extern event _IRCBeamEvents_LoadsModifiedEventHandler LoadsModified;
		public virtual extern event _IRCBeamEvents_ReinforcementModifiedEventHandler ReinforcementModified;
		public virtual extern event _IRCBeamEvents_ResultsModifiedEventHandler ResultsModified;
	}

	[Guid("514F80B9-FCB9-4CE6-93BF-20CBC06472A7")]
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class RCBeamGeometryClass : IRCBeamGeometry, RCBeamGeometry
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void UpdateInternalGeometryData();
	}

	/// <summary>
	/// Also implements IEnumerable directly, so foreach over an instance uses the DispId -4
	/// enumerator and yields the numbers as object values.
	/// </summary>
	[Guid("38134366-A67C-429F-94CB-C9CBD697F699")]
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class RCBeamSpanNumbersClass : IRCBeamSpanNumbers, RCBeamSpanNumbers, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Add([In] short newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void RemoveAll();
	}

	/// <summary>
	/// Created the same way as RCBeamClass, but its event source list names
	/// _IRCContinuousFootingEvents, so its events subscribe on that interface's Guid.
	/// </summary>
	[Guid("C3325BD5-7F9C-4122-9B52-CC612583EC74")]
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("bbm._IRCContinuousFootingEvents\0\0")]
	public class RCContinuousFootingClass : IRCContinuousFooting, RCContinuousFooting, _IRCContinuousFootingEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1)]
		public virtual extern void RunCalculations([In] int nMode, [In, MarshalAs(UnmanagedType.BStr)] string strOutputFile, [In] bool bMakeNote);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void ImportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void ExportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		/// <summary>
		/// DispId 12 matches IRCContinuousFooting, not the beam's 13; each class carries its own
		/// interface's numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void ImportFromStructure();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void Save();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern int Verify([In] bool showErrors);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern bool Calculate([In] bool createReinforcement);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern bool CreateCalculationNoteRtf([In, MarshalAs(UnmanagedType.BStr)] string _fileName);

		/// <summary>
		/// Bridged like the beam events: handlers run when the server calls DispIds 1 to 4 on the
		/// footing events interface.
		/// </summary>
		public virtual extern event _IRCContinuousFootingEvents_GeometryModifiedEventHandler GeometryModified;
		public virtual extern event _IRCContinuousFootingEvents_LoadsModifiedEventHandler LoadsModified;
		public virtual extern event _IRCContinuousFootingEvents_ReinforcementModifiedEventHandler ReinforcementModified;
		public virtual extern event _IRCContinuousFootingEvents_ResultsModifiedEventHandler ResultsModified;
	}

	[Guid("A4B79516-4CC0-4232-9924-97DADFA8FCD2")]
	[ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class RCContinuousFootingGeometryClass : IRCContinuousFootingGeometry, RCContinuousFootingGeometry
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void UpdateInternalGeometryData();
	}

	/// <summary>
	/// Void, argument-free delegates mirror the sink methods they stand for; ComVisible(false)
	/// keeps them out of what COM sees.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IRCBeamEvents_GeometryModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCBeamEvents_LoadsModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCBeamEvents_ReinforcementModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCBeamEvents_ResultsModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCContinuousFootingEvents_GeometryModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCContinuousFootingEvents_LoadsModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCContinuousFootingEvents_ReinforcementModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCContinuousFootingEvents_ResultsModifiedEventHandler();
}
