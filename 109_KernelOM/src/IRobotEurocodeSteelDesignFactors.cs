/*
 * Loads Eurocode steel design factors by code number or by code name. It offers the same pair of
 * calls as the connection factors interface, but under different DispIds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [Guid("2513431C-2648-419A-B7BC-923F52CE981F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IRobotEurocodeSteelDesignFactors
    {
        /// <summary>
        /// The bool result comes back as VARIANT_BOOL, the COM interop default for interface
        /// methods.
        /// </summary>
        [DispId(1610743816)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool LoadFromCodeNumber([In] int _code_number);

        [DispId(1610743817)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool LoadFromCode([In] [MarshalAs(UnmanagedType.BStr)] string _code_name);
    }
}
