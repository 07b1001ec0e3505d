/*
 * Declares the COM interop contracts for a parameter store in which values are read and written by
 * integer id, plus enums that name those ids and a few related value sets. IRBestParamSet is the
 * base contract: typed Get, Set, Clear and IsValid calls for doubles, integers and strings, each
 * keyed by an int id. The dual interfaces IRBestDimParams, IRBestForceData, IRBestMemberData and
 * IRBestResults derive from it and each redeclare its thirteen members. The two dialog interfaces
 * are IUnknown-only and take their data as interface pointers. All methods are InternalCall, so
 * the COM object behind the cast supplies every result.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the IID that the runtime asks for when a COM object is cast to this interface,
    /// so changing it makes that cast fail. The base members are redeclared with new, in the same
    /// order, because .NET COM interop does not place inherited members in a derived interface's
    /// vtable. Without the redeclarations, calls through this interface would land in the wrong
    /// slots.
    /// </summary>
    [ComImport, TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)), Guid("F8D5295E-1869-4F54-BF63-1E38F6524A02")]
    public interface IRBestDimParams : IRBestParamSet
    {
        /// <summary>
        /// Each redeclared member keeps the base DispId, from 0x60010000 for GetDouble to
        /// 0x6001000c for IsValidString. Late-bound callers find methods through IDispatch by these
        /// ids, and early-bound calls go through the vtable in declaration order, so the ids and
        /// the order must match across every derived interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010000)]
        new int GetDouble([In] int param_id, out double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010001)]
        new int SetDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010002)]
        new int GetInteger([In] int param_id, out int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010003)]
        new int SetInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010004)]
        new int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010005)]
        new int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010006)]
        new void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010007)]
        new void ClearInteger([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010008)]
        new void ClearDouble([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010009)]
        new void ClearString([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000a)]
        new int IsValidDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000b)]
        new int IsValidInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000c)]
        new int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Ids for the double accessors: the values 0 to 11 are each used once, with no gaps. The
    /// members are listed alphabetically rather than by value, so the numbers, not their position,
    /// carry the meaning.
    /// </summary>
    public enum IRBestDimParamsDoubleValue
    {
        I_BDPDV_AS = 0,
        I_BDPDV_AS_BOTTOM = 2,
        I_BDPDV_AS_LEFT = 3,
        I_BDPDV_AS_RIGHT = 4,
        I_BDPDV_AS_TOP = 1,
        I_BDPDV_CONCRETE_FC = 11,
        I_BDPDV_DIR_ALPHA = 8,
        I_BDPDV_DIR_R = 10,
        I_BDPDV_DIR_THETA = 9,
        I_BDPDV_DIR_X = 5,
        I_BDPDV_DIR_Y = 6,
        I_BDPDV_DIR_Z = 7
    }

    /// <summary>
    /// The values 0 to 10 are each used once, and I_BDPIV_USER_VALUE is 0x3e8, which is 1000
    /// decimal. Because the interface takes a plain int, casting the wrong enum still compiles, for
    /// example (int)IRBestDimParamsIntegerValue.I_BDPIV_BEND gives 9 whichever accessor receives
    /// it.
    /// </summary>
    public enum IRBestDimParamsIntegerValue
    {
        I_BDPIV_BEND = 9,
        I_BDPIV_BEND_BIAXIAL = 2,
        I_BDPIV_BEND_SIMPLE = 0,
        I_BDPIV_BEND_UNIAXIAL = 1,
        I_BDPIV_CALCULATION_TYPE = 7,
        I_BDPIV_DIR_Y = 5,
        I_BDPIV_DIR_Z = 6,
        I_BDPIV_DIRECTION = 8,
        I_BDPIV_LEVEL = 10,
        I_BDPIV_SHEAR = 3,
        I_BDPIV_TORSION = 4,
        I_BDPIV_USER_VALUE = 0x3e8
    }

    /// <summary>
    /// Three consecutive values from 0: X is 0, Y is 1 and Z is 2.
    /// </summary>
    public enum IRBestDirection
    {
        I_BD_X = 0,
        I_BD_Y = 1,
        I_BD_Z = 2
    }

    /// <summary>
    /// Carries the same thirteen members, DispIds and order as IRBestParamSet under its own IID.
    /// Only the Guid distinguishes it from the other derived parameter interfaces.
    /// </summary>
    [ComImport, TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)), Guid("92D6A608-28A0-4894-BF8D-05624F6BCD39")]
    public interface IRBestForceData : IRBestParamSet
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010000)]
        new int GetDouble([In] int param_id, out double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010001)]
        new int SetDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010002)]
        new int GetInteger([In] int param_id, out int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010003)]
        new int SetInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010004)]
        new int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010005)]
        new int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010006)]
        new void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010007)]
        new void ClearInteger([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010008)]
        new void ClearDouble([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010009)]
        new void ClearString([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000a)]
        new int IsValidDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000b)]
        new int IsValidInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000c)]
        new int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Two double ids, 0 and 1.
    /// </summary>
    public enum IRBestForceDataDoubleValue
    {
        I_BFDDV_COEF_LONG = 0,
        I_BFDDV_COEF_LONG2TOT = 1
    }

    /// <summary>
    /// Its single integer id is 0, the same number as I_BFDDV_COEF_LONG. The typed accessor,
    /// GetInteger or GetDouble, keeps them apart, not the number.
    /// </summary>
    public enum IRBestForceDataIntegerValue
    {
        I_BFDIV_SLS_COMB_TYPE = 0
    }

    /// <summary>
    /// Values 0 to 3, each used once, with NONE as 0; the declaration order differs from the
    /// numeric order.
    /// </summary>
    public enum IRBestForceDataSLSCombType
    {
        I_BFDSLS_COMB_TYPE_FRE = 2,
        I_BFDSLS_COMB_TYPE_NONE = 0,
        I_BFDSLS_COMB_TYPE_QPR = 3,
        I_BFDSLS_COMB_TYPE_RAR = 1
    }

    /// <summary>
    /// UP is 0 and DOWN is 1, although DOWN is declared first.
    /// </summary>
    public enum IRBestLevel
    {
        I_BL_DOWN = 1,
        I_BL_UP = 0
    }

    /// <summary>
    /// Same layout as the other IRBestParamSet derivatives. Only its IID, not its members, differs
    /// from IRBestDimParams, IRBestForceData and IRBestResults.
    /// </summary>
    [ComImport, TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)), Guid("FC484309-336E-43E0-9C3D-179B014FB45E")]
    public interface IRBestMemberData : IRBestParamSet
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010000)]
        new int GetDouble([In] int param_id, out double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010001)]
        new int SetDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010002)]
        new int GetInteger([In] int param_id, out int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010003)]
        new int SetInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010004)]
        new int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010005)]
        new int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010006)]
        new void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010007)]
        new void ClearInteger([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010008)]
        new void ClearDouble([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010009)]
        new void ClearString([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000a)]
        new int IsValidDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000b)]
        new int IsValidInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000c)]
        new int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Double ids 0 to 5, each used once, plus I_BMDDV_USER_VALUE at 1000. The same 1000 appears in
    /// the integer and string enums for this data and for the results enums.
    /// </summary>
    public enum IRBestMemberDataDoubleValue
    {
        I_BMDDV_BUCK_COEF_Y = 2,
        I_BMDDV_BUCK_COEF_Z = 3,
        I_BMDDV_LENGTH_Y = 0,
        I_BMDDV_LENGTH_Z = 1,
        I_BMDDV_SUPPORT_WIDTH_1 = 4,
        I_BMDDV_SUPPORT_WIDTH_2 = 5,
        I_BMDDV_USER_VALUE = 0x3e8
    }

    /// <summary>
    /// Integer ids 0 to 4 plus 1000; I_BMDIV_TYPE is 0 although it is declared last.
    /// </summary>
    public enum IRBestMemberDataIntegerValue
    {
        I_BMDIV_CALC_AS_SLENDER_Y = 1,
        I_BMDIV_CALC_AS_SLENDER_Z = 2,
        I_BMDIV_SWAY_Y = 3,
        I_BMDIV_SWAY_Z = 4,
        I_BMDIV_TYPE = 0,
        I_BMDIV_USER_VALUE = 0x3e8
    }

    /// <summary>
    /// Its only member is the 1000 value.
    /// </summary>
    public enum IRBestMemberDataStringValue
    {
        I_BMDSV_USER_VALUE = 0x3e8
    }

    /// <summary>
    /// An IUnknown-only interface with no DispIds, so it can only be called through the vtable. Its
    /// two methods must stay in this order to match the slots of the COM object.
    /// </summary>
    [ComImport, Guid("097BE3D0-D478-4DD6-9D9A-51911AEE6704"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRBestMemberDlg
    {
        /// <summary>
        /// The argument is marshaled as a COM interface pointer. The method returns nothing, so any
        /// outcome must be read back from the object passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoModal([In, MarshalAs(UnmanagedType.Interface)] RBestMemberData _params);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStandard([In, MarshalAs(UnmanagedType.Interface)] RBestMemberData _params);
    }

    /// <summary>
    /// Values 0 to 2, each used once: BEAM is 0, COLUMN is 1 and PLATE is 2.
    /// </summary>
    public enum IRBestMemberType
    {
        I_BMT_BEAM = 0,
        I_BMT_COLUMN = 1,
        I_BMT_PLATE = 2
    }

    /// <summary>
    /// The root contract. Every accessor takes a plain int param_id, so the enums in this namespace
    /// are cast to int before a call, and the shown code never checks an id against a type. The Get
    /// methods return their value through an out parameter and also return an int whose meaning is
    /// left to the COM object.
    /// </summary>
    [ComImport, Guid("8A2FB166-DD90-4AF9-B90E-6B80668378AF"), TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface IRBestParamSet
    {
        /// <summary>
        /// The out double is written by the COM side and copied back by the interop marshaler when
        /// the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010000)]
        int GetDouble([In] int param_id, out double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010001)]
        int SetDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010002)]
        int GetInteger([In] int param_id, out int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010003)]
        int SetInteger([In] int param_id, [In] int _value);
        /// <summary>
        /// The string comes back as a BSTR that the marshaler turns into a managed string;
        /// SetString sends its argument the other way as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010004)]
        int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010005)]
        int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010006)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010007)]
        void ClearInteger([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010008)]
        void ClearDouble([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010009)]
        void ClearString([In] int param_id);
        /// <summary>
        /// The IsValid methods take an id and a candidate value and return an int, so a caller can
        /// test a value before passing it to the matching Set method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000a)]
        int IsValidDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000b)]
        int IsValidInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000c)]
        int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Like IRBestMemberDlg, this is vtable-only, so DoModal must stay before SetStandard.
    /// </summary>
    [ComImport, Guid("7B8F3171-F9BA-41A4-B1B9-7B8078280199"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRBestPlateCalcParamsDlg
    {
        /// <summary>
        /// label_name is both input and output: the current string is sent in as a BSTR, and
        /// whatever the COM side leaves there replaces the caller's variable when the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoModal([In, MarshalAs(UnmanagedType.Interface)] RBestCalcParamsData _params, [In, MarshalAs(UnmanagedType.BStr), Out] ref string label_name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStandard([In, MarshalAs(UnmanagedType.Interface)] RBestCalcParamsData _params);
    }

    /// <summary>
    /// The same thirteen-member layout as IRBestParamSet under its own IID.
    /// </summary>
    [ComImport, Guid("FA3B772D-BF40-4CF2-AFE5-675F9870BCD9"), TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface IRBestResults : IRBestParamSet
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010000)]
        new int GetDouble([In] int param_id, out double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010001)]
        new int SetDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010002)]
        new int GetInteger([In] int param_id, out int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010003)]
        new int SetInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010004)]
        new int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010005)]
        new int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010006)]
        new void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010007)]
        new void ClearInteger([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010008)]
        new void ClearDouble([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60010009)]
        new void ClearString([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000a)]
        new int IsValidDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000b)]
        new int IsValidInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6001000c)]
        new int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }

    /// <summary>
    /// Double ids 0 to 30, each used once, plus 1000. Hex and decimal values are mixed: 0x10 to
    /// 0x1d cover 16 to 29, for example I_BRDV_AS_MIN_TOP is 0x1c, or 28, while 20, 21 and 30 are
    /// written in decimal.
    /// </summary>
    public enum IRBestResultsDoubleValue
    {
        I_BRDV_AS_BOTTOM = 1,
        I_BRDV_AS_LEFT = 2,
        I_BRDV_AS_MAX = 5,
        I_BRDV_AS_MIN = 4,
        I_BRDV_AS_MIN_BOTTOM = 0x1d,
        I_BRDV_AS_MIN_TOP = 0x1c,
        I_BRDV_AS_PROVIDED_BOTTOM_MY = 20,
        I_BRDV_AS_PROVIDED_BOTTOM_MZ = 21,
        I_BRDV_AS_PROVIDED_TOP_MY = 0x12,
        I_BRDV_AS_PROVIDED_TOP_MZ = 0x13,
        I_BRDV_AS_RIGHT = 3,
        I_BRDV_AS_TOP = 0,
        I_BRDV_BAR_SPACING = 0x11,
        I_BRDV_CRACK_WIDTH = 15,
        I_BRDV_CRACK_WIDTH_LT_BOTTOM = 0x17,
        I_BRDV_CRACK_WIDTH_LT_TOP = 0x16,
        I_BRDV_CRACK_WIDTH_ST_BOTTOM = 0x19,
        I_BRDV_CRACK_WIDTH_ST_TOP = 0x18,
        I_BRDV_LAMBDA_Y = 13,
        I_BRDV_LAMBDA_Z = 14,
        I_BRDV_RO = 6,
        I_BRDV_RO_MAX = 8,
        I_BRDV_RO_MIN = 7,
        I_BRDV_RIGIDITY = 0x10,
        I_BRDV_STIFFNESS_BOTTOM = 0x1b,
        I_BRDV_STIFFNESS_TOP = 0x1a,
        I_BRDV_STIRR_DENSITY = 30,
        I_BRDV_STIRR_SPACE = 9,
        I_BRDV_STIRR_SPACE_MAX = 12,
        I_BRDV_STIRR_SPACE_MIN = 11,
        I_BRDV_STIRR_SPACE_MOD = 10,
        I_BRDV_USER_VALUE = 0x3e8
    }

    /// <summary>
    /// Ids 0 to 8, each used once, plus 1000. The groups run in step: the CASE_IDX, ERROR_NUM and
    /// WARNING_NUM ids go bend, shear, torsion, giving 0–2, 3–5 and 6–8.
    /// </summary>
    public enum IRBestResultsIntegerValue
    {
        I_BRIV_BEND_CASE_IDX = 0,
        I_BRIV_BEND_ERROR_NUM = 3,
        I_BRIV_BEND_WARNING_NUM = 6,
        I_BRIV_SHEAR_CASE_IDX = 1,
        I_BRIV_SHEAR_ERROR_NUM = 4,
        I_BRIV_SHEAR_WARNING_NUM = 7,
        I_BRIV_TORSION_CASE_IDX = 2,
        I_BRIV_TORSION_ERROR_NUM = 5,
        I_BRIV_TORSION_WARNING_NUM = 8,
        I_BRIV_USER_VALUE = 0x3e8
    }

    /// <summary>
    /// Ids 0 to 5 plus 1000. ERROR_NAME runs bend, shear, torsion as 0–2 and WARNING_NAME as 3–5,
    /// the same order as the matching integer ids.
    /// </summary>
    public enum IRBestResultsStringValue
    {
        I_BRSV_BEND_ERROR_NAME = 0,
        I_BRSV_BEND_WARNING_NAME = 3,
        I_BRSV_SHEAR_ERROR_NAME = 1,
        I_BRSV_SHEAR_WARNING_NAME = 4,
        I_BRSV_TORSION_ERROR_NAME = 2,
        I_BRSV_TORSION_WARNING_NAME = 5,
        I_BRSV_USER_VALUE = 0x3e8
    }
}
