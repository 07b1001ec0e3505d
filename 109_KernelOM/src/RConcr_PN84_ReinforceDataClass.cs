/*
 * Gives IRConcr_PN84_ReinforceData the common main-direction pair. The getter returns the kind
 * while filling x, y and z, and the setter takes the kind and three doubles, all forwarded as
 * extern calls to the COM object.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2D46B645-4223-4117-9480-F28B05D67134"), ClassInterface(ClassInterfaceType.None)]
    public class RConcr_PN84_ReinforceDataClass : IRConcr_PN84_ReinforceData, RConcr_PN84_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
