/*
 * Wraps a COM coclass whose extern methods return RobotVehicleLoad interface pointers, either for
 * an int index through Get or from New. Delete also takes an int index.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3EC660F3-502A-41AF-9AD1-7D0BAE3477D0")]
    public partial class RobotVehicleLoadMngrClass : IRobotVehicleLoadMngr, RobotVehicleLoadMngr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotVehicleLoad Get([In] int _idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Delete([In] int _idx);

        /// <summary>
        /// New takes no arguments. The runtime wraps the returned interface pointer in a runtime
        /// callable wrapper, which holds a reference to the native object until it is released.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotVehicleLoad New();
    }
}
