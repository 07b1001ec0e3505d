/*
 * Declares index-based access to a COM-held collection; the runtime's COM interop supplies the
 * method body.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB")]
    public interface IRobotCollection
    {
        /// <summary>
        /// The element comes back as IDispatch typed as object, so callers cast it to the interface
        /// they expect.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Get([In] int idx);
    }
}
