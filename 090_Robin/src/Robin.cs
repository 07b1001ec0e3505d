/*
 * Declares managed wrappers for COM objects and one dispatch interface: result sets, load cases
 * and combinations, grid collections and an application object. Each class is marked ComImport
 * with a CLSID, so `new` asks COM to create the registered object. Every member is extern and
 * forwards to that object; none has a managed body. Collection classes expose a DispId -4
 * GetEnumerator so foreach works. Per-case values are read through SpecialName get_ methods that
 * take a case index. GeoCalculationsClass raises ProgressStep through a COM connection point, and
 * IApplication is reached only through IDispatch, so its DispIds must match the server's.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so calls on
    /// this object go through the interfaces listed on the class. FCanCreate marks the coclass as
    /// creatable by clients.
    /// </summary>
    [ComImport]
    [Guid("F0C8038B-0077-4CCE-AED4-CF11E1D8883B")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeoBeamSupportsClass : IGeoBeamSupports, GeoBeamSupports, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The server hands back an IEnumVARIANT, and
        /// the named custom marshaller wraps it as an IEnumerator. Items therefore arrive typed as
        /// object and must be cast before use.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// ComSourceInterfaces names the outgoing event interface as a null-separated list that ends in
    /// a double null. Together with the _IGeoCalculationsEvents_Event interface, this lets the
    /// runtime bind ProgressStep to the server's events.
    /// </summary>
    [ComImport]
    [Guid("E34157E0-77EC-4049-9D1A-24F510DC838E")]
    [ComSourceInterfaces("Robin._IGeoCalculationsEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GeoCalculationsClass : IGeoCalculations, GeoCalculations, _IGeoCalculationsEvents_Event
    {
        /// <summary>
        /// The runtime routes this call to the COM object by DispId 1. The bool comes back from a
        /// COM VARIANT_BOOL. Because PreserveSig is not set, a failing HRESULT surfaces as an
        /// exception instead of a false result.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Calculate();
        /// <summary>
        /// Dimensioning has the same shape as Calculate under DispId 3. Nothing in these
        /// declarations ties the two calls to an order; that is left to the server.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Dimensioning();
        /// <summary>
        /// Adding a handler subscribes a sink on the server's connection point, and removing the
        /// handlers unsubscribes it. Detach handlers before releasing the object so the sink does
        /// not keep receiving calls.
        /// </summary>
        public virtual extern event _IGeoCalculationsEvents_ProgressStepEventHandler ProgressStep;
    }

    /// <summary>
    /// Read-only per-case results. Each getter takes a case index and returns one double.
    /// </summary>
    [ComImport]
    [Guid("0DA7CF90-E055-46C8-81CD-2D7A5FC19E38")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GeoColumnResultsClass : IGeoColumnResults, GeoColumnResults
    {
        /// <summary>
        /// SpecialName with the get_ prefix marks an indexed property getter from the type library.
        /// C# has no named properties with parameters, so it appears as a method taking caseInd.
        /// What happens on an out-of-range index is decided by the server.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_Fy(int caseInd);
        /// <summary>
        /// Same pattern as get_Fy. The DispId, not the method name, identifies the property to the
        /// server.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_Fz(int caseInd);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_Stress(int caseInd);
    }

    /// <summary>
    /// This collection declares only an enumerator. Iterating it walks whatever items the server's
    /// IEnumVARIANT yields.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("29C6ABE0-9659-4C40-84FB-6F2E62E1137A")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeoDiagramPointsClass : IGeoDiagramPoints, GeoDiagramPoints, IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    [Guid("785E5618-48BD-4472-8E68-8E6B3FCEF174")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeoFigureResultsClass : IGeoFigureResults, GeoFigureResults
    {
        /// <summary>
        /// Two [In] arguments select the value: the load case and the map type. Both are passed by
        /// value with no copy-back.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_MinMapValue([In] int loadCase, [In] IGeoResultsMapType mapTyp);
    }

    /// <summary>
    /// This class mixes two getters indexed by case with one method, ChangeKLL, that passes a new
    /// value to the server.
    /// </summary>
    [ComImport]
    [Guid("B7C4D532-BDD0-43F9-8677-81B91267D1C7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeoLifeLoadRedASCEResultsClass : IGeoLifeLoadRedASCEResults, GeoLifeLoadRedASCEResults
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_CumulativeTributaryArea([In] int caseInd);
        /// <summary>
        /// The order of the attributes has no effect; DispId 3 alone binds this getter.
        /// </summary>
        [SpecialName]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_KLL([In] int caseInd);
        /// <summary>
        /// ChangeKLL sends three inputs (strType, caseInd and newVal) and returns nothing. Any
        /// rejection by the server shows up only as an exception from a failing HRESULT.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeKLL([In] ILllrASCE7_05StrType strType, [In] int caseInd, [In] double newVal);
    }

    [ComImport]
    [Guid("1BC935B1-6B32-4FD6-BE2A-E7118392A3F8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeoLifeLoadRedENResultsClass : IGeoLifeLoadRedENResults, GeoLifeLoadRedENResults
    {
        /// <summary>
        /// Per-case getter under DispId 2, following the same indexed-property pattern as the other
        /// result classes.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_AlphaN([In] int caseInd);
    }

    /// <summary>
    /// Reaction values per case, read through indexed getters.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("44245B98-25B3-4F5A-B3BF-8E2F9F986998")]
    public class GeoReactionsClass : IGeoReactions, GeoReactions
    {
        /// <summary>
        /// The attribute order differs from the other getters but has no effect; caseInd is passed
        /// by value.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern double get_Fx(int caseInd);
        [SpecialName]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Fy(int caseInd);
    }

    /// <summary>
    /// Enumerable collection that can also grow through Add.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("90FA25A6-C00F-4837-92AE-A3CA2D2DDE2E")]
    public class GeoResultCombinationCasesClass : IGeoResultCombinationCases, GeoResultCombinationCases, IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Add takes a case number and a factor, for example 2 and 1.5. It returns the server's
        /// GeoResultCombinationCase as a COM interface pointer, which the runtime wraps in a
        /// managed object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GeoResultCombinationCase Add([In] int CaseNumber, [In] double Factor);
    }

    /// <summary>
    /// Load-case collection with enumeration plus two self-weight operations identified by DispIds
    /// 3 and 4.
    /// </summary>
    [ComImport]
    [Guid("6DAB3F82-2949-4657-AD7F-27C58AED1F95")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeoResultLoadCasesClass : IGeoResultLoadCases, GeoResultLoadCases, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Takes only a case number and returns nothing; the effect is entirely server-side.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplySelfWeightToCase([In] int CaseNumber);
        /// <summary>
        /// Name is copied into a COM BSTR for the call, and a null string is passed as a null BSTR.
        /// idx and Nature are passed by value, and the returned case arrives as an interface
        /// pointer.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GeoResultLoadCase InsertSelfWeightCase([In] int idx, [In] IGeoLoadNature Nature, [In][MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Load-combination collection, enumerable and extendable through Add.
    /// </summary>
    [ComImport]
    [Guid("412B9B7B-E1A9-44BE-91C0-E25B7BB66E50")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeoResultLoadCombinationsClass : IGeoResultLoadCombinations, GeoResultLoadCombinations, IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// The combination state and the name go in as [In] arguments, and the new
        /// GeoResultLoadCombination comes back wrapped as an interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GeoResultLoadCombination Add([In] IGeoCombinationStateType state, [In][MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Structure-wide results with map and diagram extremes per load case.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1B40BB41-4DAA-4791-867E-BF8DD5B1A1D5")]
    public class GeoStructureResultsClass : IGeoStructureResults, GeoStructureResults
    {
        /// <summary>
        /// Indexed getter taking a load case and a map type; DispId 5 binds it on the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [SpecialName]
        public virtual extern double get_MinMapValue([In] int loadCase, [In] IGeoResultsMapType mapType);
        /// <summary>
        /// The diagram maximum and minimum share their arguments and differ only in DispId (6
        /// versus 7). Swapping the ids would silently exchange the two results.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(6)]
        public virtual extern double get_MaxDiagValue([In] int loadCase, [In] IGeoResultsDiagType diagType);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_MinDiagValue([In] int loadCase, [In] IGeoResultsDiagType diagType);
    }

    /// <summary>
    /// Wall results expose a single per-case getter.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6405E473-01C4-4267-AA8C-3B6B9E96F9FC")]
    public class GeoWallResultsClass : IGeoWallResults, GeoWallResults
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_Stress(int caseInd);
    }

    /// <summary>
    /// Collection of arc axes that can be enumerated and extended.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("D07F82BA-C2A9-4FF6-802A-44A3DE59FE4A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GridAxisArcsClass : IGridAxisArcs, GridAxisArcs, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Add takes no arguments and returns the server's new GridAxisArc as an interface.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GridAxisArc Add();
    }

    /// <summary>
    /// Axis-group collection: enumerate, add, clear, and toggle visibility for whole categories of
    /// axes.
    /// </summary>
    [ComImport]
    [Guid("88739DAE-C0EE-4F24-A370-FFF907FAC43D")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GridAxisGroupsClass : IGridAxisGroups, GridAxisGroups, IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GridAxisGroup Add();
        /// <summary>
        /// Takes no arguments and returns nothing; what gets cleared is decided by the server.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// bShow is marshalled as a COM boolean. This call and ShowAllLineAxis (DispId 5) differ
        /// only in DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void ShowAllArcAxis(bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ShowAllLineAxis(bool bShow);
    }

    /// <summary>
    /// Line-axis collection with the same enumerate, add and clear pattern as the steps and grid
    /// collections.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("1F2E5D8C-7C51-481C-8703-67B3005DD8F5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GridAxisLinesClass : IGridAxisLines, GridAxisLines, IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Returns the new GridAxisLine wrapped as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GridAxisLine Add();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// Step collection with enumerate, Add and RemoveAll under DispIds -4, 2 and 3.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("69F5364F-6FA6-4F1A-9383-C01E9DACE197")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class GridStepsClass : IGridSteps, GridSteps, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GridStep Add();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// The grid system declares only a visibility toggle; its other members come through
    /// IGridSystem.
    /// </summary>
    [Guid("2B58FB8A-2D79-4E72-9FB8-ADE318BFF046")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class GridSystemClass : IGridSystem, GridSystem
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void ShowAll(bool bShow);
    }

    /// <summary>
    /// Cartesian grid collection. It adds ShowAll under DispId 4 to the usual enumerate, add and
    /// clear trio.
    /// </summary>
    [Guid("1E3279FE-FE74-42F3-8A87-B17CB65C3F66")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GridsCartClass : IGridsCart, GridsCart, IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Add returns the new GridCart as an interface pointer.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GridCart Add();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// A single bool argument toggles visibility for the collection as a whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void ShowAll(bool bShow);
    }

    /// <summary>
    /// Mirrors GridsCartClass with the same four DispIds, but returns GridCyl from Add.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("460ACADB-3706-4186-B8C4-45D033911E8F")]
    public class GridsCylClass : IGridsCyl, GridsCyl, IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GridCyl Add();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RemoveAll();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowAll(bool bShow);
    }

    /// <summary>
    /// InterfaceIsIDispatch means every call goes through IDispatch::Invoke with the member's
    /// DispId and no vtable layout is used. The DispIds and argument types must therefore match the
    /// server, while method names and declaration order do not matter.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("35A8CB03-C55A-4F9D-B45A-BDB371672D85")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IApplication
    {
        /// <summary>
        /// Takes no arguments and returns nothing; it is dispatched through DispId 3.
        /// </summary>
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Activate();
        /// <summary>
        /// The version string is passed as a BSTR, and the bool result is converted from the
        /// server's reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        [PreserveSig]
        bool IsVersion([MarshalAs(UnmanagedType.BStr)] string version);
        /// <summary>
        /// Sends one BSTR input through DispId 7 and expects no return value.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [PreserveSig]
        void Caller([In][MarshalAs(UnmanagedType.BStr)] string newVal);
    }
}
