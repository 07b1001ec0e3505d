/*
 * Declares a COM-imported eigenvalue server with two lookups returning RobotEigenvalues. Value
 * addresses a single mode of a case. CombValue uses a mode combination type in place of a mode
 * number.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("A5888C8A-17D4-41DE-AB3D-07279B44E372"), ComImport]
    public class RobotEigenvaluesServerClass : IRobotEigenvaluesServer, RobotEigenvaluesServer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743808)]
        public virtual extern RobotEigenvalues Value([In] int case_num, [In] int mode_num);
        /// <summary>
        /// Takes the same case number as Value, but mode_cmb replaces mode_num.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotEigenvalues CombValue([In] int case_num, [In] IRobotModeCombinationType mode_cmb);
    }
}
