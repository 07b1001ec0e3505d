/*
 * Declares the beam and continuous-footing interfaces through which callers drive the calculation
 * objects over COM dispatch. RCBeam and RCContinuousFooting each join a method interface with an
 * event interface, so one reference can both call methods and subscribe to events. The three
 * ComImport interfaces name a coclass, so new on them creates that class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bbm
{
	// The beam interfaces are declared from the members RCBeamClass and RCBeamGeometryClass
	// implement. Their interface IDs are not in these sources, so they carry no Guid and are not
	// ComImport; the load interfaces are only named as return types and declare no members.
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRCBeam
	{
		/// <summary>
		/// FHidden only hides the method from type-library browsers, and it can still be called.
		/// Plain bool parameters and returns here and below travel as VARIANT_BOOL in COM calls.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1)]
		void RunCalculations([In] int nMode, [In, MarshalAs(UnmanagedType.BStr)] string strOutputFile, [In] bool bMakeNote);

		[DispId(3)]
		void ImportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		[DispId(4)]
		void ExportDDC([In, MarshalAs(UnmanagedType.BStr)] string file);

		[DispId(13)]
		void ImportFromStructure();

		[DispId(17)]
		void Save();

		/// <summary>
		/// SpecialName with the get_ prefix marks a property getter at the type-library level. C#
		/// still calls it as a method and passes a short index, for example
		/// get_PointLoad((short)2).
		/// </summary>
		[SpecialName]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RCBeamPointLoad get_PointLoad([In] short nNo);

		[SpecialName]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RCBeamLinearLoad get_LinearLoad([In] short nNo);

		[DispId(23)]
		void Activate();

		[DispId(25)]
		int Verify([In] bool showErrors);

		[DispId(26)]
		bool Calculate([In] bool createReinforcement);

		[DispId(27)]
		bool GenerateSpliceBars();

		[DispId(28)]
		int VerifySpan([In] bool showErrors, [In] short nSpanNo);

		[DispId(29)]
		bool CreateFromBars([In, MarshalAs(UnmanagedType.BStr)] string selText);

		[DispId(31)]
		bool CreateCalculationNoteRtf([In, MarshalAs(UnmanagedType.BStr)] string _fileName);
	}

	/// <summary>
	/// This interface is not ComImport, so new RCBeam() does not compile and a reference has to
	/// come from a cast. Its events are routed through the provider that _IRCBeamEvents_Event
	/// names.
	/// </summary>
	public interface RCBeam : IRCBeam, _IRCBeamEvents_Event
	{
	}

	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRCBeamGeometry
	{
		[DispId(9)]
		void UpdateInternalGeometryData();
	}

	public interface RCBeamGeometry : IRCBeamGeometry
	{
	}

	public interface RCBeamPointLoad
	{
	}

	public interface RCBeamLinearLoad
	{
	}

	/// <summary>
	/// ComImport with CoClass lets C# compile new RCBeamSpanNumbers() into creating an
	/// RCBeamSpanNumbersClass instance that is returned as this interface.
	/// </summary>
	[ComImport, Guid("FEF7B074-A338-45A8-8DA6-7BC8EA1DF363"), CoClass(typeof(RCBeamSpanNumbersClass))]
	public interface RCBeamSpanNumbers : IRCBeamSpanNumbers
	{
	}

	[ComImport, Guid("FAB85E56-505B-43FB-A22C-AE1A6A2F04CE"), CoClass(typeof(RCContinuousFootingClass))]
	public interface RCContinuousFooting : IRCContinuousFooting, _IRCContinuousFootingEvents_Event
	{
	}

	[ComImport, Guid("9AD42150-7003-4890-A814-7BECCFE467D3"), CoClass(typeof(RCContinuousFootingGeometryClass))]
	public interface RCContinuousFootingGeometry : IRCContinuousFootingGeometry
	{
	}
}
