/*
 * Declares a COM-imported engine class with one method, Generate. It takes no arguments and
 * returns nothing, and the runtime forwards the call to the COM object.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("B0E62E6A-F707-46DC-ADF2-883AA48ECA12"), ComImport]
    public class RobotCodeCombinationEngineClass : IRobotCodeCombinationEngine, RobotCodeCombinationEngine
    {
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Generate();
    }
}
