/*
 * Loads Eurocode steel connection factors from a code given either by number or by name. Each call
 * reports its outcome as a bool.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("7B45B820-4D58-483F-85C4-D43E7676FFC3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRobotEurocodeSteelConnectionFactors
    {
        [DispId(1610743828)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool LoadFromCodeNumber([In] int _code_number);

        /// <summary>
        /// _code_name is sent as a BSTR. This form suits a code known by its name rather than its
        /// number.
        /// </summary>
        [DispId(1610743829)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool LoadFromCode([In] [MarshalAs(UnmanagedType.BStr)] string _code_name);
    }
}
