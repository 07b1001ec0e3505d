/*
 * Declares the managed side of a dual COM interface for calculation state. It stores Int32 flags
 * and double parameter values, each addressed by an enum key, and moves client data through
 * RDimStream objects. All members are runtime-implemented COM calls, so the GUID, the order and
 * the DispIds must match the type library.
 */
#pragma warning disable 1591

namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface RDimCalcState 
    /// </summary>
    [Guid("FF841C50-7000-4B86-A693-5053A010F0EA")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IRDimCalcState
    {
        /// <summary>
        /// SetFlag and IsFlagSet form a pair keyed by IRDimCalcStateFlagType. The flag is an Int32
        /// in both directions, not a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743808)]
        void SetFlag(
                        [In] 
                        IRDimCalcStateFlagType _type, 
                        [In] 
                        System.Int32 val);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743809)]
        System.Int32 IsFlagSet(
                        [In] 
                        IRDimCalcStateFlagType _type);

        /// <summary>
        /// DispIds jump here from 1610743809 to 1610743812. Late-bound callers rely on these exact
        /// ids, so they must not be renumbered to close the gap.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        void SetParamValue(
                        [In] 
                        IRDimCalcStateValueType _type, 
                        [In] 
                        System.Double val);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        System.Double GetParamValue(
                        [In] 
                        IRDimCalcStateValueType _type);

        /// <summary>
        /// WriteClientData and ReadClientData both take a caller-supplied stream marshalled in as
        /// an interface pointer, despite the different names val and ret.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743814)]
        void WriteClientData(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream val);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743815)]
        void ReadClientData(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimStream ret);
    }

    #region enum IRDimCalcStateCalcType

    /// <summary>
    /// The values run from 1 to 5, so 0 names no member.
    /// </summary>
    public enum IRDimCalcStateCalcType
    {
        I_DCSPV_MANUAL_VERIF = 1,
        I_DCSPV_MEMBERS_VERIF = 2,
        I_DCSPV_GROUP_VERIF = 3,
        I_DCSPV_DIMENSIONING = 4,
        I_DCSPV_OPTIMIZATION = 5,
    }

    #endregion

    #region enum IRDimCalcStateFlagType

    public enum IRDimCalcStateFlagType
    {
        I_DCSFT_CHECKSLEND = 1,
        I_DCSFT_POINTMIDDLE = 2,
        I_DCSFT_FIRE = 3,
    }

    #endregion

    #region enum IRDimCalcStateValueType

    /// <summary>
    /// These four keys, 1 to 4, select the double that SetParamValue stores and GetParamValue
    /// returns.
    /// </summary>
    public enum IRDimCalcStateValueType
    {
        I_DCSVT_MAXSLEND = 1,
        I_DCSVT_EFFRATIO = 2,
        I_DCSVT_BUCKCOEFF_Y = 3,
        I_DCSVT_BUCKCOEFF_Z = 4,
    }

    #endregion
}
