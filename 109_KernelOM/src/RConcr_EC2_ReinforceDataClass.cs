/*
 * Forwards the main-direction pair to a COM object through IRConcr_EC2_ReinforceData. Reading
 * returns the direction kind plus out x, y and z, and writing takes the kind with x, y and z,
 * using the same DispIds as the other reinforcement data classes.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1DC1F16A-034E-4CCF-A0A4-29D29E53FEC1"), ClassInterface(ClassInterfaceType.None)]
    public class RConcr_EC2_ReinforceDataClass : IRConcr_EC2_ReinforceData, RConcr_EC2_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
