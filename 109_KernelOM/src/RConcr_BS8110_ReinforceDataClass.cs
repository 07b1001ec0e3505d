/*
 * Exposes the main-direction get and set pair through IRConcr_BS8110_ReinforceData.
 * GetMainDirection returns the kind and fills three coordinates, and SetMainDirection passes the
 * kind and three coordinates to the component.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("68281572-797F-497D-953E-CFE201799350"), ClassInterface(ClassInterfaceType.None)]
    public class RConcr_BS8110_ReinforceDataClass : IRConcr_BS8110_ReinforceData, RConcr_BS8110_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
