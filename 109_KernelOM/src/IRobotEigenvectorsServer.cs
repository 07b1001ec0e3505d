/*
 * Returns a node's eigenvector as displacement data for a case, either by single mode or by mode
 * combination. It mirrors IRobotEigenvaluesServer, with node_num added as the first argument.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("22D66A8C-31BD-4CDA-B290-E7282A1AC20F")]
    public interface IRobotEigenvectorsServer
    {
        /// <summary>
        /// The argument order is node, case, mode. All three are ints, so swapping them still
        /// compiles but requests a different result.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotDisplacementData Value([In] int node_num, [In] int case_num, [In] int mode_num);

        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotDisplacementData CombValue([In] int node_num, [In] int case_num, [In] IRobotModeCombinationType mode_cmb);
    }
}
