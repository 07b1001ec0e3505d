/*
 * Exposes running a DAM calculation and deleting its model through COM.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("5B422A3B-7384-4D20-95CD-FEE36DFB5326")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRobotDAMCalcModule
    {
        /// <summary>
        /// The bool result uses the default COM interop marshaling, VARIANT_BOOL, so a different
        /// MarshalAs would misread the server's answer.
        /// </summary>
        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool Run();

        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteModel();
    }
}
