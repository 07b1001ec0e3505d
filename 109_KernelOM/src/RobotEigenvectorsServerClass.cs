/*
 * Declares a COM-imported eigenvector server returning IRobotDisplacementData for a node and case.
 * Value selects a single mode number, while CombValue selects a mode combination type.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("8557F013-6026-4F1A-A0CD-29D2F4C60EBC"), ComImport]
    public class RobotEigenvectorsServerClass : IRobotEigenvectorsServer, RobotEigenvectorsServer
    {
        /// <summary>
        /// The arguments run node, then case, then mode, one more leading argument than the
        /// eigenvalue server's Value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743808)]
        public virtual extern IRobotDisplacementData Value([In] int node_num, [In] int case_num, [In] int mode_num);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IRobotDisplacementData CombValue([In] int node_num, [In] int case_num, [In] IRobotModeCombinationType mode_cmb);
    }
}
