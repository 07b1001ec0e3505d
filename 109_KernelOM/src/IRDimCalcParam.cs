/*
 * Declares the managed side of a dual COM interface for calculation parameters, plus the two enums
 * that key its calls. Every member is runtime-implemented (InternalCall, MethodCodeType.Runtime),
 * so calls go to the COM object and there is no C# body. The GUID, the DispIds and the member
 * order must match the component's type library. Values go in through Set methods and come back
 * through matching Get methods. Object and load lists travel through RDimStream objects that the
 * caller supplies, even for the Get methods, because none of them returns the list.
 */
#pragma warning disable 1591

namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface RDimCalcParam 
    /// </summary>
    [Guid("4A1A5F2E-D4C1-4EBC-9CCA-7B3213F1773B")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IRDimCalcParam
    {
        /// <summary>
        /// Read-only: only a getter is declared. SetObjsList takes a value of the same enum type
        /// next to its stream.
        /// </summary>
        [DispId(1610743808)]
        IRDimCalcParamVerifType VerifType
        {
            // The accessor repeats the property's DispId, which is how IDispatch identifies a
            // property get.
            [MethodImplAttribute(MethodImplOptions.InternalCall, 
                MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743808)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743809)]
        void SetObjsList(
                        [In] 
                        IRDimCalcParamVerifType Type, 
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);

        /// <summary>
        /// Unlike SetObjsList, this takes no verification type. The caller still has to supply the
        /// RDimStream, since the method returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        void GetObjsList(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);

        /// <summary>
        /// Limit-state values are Int32, keyed by IRDimCalcParamLimitStateType. GetLimitState reads
        /// them back by the same key.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        void SetLimitState(
                        [In] 
                        IRDimCalcParamLimitStateType Type, 
                        [In] 
                        System.Int32 val);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        System.Int32 GetLimitState(
                        [In] 
                        IRDimCalcParamLimitStateType Type);

        /// <summary>
        /// The plain, ULS and SLS load lists each have a Set/Get pair, and every one takes a
        /// caller-owned stream with the same signature. Only the DispId tells them apart, so the
        /// ids from 1610743813 to 1610743820 must stay as declared.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        void SetLoadsList(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743814)]
        void GetLoadsList(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743815)]
        void SetOptimParam(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        IRDimOptimParam val);

        /// <summary>
        /// The optimisation parameters come back as an IRDimOptimParam interface pointer, the same
        /// type SetOptimParam accepts.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743816)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRDimOptimParam GetOptimParam();

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743817)]
        void SetUlsLoadsList(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743818)]
        void GetUlsLoadsList(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743819)]
        void SetSlsLoadsList(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743820)]
        void GetSlsLoadsList(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream @in);
    }

    #region enum IRDimCalcParamVerifType

    /// <summary>
    /// Numbering starts at 1, so default(IRDimCalcParamVerifType), which is 0, matches no member.
    /// </summary>
    public enum IRDimCalcParamVerifType
    {
        I_DCPVT_MEMBERS_VERIF = 1,
        I_DCPVT_GROUPS_VERIF = 2,
        I_DCPVT_GROUPS_DESIGN = 3,
    }

    #endregion

    #region enum IRDimCalcParamLimitStateType

    /// <summary>
    /// The two keys for SetLimitState and GetLimitState are 1 and 2. A value of 0 names neither.
    /// </summary>
    public enum IRDimCalcParamLimitStateType
    {
        I_DCPLST_ULTIMATE = 1,
        I_DCPLST_SERVICEABILITY = 2,
    }

    #endregion
}
