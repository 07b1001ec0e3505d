/*
 * Wraps IRConcr_IS2000_ReinforceData with the shared main-direction calls. GetMainDirection yields
 * the direction kind and its x, y and z components, and SetMainDirection writes the kind and
 * components into the component.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("B6992ED6-15B1-4EB6-8F71-3D3DD4C267B0")]
    public class RConcr_IS2000_ReinforceDataClass : IRConcr_IS2000_ReinforceData, RConcr_IS2000_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
    }
}
