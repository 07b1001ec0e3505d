/*
 * Declares a COM-imported calculation module whose Run and DeleteModel calls are forwarded by the
 * runtime to the COM object.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("84DE93A4-11F5-404B-9018-F1D83E3DD3F7"), ClassInterface(ClassInterfaceType.None)]
    public class RobotDAMCalcModuleClass : IRobotDAMCalcModule, RobotDAMCalcModule
    {
        /// <summary>
        /// The bool result crosses COM as a VARIANT_BOOL under default interop marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743811)]
        public virtual extern bool Run();
        [DispId(1610743812), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteModel();
    }
}
