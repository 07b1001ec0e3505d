/*
 * Adds bar-dimension calls to the shared main-direction pair. The getters take an
 * IRConcrReinforceBarType and return the component's IRConcr_ACI318_BarDim or
 * IRConcr_ACI318_MetricBarDim value for that bar type. The setters take a bar type together with a
 * new value.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("E327D1D4-9AB2-455E-B4A1-2C01CAA17010")]
    public class RConcr_ACI318_ReinforceDataClass : IRConcr_ACI318_ReinforceData, RConcr_ACI318_ReinforceData
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        /// <summary>
        /// The bar-dimension calls use DispIds in a separate 0x6003 range. The inherited direction
        /// calls keep the 0x6002000f and 0x60020010 ids that every other reinforcement data class
        /// here uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        public virtual extern IRConcr_ACI318_BarDim GetBarDim([In] IRConcrReinforceBarType _type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        public virtual extern IRConcr_ACI318_MetricBarDim GetMetricBarDim([In] IRConcrReinforceBarType _bar_type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetMainDirection([In] IRConcrReinforceDirection dir_type, [In] double _x, [In] double _y, [In] double _z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        public virtual extern void SetBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_BarDim _val);
        /// <summary>
        /// The metric and non-metric setters are separate calls, each taking its own value type for
        /// the same bar type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        public virtual extern void SetMetricBarDim([In] IRConcrReinforceBarType _type, [In] IRConcr_ACI318_MetricBarDim _val);
    }
}
