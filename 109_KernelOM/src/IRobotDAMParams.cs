/*
 * Holds DAM settings on a COM object. Its nonlinear parameters are read and written as a
 * RobotNonlinearAnalysisParams interface, and Update needs no arguments.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("A24DAC57-425A-47FF-A830-5FCB3A48FA17")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRobotDAMParams
    {
        /// <summary>
        /// The getter and the setter share one type, so a caller can fetch the object, change it
        /// and pass it back through SetNLPDParams.
        /// </summary>
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotNonlinearAnalysisParams GetNLPDParams();

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetNLPDParams([In] [MarshalAs(UnmanagedType.Interface)] RobotNonlinearAnalysisParams ret);

        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Update();
    }
}
