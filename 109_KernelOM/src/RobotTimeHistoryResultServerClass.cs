/*
 * Wraps a COM coclass with a single native method, Value. It takes node, case and step as three
 * ints and returns a RobotTimeHistoryResults interface pointer wrapped for managed use.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("04F59B1E-CF55-4DD5-9F99-CD615EC3E6A4")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class RobotTimeHistoryResultServerClass : IRobotTimeHistoryResultServer, RobotTimeHistoryResultServer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotTimeHistoryResults Value([In] int _node, [In] int _case, [In] int _step);
    }
}
