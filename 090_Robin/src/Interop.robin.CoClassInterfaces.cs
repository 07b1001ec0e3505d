using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	[ComImport, Guid("35A8CB03-C55A-4F9D-B45A-BDB371672D85"), CoClass(typeof(ApplicationClass))]
	public interface Application : IApplication
	{
	}

	[ComImport, Guid("2A3F1BBB-D7F8-49AD-92F3-CE5846BE661A"), CoClass(typeof(DocumentClass))]
	public interface Document : IRobinDocument
	{
	}

	[ComImport, Guid("0AFD4E5C-C7A7-4CA6-ACDC-3CEC63F34859"), CoClass(typeof(DocumentsClass))]
	public interface Documents : IDocuments
	{
	}

	[ComImport, Guid("2EFF25FC-F598-4729-9755-0F655818FE54"), CoClass(typeof(RobinEventManagerClass))]
	public interface RobinEventManager : IRobinEventManager, _IRobinDocEvents_Event
	{
	}

	[ComImport, Guid("7AA3CE97-7B47-43D8-B486-840BB88FE3B3"), CoClass(typeof(RobinVerificationClass))]
	public interface RobinVerification : IRobinVerification
	{
	}

	[ComImport, Guid("F6E2AA5B-58D7-4921-B004-E324F6BAAA35"), CoClass(typeof(RobinReportsClass))]
	public interface RobinReports : IRobinReports
	{
	}

	[ComImport, Guid("9D5ECF99-CF2A-45F2-94D4-882AFCD95383"), CoClass(typeof(RobinDocPreferencesClass))]
	public interface RobinDocPreferences : IRobinDocPreferences
	{
	}

	[ComImport, Guid("C0492F63-D32B-402D-997B-6989FE1F744B"), CoClass(typeof(RobinCommandClass))]
	public interface RobinCommand : IRobinCommand
	{
	}

	[ComImport, Guid("E9962B57-6653-4A45-A9BA-5B6B2106FCB3"), CoClass(typeof(RobinTaskManagerClass))]
	public interface RobinTaskManager : IRobinTaskManager
	{
	}

	[ComImport, Guid("024CD54C-CF90-4B00-A7E0-0BD825974707"), CoClass(typeof(RobinUnitsClass))]
	public interface RobinUnits : IRobinUnits
	{
	}

	[ComImport, Guid("C5EB90F7-EDD0-466C-A3B1-9C6E7C48C599"), CoClass(typeof(GeoBeamSupportsClass))]
	public interface GeoBeamSupports : IGeoBeamSupports
	{
	}

	[ComImport, Guid("32E10F76-4AFE-41D3-B95A-A2DA4EC282CB"), CoClass(typeof(GeoCalculationsClass))]
	public interface GeoCalculations : IGeoCalculations, _IGeoCalculationsEvents_Event
	{
	}

	[ComImport, Guid("989BCDE3-C140-403C-8776-A413EE0E7513"), CoClass(typeof(GeoColumnResultsClass))]
	public interface GeoColumnResults : IGeoColumnResults
	{
	}

	// Declared from the members GeoDiagramPointsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGeoDiagramPoints : IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}

	public interface GeoDiagramPoints : IGeoDiagramPoints
	{
	}

	// Declared from the members GeoFigureResultsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGeoFigureResults
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_MinMapValue([In] int loadCase, [In] IGeoResultsMapType mapTyp);
	}

	public interface GeoFigureResults : IGeoFigureResults
	{
	}

	[ComImport, Guid("CFCE216E-EEBB-4067-B41B-87D91567FF7D"), CoClass(typeof(GeoLifeLoadRedASCEResultsClass))]
	public interface GeoLifeLoadRedASCEResults : IGeoLifeLoadRedASCEResults
	{
	}

	[ComImport, Guid("4AB8724B-0BFE-4F9D-A0D4-8596CF723016"), CoClass(typeof(GeoLifeLoadRedENResultsClass))]
	public interface GeoLifeLoadRedENResults : IGeoLifeLoadRedENResults
	{
	}

	[ComImport, Guid("BB45C33E-5B74-4526-99B1-E7655AB67792"), CoClass(typeof(GeoReactionsClass))]
	public interface GeoReactions : IGeoReactions
	{
	}

	[ComImport, Guid("D3AADCC6-909A-4552-99F1-14EB819D2F2F"), CoClass(typeof(GeoResultCombinationCasesClass))]
	public interface GeoResultCombinationCases : IGeoResultCombinationCases
	{
	}

	[ComImport, Guid("0BF9F7CF-4E3F-4FE7-B40E-D231F90B1BA8"), CoClass(typeof(GeoResultLoadCasesClass))]
	public interface GeoResultLoadCases : IGeoResultLoadCases
	{
	}

	[ComImport, Guid("AE498B6F-CBF3-4302-86AE-FD834D2ECA01"), CoClass(typeof(GeoResultLoadCombinationsClass))]
	public interface GeoResultLoadCombinations : IGeoResultLoadCombinations
	{
	}

	[ComImport, Guid("7B50D83F-6AC3-451E-AB89-3D92276EDFF5"), CoClass(typeof(GeoStructureResultsClass))]
	public interface GeoStructureResults : IGeoStructureResults
	{
	}

	// Declared from the members GeoWallResultsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGeoWallResults
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_Stress(int caseInd);
	}

	public interface GeoWallResults : IGeoWallResults
	{
	}

	// Declared from the members GridAxisArcsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGridAxisArcs : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		new IEnumerator GetEnumerator();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		GridAxisArc Add();
	}

	public interface GridAxisArcs : IGridAxisArcs
	{
	}

	// Declared from the members GridAxisGroupsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGridAxisGroups : IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		GridAxisGroup Add();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAll();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void ShowAllArcAxis(bool bShow);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void ShowAllLineAxis(bool bShow);
	}

	public interface GridAxisGroups : IGridAxisGroups
	{
	}

	// Declared from the members GridAxisLinesClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGridAxisLines : IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		GridAxisLine Add();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAll();
	}

	public interface GridAxisLines : IGridAxisLines
	{
	}

	// Declared from the members GridStepsClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGridSteps : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		GridStep Add();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAll();
	}

	public interface GridSteps : IGridSteps
	{
	}

	// Declared from the members GridSystemClass implements; its interface ID is not in
	// these sources, so it is not ComImport.
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGridSystem
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void ShowAll(bool bShow);
	}

	public interface GridSystem : IGridSystem
	{
	}

	[ComImport, Guid("C2548704-C328-4338-A728-C462F0A0EF7E"), CoClass(typeof(GridsCartClass))]
	public interface GridsCart : IGridsCart
	{
	}

	[ComImport, Guid("31999CBD-B150-4C96-899E-8834FF815DEE"), CoClass(typeof(GridsCylClass))]
	public interface GridsCyl : IGridsCyl
	{
	}

	[ComImport, Guid("1FFE0913-B427-46B0-86D8-81C8EBC4B022"), CoClass(typeof(RobinViewClass))]
	public interface RobinView : IRobinView, _IRobinViewEvents_Event
	{
	}

	[ComImport, Guid("AA59B67D-3413-44BD-AF5B-CA9A5D3EE26B"), CoClass(typeof(RobinViewDisplayClass))]
	public interface RobinViewDisplay : IRobinViewDisplay
	{
	}

	[ComImport, Guid("5C8BE7C1-6B28-4105-92A8-1033ADA53E77"), CoClass(typeof(RobinViewLoadsDisplayClass))]
	public interface RobinViewLoadsDisplay : IRobinViewLoadsDisplay
	{
	}

	[ComImport, Guid("4B3AC409-510A-414C-9B89-004A5501621A"), CoClass(typeof(RobinViewResultsDisplayClass))]
	public interface RobinViewResultsDisplay : IRobinViewResultsDisplay
	{
	}

	[ComEventInterface(typeof(_IGeoCalculationsEvents), typeof(_IGeoCalculationsEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IGeoCalculationsEvents_Event
	{
		event _IGeoCalculationsEvents_ProgressStepEventHandler ProgressStep;
	}

	internal sealed partial class _IGeoCalculationsEvents_EventProvider
	{
		event _IGeoCalculationsEvents_ProgressStepEventHandler _IGeoCalculationsEvents_Event.ProgressStep
		{
			add { add_ProgressStep(value); }
			remove { remove_ProgressStep(value); }
		}

		~_IGeoCalculationsEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IGeoCalculationsEvents_SinkHelper helper = (_IGeoCalculationsEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
	}

	[ComEventInterface(typeof(_IRobinDocEvents), typeof(_IRobinDocEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobinDocEvents_Event
	{
		event _IRobinDocEvents_OnUpdateAllEventHandler OnUpdateAll;
		event _IRobinDocEvents_SelectionModeEnteredEventHandler SelectionModeEntered;
		event _IRobinDocEvents_SelectionChangedEventHandler SelectionChanged;
		event _IRobinDocEvents_SingleObjectAddedEventHandler SingleObjectAdded;
		event _IRobinDocEvents_ObjectListChangedEventHandler ObjectListChanged;
	}

	internal sealed partial class _IRobinDocEvents_EventProvider
	{
		event _IRobinDocEvents_OnUpdateAllEventHandler _IRobinDocEvents_Event.OnUpdateAll
		{
			add { add_OnUpdateAll(value); }
			remove { remove_OnUpdateAll(value); }
		}

		event _IRobinDocEvents_SelectionModeEnteredEventHandler _IRobinDocEvents_Event.SelectionModeEntered
		{
			add { add_SelectionModeEntered(value); }
			remove { remove_SelectionModeEntered(value); }
		}

		event _IRobinDocEvents_SelectionChangedEventHandler _IRobinDocEvents_Event.SelectionChanged
		{
			add { add_SelectionChanged(value); }
			remove { remove_SelectionChanged(value); }
		}

		event _IRobinDocEvents_SingleObjectAddedEventHandler _IRobinDocEvents_Event.SingleObjectAdded
		{
			add { add_SingleObjectAdded(value); }
			remove { remove_SingleObjectAdded(value); }
		}

		event _IRobinDocEvents_ObjectListChangedEventHandler _IRobinDocEvents_Event.ObjectListChanged
		{
			add { add_ObjectListChanged(value); }
			remove { remove_ObjectListChanged(value); }
		}

		~_IRobinDocEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobinDocEvents_SinkHelper helper = (_IRobinDocEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
	}

	[ComEventInterface(typeof(_IRobinViewEvents), typeof(_IRobinViewEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobinViewEvents_Event
	{
		event _IRobinViewEvents_ObjectShinedEventHandler ObjectShined;
	}

	internal sealed partial class _IRobinViewEvents_EventProvider
	{
		event _IRobinViewEvents_ObjectShinedEventHandler _IRobinViewEvents_Event.ObjectShined
		{
			add { add_ObjectShined(value); }
			remove { remove_ObjectShined(value); }
		}

		~_IRobinViewEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobinViewEvents_SinkHelper helper = (_IRobinViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GeoBeamResults
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GeoContFootResults
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GeoFootPlateResults
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GeoFootResults
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GeoResultCombinationCase
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GeoResultLoadCase
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GeoResultLoadCombination
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridAxisArc
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridAxisGroup
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridAxisLine
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridStep
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridCart
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridCyl
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoDoors
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoFaces
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoFigures
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoPlanarLoads
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoPlateDirectionSettings
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoPlates
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoPoint
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoWalls
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoWindows
	{
	}
}
