/*
 * Carries the same main-direction pair as RConcrReinforceDataClass, with the same DispIds but its
 * own Guid and the IRConcrReinforceDataMain interface. The getter returns the direction kind and
 * fills x, y and z, and the setter takes the kind and the components in.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("61C632FB-0BAC-4C30-9045-4F569A86A871"), ClassInterface(ClassInterfaceType.None)]
    public class RConcrReinforceDataMainClass : IRConcrReinforceDataMain, RConcrReinforceDataMain
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
