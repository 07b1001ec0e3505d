/*
 * Reads and writes a main direction on a COM reinforcement data object that implements
 * IRConcrReinforceData2. GetMainDirection returns the direction kind and fills x, y and z through
 * out parameters, while SetMainDirection takes the same four values in.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8A2BC6FF-91EE-48D6-9F0E-46AC9A2E171A"), ClassInterface(ClassInterfaceType.None)]
    public class RConcrReinforceDataClass : IRConcrReinforceData2, RConcrReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
