/*
 * Declares managed views of COM interfaces and enums for a kernel object model: result row sets
 * and queries, RTF report files, seismic load generation parameters, STR file import, and per-bar
 * wind and snow coefficients. Each interface is ComImport, so no managed code implements it. Calls
 * go through the runtime's COM interop, which binds each member to a vtable slot in declaration
 * order; because the types are dual, the same members are also reachable by DispId through late
 * binding. The interfaces connect only through parameter and return types:
 * IRobotResultServer.Query takes a RobotResultRowSet, and IRobotSTRFileAnalyser.Params yields
 * IRobotSTRParams, whose GetParameter returns IRobotSTRParameter. The enums carry the integer
 * codes these calls exchange, so member order and explicit values must not change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace KernelOM
{
    /// <summary>
    /// Neither Move method sets PreserveSig, so the runtime treats the bool as the COM retval and
    /// marshals it as VARIANT_BOOL. A failing HRESULT is thrown as an exception rather than coming
    /// back as false.
    /// </summary>
    [ComImport, Guid("261F0BFF-4D49-45F5-88F0-4E675B381F1D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobotResultRowSet
    {
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool MoveFirst();
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool MoveNext();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        void Clear();
    }

    /// <summary>
    /// Query passes both arguments as [In] COM interface pointers. The server therefore receives a
    /// reference to the caller's own row set object, and the call never reassigns the managed
    /// variable that holds it.
    /// </summary>
    [ComImport, Guid("019FCC6C-E03E-45F1-9ECA-52C564EA8E69"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobotResultServer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020008)]
        IRobotResultQueryReturnType Query([In, MarshalAs(UnmanagedType.Interface)] RobotResultQueryParams _params, [In, MarshalAs(UnmanagedType.Interface)] RobotResultRowSet _ret_results);
    }

    /// <summary>
    /// Values count up from 0 in declaration order: I_RST_NONE = 0, I_RST_AVAILABLE = 1,
    /// I_RST_OUT_OF_DATE = 2. A zero-initialized field reads as I_RST_NONE, and inserting a member
    /// would shift the codes exchanged with the COM side.
    /// </summary>
    public enum IRobotResultStatusType
    {
        I_RST_NONE,
        I_RST_AVAILABLE,
        I_RST_OUT_OF_DATE
    }

    /// <summary>
    /// Each method's int is its own retval, separate from the HRESULT, which interop turns into an
    /// exception. Paths cross as BSTR, and SaveToFile takes as_template as an int rather than a
    /// bool, so callers pass a number.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("1E36A092-383F-4C28-B695-ACAC34149893")]
    public interface IRobotRtfView
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string file_path);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string file_path, [In] int as_template);
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AppendFromFile([In, MarshalAs(UnmanagedType.BStr)] string file_path);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Evaluate();
    }

    [ComImport, Guid("5316DC53-B6D5-4A6E-B48C-33C2D85F3163"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobotSELFSeismicAnalysisParams
    {
        /// <summary>
        /// The returned COM interface pointer is wrapped by the runtime and handed back typed as
        /// RobotDynamicAnalysisExcitationDirection.
        /// </summary>
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotDynamicAnalysisExcitationDirection GetExcitationDir();
    }

    [ComImport, Guid("2DA9A88E-C602-4A51-B17F-A54FB2210CF5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobotSELFSeismicEngine
    {
        /// <summary>
        /// The int result is the retval; a failure signalled through the HRESULT surfaces as an
        /// exception instead of a return value.
        /// </summary>
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GenerateLoadCases();
    }

    /// <summary>
    /// Implicit values start at 0: I_SSLDM_AUTOMATIC = 0, I_SSLDM_BY_Z_COORDINATE = 1,
    /// I_SSLDM_BY_STOREY = 2. A default-initialized field is I_SSLDM_AUTOMATIC.
    /// </summary>
    public enum IRobotSELFSeismicLevelDefinitionMethod
    {
        I_SSLDM_AUTOMATIC,
        I_SSLDM_BY_Z_COORDINATE,
        I_SSLDM_BY_STOREY
    }

    /// <summary>
    /// Codes run from I_SSTBM_APPROXIMATE_BY_CODE = 0 to I_SSTBM_PRECISE_MODAL_WITH_MASS = 3, so
    /// the default value is the first member.
    /// </summary>
    public enum IRobotSELFSeismicTBaseMethod
    {
        I_SSTBM_APPROXIMATE_BY_CODE,
        I_SSTBM_USER_DEFINED,
        I_SSTBM_PRECISE_MODAL,
        I_SSTBM_PRECISE_MODAL_WITH_MASS
    }

    /// <summary>
    /// Numbering starts at 1, giving A = 1 through F = 6.
    /// default(IRobotSELFSeismic_ASCE_7_10_SiteClassType) is 0, which names no member, so a field
    /// must be set explicitly before it is passed across.
    /// </summary>
    public enum IRobotSELFSeismic_ASCE_7_10_SiteClassType
    {
        I_SSSCT_ASCE_7_10_A = 1,
        I_SSSCT_ASCE_7_10_B,
        I_SSSCT_ASCE_7_10_C,
        I_SSSCT_ASCE_7_10_D,
        I_SSSCT_ASCE_7_10_E,
        I_SSSCT_ASCE_7_10_F
    }

    /// <summary>
    /// Starts at 1 like the other structure-type enums, so 0 is undefined and
    /// I_SSST_ASCE_7_10_OTHER_STRUCTURE_SYSTEM = 4.
    /// </summary>
    public enum IRobotSELFSeismic_ASCE_7_10_StructureType
    {
        I_SSST_ASCE_7_10_STEEL_FRAMES = 1,
        I_SSST_ASCE_7_10_CONCRETE_FRAMES,
        I_SSST_ASCE_7_10_BRACED_STEEL_FRAMES,
        I_SSST_ASCE_7_10_OTHER_STRUCTURE_SYSTEM
    }

    /// <summary>
    /// The code is the member's position, not the number in its name. Tracing from 1:
    /// I_SSPT_AS_1170_4_1_2500 = 1, I_SSPT_AS_1170_4_1_800 = 5, I_SSPT_AS_1170_4_1_500 = 6 and
    /// I_SSPT_AS_1170_4_1_20 = 12.
    /// </summary>
    public enum IRobotSELFSeismic_AS_1170_4_ProbabilityType
    {
        I_SSPT_AS_1170_4_1_2500 = 1,
        I_SSPT_AS_1170_4_1_2000,
        I_SSPT_AS_1170_4_1_1500,
        I_SSPT_AS_1170_4_1_1000,
        I_SSPT_AS_1170_4_1_800,
        I_SSPT_AS_1170_4_1_500,
        I_SSPT_AS_1170_4_1_250,
        I_SSPT_AS_1170_4_1_200,
        I_SSPT_AS_1170_4_1_100,
        I_SSPT_AS_1170_4_1_50,
        I_SSPT_AS_1170_4_1_25,
        I_SSPT_AS_1170_4_1_20
    }

    /// <summary>
    /// Categories run from A = 1 to E = 5, and 0 names no member.
    /// </summary>
    public enum IRobotSELFSeismic_AS_1170_4_SoilCategoryType
    {
        I_SSSC_AS_1170_4_A = 1,
        I_SSSC_AS_1170_4_B,
        I_SSSC_AS_1170_4_C,
        I_SSSC_AS_1170_4_D,
        I_SSSC_AS_1170_4_E
    }

    /// <summary>
    /// Steel frames = 1 through other structures = 4; a zero-initialized value is undefined.
    /// </summary>
    public enum IRobotSELFSeismic_AS_1170_4_StructureType
    {
        I_SSST_AS_1170_4_STEEL_FRAMES = 1,
        I_SSST_AS_1170_4_CONCRETE_FRAMES,
        I_SSST_AS_1170_4_BRACED_STEEL_FRAMES,
        I_SSST_AS_1170_4_OTHER_STRUCTURES
    }

    /// <summary>
    /// The setter stores and the query reads a bool for one site class code, passed as
    /// VARIANT_BOOL. The C# signature accepts any IRobotSELFSeismic_EC_8_SiteClass value, including
    /// combined bits that match no named member.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("1D931F4C-67F2-42B3-91FE-8E5964029A7A")]
    public interface IRobotSELFSeismic_EC_8_Params
    {
        [DispId(0x6002000E), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SiteClassEnvelopeCheck([In] IRobotSELFSeismic_EC_8_SiteClass _siteClass, [In] bool _check);
        [DispId(0x6002000F), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SiteClassEnvelopeIsChecked([In] IRobotSELFSeismic_EC_8_SiteClass _siteClass);
    }

    /// <summary>
    /// A through E are single bits (1, 2, 4, 8, 0x10), unlike the sequential site-class enums
    /// above. I_SSSC_EC_8_ENVELOPE = 0xff sets every low eight bits, so it contains all five class
    /// bits. A combination such as B | D equals 10 and matches no named member, and the type has no
    /// [Flags] attribute, so ToString prints such values as plain numbers.
    /// </summary>
    public enum IRobotSELFSeismic_EC_8_SiteClass
    {
        I_SSSC_EC_8_A = 1,
        I_SSSC_EC_8_B = 2,
        I_SSSC_EC_8_C = 4,
        I_SSSC_EC_8_D = 8,
        I_SSSC_EC_8_E = 0x10,
        I_SSSC_EC_8_ENVELOPE = 0xff
    }

    /// <summary>
    /// Type1 = 1 and Type2 = 2; 0 is not a named spectrum.
    /// </summary>
    public enum IRobotSELFSeismic_EC_8_SpectrumType
    {
        I_SSST_EC_8_Type1 = 1,
        I_SSST_EC_8_Type2
    }

    /// <summary>
    /// Same 1-based layout as the other structure-type enums: steel frames = 1, concrete = 2,
    /// braced steel = 3, other = 4.
    /// </summary>
    public enum IRobotSELFSeismic_EC_8_StructureType
    {
        I_SSST_EC_8_STEEL_FRAMES = 1,
        I_SSST_EC_8_CONCRETE_FRAMES,
        I_SSST_EC_8_BRACED_STEEL_FRAMES,
        I_SSST_EC_8_OTHER_STRUCTURE_SYSTEM
    }

    /// <summary>
    /// Both properties are read-only, and their getters repeat the property's DispId. ReadParams
    /// and InsertToProject take a BSTR path and return a bool retval marshalled as VARIANT_BOOL.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("9208E63C-16D3-434C-AA99-1F65D1684A31")]
    public interface IRobotSTRFileAnalyser
    {
        [DispId(0x60020000)]
        IRobotFileInsertParams InsertParams { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020001)]
        IRobotSTRParams Params { [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ReadParams([In, MarshalAs(UnmanagedType.BStr)] string _file_path);
        /// <summary>
        /// The two flags are separate VARIANT_BOOL inputs, so any combination of them can be
        /// passed.
        /// </summary>
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool InsertToProject([In, MarshalAs(UnmanagedType.BStr)] string _file_path, [In] bool _ignore_warnings, [In] bool _only_geometry);
    }

    /// <summary>
    /// Codes run 1 to 8 in declaration order, so I_STR_PT_SECTION = 7, I_STR_PT_GROUP = 8, and 0 is
    /// undefined.
    /// </summary>
    public enum IRobotSTRParamType
    {
        I_STR_PT_INTEGER = 1,
        I_STR_PT_DOUBLE,
        I_STR_PT_TEXT,
        I_STR_PT_SELECTION,
        I_STR_PT_DOUBLE_3,
        I_STR_PT_TEXT_LIST,
        I_STR_PT_SECTION,
        I_STR_PT_GROUP
    }

    /// <summary>
    /// Type, Name, Description and IsActive are read-only, and IsActive is an int, not a bool. Each
    /// settable property has one DispId shared by its getter and setter. From IntegerVal on, those
    /// ids advance by two per property, so late-bound callers must use the property's own id for
    /// both directions.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("5E4439D7-334E-4EDF-9FE3-633EC564584B")]
    public interface IRobotSTRParameter
    {
        [DispId(0x60020000)]
        IRobotSTRParamType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020000)] get; }
        [DispId(0x60020001)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020002)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020003)]
        int IsActive { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)] get; }
        [DispId(0x60020004)]
        int IntegerVal { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)] [param: In] set; }
        [DispId(0x60020006)]
        double DoubleVal_1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020006)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020006)] [param: In] set; }
        [DispId(0x60020008)]
        double DoubleVal_2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020008)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020008)] [param: In] set; }
        [DispId(0x6002000A)]
        double DoubleVal_3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000A)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000A)] [param: In] set; }
        [DispId(0x6002000C)]
        string TextVal { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000C)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000C)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6002000E)]
        string TextList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000E)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000E)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x60020010)]
        string SelectionVal { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020010)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020010)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x60020012)]
        string FilePathVal { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020012)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020012)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Count is read-only. GetParameter takes an int and returns an interface pointer wrapped as
    /// IRobotSTRParameter, while FindParameter takes a BSTR name and returns a plain int.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("848D6509-18D3-41FC-A17A-BE5222E1DCE8")]
    public interface IRobotSTRParams
    {
        [DispId(0x60020000)]
        int Count { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotSTRParameter GetParameter([In] int idx);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindParameter([In, MarshalAs(UnmanagedType.BStr)] string param_name);
    }

    /// <summary>
    /// Implicit numbering from 1 gives TYPE_I = 1, TYPE_II = 2 and TYPE_III = 3.
    /// </summary>
    public enum IRobotSWCodeECCdType
    {
        I_SWCECCT_TYPE_I = 1,
        I_SWCECCT_TYPE_II,
        I_SWCECCT_TYPE_III
    }

    /// <summary>
    /// TYPE_I = 1 through TYPE_IV = 4; the default 0 names no member.
    /// </summary>
    public enum IRobotSWCodeECGroundType
    {
        I_SWCECGT_TYPE_I = 1,
        I_SWCECGT_TYPE_II,
        I_SWCECGT_TYPE_III,
        I_SWCECGT_TYPE_IV
    }

    /// <summary>
    /// Coefficients are read and written one bar at a time, keyed by an int bar number, with each
    /// getter and setter on adjacent DispIds. The FR and PL parameter interfaces declare the same
    /// method names under different DispIds, so late-bound calls must resolve ids per interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("EA5517A8-8A02-4D31-BC48-BC2FFA6526A9"), ComImport]
    public interface IRobotSWCodeECParams
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002005A)]
        double WindBarCoeffGet([In] int _bar_num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002005B)]
        void WindBarCoeffSet([In] int _bar_num, [In] double _coeff);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002005C)]
        double SnowBarCoeffGet([In] int _bar_num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002005D)]
        void SnowBarCoeffSet([In] int _bar_num, [In] double _coeff);
    }

    /// <summary>
    /// Site types run 1 to 6, so I_SWCECST_TYPE_VI = 6 and 0 is undefined.
    /// </summary>
    public enum IRobotSWCodeECSiteType
    {
        I_SWCECST_TYPE_I = 1,
        I_SWCECST_TYPE_II,
        I_SWCECST_TYPE_III,
        I_SWCECST_TYPE_IV,
        I_SWCECST_TYPE_V,
        I_SWCECST_TYPE_VI
    }

    /// <summary>
    /// Besides the per-bar wind and snow coefficients, the isolated-roof location methods take a
    /// _relative flag on both get and set. A caller reading back a value it wrote passes the same
    /// flag both times.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("EDA4E87E-108D-4F47-BA7F-568FA6E85E8C")]
    public interface IRobotSWCodeFRParams
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020065)]
        double WindBarCoeffGet([In] int bar_num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020066)]
        void WindBarCoeffSet([In] int bar_num, [In] double _coeff);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020067)]
        double SnowBarCoeffGet([In] int bar_num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020068)]
        void SnowBarCoeffSet([In] int bar_num, [In] double _coeff);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020069)]
        double IsolatedRoofGetLocation([In] int bar_num, [In] bool _relative);
        [DispId(0x6002006A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsolatedRoofSetLocation([In] int bar_num, [In] double _location, [In] bool _relative);
    }

    /// <summary>
    /// NORMAL is set to 1, and ACCIDENTAL follows implicitly as 2. The combined member is
    /// explicitly 0, not 1 | 2 = 3, so it is not a bitwise union, and a zero-initialized field
    /// reads as I_SWCFRST_NORMAL_AND_ACCIDENTAL.
    /// </summary>
    public enum IRobotSWCodeFRSnowType
    {
        I_SWCFRST_NORMAL = 1,
        I_SWCFRST_ACCIDENTAL,
        I_SWCFRST_NORMAL_AND_ACCIDENTAL = 0
    }

    /// <summary>
    /// Zero-based: I_SWCFRST_SMOOTH_OR_CORRUGATED = 0, I_SWCFRST_FOLDED_OR_CORRUGATED = 1,
    /// I_SWCFRST_RIBBED = 2.
    /// </summary>
    public enum IRobotSWCodeFRSurfaceType
    {
        I_SWCFRST_SMOOTH_OR_CORRUGATED,
        I_SWCFRST_FOLDED_OR_CORRUGATED,
        I_SWCFRST_RIBBED
    }

    /// <summary>
    /// OBSCURED = 0, NORMAL = 1 and EXPOSED = 2, so the default value is OBSCURED.
    /// </summary>
    public enum IRobotSWCodeFRWindSite
    {
        I_SWCFRWS_OBSCURED,
        I_SWCFRWS_NORMAL,
        I_SWCFRWS_EXPOSED
    }

    /// <summary>
    /// NORMAL = 0 and EXTREME = 1.
    /// </summary>
    public enum IRobotSWCodeFRWindType
    {
        I_SWCFRWT_NORMAL,
        I_SWCFRWT_EXTREME
    }

    /// <summary>
    /// Same per-bar coefficient pattern as the EC and FR interfaces, but here the isolated-roof
    /// setter is declared before its getter. Since ComImport binds vtable slots by declaration
    /// order, that order must stay as written.
    /// </summary>
    [Guid("518D1EEE-7F7C-4A9A-88DB-6A3CB3FD6A11"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRobotSWCodePLParams
    {
        [DispId(0x6002002D), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double WindBarCoeffGet([In] int bar_num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002002E)]
        void WindBarCoeffSet([In] int bar_num, [In] double bar_coeff);
        [DispId(0x6002002F), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double SnowBarCoeffGet([In] int bar_num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020030)]
        void SnowBarCoeffSet([In] int bar_num, [In] double bar_coef);
        /// <summary>
        /// Set carries DispId 0x60020031 and Get 0x60020032, the reverse of the FR interface.
        /// Swapping these declarations would send each early-bound call to the other method's slot.
        /// </summary>
        [DispId(0x60020031), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsolatedRoofSetLocation([In] int bar_num, [In] double loc, [In] bool _relative);
        [DispId(0x60020032), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double IsolatedRoofGetLocation([In] int bar_num, [In] bool Relative);
    }

    /// <summary>
    /// Zones map to 0 through 3, so each code is one less than the zone's numeral: I_SWCPLSZ_IV =
    /// 3.
    /// </summary>
    public enum IRobotSWCodePLSnowZone
    {
        I_SWCPLSZ_I,
        I_SWCPLSZ_II,
        I_SWCPLSZ_III,
        I_SWCPLSZ_IV
    }

    /// <summary>
    /// CONSTANT = 0 and VARIABLE = 1.
    /// </summary>
    public enum IRobotSWCodePLWindPressDistribType
    {
        I_SWCPLWPDT_CONSTANT,
        I_SWCPLWPDT_VARIABLE
    }

    /// <summary>
    /// A = 0, B = 1 and C = 2.
    /// </summary>
    public enum IRobotSWCodePLWindSite
    {
        I_SWCPLWS_A,
        I_SWCPLWS_B,
        I_SWCPLWS_C
    }

    /// <summary>
    /// The lettered sub-zones take their own codes, so codes do not follow the numerals:
    /// I_SWCPLWZ_IIA = 2, I_SWCPLWZ_IIB = 3 and I_SWCPLWZ_III = 4.
    /// </summary>
    public enum IRobotSWCodePLWindZone
    {
        I_SWCPLWZ_I,
        I_SWCPLWZ_II,
        I_SWCPLWZ_IIA,
        I_SWCPLWZ_IIB,
        I_SWCPLWZ_III
    }
}
