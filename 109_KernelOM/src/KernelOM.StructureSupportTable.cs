/*
 * Declares managed views of COM interfaces and the integer enumerations they exchange, so C# code
 * can drive a native object model without writing managed implementations. Each interface is
 * ComImport with a fixed interface identifier, and the runtime supplies every method body
 * (InternalCall), forwarding calls to the COM object behind a runtime callable wrapper. Arguments
 * and results cross by the marshaling attributes: strings as BSTR, object references as COM
 * interface pointers, and enums as their declared integer values. Objects move between interfaces
 * by type; for example, the value CreateCache returns is the type ApplyCache accepts.
 */
using KernelOM;

namespace KernelOM
{
    /// <summary>
    /// ComImport with this GUID makes the runtime treat the interface as an existing COM interface
    /// with that IID. Casting a COM object to it performs QueryInterface for that IID, and the cast
    /// throws InvalidCastException when the object lacks it. No InterfaceTypeAttribute is given, so
    /// the default dual layout applies, and methods bind to vtable slots in declaration order.
    /// Inserting, removing or reordering members changes which native slot each call reaches, and
    /// the same holds for every interface in this file.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B1C57BC7-67E4-460E-9160-A00E53F2DBA6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotStructure
    {
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper that holds a COM
        /// reference until it is collected or released with Marshal.ReleaseComObject. PreserveSig
        /// is not set, so a failing HRESULT surfaces as an exception, and the declared return value
        /// comes from the native out-parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0x6002000A)]
        RobotStructureCache CreateCache();
        
        /// <summary>
        /// Accepts the same type that CreateCache returns, so a cache obtained there can be handed
        /// back here. The argument is marshaled as a COM interface pointer, and the result arrives
        /// as another wrapped COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0x6002000B)]
        RobotStructureApplyInfo ApplyCache([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotStructureCache _struct_cache);
        
        /// <summary>
        /// Each argument is converted from a managed string to a BSTR for the duration of the call.
        /// InAttribute marks both as input only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x6002000E)]
        void ExportXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _input_xml, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _output_xml);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020010)]
        void Clear();

        /// <summary>
        /// _params is typed object and marshaled as IUnknown, so any COM-visible object can be
        /// passed as its IUnknown pointer, and a null reference goes across as a null pointer.
        /// _data is sent as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020013)]
        void Merge([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotStructureMergeData _data, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _params);

    }

    /// <summary>
    /// Numbering starts at 0, so default(IRobotStructureAnalysisModalParticipationCoeff) and any
    /// uninitialized field equal I_SAMPC_SUM_ABSOLUTE_VALUES.
    /// </summary>
    public enum IRobotStructureAnalysisModalParticipationCoeff
    {
        I_SAMPC_SUM_ABSOLUTE_VALUES = 0,
        I_SAMPC_SQUARE_ROOT_OF_SUM_SQUARES = 1
    }

    /// <summary>
    /// Numbering starts at 0, so an uninitialized value of this enum equals I_SAVT_NONE.
    /// </summary>
    public enum IRobotStructureAutoVerificationType
    {
        I_SAVT_NONE = 0,
        I_SAVT_ERRORS_ONLY = 1,
        I_SAVT_ERRORS_AND_WARNINGS = 2
    }

    /// <summary>
    /// Every member takes numbers, strings or an enum by value, and none passes an object
    /// reference. Any state built up by successive calls therefore lives on the native object, not
    /// in managed code.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("EC903E9E-60EF-495C-932B-555B06E3E696")]
    public interface IRobotStructureCache
    {
        /// <summary>
        /// The caller supplies _number here. EnsureNodeExist instead takes only coordinates and
        /// returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        void AddNode([System.Runtime.InteropServices.InAttribute()] int _number, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        /// <summary>
        /// The C# compiler inserts the default of 0 for _gamma at every call site that omits it.
        /// Changing the default here affects only callers compiled afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        void AddBar([System.Runtime.InteropServices.InAttribute()] int _number, [System.Runtime.InteropServices.InAttribute()] int _start_node, [System.Runtime.InteropServices.InAttribute()] int _end_node, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _sect_name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _mater_name, [System.Runtime.InteropServices.InAttribute()] double _gamma = 0);
        
        /// <summary>
        /// _lab_type crosses the boundary as its integer value. _ext_par gets 0 at the call site
        /// when it is omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        void SetBarLabel([System.Runtime.InteropServices.InAttribute()] int _bar, [System.Runtime.InteropServices.InAttribute()] IRobotLabelType _lab_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _lab_name, [System.Runtime.InteropServices.InAttribute()] int _ext_par = 0);
        
        /// <summary>
        /// The int result is what the native method writes to its out-parameter. Because
        /// PreserveSig is not set, a failing HRESULT throws before any result is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        int EnsureNodeExist([System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        void SetBarName([System.Runtime.InteropServices.InAttribute()] int _bar_num, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name_tmpl);
    }

    /// <summary>
    /// The three members that return IRobotNumbersArray each act on one bar or node given by
    /// number. The four Sel* members take no element number, return nothing, and end with an
    /// IRobotTranslateOptions value and a repetition count.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("4B4E4732-19DD-4811-9F60-2BB459866AC4")]
    public interface IRobotStructureEditTools
    {
        /// <summary>
        /// _relative is a bool, which COM interop marshals by default as VARIANT_BOOL. _div_points
        /// is sent as an interface pointer to a RobotValuesArray.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        IRobotNumbersArray DivideBar([System.Runtime.InteropServices.InAttribute()] int _bar_number, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotValuesArray _div_points, [System.Runtime.InteropServices.InAttribute()] bool _relative);
        
        /// <summary>
        /// _repetitions defaults to 1 here only. TranslateNode and the Sel* methods declare the
        /// same parameter without a default, so their callers must always pass it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        IRobotNumbersArray TranslateBar([System.Runtime.InteropServices.InAttribute()] int _bar_number, [System.Runtime.InteropServices.InAttribute()] double _dx, [System.Runtime.InteropServices.InAttribute()] double _dy, [System.Runtime.InteropServices.InAttribute()] double _dz, [System.Runtime.InteropServices.InAttribute()] IRobotTranslateOptions _trans_option, [System.Runtime.InteropServices.InAttribute()] int _repetitions = 1);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        IRobotNumbersArray TranslateNode([System.Runtime.InteropServices.InAttribute()] int _node_number, [System.Runtime.InteropServices.InAttribute()] double _dx, [System.Runtime.InteropServices.InAttribute()] double _dy, [System.Runtime.InteropServices.InAttribute()] double _dz, [System.Runtime.InteropServices.InAttribute()] IRobotTranslateOptions _trans_option, [System.Runtime.InteropServices.InAttribute()] int _repetitions);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        void SelTranslate([System.Runtime.InteropServices.InAttribute()] double _dx, [System.Runtime.InteropServices.InAttribute()] double _dy, [System.Runtime.InteropServices.InAttribute()] double _dz, [System.Runtime.InteropServices.InAttribute()] IRobotTranslateOptions _options, [System.Runtime.InteropServices.InAttribute()] int _repetitions);
        
        /// <summary>
        /// The two points are passed as six separate doubles in the order _p0x, _p0y, _p0z, then
        /// _p1x, _p1y, _p1z, followed by _angle. Swapping two of these doubles compiles and
        /// marshals without error, so order mistakes are silent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        void SelRotate([System.Runtime.InteropServices.InAttribute()] double _p0x, [System.Runtime.InteropServices.InAttribute()] double _p0y, [System.Runtime.InteropServices.InAttribute()] double _p0z, [System.Runtime.InteropServices.InAttribute()] double _p1x, [System.Runtime.InteropServices.InAttribute()] double _p1y, [System.Runtime.InteropServices.InAttribute()] double _p1z, [System.Runtime.InteropServices.InAttribute()] double _angle, [System.Runtime.InteropServices.InAttribute()] IRobotTranslateOptions _options, [System.Runtime.InteropServices.InAttribute()] int _repetitions);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        void SelScale([System.Runtime.InteropServices.InAttribute()] double _p0x, [System.Runtime.InteropServices.InAttribute()] double _p0y, [System.Runtime.InteropServices.InAttribute()] double _p0z, [System.Runtime.InteropServices.InAttribute()] double _factor, [System.Runtime.InteropServices.InAttribute()] IRobotTranslateOptions _options, [System.Runtime.InteropServices.InAttribute()] int _repetitions);
        
        /// <summary>
        /// Three points go across as nine doubles, p0 then p1 then p2, each as x, y, z. As with
        /// SelRotate, transposed coordinates raise no compile-time or marshaling error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        void SelMirror([System.Runtime.InteropServices.InAttribute()] double _p0x, [System.Runtime.InteropServices.InAttribute()] double _p0y, [System.Runtime.InteropServices.InAttribute()] double _p0z, [System.Runtime.InteropServices.InAttribute()] double _p1x, [System.Runtime.InteropServices.InAttribute()] double _p1y, [System.Runtime.InteropServices.InAttribute()] double _p1z, [System.Runtime.InteropServices.InAttribute()] double _p2x, [System.Runtime.InteropServices.InAttribute()] double _p2y, [System.Runtime.InteropServices.InAttribute()] double _p2z, [System.Runtime.InteropServices.InAttribute()] IRobotTranslateOptions _options, [System.Runtime.InteropServices.InAttribute()] int _repetitions);
    }

    /// <summary>
    /// StartCollectInfo and StopCollectInfo are separate parameterless calls, and the interface
    /// declares no managed state. Whatever is collected between them is held by the native object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("428FC1B4-6E1C-46DC-9188-B7CC59C08B07")]
    public interface IRobotStructureGeoAnalyser
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        void StartCollectInfo();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        void StopCollectInfo();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
        void DefineIntersection([System.Runtime.InteropServices.InAttribute()] int _bar1, [System.Runtime.InteropServices.InAttribute()] int _bar2, [System.Runtime.InteropServices.InAttribute()] IRobotBarIntersectRelationship _intersect_rel);

        /// <summary>
        /// When _bar_sel is omitted, its default is compiled into each call site and sent as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020009)]
        void Correct([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _bar_sel = "");

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x6002000A)]
        void SetNodeSize([System.Runtime.InteropServices.InAttribute()] int _node_num, [System.Runtime.InteropServices.InAttribute()] double _radius);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x6002000B)]
        void SetEdgeSize([System.Runtime.InteropServices.InAttribute()] int _obj_num, [System.Runtime.InteropServices.InAttribute()] double _radius);
    }

    /// <summary>
    /// Both members report an outcome as a bool, which COM interop marshals as VARIANT_BOOL by
    /// default. A failing HRESULT still throws an exception, so the bool result and an exception
    /// are separate ways the call can report back.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8CBDBFDB-11B7-4790-B5A5-B367045BC3B7")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotStructureMergeData
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        bool CreateStructure([System.Runtime.InteropServices.InAttribute()] IRobotProjectType _type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        bool LoadStructure([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _rtd_fpath);
    }

    /// <summary>
    /// Every member takes a single int _case_num and returns either a double or a wrapped
    /// RobotGeoPoint3D. Reading several quantities for one case therefore costs one COM call per
    /// quantity.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FBA60B5E-BD6C-4E56-9EDD-814FBB7B3A2C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotStructureValues
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        double GetMass([System.Runtime.InteropServices.InAttribute()] int _case_num);
        
        /// <summary>
        /// The RobotGeoPoint3D result is a reference to a COM object marshaled as an interface
        /// pointer, not a copied value. The same applies to GetT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        RobotGeoPoint3D GetG([System.Runtime.InteropServices.InAttribute()] int _case_num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        RobotGeoPoint3D GetT([System.Runtime.InteropServices.InAttribute()] int _case_num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        double GetIx([System.Runtime.InteropServices.InAttribute()] int _case_num);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        double GetIy([System.Runtime.InteropServices.InAttribute()] int _case_num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        double GetIz([System.Runtime.InteropServices.InAttribute()] int _case_num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        double GetEx2([System.Runtime.InteropServices.InAttribute()] int _case_num);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        double GetEy2([System.Runtime.InteropServices.InAttribute()] int _case_num);
    }

    /// <summary>
    /// Numbering starts at 1, so default(IRobotSupportColumnFixingType), which is 0, matches no
    /// named member.
    /// </summary>
    public enum IRobotSupportColumnFixingType
    {
        I_SCFT_FIXED = 1,
        I_SCFT_PINNED = 2,
        I_SCFT_ROLLER = 3
    }

    /// <summary>
    /// The interface inherits IRobotSupportEquivalentElasticity but redeclares SetMaterial with the
    /// same DispId. A ComImport interface's vtable holds only the members declared in it, so
    /// without the redeclaration the method would have no slot here. A call through a reference
    /// typed as this interface uses this slot, while a call through the base type queries for the
    /// base IID and uses the base slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("60136F8A-C4FA-4033-8C89-B7F1078010A1")]
    public interface IRobotSupportEquivalentColumnElasticity : IRobotSupportEquivalentElasticity
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        void SetMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _material_name);
    }

    /// <summary>
    /// This is the base of the column and wall elasticity interfaces. Its one method shares DispId
    /// 0x60020005 with their redeclarations.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1CDE7642-C1CC-4FBB-8BF5-C42804CD449C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotSupportEquivalentElasticity
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        void SetMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _material_name);
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a named value and is what an uninitialized field holds.
    /// </summary>
    public enum IRobotSupportEquivalentElasticityType
    {
        I_SEET_COLUMN = 1,
        I_SEET_WALL = 2
    }

    /// <summary>
    /// SetMaterial is redeclared here for the same vtable reason as in the column interface, so
    /// this interface gets its own slot for it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("C3AF644C-F424-4D94-9D02-0B435019BB93")]
    public interface IRobotSupportEquivalentWallElasticity : IRobotSupportEquivalentElasticity
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        void SetMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _material_name);
    }

    /// <summary>
    /// The values are not contiguous (0, 1, 2, then 11). They cannot serve as a dense array index,
    /// and Enum.IsDefined returns false for 3 through 10.
    /// </summary>
    public enum IRobotSurfaceOnObjectRecordValues
    {
        I_SOORV_PX = 0,
        I_SOORV_PY = 1,
        I_SOORV_PZ = 2,
        I_SOORV_LOCAL = 11
    }

    /// <summary>
    /// The selection members use small DispIds 5 through 12, while the sizing and capture members
    /// start at 0x60020013. A DispId only identifies a member on the dispatch side and does not
    /// affect the vtable order used by early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("AA2698DD-0654-42CA-9914-0B183D26DB35")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotTable
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void AddColumn([System.Runtime.InteropServices.InAttribute()] int data_type);
        
        /// <summary>
        /// The interface declares no fields, so any selection kept between StoreSelection and
        /// SelectFromStore is held by the native table object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Select([System.Runtime.InteropServices.InAttribute()] IRobotSelectionType sel_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sel_text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void StoreSelection([System.Runtime.InteropServices.InAttribute()] IRobotSelectionType sel_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sel_text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SelectFromStore([System.Runtime.InteropServices.InAttribute()] IRobotSelectionType sel_type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SelectAllFromStore();
        
        /// <summary>
        /// Parameter names are used as they stand. COM marshaling ignores managed parameter names,
        /// so only their types and positions reach the native call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SelectMode([System.Runtime.InteropServices.InAttribute()] IRobotModeSelectionType __MIDL__IRobotTable0004, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string __MIDL__IRobotTable0005, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType __MIDL__IRobotTable0006);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void StoreModeSelection([System.Runtime.InteropServices.InAttribute()] IRobotModeSelectionType __MIDL__IRobotTable0007, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string __MIDL__IRobotTable0008, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType __MIDL__IRobotTable0009);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SelectModeFromStore();
        
        /// <summary>
        /// Sizes are plain ints addressed by index. GetColWidth and GetRowHeight read them back
        /// through separate calls, each a COM round trip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020013)]
        void SetColWidth([System.Runtime.InteropServices.InAttribute()] int _col_idx, [System.Runtime.InteropServices.InAttribute()] int _col_width);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020014)]
        int GetColWidth([System.Runtime.InteropServices.InAttribute()] int _col_idx);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020015)]
        void SetRowHeight([System.Runtime.InteropServices.InAttribute()] int _row_idx, [System.Runtime.InteropServices.InAttribute()] int _row_height);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020016)]
        int GetRowHeight([System.Runtime.InteropServices.InAttribute()] int _row_idx);
        
        /// <summary>
        /// The native integer is cast straight to IRobotTableDataType, so a value outside 1 to 19
        /// converts without error. Enum.IsDefined distinguishes named results from others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020017)]
        IRobotTableDataType GetDataType([System.Runtime.InteropServices.InAttribute()] int _col_idx);
        
        /// <summary>
        /// _sc_params is sent as an interface pointer to a RobotTableScreenCaptureParams object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020018)]
        void MakeScreenCapture([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotTableScreenCaptureParams _sc_params);
    }

    /// <summary>
    /// SetFlag takes its setting as an int rather than a bool, so exactly the integer the caller
    /// passes is sent. SetValue sends a double keyed by an IRobotTableConfigValue member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5B36AA12-883D-4CD2-8ECB-FD124696797C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotTableConfig
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetFlag([System.Runtime.InteropServices.InAttribute()] IRobotTableConfigFlag _flag, [System.Runtime.InteropServices.InAttribute()] int _set);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] IRobotTableConfigValue value_id, [System.Runtime.InteropServices.InAttribute()] double val);
    }
    
    /// <summary>
    /// Members run contiguously from 1 to 37, so 0 is unnamed. They are distinct ordinals, not bit
    /// masks, so combining them with | produces another member's number: I_TCF_DETAILS |
    /// I_TCF_GLOBAL_COORDINATES is 1 | 2 = 3, which is I_TCF_LOCAL_COORDINATES.
    /// </summary>
    public enum IRobotTableConfigFlag
    {
        I_TCF_DETAILS = 1,
        I_TCF_GLOBAL_COORDINATES = 2,
        I_TCF_LOCAL_COORDINATES = 3,
        I_TCF_COEXISTENT_VALUES = 4,
        I_TCF_EXTREME_COMBINATIONS = 5,
        I_TCF_PROP_STD_TAPERED_SECTION = 6,
        I_TCF_COMB_DEFINITIONS = 7,
        I_TCF_COMB_CODE_COMPONENTS = 8,
        I_TCF_COMB_MOVING_LOADS = 9,
        I_TCF_COMB_TIME_HISTORY_COMPONENTS = 10,
        I_TCF_REAC_VALUES = 11,
        I_TCF_REAC_APPLIED_FORCES_SUM = 12,
        I_TCF_REAC_EQUILIBRIUM_PRECISION = 13,
        I_TCF_REAC_RESIDUUM = 14,
        I_TCF_BAR_DEFL_DEFLECTIONS = 15,
        I_TCF_BAR_DEFL_MAX_DEFLECTIONS = 16,
        I_TCF_BAR_DEFL_DISPLACEMENTS = 17,
        I_TCF_FE_DIR_X_AXIS = 18,
        I_TCF_FE_DIR_Y_AXIS = 19,
        I_TCF_FE_DIR_Z_AXIS = 20,
        I_TCF_FE_LAYER_UPPER = 21,
        I_TCF_FE_LAYER_MIDDLE = 22,
        I_TCF_FE_LAYER_LOWER = 23,
        I_TCF_FE_LAYER_MAX = 24,
        I_TCF_FE_LAYER_MIN = 25,
        I_TCF_FE_LAYER_MAX_ABSOLUTE = 26,
        I_TCF_FE_IN_NODES = 27,
        I_TCF_FE_IN_ELEMENT_CENTERS = 28,
        I_TCF_REINF_IN_NODES = 29,
        I_TCF_REINF_IN_ELEMENT_CENTERS = 30,
        I_TCF_REAC_DDC = 31,
        I_TCF_LOCALS = 32,
        I_TCF_FE_IN_ELENODE = 33,
        I_TCF_ORDER_BY_CASE = 34,
        I_TCF_CASE_INFO = 35,
        I_TCF_GLOBAL_ANALYSIS_RESULTS_NPOINTS = 36,
        I_TCF_GLOBAL_ANALYSIS_RESULTS_RELATIVE = 37
    }
    
    /// <summary>
    /// Members run from 1 to 11 without gaps, so 0 is unnamed and is the value of an uninitialized
    /// field.
    /// </summary>
    public enum IRobotTableConfigValue
    {
        I_TCV_NUMBER_OF_DIVISION_POINTS = 1,
        I_TCV_POSITION_OF_DIVISION_POINT = 2,
        I_TCV_PROP_TAPERED_SECTION_COORDINATE = 3,
        I_TCV_FE_DIR_VECTOR_X = 4,
        I_TCV_FE_DIR_VECTOR_Y = 5,
        I_TCV_FE_DIR_VECTOR_Z = 6,
        I_TCV_FE_DIR_RADIUS_NODE = 7,
        I_TCV_FE_DIR_RADIUS_POINT_X = 8,
        I_TCV_FE_DIR_RADIUS_POINT_Y = 9,
        I_TCV_FE_DIR_RADIUS_POINT_Z = 10,
        I_TCV_FE_LAYER_ARBITRARY = 11
    }
    
    /// <summary>
    /// Members run contiguously from 1 to 19. A GetDataType result in that range maps to a named
    /// member, and 0 does not.
    /// </summary>
    public enum IRobotTableDataType
    {
        I_TDT_DEFAULT = 1,
        I_TDT_VALUES = 2,
        I_TDT_INFO = 3,
        I_TDT_ENVELOPE = 4,
        I_TDT_EXTREMES = 5,
        I_TDT_NODE = 6,
        I_TDT_BAR = 7,
        I_TDT_PANEL = 8,
        I_TDT_FE = 9,
        I_TDT_CABLE = 10,
        I_TDT_BRACKET = 11,
        I_TDT_MEMBERS = 12,
        I_TDT_CODE_GROUPS = 13,
        I_TDT_PARA = 14,
        I_TDT_VOLUME = 15,
        I_TDT_MATERIAL = 16,
        I_TDT_DISPLACEMENTS = 17,
        I_TDT_REDUCED_FORCES = 18,
        I_TDT_TOTAL = 19
    }
}
