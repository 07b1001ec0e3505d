/*
 * Provides the shared main-direction pair under IRConcr_SNIP_ReinforceData. Reading returns the
 * direction kind with x, y and z as out parameters, and writing passes the kind and components to
 * the COM object unchanged.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7408D25F-17A1-4D47-AE8C-A33621CF8542"), ClassInterface(ClassInterfaceType.None)]
    public class RConcr_SNIP_ReinforceDataClass : IRConcr_SNIP_ReinforceData, RConcr_SNIP_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
