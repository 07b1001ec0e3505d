/*
 * Holds the main direction of a COM reinforcement data object behind IRConcr_BAEL_ReinforceData.
 * The getter returns the direction kind and writes x, y and z to out parameters, and the setter
 * sends the kind and the three components back.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("4947FE03-7671-4BB2-B52A-F15B3F599B7F")]
    public class RConcr_BAEL_ReinforceDataClass : IRConcr_BAEL_ReinforceData, RConcr_BAEL_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
