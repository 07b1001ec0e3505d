/*
 * A COM wrapper with two extern members, forwarded to the native window object by DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("433E915B-F8FD-477B-A2BA-2AAC88FD9CF0")]
    public class RobotWindowClass : IRobotWindow, RobotWindow
    {
        // Methods
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        /// <summary>
        /// The three int arguments go by value to the native side, and nothing comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern void SendMessage([In] int _msg_id, [In] int _w_param, [In] int _l_param);
    }
}
