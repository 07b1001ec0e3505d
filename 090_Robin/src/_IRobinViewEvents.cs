/*
 * Dispatch-only event interface through which a view reports ObjectShined with an object number.
 * RobinViewClass names it as its event source.
 */
namespace Robin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("06A6E76D-0116-476E-A968-535B43EA99FD"), InterfaceType((short) 2), TypeLibType((short) 0x1040)]
    public interface _IRobinViewEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ObjectShined([In] int Number);
    }
}
