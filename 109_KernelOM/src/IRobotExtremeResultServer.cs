/*
 * Finds the minimum or maximum result described by a RobotExtremeParams object and returns it as a
 * RobotExtremeValue.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("7DE467F0-4207-4C83-8657-E787A6C506D3")]
    [ComImport]
    public interface IRobotExtremeResultServer
    {
        /// <summary>
        /// Attribute order has no effect here. MinValue and MaxValue take the same params type, so
        /// one configured object can be passed to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotExtremeValue MinValue([In] [MarshalAs(UnmanagedType.Interface)] RobotExtremeParams _params);

        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotExtremeValue MaxValue([In] [MarshalAs(UnmanagedType.Interface)] RobotExtremeParams _params);
    }
}
