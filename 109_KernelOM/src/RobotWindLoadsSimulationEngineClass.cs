/*
 * A COM wrapper with a single extern member, Generate, whose bool result comes straight from the
 * native object. No managed state is kept.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    [ComImport, Guid("792EA199-8692-4AB9-A85C-568776133BED"), ClassInterface(ClassInterfaceType.None)]
    public class RobotWindLoadsSimulationEngineClass : IRobotWindLoadsSimulationEngine, RobotWindLoadsSimulationEngine
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern bool Generate();
    }
}
