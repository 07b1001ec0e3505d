/*
 * Exposes COM classes to managed code, mostly for bar data, bar elements and bar results: every
 * class is a ComImport declaration with a GUID, so creating one with new asks COM for the object
 * registered under that class id. Every method is a virtual extern InternalCall with no managed
 * body, which the runtime forwards to the COM object through the interfaces the class lists. No
 * class declares fields, so all state lives in the COM object. Arguments and results are converted
 * at the boundary as the marshalling attributes say: BSTR strings, IDispatch, IUnknown or
 * interface pointers, and out doubles. No method uses PreserveSig, so a failing HRESULT reaches
 * the caller as an exception rather than a return value.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// only through the listed interfaces. SetOneDir and GetOneDir both take an
    /// IRobotUpliftDirection as their first argument, so a caller passes the direction to each.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EF393AFD-9A2D-4F0C-B882-32C62AD9277C")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarElasticGroundDataClass : IRobotBarElasticGroundData, RobotBarElasticGroundData
    {
        
        /// <summary>
        /// Sends a direction and an uplift sense together as two [In] enum values; nothing comes
        /// back, so a rejected pair can only show up as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        public virtual extern void SetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotUpliftDirection _uplift_dir, [System.Runtime.InteropServices.InAttribute()] IRobotUpliftSense _uplift_type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        public virtual extern IRobotUpliftSense GetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotUpliftDirection _uplift_dir);
    }
    
    /// <summary>
    /// Listed with both IRobotCollection and RobotBarElementCollection, so one instance can be
    /// passed wherever either interface is expected.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D3A5D925-5A07-436B-9F4C-E3F232011544")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarElementCollectionClass : IRobotCollection, RobotBarElementCollection
    {
        
        /// <summary>
        /// The element comes back as an IDispatch pointer held as object, so callers cast it to the
        /// interface they need; casting to an interface the object does not support throws
        /// InvalidCastException. The range idx accepts is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x00000002)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Get([System.Runtime.InteropServices.InAttribute()] int idx);
    }
    
    /// <summary>
    /// TypeLibTypeFlags.FCanCreate marks this class as creatable by callers. A new instance can
    /// therefore be passed as the RobotBarElementData argument of
    /// RobotBarElementDataSetClass.GetElem or GetElemForBar, because this class implements that
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("94E096A9-DBAC-4F19-B4C2-02EFEDC042A8")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class RobotBarElementDataClass : IRobotBarElementData, RobotBarElementData, IRobotSerializable
    {
        
        /// <summary>
        /// The three coordinates come back through out doubles, so C# requires a variable for each;
        /// the int result is passed on from the COM side unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        public virtual extern int GetStartNode(out double _x, out double _y, out double _z);
        
        /// <summary>
        /// Same out pattern as GetStartNode. Taken together the two give the element's end points,
        /// e.g. start (0,0,0) and end (4,0,3) give a length of sqrt(16+9) = 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        public virtual extern int GetEndNode(out double _x, out double _y, out double _z);
        
        /// <summary>
        /// The destination is marshalled as a plain IUnknown pointer, so the compiler accepts any
        /// object here and a null argument is sent as a null pointer. Unlike the other members of
        /// this class, Write and Read carry no DispIdAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Write([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _dest_stream);
        
        /// <summary>
        /// Takes its source in the same way Write takes its destination; the bool comes back from
        /// the COM side as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Read([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _source_stream);
    }
    
    /// <summary>
    /// A creatable set of bar elements, serializable through the same Write/Read pair as
    /// RobotBarElementDataClass. Elements are reached either by a flat index through GetElem or per
    /// bar. A per-bar walk asks GetElemCountForBar for the count and then calls GetElemForBar with
    /// element indices inside that count.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("39DF1BEA-FDC3-479C-9FD4-7EBE0F371B75")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class RobotBarElementDataSetClass : IRobotBarElementDataSet, RobotBarElementDataSet, IRobotSerializable
    {
        
        /// <summary>
        /// The caller passes an existing RobotBarElementData, marshalled as an interface pointer
        /// and marked [In]. The COM side can act on that object but cannot hand back a different
        /// one. A RobotBarElementDataClass made with new is one object that fits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        public virtual extern int GetElem([System.Runtime.InteropServices.InAttribute()] int _elem_idx, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotBarElementData _ret_data);
        
        /// <summary>
        /// Takes a bar index and returns an int from the COM object. Index and result are both
        /// plain ints, so the compiler cannot catch a caller that mixes them up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        public virtual extern int GetBarNumber([System.Runtime.InteropServices.InAttribute()] int _bar_idx);
        
        /// <summary>
        /// Gives the element count for one bar index, e.g. a count of 3 means three GetElemForBar
        /// calls for that bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        public virtual extern int GetElemCountForBar([System.Runtime.InteropServices.InAttribute()] int _bar_idx);
        
        /// <summary>
        /// Needs both the bar index and the element index within that bar, in that order, plus a
        /// caller-supplied RobotBarElementData passed the same way as in GetElem. Swapping the two
        /// ints still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        public virtual extern int GetElemForBar([System.Runtime.InteropServices.InAttribute()] int _bar_idx, [System.Runtime.InteropServices.InAttribute()] int _elem_idx, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotBarElementData _ret_data);
        
        /// <summary>
        /// Passes the stream the same way as RobotBarElementDataClass.Write, as an IUnknown pointer
        /// with no DispIdAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Write([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _dest_stream);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Read([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _source_stream);
    }
    
    /// <summary>
    /// Each bracket value is addressed by an IRobotBarEndBracketDataValue key. SetValue, GetValue
    /// and IsValueRelative all take that key type as their first argument.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BB5F5994-2BA9-404D-B119-3942FEF5745F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarEndBracketDataClass : IRobotBarEndBracketData, RobotBarEndBracketData
    {
        
        /// <summary>
        /// Relative is an int, not a bool, so a caller must pass a number; nothing on this side
        /// maps it to true or false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        public virtual extern void SetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarEndBracketDataValue _param, [System.Runtime.InteropServices.InAttribute()] double _value, [System.Runtime.InteropServices.InAttribute()] int Relative);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        public virtual extern double GetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarEndBracketDataValue _param);
        
        /// <summary>
        /// Returns an int, matching the int Relative argument of SetValue, so callers compare the
        /// result as a number rather than test it as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        public virtual extern int IsValueRelative([System.Runtime.InteropServices.InAttribute()] IRobotBarEndBracketDataValue _param);
    }
    
    /// <summary>
    /// Labels on this end are set, tested, fetched, named and removed by passing an
    /// IRobotLabelType. GetLabels returns them all as one collection, and GetOffsetValue returns a
    /// separate offset data object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3CF17712-E4AF-41F8-A9A9-91C96DCB880F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarEndClass : IRobotBarEnd, RobotBarEnd
    {
        
        /// <summary>
        /// lab_name crosses the boundary as a BSTR; a null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        public virtual extern void SetLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);
        
        /// <summary>
        /// Returns an int rather than a bool for the given label type, so test it as a number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        public virtual extern int HasLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// The label comes back as an IRobotLabel interface pointer wrapped by the runtime. Use
        /// GetLabelName when only the name string is needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        public virtual extern void RemoveLabel([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// The runtime copies the returned BSTR into a managed string and frees the BSTR, so the
        /// caller owns only the managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLabelName([System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Returns the labels as an IRobotCollection, the same interface
        /// RobotBarElementCollectionClass lists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetLabels();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarEndOffsetData GetOffsetValue();
    }
    
    /// <summary>
    /// Every query takes a bar number and a case number and returns a RobotBarForceData interface.
    /// Value, ValueEx, DynValue and DynCombValue take the point as a double; the ByNPoints forms
    /// take an int point together with no_points. Ex forms add case_cmpnt, Dyn forms add an int
    /// _mode, and DynComb forms add an IRobotModeCombinationType.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("90451DFA-79AB-4DB9-B557-869C6FC74A3C")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarForceServerClass : IRobotBarForceServer, RobotBarForceServer
    {
        
        /// <summary>
        /// Point is a double that is passed through as given; the range it accepts is decided by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData Value([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] double Point);
        
        /// <summary>
        /// Picks the point by an int among no_points points instead of by a double, e.g. no_points
        /// 5 with Point 3 picks one of five. This declaration does not fix whether counting starts
        /// at 0 or 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData ValueByNPoints([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int Point);
        
        /// <summary>
        /// Same as Value with case_cmpnt inserted between case_num and Point. All three selectors
        /// are ints, so swapped arguments still compile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData ValueEx([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt, [System.Runtime.InteropServices.InAttribute()] double Point);
        
        /// <summary>
        /// Combines the Ex selector with the NPoints form, taking five ints in this order: bar,
        /// case, component, point count, point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData ValueByNPointsEx([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int Point);
        
        /// <summary>
        /// Adds an int _mode after case_num. The point parameter here is named _point, not Point as
        /// in Value, which matters only to callers that use named arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData DynValue([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int _mode, [System.Runtime.InteropServices.InAttribute()] double _point);
        
        /// <summary>
        /// Mode selector plus the NPoints form. Because the point index is named _point, a named
        /// call written for ValueByNPoints with Point: does not compile here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData DynValueByNPoints([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int _mode, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int _point);
        
        /// <summary>
        /// Takes an IRobotModeCombinationType enum where DynValue takes an int mode, so the
        /// compiler checks the kind of combination.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData DynCombValue([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb, [System.Runtime.InteropServices.InAttribute()] double _point);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarForceData DynCombValueByNPoints([System.Runtime.InteropServices.InAttribute()] int bar_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb, [System.Runtime.InteropServices.InAttribute()] int no_points, [System.Runtime.InteropServices.InAttribute()] int _point);
    }
    
    /// <summary>
    /// The argument order differs from RobotBarForceServerClass: the position comes before the case
    /// number here, so code moved between the two servers must reorder its arguments. Each method
    /// returns an IRobotDisplacementData interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("ADA9DE65-B892-4647-ACEE-57098FAE3534")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarDisplacementServerClass : IRobotBarDisplacementServer, RobotBarDisplacementServer
    {
        
        /// <summary>
        /// _case_cmpnt is optional with a default of 1, e.g. Value(7, 0.5, 2) sends bar 7, position
        /// 0.5, case 2 and component 1. The caller's compiler fills in the default at the call
        /// site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData Value([System.Runtime.InteropServices.InAttribute()] int _bar_num, [System.Runtime.InteropServices.InAttribute()] double _pos, [System.Runtime.InteropServices.InAttribute()] int _case_num, [System.Runtime.InteropServices.InAttribute()] int _case_cmpnt=1);
        
        /// <summary>
        /// _mode is a plain int in the last position, after the case number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData DynValue([System.Runtime.InteropServices.InAttribute()] int _bar_num, [System.Runtime.InteropServices.InAttribute()] double _pos, [System.Runtime.InteropServices.InAttribute()] int _case_num, [System.Runtime.InteropServices.InAttribute()] int _mode);
        
        /// <summary>
        /// Takes the mode combination as an enum in the last position, where DynValue takes an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData DynCombValue([System.Runtime.InteropServices.InAttribute()] int _bar_num, [System.Runtime.InteropServices.InAttribute()] double _pos, [System.Runtime.InteropServices.InAttribute()] int _case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType _mode_cmb);
    }
    
    /// <summary>
    /// Per-axis settings keyed by IRobotBarGeoImperfectionsAxis: an automatic flag with a
    /// coefficient, a user value and a minus flag. Each setter has getters that take the same axis
    /// type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C7AD362A-028A-44A2-98F9-F42716846ECD")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarGeoImperfectionsDataClass : IRobotBarGeoImperfectionsData, RobotBarGeoImperfectionsData
    {
        
        /// <summary>
        /// Both trailing arguments are optional. SetAutomatic(axis) sends true and 1.0,
        /// SetAutomatic(axis, true, 2.0) sends 2.0, and passing false alone still sends a
        /// coefficient of 1.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        public virtual extern void SetAutomatic([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis, [System.Runtime.InteropServices.InAttribute()] bool _automatic=true, [System.Runtime.InteropServices.InAttribute()] double _coeff=1D);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        public virtual extern bool IsAutomatic([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);
        
        /// <summary>
        /// Takes only the axis and returns a double from the COM object; it is the only getter here
        /// with no setter of the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        public virtual extern double GetBucklingCoeff([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        public virtual extern void SetUser([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis, [System.Runtime.InteropServices.InAttribute()] double _val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        public virtual extern double GetUser([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);
        
        /// <summary>
        /// _minus defaults to true, so SetMinus(axis) sends true; clearing the flag needs an
        /// explicit false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        public virtual extern void SetMinus([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis, [System.Runtime.InteropServices.InAttribute()] bool _minus=true);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        public virtual extern bool IsMinus([System.Runtime.InteropServices.InAttribute()] IRobotBarGeoImperfectionsAxis _axis);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8D4523A4-A2A2-4478-BBA7-156E8DF0237C")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarResultServerClass : IRobotBarResultServer, RobotBarResultServer
    {
        
        /// <summary>
        /// Takes one int, _bar, and returns a RobotBarDeflectionData interface pointer wrapped by
        /// the runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData GeoImperfections([System.Runtime.InteropServices.InAttribute()] int _bar);
    }
    
    /// <summary>
    /// Section data addressed by component: GetShape turns an int index into an
    /// IRobotBarSectionComponentShape, which Get, Set and GetValue then take as their key. A caller
    /// therefore asks for the shape first.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F1660031-F87A-4FE2-8530-05B33860563F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarSectionComplexDataClass : IRobotBarSectionComplexData, RobotBarSectionComplexData
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        public virtual extern IRobotBarSectionComponentShape GetShape([System.Runtime.InteropServices.InAttribute()] int _idx);
        
        /// <summary>
        /// Both names come back as out BSTRs that the runtime converts to managed strings and
        /// frees. C# requires variables for both even when only one is needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        public virtual extern bool Get([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionComponentShape _shape, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string _database_name, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string _section_name);
        
        /// <summary>
        /// Takes the same two names as Get, in the same order, as BSTR inputs. Swapping the
        /// database name and the section name compiles, since both are strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        public virtual extern bool Set([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionComponentShape _shape, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _database_name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _section_name);
        
        /// <summary>
        /// Needs both the component shape and an IRobotBarSectionDataValue key, so a caller reads
        /// one value per shape-and-key pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
        public virtual extern double GetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionComponentShape _shape, [System.Runtime.InteropServices.InAttribute()] IRobotBarSectionDataValue _val_id);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("277A0C1C-C2DE-47D3-9784-DA042B8AC360")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotBarSectionConcreteDataClass : IRobotBarSectionConcreteData, RobotBarSectionConcreteData
    {
        
        /// <summary>
        /// Values are keyed by an IRobotBarSectionConcreteDataValue enum, and GetValue takes the
        /// same key type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        public virtual extern void SetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionConcreteDataValue _param, [System.Runtime.InteropServices.InAttribute()] double _val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        public virtual extern double GetValue([System.Runtime.InteropServices.InAttribute()] IRobotBarSectionConcreteDataValue _param);
        
        /// <summary>
        /// Takes a single double _h2; GetTapered has a matching out double _h2 alongside its bool
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        public virtual extern void SetTapered([System.Runtime.InteropServices.InAttribute()] double _h2);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        public virtual extern bool GetTapered(out double _h2);
        
        /// <summary>
        /// Has no arguments and no result, so its work stays on the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
        public virtual extern void CalcGeometry();
        
        /// <summary>
        /// _set comes first and the three coefficients follow in Ix, Iy, Iz order, the same order
        /// GetReduction uses for its out parameters, e.g. SetReduction(true, 0.5, 0.35, 0.35).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020009)]
        public virtual extern void SetReduction([System.Runtime.InteropServices.InAttribute()] bool _set, [System.Runtime.InteropServices.InAttribute()] double _Ix_cf, [System.Runtime.InteropServices.InAttribute()] double _Iy_cf, [System.Runtime.InteropServices.InAttribute()] double _Iz_cf);
        
        /// <summary>
        /// Returns the three coefficients through out doubles in Ix, Iy, Iz order, together with a
        /// bool from the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x6002000A)]
        public virtual extern bool GetReduction(out double _Ix_cf, out double _Iy_cf, out double _Iz_cf);
    }
}
