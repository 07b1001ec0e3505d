/*
 * Wraps a COM slab calculation: Calculate returns the component's bool result, and
 * GetCalculatedPanels returns a RobotSelection interface. ComSourceInterfaces names
 * _IRConcrSlabRequiredReinfEngineEvents as the event source, and the class implements its _Event
 * interface so that managed code can subscribe to the component's events.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2AE5F082-CA0A-46CF-8B96-CEA3EC24AEEC"), ComSourceInterfaces("KernelOM._IRConcrSlabRequiredReinfEngineEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public partial class RConcrSlabRequiredReinfEngineClass : IRConcrSlabRequiredReinfEngine, RConcrSlabRequiredReinfEngine, _IRConcrSlabRequiredReinfEngineEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern bool Calculate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotSelection GetCalculatedPanels();
    }
}
