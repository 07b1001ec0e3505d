/*
 * Makes two extern calls on one COM object. Calculate returns the component's bool result, and
 * GetCalculatedMembers returns a RobotSelection marshaled as a COM interface pointer.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A9B09E8C-9317-4EDF-AD38-7282C8637181"), ClassInterface(ClassInterfaceType.None)]
    public class RConcrMemberRequiredReinfEngineClass : IRConcrMemberRequiredReinfEngine, RConcrMemberRequiredReinfEngine
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern bool Calculate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotSelection GetCalculatedMembers();
    }
}
