/*
 * Declares the managed side of a dual COM client interface. Connect hands it an RDimConnection.
 * The other members return a code service, a unit name and a coefficient per IRDimUnitType, an
 * IRDimClientCalcConfDefaultWndType value and a read-only Int32 property.
 */
#pragma warning disable 1591

namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface RDimClient 
    /// </summary>
    [Guid("75FDD140-8ADF-4AC3-B6AD-47B4A3B52D2E")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IRDimClient
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743808)]
        void Connect(
                        [In, MarshalAs(UnmanagedType.Interface)] 
                        RDimConnection val);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743809)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRDimCodeService GetRDimCodeService();

        /// <summary>
        /// The name comes back as a BSTR and is marshalled to a managed string. GetCodeUnitCoef
        /// takes the same IRDimUnitType key but returns a double.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetCodeUnitName(
                        [In] 
                        IRDimUnitType Type);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        System.Double GetCodeUnitCoef(
                        [In] 
                        IRDimUnitType Type);

        /// <summary>
        /// No MarshalAs is needed here, because the enum crosses COM as its underlying Int32.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        IRDimClientCalcConfDefaultWndType GetCalcConfDefaultWndType();

        /// <summary>
        /// Read-only Int32 property: only a getter is declared, and it carries the property's
        /// DispId.
        /// </summary>
        [DispId(1610743813)]
        System.Int32 CmpndProfService
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743813)]
            get;
        }
    }

    #region enum IRDimClientCalcConfDefaultWndType

    /// <summary>
    /// Return type of GetCalcConfDefaultWndType. Its values are 1 and 2, so 0 matches neither.
    /// </summary>
    public enum IRDimClientCalcConfDefaultWndType
    {
        I_DCCCDWT_BASIC_TYPE = 1,
        I_DCCCDWT_WITH_DURATION_OPT_TYPE = 2,
    }

    #endregion
}
