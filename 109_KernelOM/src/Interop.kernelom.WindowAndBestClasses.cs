/*
 * Declares managed wrappers for a set of COM interfaces and creatable COM classes, so that .NET
 * code can drive an external component through runtime-callable wrappers. Every method is extern
 * and implemented by the runtime, which forwards the call to the native object and turns a failing
 * HRESULT into an exception. Five classes share one parameter-bag shape: double, integer and
 * string values are read, written, cleared and checked by an integer parameter id. A list class
 * stores and fetches calc-parameter objects under a lab name. An authentication class links Hello,
 * OpenSession and CloseSession through a client id that Hello hands back.
 */
namespace KernelOM {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.Versioning;


    /// <summary>
    /// Dual interface, so calls can be bound early through its vtable or late through IDispatch
    /// using each member's DispId. The runtime maps early-bound calls by declaration position, so
    /// reordering or inserting members changes which native slot each call reaches.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("218FDEAA-AC60-433A-AC40-5F16B2803C71")]
    public interface IRobotWindow
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so a failure reported by the native side arrives
        /// only as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020003)]
        void Activate();

        /// <summary>
        /// The three ints go by value as 32-bit integers in the order message id, w-param, l-param.
        /// Nothing is returned, so any result the native window produces for the message is not
        /// passed back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020007)]
        void SendMessage([In] int _msg_id, [In] int _w_param, [In] int _l_param);
    }

    /// <summary>
    /// Explicit values fix each member's integer, so reordering or adding members cannot shift the
    /// numbers that existing members carry.
    /// </summary>
    public enum IRobotWindowState
    {
        /// <summary>
        /// Zero is the default of an uninitialised IRobotWindowState field, so an unset variable
        /// reads as I_WS_NORMAL.
        /// </summary>
        I_WS_NORMAL = 0,
        I_WS_MAXIMIZE = 1,
        I_WS_MINIMIZE = 2
    }

    /// <summary>
    /// FHidden only keeps the interface out of normal type-library browsing and does not restrict
    /// calls. Like IRobotWindow it is dual, so member order must match the native vtable.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("E3133FCA-B02C-4036-9719-F7414414D822")]
    public interface IRobotWorkerSettings
    {
        /// <summary>
        /// _dump_file_path is an In/Out BSTR passed by reference. The caller's string is sent in,
        /// and whatever string the native method leaves there replaces the caller's variable on
        /// return. DefaultParameterValue records the default used when the argument is omitted.
        /// _flag uses the COM default marshalling for bool, a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020002)]
        void SetDumpFileGeneration([In] bool _flag, [Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In, Out] ref string _dump_file_path);
    }

    /// <summary>
    /// Creatable coclass, so constructing it with new makes the runtime activate the COM class
    /// registered under this GUID and wrap it. ClassInterfaceType.None exposes no class interface,
    /// so callers reach these members through the interfaces listed after the colon.
    /// </summary>
    [ComImport]
    [Guid("F9849CBE-44DF-4EAD-A6EE-B8D7FAB1FE9C")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class KernelAuthenticateServiceClass : IRobotAuthenticateService, KernelAuthenticateService
    {
        /// <summary>
        /// First step of the session sequence. It sends the client name and receives a client id, a
        /// key index and a challenge string through out parameters filled by the native side. The
        /// marshaller copies the out BSTR into a managed string and frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020000)]
        public virtual extern void Hello([In, MarshalAs(UnmanagedType.BStr)] string client_name, out int _client_id, out int _key_idx, [MarshalAs(UnmanagedType.BStr)] out string _challenge);

        /// <summary>
        /// Takes the client id returned by Hello together with a password string. Nothing in this
        /// declaration derives the password from the challenge or key index, so the caller must
        /// pass the finished string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020001)]
        public virtual extern void OpenSession([In] int _client_id, [In, MarshalAs(UnmanagedType.BStr)] string _passwd);

        /// <summary>
        /// Ends the session for the given client id. It returns no value, so a failure shows up
        /// only as an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020002)]
        public virtual extern void CloseSession([In] int _client_id);
    }

    /// <summary>
    /// Parameter bag keyed by an integer id. The same thirteen members, with DispIds 0x60020000 to
    /// 0x6002000C in the same order, recur in the other four parameter classes here, so a
    /// late-bound call by DispId reaches the matching method in any of them.
    /// </summary>
    [ComImport]
    [Guid("DA0712A6-A236-4649-A125-C56252C8016A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RBestCalcParamsDataClass : IRBestCalcParamsData, RBestCalcParamsData
    {
        /// <summary>
        /// Two results come back: the fetched value through _value, and an int status chosen by the
        /// native component. That int is separate from the HRESULT, which becomes an exception if
        /// it signals failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020000)]
        public virtual extern int GetDouble([In] int param_id, out double _value);

        /// <summary>
        /// Sends one double for param_id. The int it returns is the component's own result, so
        /// callers that ignore it cannot tell whether the value was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020001)]
        public virtual extern int SetDouble([In] int param_id, [In] double _value);

        /// <summary>
        /// Integer counterpart of GetDouble: the value arrives through the out parameter, and the
        /// returned int is a separate status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020002)]
        public virtual extern int GetInteger([In] int param_id, out int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020003)]
        public virtual extern int SetInteger([In] int param_id, [In] int _value);

        /// <summary>
        /// The native side allocates the BSTR. The marshaller copies it into a managed string and
        /// frees the native one, so no manual release is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020004)]
        public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

        /// <summary>
        /// The managed string is copied into a temporary BSTR that is freed after the call, so the
        /// native side must copy it to keep it. A null string is sent as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020005)]
        public virtual extern int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// Takes no id and returns no int, unlike the typed Clear methods below, so it reports no
        /// per-value result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020006)]
        public virtual extern void Clear();

        /// <summary>
        /// ClearInteger holds DispId 0x60020007, ahead of ClearDouble, while the getters and
        /// setters put double first. Late-bound callers must use these exact ids, not the Get/Set
        /// ordering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020007)]
        public virtual extern void ClearInteger([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020008)]
        public virtual extern void ClearDouble([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020009)]
        public virtual extern void ClearString([In] int param_id);

        /// <summary>
        /// The candidate value is passed In only, so the call cannot hand back a corrected value;
        /// the answer is the returned int alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000A)]
        public virtual extern int IsValidDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000B)]
        public virtual extern int IsValidInteger([In] int param_id, [In] int _value);

        /// <summary>
        /// The candidate string is marshalled as a temporary BSTR, the same way as in SetString.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000C)]
        public virtual extern int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Named store of calc-parameter objects: Store files one under a lab name, Get fetches by lab
    /// name, Delete removes by it, and Create returns an RBestCalcParamsData object. Its DispIds
    /// start at 0x60020003, so late-bound callers must use those values rather than zero-based
    /// positions.
    /// </summary>
    [ComImport]
    [Guid("7C6DE4AF-E426-4D3D-A8D2-214F912BCD3E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RBestCalcParamsDataListClass : IRBestCalcParamsDataList, RBestCalcParamsDataList
    {
        /// <summary>
        /// The result is an interface pointer wrapped in a runtime-callable wrapper. The native
        /// object stays alive while that wrapper is referenced, until it is collected or released
        /// through Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RBestCalcParamsData Get([In, MarshalAs(UnmanagedType.BStr)] string lab_name);

        /// <summary>
        /// Removes by lab name and reports through the returned int. A name passed as null is sent
        /// as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020004)]
        public virtual extern int Delete([In, MarshalAs(UnmanagedType.BStr)] string lab_name);

        /// <summary>
        /// _params is sent as an interface pointer to the COM object behind the managed reference,
        /// so an object obtained from Create or Get can be filled through its setters and then
        /// stored here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020005)]
        public virtual extern int Store([In, MarshalAs(UnmanagedType.BStr)] string lab_name, [In, MarshalAs(UnmanagedType.Interface)] RBestCalcParamsData _params);

        /// <summary>
        /// Takes no arguments. The returned object is wrapped like the one from Get, and its
        /// lifetime follows the managed wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RBestCalcParamsData Create();
    }

    /// <summary>
    /// Same id-keyed bag as RBestCalcParamsDataClass under its own class GUID and interfaces, so
    /// each new instance activates this separate COM class.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5A6155C6-A47A-46A2-96AE-4E4AD81D12C4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RBestDimParamsClass : IRBestDimParams, RBestDimParams
    {
        /// <summary>
        /// As in RBestCalcParamsDataClass, the value comes through _value and the int return is the
        /// component's own status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020000)]
        public virtual extern int GetDouble([In] int param_id, out double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020001)]
        public virtual extern int SetDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020002)]
        public virtual extern int GetInteger([In] int param_id, out int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020003)]
        public virtual extern int SetInteger([In] int param_id, [In] int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020004)]
        public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020005)]
        public virtual extern int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// Resets the whole bag without an id, while the three typed Clear methods below each take
        /// one param_id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020006)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020007)]
        public virtual extern void ClearInteger([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020008)]
        public virtual extern void ClearDouble([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020009)]
        public virtual extern void ClearString([In] int param_id);

        /// <summary>
        /// Validates a candidate double for param_id and returns the component's int verdict.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000A)]
        public virtual extern int IsValidDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000B)]
        public virtual extern int IsValidInteger([In] int param_id, [In] int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000C)]
        public virtual extern int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Another instance of the shared parameter-bag shape, activated under its own GUID. Its
    /// members and DispIds match RBestCalcParamsDataClass one for one.
    /// </summary>
    [ComImport]
    [Guid("7D2A8652-7D04-4403-870E-9CC75758A507")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RBestForceDataClass : IRBestForceData, RBestForceData
    {
        /// <summary>
        /// The double is written through the out pointer by the native side, and the returned int
        /// is separate from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020000)]
        public virtual extern int GetDouble([In] int param_id, out double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020001)]
        public virtual extern int SetDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020002)]
        public virtual extern int GetInteger([In] int param_id, out int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020003)]
        public virtual extern int SetInteger([In] int param_id, [In] int _value);

        /// <summary>
        /// Out BSTR handling is the same as in the other classes: the marshaller copies the string
        /// and frees the native allocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020004)]
        public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020005)]
        public virtual extern int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// Whole-bag reset with no id and no int result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020006)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020007)]
        public virtual extern void ClearInteger([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020008)]
        public virtual extern void ClearDouble([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020009)]
        public virtual extern void ClearString([In] int param_id);

        /// <summary>
        /// In-only candidate value, so the only answer is the returned int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000A)]
        public virtual extern int IsValidDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000B)]
        public virtual extern int IsValidInteger([In] int param_id, [In] int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000C)]
        public virtual extern int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Parameter bag with the same thirteen members and DispIds as the other four. Its attribute
    /// order differs, but attribute order carries no meaning.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("421E0912-F34F-4335-8B74-A4486D8F6EF5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RBestMemberDataClass : IRBestMemberData, RBestMemberData
    {
        /// <summary>
        /// Reads a double for param_id into _value and returns the component's int status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020000)]
        public virtual extern int GetDouble([In] int param_id, out double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020001)]
        public virtual extern int SetDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020002)]
        public virtual extern int GetInteger([In] int param_id, out int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020003)]
        public virtual extern int SetInteger([In] int param_id, [In] int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020004)]
        public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

        /// <summary>
        /// The string is copied into a BSTR for the duration of the call only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020005)]
        public virtual extern int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020006)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020007)]
        public virtual extern void ClearInteger([In] int param_id);

        /// <summary>
        /// DispId 0x60020008 comes after ClearInteger, matching the order used in every parameter
        /// class here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020008)]
        public virtual extern void ClearDouble([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020009)]
        public virtual extern void ClearString([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000A)]
        public virtual extern int IsValidDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000B)]
        public virtual extern int IsValidInteger([In] int param_id, [In] int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000C)]
        public virtual extern int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Fifth parameter bag with identical member layout and DispIds, activated under its own class
    /// GUID.
    /// </summary>
    [ComImport]
    [Guid("4F61594F-38AB-4A55-BBEE-7CE6738CA32D")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RBestParamSetClass : IRBestParamSet, RBestParamSet
    {
        /// <summary>
        /// Same contract as the other GetDouble members: the value arrives through _value, the
        /// status is the returned int, and an HRESULT failure throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020000)]
        public virtual extern int GetDouble([In] int param_id, out double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020001)]
        public virtual extern int SetDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020002)]
        public virtual extern int GetInteger([In] int param_id, out int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020003)]
        public virtual extern int SetInteger([In] int param_id, [In] int _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020004)]
        public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);

        /// <summary>
        /// The string goes in as a temporary BSTR, and the int result is left for the caller to
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020005)]
        public virtual extern int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// Takes no id, so it acts on the whole object rather than on one param_id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020006)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020007)]
        public virtual extern void ClearInteger([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020008)]
        public virtual extern void ClearDouble([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60020009)]
        public virtual extern void ClearString([In] int param_id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000A)]
        public virtual extern int IsValidDouble([In] int param_id, [In] double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000B)]
        public virtual extern int IsValidInteger([In] int param_id, [In] int _value);

        /// <summary>
        /// Checks a candidate string for param_id without storing anything from this side, and
        /// returns an int verdict.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6002000C)]
        public virtual extern int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }
}
