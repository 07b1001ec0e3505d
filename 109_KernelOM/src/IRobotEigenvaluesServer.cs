/*
 * Returns eigenvalue results for a case, either for one mode number or for a combination of modes
 * chosen by IRobotModeCombinationType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [Guid("5AC0F4DF-E327-4173-B743-FC20B7ADAACC")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IRobotEigenvaluesServer
    {
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotEigenvalues Value([In] int case_num, [In] int mode_num);

        /// <summary>
        /// Takes the combination kind in place of mode_num, so one call covers the combined modes
        /// instead of a single one.
        /// </summary>
        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotEigenvalues CombValue([In] int case_num, [In] IRobotModeCombinationType mode_cmb);
    }
}
