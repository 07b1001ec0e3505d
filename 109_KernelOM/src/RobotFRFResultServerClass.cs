/*
 * Declares a COM-imported result server with one method, Value. It takes a node, a case and a
 * step, and returns a RobotFRFResults interface wrapped by the runtime.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("CB66776B-C0EA-41D5-9D94-409C3A66926F"), ComImport]
    public class RobotFRFResultServerClass : IRobotFRFResultServer, RobotFRFResultServer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotFRFResults Value([In] int _node, [In] int _case, [In] int _step);
    }
}
