/*
 * Declares a COM-imported registrar with a paired Register and Unregister, both parameterless and
 * void, which the runtime forwards to the COM object.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the type library class as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("B2E5096B-BD15-4C67-B5A6-42E8976A6EBB"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class RobotCodeRegistrarClass : IRobotCodeRegistrar, RobotCodeRegistrar
    {
        [DispId(1610743818), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Register();
        /// <summary>
        /// 0x6002000b is 1610743819, one past Register's dispatch id of 1610743818.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000b)]
        public virtual extern void Unregister();
    }
}
