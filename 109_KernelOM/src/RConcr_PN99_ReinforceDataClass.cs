/*
 * Forwards main-direction reads and writes through IRConcr_PN99_ReinforceData. GetMainDirection
 * returns the direction kind and sets x, y and z, and SetMainDirection sends the kind and the
 * three values to the component.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4BD50F45-D257-4E8B-94FC-9F07ADCE26F0"), ClassInterface(ClassInterfaceType.None)]
    public class RConcr_PN99_ReinforceDataClass : IRConcr_PN99_ReinforceData, RConcr_PN99_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
